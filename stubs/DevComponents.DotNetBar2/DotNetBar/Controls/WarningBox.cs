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

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
