// Stand-in for DevComponents.DotNetBar.Rendering.Office2007TabItemStateColorTable of the DevComponents DotNetBar control
// library (not served by any registry): the colours of a tab in one state.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007TabItemStateColorTable
    {
        public LinearGradientColorTable BottomBackground { get; set; } = new LinearGradientColorTable(SystemColors.Control);

        public Color Text { get; set; } = SystemColors.ControlText;
    }
}
