// Stand-in for DevComponents.DotNetBar.Rendering.SwitchButtonColorTable of the DevComponents DotNetBar control library
// (not served by any registry): the colours of a switch button in one state.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class SwitchButtonColorTable
    {
        public Color OnTextColor { get; set; } = Color.Empty;
    }
}
