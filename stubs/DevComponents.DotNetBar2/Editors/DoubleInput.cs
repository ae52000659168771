// Stand-in for DevComponents.Editors.DoubleInput of the DevComponents DotNetBar control library (not
// served by any registry): the Windows Forms text box (unlike NumericUpDown, it takes the minimum height
// that the application gives it); Value reads and writes its text as a number kept between MinValue and
// MaxValue, and a change of the number raises ValueChanged; ButtonClear empties it (AllowEmptyState) unless
// a ButtonClearClick handler cancels.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace DevComponents.Editors
{
    public class DoubleInput : TextBox, System.ComponentModel.ISupportInitialize
    {
        private double _lastValue;

        public event EventHandler ValueChanged;

        /// <summary>The style the input paints its background with.</summary>
        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();

        /// <summary>The button that switches the input to free-text entry.</summary>
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();

        /// <summary>Whether free-text entry ends when the input loses focus (kept; the box edits its text as typed).</summary>
        public bool AutoOffFreeTextEntry { get; set; }

        public DoubleInput()
        {
            ButtonCustom = new InputButtonSettings(this, e => ButtonCustomClick?.Invoke(this, e));
            ButtonClear = new InputButtonSettings(this, OnButtonClearClick);
        }

        /// <summary>Raised by a click on the clear button; unless a handler cancels it, the box is emptied (when it may stand empty).</summary>
        public event System.ComponentModel.CancelEventHandler ButtonClearClick;

        /// <summary>The clear button at the right edge, hidden until made visible.</summary>
        public InputButtonSettings ButtonClear { get; }

        /// <summary>Whether the box may stand empty.</summary>
        public bool AllowEmptyState { get; set; } = true;

        private void OnButtonClearClick(EventArgs e)
        {
            var cancel = new System.ComponentModel.CancelEventArgs();
            ButtonClearClick?.Invoke(this, cancel);
            if (!cancel.Cancel && AllowEmptyState)
                Text = "";
        }

        /// <summary>Raised by a click on the custom button.</summary>
        public event EventHandler ButtonCustomClick;

        /// <summary>The custom button at the right edge, hidden until made visible.</summary>
        public InputButtonSettings ButtonCustom { get; }

        public double MinValue { get; set; } = double.MinValue;

        public double MaxValue { get; set; } = double.MaxValue;

        public bool ShowUpDown { get; set; }

        public double Increment { get; set; } = 1;

        public string DisplayFormat { get; set; } = "";

        public double Value
        {
            get
            {
                double value;
                double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
                return Math.Max(MinValue, Math.Min(MaxValue, value));
            }
            set { Text = Math.Max(MinValue, Math.Min(MaxValue, value)).ToString(DisplayFormat, CultureInfo.CurrentCulture); }
        }

        /// <summary>The value as an object: null while the box is empty; null or DBNull empties it, a number sets Value.</summary>
        public object ValueObject
        {
            get { return Text.Length == 0 ? null : (object)Value; }
            set { if (value == null || value is DBNull) Text = ""; else Value = Convert.ToDouble(value, CultureInfo.CurrentCulture); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            double value = Value;
            if (value != _lastValue)
            {
                _lastValue = value;
                OnValueChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
