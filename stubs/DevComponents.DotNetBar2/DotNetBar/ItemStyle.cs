// Stand-in for DevComponents.DotNetBar.ItemStyle of the DevComponents DotNetBar control library
// (not served by any registry): the background, border and text style of a panel.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; } = StringAlignment.Near;

        public ColorEx BackColor1 { get; } = new ColorEx();

        public ColorEx BackColor2 { get; } = new ColorEx();

        public ColorEx ForeColor { get; } = new ColorEx();

        public ColorEx BorderColor { get; } = new ColorEx();

        public eBorderType Border { get; set; } = eBorderType.None;

        public eBorderSide BorderSide { get; set; } = eBorderSide.All;

        public int GradientAngle { get; set; }

        /// <summary>The text font of the item (kept; the stand-in draws no text of its own).</summary>
        public Font Font { get; set; }

        public int BorderWidth { get; set; } = 1;

        public eStyleBorderType BorderTop { get; set; }

        public eStyleBorderType BorderBottom { get; set; }

        public eStyleBorderType BorderLeft { get; set; }

        public eStyleBorderType BorderRight { get; set; }

        public int BorderTopWidth { get; set; }

        public int BorderBottomWidth { get; set; }

        public int BorderLeftWidth { get; set; }

        public int BorderRightWidth { get; set; }

        public eCornerType CornerType { get; set; }

        /// <summary>Diameter of the rounded corners.</summary>
        public int CornerDiameter { get; set; }

        public int MarginLeft { get; set; }

        public int MarginRight { get; set; }

        /// <summary>How text too long for the item is cut (nothing is drawn).</summary>
        public StringTrimming TextTrimming { get; set; }

        public Image BackgroundImage { get; set; }

        public eBackgroundImagePosition BackgroundImagePosition { get; set; } = eBackgroundImagePosition.Tile;
    }
}
