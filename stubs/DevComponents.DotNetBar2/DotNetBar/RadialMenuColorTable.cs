// Stand-in for DevComponents.DotNetBar.RadialMenuColorTable of the DevComponents DotNetBar control library
// (not served by any registry): the colours a radial menu draws with.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class RadialMenuColorTable
    {
        public Color CircularBackColor { get; set; }

        public Color CircularBorderColor { get; set; }

        public Color CircularForeColor { get; set; }

        public Color RadialMenuBackground { get; set; }

        public Color RadialMenuBorder { get; set; }

        public Color RadialMenuButtonBackground { get; set; }

        public Color RadialMenuButtonBorder { get; set; }

        public Color RadialMenuExpandForeground { get; set; }

        public Color RadialMenuInactiveBorder { get; set; }

        public Color RadialMenuItemDisabledForeground { get; set; }

        public Color RadialMenuItemForeground { get; set; }

        public Color RadialMenuItemMouseOverBackground { get; set; }

        public Color RadialMenuItemMouseOverForeground { get; set; }

        public Color RadialMenuMouseOverBorder { get; set; }
    }
}
