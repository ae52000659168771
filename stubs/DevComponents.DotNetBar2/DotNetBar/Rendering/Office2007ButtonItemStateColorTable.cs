// Stand-in for DevComponents.DotNetBar.Rendering.Office2007ButtonItemStateColorTable of the DevComponents DotNetBar control library
// (not served by any registry): the colours of a button in one state.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007ButtonItemStateColorTable
    {
        public LinearGradientColorTable Background { get; set; } = new LinearGradientColorTable();

        public Color Text { get; set; } = Color.Empty;
    }
}
