// Stand-in for DevComponents.DotNetBar.Controls.WarningBox of the DevComponents DotNetBar control library
// (not served by any registry): a bar that shows a warning text, with optional close and options buttons.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class WarningBox : Control
    {
        public string CloseButtonTooltip { get; set; } = "";
        public bool CloseButtonVisible { get; set; } = true;
        public bool OptionsButtonVisible { get; set; } = true;

        /// <summary>The colours of the bar (held; the stand-in paints with the control's own colours).</summary>
        public eWarningBoxColorScheme ColorScheme { get; set; }

        private Image image;
        /// <summary>The image shown left of the text.</summary>
        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        /// <summary>The caption of the options button.</summary>
        public string OptionsText { get; set; } = "Options";

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle textArea = ClientRectangle;
            if (image != null)
            {
                e.Graphics.DrawImage(image, 2, (Height - image.Height) / 2, image.Width, image.Height);
                textArea = new Rectangle(image.Width + 4, 0, System.Math.Max(0, Width - image.Width - 4), Height);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, textArea, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
