// Stand-in for DevComponents.Editors.IpAddressInput of the DevComponents DotNetBar control library (not
// served by any registry): the Windows Forms text box; Value is its text.
using System;
using System.Windows.Forms;

namespace DevComponents.Editors
{
    public class IpAddressInput : TextBox, System.ComponentModel.ISupportInitialize
    {
        public IpAddressInput()
        {
            ButtonClear = new InputButtonSettings(this, e => Value = "");
            // The stand-in takes any text already, so the free-text button has nothing to switch.
            ButtonFreeText = new InputButtonSettings(this, e => { });
        }

        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();

        public InputButtonSettings ButtonClear { get; }

        public InputButtonSettings ButtonFreeText { get; }

        public DevComponents.DotNetBar.eDotNetBarStyle Style { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The address as typed; ValueChanged follows each change of it.</summary>
        public string Value
        {
            get { return Text; }
            set { Text = value ?? ""; }
        }

        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            OnValueChanged(e);
        }
    }
}
