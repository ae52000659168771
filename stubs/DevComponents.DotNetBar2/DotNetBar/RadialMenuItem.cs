// Stand-in for DevComponents.DotNetBar.RadialMenuItem of the DevComponents DotNetBar control library
// (not served by any registry): an item of a radial menu, a button item with its circular colours.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class RadialMenuItem : ButtonItem
    {
        public Color CircularBackColor { get; set; }

        public Color CircularBorderColor { get; set; }

        public Color CircularForeColor { get; set; }

        public int CircularMenuDiameter { get; set; }

        public bool TextVisible { get; set; } = true;
    }
}
