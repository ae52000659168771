// Stand-in for DevComponents.DotNetBar.Rendering.LinearGradientColorTable of the DevComponents DotNetBar control library
// (not served by any registry): a background from Start to End (one colour when End is empty).
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class LinearGradientColorTable
    {
        public LinearGradientColorTable()
        {
        }

        public LinearGradientColorTable(Color start)
        {
            Start = start;
        }

        public LinearGradientColorTable(Color start, Color end)
        {
            Start = start;
            End = end;
        }

        public Color Start { get; set; } = Color.Empty;

        public Color End { get; set; } = Color.Empty;
    }
}
