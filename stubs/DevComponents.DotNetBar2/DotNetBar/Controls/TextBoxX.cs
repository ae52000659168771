// Stand-in for DevComponents.DotNetBar.Controls.TextBoxX of the DevComponents DotNetBar control library
// (not served by any registry): the Windows Forms text box; while it has the focus and
// FocusHighlightEnabled is set, its background shows FocusHighlightColor.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        private Color _backColorBeforeHighlight = Color.Empty;

        public bool FocusHighlightEnabled { get; set; }

        public Color FocusHighlightColor { get; set; } = Color.FromArgb(255, 255, 213);

        protected override void OnEnter(EventArgs e)
        {
            if (FocusHighlightEnabled && !FocusHighlightColor.IsEmpty)
            {
                _backColorBeforeHighlight = base.BackColor;
                base.BackColor = FocusHighlightColor;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (!_backColorBeforeHighlight.IsEmpty)
            {
                base.BackColor = _backColorBeforeHighlight;
                _backColorBeforeHighlight = Color.Empty;
            }
            base.OnLeave(e);
        }
    }
}
