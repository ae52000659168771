// Stand-in for DevComponents.DotNetBar.LabelItem of the DevComponents DotNetBar control library
// (not served by any registry): a text item of a bar.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class LabelItem : BaseItem
    {
        public LabelItem()
        {
        }

        public LabelItem(string name)
        {
            Name = name;
        }

        public LabelItem(string name, string text)
        {
            Name = name;
            Text = text;
        }

        /// <summary>The index of the image the label shows from its bar's image list; -1 for none.</summary>
        public int ImageIndex { get; set; } = -1;

        /// <summary>The font of the label's text, or null for the bar's font.</summary>
        public Font Font { get; set; }

        /// <summary>The icon the label shows beside its text, or null.</summary>
        public Icon Icon { get; set; }

        /// <summary>The image the label shows beside its text, or null (053's plate nesting screen shows a button's image).</summary>
        public Image Image { get; set; }

        /// <summary>Where the icon stands against the text (053's packaging screen sets Top).</summary>
        public eImagePosition ImagePosition { get; set; }

        /// <summary>The width of the label in pixels; 0 sizes it to its text.</summary>
        public int Width { get; set; }

        public Color BackColor { get; set; } = Color.Empty;

        public Color ForeColor { get; set; } = Color.Empty;

        public eBorderSide BorderSide { get; set; }

        public eBorderType BorderType { get; set; }

        public Color SingleLineColor { get; set; } = Color.Empty;

        public StringAlignment TextAlignment { get; set; }

        public int PaddingBottom { get; set; }

        public int PaddingLeft { get; set; }

        public int PaddingRight { get; set; }

        public int PaddingTop { get; set; }
    }
}
