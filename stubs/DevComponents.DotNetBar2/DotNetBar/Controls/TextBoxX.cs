// Stand-in for DevComponents.DotNetBar.Controls.TextBoxX of the DevComponents DotNetBar control library
// (not served by any registry): the Windows Forms text box with a custom button (ButtonCustom); while it has the focus and
// FocusHighlightEnabled is set, its background shows FocusHighlightColor.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        /// <summary>Whether the whole text is selected when the box gets the focus.</summary>
        public bool AutoSelectAll { get; set; }

        private Color _backColorBeforeHighlight = Color.Empty;

        public TextBoxX()
        {
            ButtonCustom = new DevComponents.Editors.InputButtonSettings(this, OnButtonCustomClick);
            ButtonCustom2 = new DevComponents.Editors.InputButtonSettings(this, OnButtonCustom2Click);
        }

        public event EventHandler ButtonCustomClick;

        protected virtual void OnButtonCustomClick(EventArgs e)
        {
            ButtonCustomClick?.Invoke(this, e);
        }

        public ElementStyle Border { get; } = new ElementStyle();

        public DevComponents.Editors.InputButtonSettings ButtonCustom { get; }

        /// <summary>A second custom button, left of the first.</summary>
        public DevComponents.Editors.InputButtonSettings ButtonCustom2 { get; }

        public event EventHandler ButtonCustom2Click;

        protected virtual void OnButtonCustom2Click(EventArgs e)
        {
            ButtonCustom2Click?.Invoke(this, e);
        }

        public string WatermarkText { get; set; } = "";

        public Color WatermarkColor { get; set; } = SystemColors.GrayText;

        /// <summary>When the watermark hides (kept; this stand-in draws no watermark).</summary>
        public eWatermarkBehavior WatermarkBehavior { get; set; } = eWatermarkBehavior.HideOnFocus;

        public bool PreventEnterBeep { get; set; }

        public Color DisabledBackColor { get; set; } = Color.Empty;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Enter in a single-line box beeps; PreventEnterBeep swallows it.
            if (PreventEnterBeep && e.KeyChar == (char)Keys.Enter)
                e.Handled = true;
            base.OnKeyPress(e);
        }

        public bool FocusHighlightEnabled { get; set; }

        public Color FocusHighlightColor { get; set; } = Color.FromArgb(255, 255, 213);

        private bool _foreColorSet;

        /// <summary>
        /// As with the .NET Framework text box, a text colour never set (or reset to Empty) reads as WindowText, not
        /// the parent's: under Mono it reads the parent's, and a parent that reads its own colour from the box loops.
        /// </summary>
        public override Color ForeColor
        {
            get { return _foreColorSet ? base.ForeColor : SystemColors.WindowText; }
            set
            {
                _foreColorSet = !value.IsEmpty;
                base.ForeColor = value;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            if (FocusHighlightEnabled && !FocusHighlightColor.IsEmpty)
            {
                _backColorBeforeHighlight = base.BackColor;
                base.BackColor = FocusHighlightColor;
            }
            base.OnEnter(e);
            if (AutoSelectAll)
                SelectAll();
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
