// Stand-in for DevComponents.DotNetBar.LabelX of the DevComponents DotNetBar control library (not served
// by any registry): the Windows Forms label; with WordWrap off its text stays on one line.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class LabelX : BaseItemControl
    {
        public bool WordWrap { get; set; }

        /// <summary>Whether the text is read as DotNetBar markup (the stand-in draws the text as it is).</summary>
        public bool EnableMarkup { get; set; } = true;

        /// <summary>
        /// The horizontal alignment of the one-line text.
        /// </summary>
        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;

        protected override void OnPaint(PaintEventArgs e)
        {
            if (WordWrap)
            {
                base.OnPaint(e);
                return;
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
                | (TextAlignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter : TextAlignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left));
        }

        public eDotNetBarStyle Style { get; set; }

        public int PaddingLeft
        {
            get { return Padding.Left; }
            set { Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom); }
        }

        /// <summary>The space between the image and the text (held).</summary>
        public int ImageTextSpacing { get; set; }

        public int PaddingRight
        {
            get { return Padding.Right; }
            set { Padding = new Padding(Padding.Left, Padding.Top, value, Padding.Bottom); }
        }

        public int PaddingTop
        {
            get { return Padding.Top; }
            set { Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom); }
        }

        public int PaddingBottom
        {
            get { return Padding.Bottom; }
            set { Padding = new Padding(Padding.Left, Padding.Top, Padding.Right, value); }
        }

        /// <summary>The vertical alignment of the text (the stand-in draws it centred).</summary>
        public StringAlignment TextLineAlignment { get; set; } = StringAlignment.Center;

        public eOrientation TextOrientation { get; set; }

        public bool VerticalTextTopUp { get; set; } = true;

        /// <summary>Whether the label's font is bold.</summary>
        public bool FontBold
        {
            get { return Font.Bold; }
            set { Font = new Font(Font, value ? Font.Style | FontStyle.Bold : Font.Style & ~FontStyle.Bold); }
        }

        /// <summary>Raised when the label is clicked and its markup text holds a link (&lt;a href="..."&gt;): the first link.</summary>
        public event MarkupLinkClickEventHandler MarkupLinkClick;

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            var m = System.Text.RegularExpressions.Regex.Match(Text ?? "", "<a(?:\\s+name=\"(?<n>[^\"]*)\")?(?:\\s+href=\"(?<h>[^\"]*)\")?[^>]*>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (m.Success)
                MarkupLinkClick?.Invoke(this, new MarkupLinkClickEventArgs(m.Groups["n"].Value, m.Groups["h"].Value));
        }
    }
}
