// Stand-in for DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters of the
// DevComponents DotNetBar control library (not served by any registry): the two colours the
// application colour table is generated from.
using System.Drawing;

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public struct MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }

        public Color CanvasColor { get; set; }

        public Color BaseColor { get; set; }
    }
}
