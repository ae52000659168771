// Stand-in for DevComponents.Editors.IntegerInput of the DevComponents DotNetBar control library (not
// served by any registry): the Windows Forms text box (unlike NumericUpDown, it takes the minimum height
// that the application gives it); Value reads and writes its text as a whole number kept between
// MinValue and MaxValue, ValueObject reads null for an empty box (AllowEmptyState), ButtonClear empties
// it unless a ButtonClearClick handler cancels, and a change of the number (or to or from empty) raises ValueChanged.
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class IntegerInput : NumericInputBase, System.ComponentModel.ISupportInitialize
    {
        private object _lastValue;

        public IntegerInput()
        {
            ButtonCustom = new InputButtonSettings(this, e => ButtonCustomClick?.Invoke(this, e));
            ButtonClear = new InputButtonSettings(this, OnButtonClearClick);
            _lastValue = ValueObject;
        }

        public event EventHandler ButtonCustomClick;

        public InputButtonSettings ButtonCustom { get; }

        public InputButtonSettings ButtonClear { get; }

        /// <summary>Raised by a click on the clear button; unless a handler cancels it, the box is emptied.</summary>
        public event System.ComponentModel.CancelEventHandler ButtonClearClick;

        private void OnButtonClearClick(EventArgs e)
        {
            var cancel = new System.ComponentModel.CancelEventArgs();
            ButtonClearClick?.Invoke(this, cancel);
            if (!cancel.Cancel)
                ValueObject = null;
        }

        /// <summary>Whether the box may stand empty, with ValueObject null.</summary>
        public bool AllowEmptyState { get; set; } = true;

        /// <summary>The number, boxed, or null while the box is empty; null or DBNull empties it.</summary>
        public object ValueObject
        {
            get
            {
                if (AllowEmptyState && string.IsNullOrWhiteSpace(Text))
                    return null;
                return Value;
            }
            set
            {
                if (value == null || value is DBNull)
                {
                    if (AllowEmptyState)
                        Text = "";
                }
                else
                    Value = Convert.ToInt32(value);
            }
        }

        public int MinValue { get; set; } = int.MinValue;

        /// <summary>Whether the value can only be read: the box takes no typing.</summary>
        public bool IsInputReadOnly
        {
            get { return ReadOnly; }
            set { ReadOnly = value; }
        }

        public int MaxValue { get; set; } = int.MaxValue;

        public bool ShowUpDown { get; set; }

        /// <summary>Where the number stands in the box.</summary>
        public eHorizontalAlignment InputHorizontalAlignment
        {
            get { return TextAlign == HorizontalAlignment.Left ? eHorizontalAlignment.Left : TextAlign == HorizontalAlignment.Center ? eHorizontalAlignment.Center : eHorizontalAlignment.Right; }
            set { TextAlign = value == eHorizontalAlignment.Left ? HorizontalAlignment.Left : value == eHorizontalAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Right; }
        }

        public int Increment { get; set; } = 1;

        public int Value
        {
            get
            {
                int value;
                int.TryParse(Text, out value);
                return Math.Max(MinValue, Math.Min(MaxValue, value));
            }
            set { Text = Math.Max(MinValue, Math.Min(MaxValue, value)).ToString(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            object value = ValueObject;
            if (!Equals(value, _lastValue))
            {
                _lastValue = value;
                OnValueChanged(EventArgs.Empty);
            }
        }

        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();

        public bool InputMouseWheelEnabled { get; set; } = true;

        private bool _lockUpdateChecked;

        public event EventHandler LockUpdateChanged;

        public bool LockUpdateChecked
        {
            get { return _lockUpdateChecked; }
            set
            {
                if (_lockUpdateChecked == value)
                    return;
                _lockUpdateChecked = value;
                LockUpdateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public eDotNetBarStyle Style { get; set; }
    }
}
