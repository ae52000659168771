// Stand-in for DevComponents.DotNetBar.Controls.CheckBoxX of the DevComponents DotNetBar control library
// (not served by any registry): the Windows Forms check box; in the RadioButton style a click only
// checks it, and checking it unchecks the other RadioButton-style CheckBoxX of the same parent.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        public bool FocusCuesEnabled { get; set; } = true;

        /// <summary>The images drawn for the checked and unchecked states instead of the box, or null.</summary>
        public System.Drawing.Image CheckBoxImageChecked { get; set; }

        public System.Drawing.Image CheckBoxImageUnChecked { get; set; }

        private eCheckBoxStyle _checkBoxStyle;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>Where the box stands beside the text.</summary>
        public eCheckBoxPosition CheckBoxPosition
        {
            get
            {
                switch (CheckAlign)
                {
                    case ContentAlignment.MiddleRight: return eCheckBoxPosition.Right;
                    case ContentAlignment.TopCenter: return eCheckBoxPosition.Top;
                    case ContentAlignment.BottomCenter: return eCheckBoxPosition.Bottom;
                    default: return eCheckBoxPosition.Left;
                }
            }
            set
            {
                switch (value)
                {
                    case eCheckBoxPosition.Right: CheckAlign = ContentAlignment.MiddleRight; break;
                    case eCheckBoxPosition.Top: CheckAlign = ContentAlignment.TopCenter; break;
                    case eCheckBoxPosition.Bottom: CheckAlign = ContentAlignment.BottomCenter; break;
                    default: CheckAlign = ContentAlignment.MiddleLeft; break;
                }
            }
        }

        public eDotNetBarStyle Style { get; set; }

        /// <summary>Size of the check sign box; this stand-in draws the standard check box and keeps the value.</summary>
        public Size CheckSignSize { get; set; } = new Size(13, 13);

        /// <summary>The colour of the check box's text.</summary>
        public Color TextColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        public object CheckValue { get; set; }

        public object CheckValueChecked { get; set; }

        public object CheckValueUnchecked { get; set; }

        public object CheckValueIndeterminate { get; set; }

        /// <summary>Whether the check box shows its text; the text is kept while hidden.</summary>
        public bool TextVisible { get; set; } = true;

        public eCheckBoxStyle CheckBoxStyle
        {
            get { return _checkBoxStyle; }
            set
            {
                _checkBoxStyle = value;
                AutoCheck = value != eCheckBoxStyle.RadioButton;
            }
        }

        /// <summary>Raised when the user clicks the box, before its check state changes.</summary>
        public event CheckBoxXChangeEventHandler CheckedChanging;

        protected override void OnClick(EventArgs e)
        {
            CheckedChanging?.Invoke(this, new CheckBoxXChangeEventArgs(this, eEventSource.Mouse));
            if (_checkBoxStyle == eCheckBoxStyle.RadioButton && !Checked)
                Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (_checkBoxStyle == eCheckBoxStyle.RadioButton && Checked && Parent != null)
            {
                foreach (Control control in Parent.Controls)
                {
                    if (control != this && control is CheckBoxX other && other.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                        other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
        }

        public event CheckBoxXChangeEventHandler CheckedChangedEx;

        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            CheckedChangedEx?.Invoke(this, new CheckBoxXChangeEventArgs(this, eEventSource.Code));
            CheckValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised after the check state (and so the check value) changes.</summary>
        public event EventHandler CheckValueChanged;
    }
}
