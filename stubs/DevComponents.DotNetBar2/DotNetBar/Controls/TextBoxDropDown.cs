// Stand-in for DevComponents.DotNetBar.Controls.TextBoxDropDown of the DevComponents DotNetBar control
// library (not served by any registry): the Windows Forms text box with a custom button (ButtonCustom) and a
// drop-down button (ButtonDropDown); ShowDropDown raises BeforePopupOpen and, unless a handler cancels it, shows
// DropDownControl under the box. A click on the drop-down button raises ButtonDropDownClick, then opens the drop-down.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxDropDown : TextBox
    {
        private ToolStripDropDown _popup;

        public TextBoxDropDown()
        {
            ButtonCustom = new DevComponents.Editors.InputButtonSettings(this, OnButtonCustomClick);
            ButtonCustom2 = new DevComponents.Editors.InputButtonSettings(this, OnButtonCustom2Click);
            ButtonDropDown = new DevComponents.Editors.InputButtonSettings(this, OnButtonDropDownClick);
            ButtonClear = new DevComponents.Editors.InputButtonSettings(this, OnButtonClearClick);
        }

        /// <summary>Raised by a click on the clear button; unless a handler cancels it, the text is cleared.</summary>
        public event CancelEventHandler ButtonClearClick;

        /// <summary>Raised before the drop-down shows.</summary>
        public event EventHandler PopupShowing;

        public DevComponents.Editors.InputButtonSettings ButtonClear { get; }

        private void OnButtonClearClick(EventArgs e)
        {
            CancelEventArgs cancel = new CancelEventArgs();
            ButtonClearClick?.Invoke(this, cancel);
            if (!cancel.Cancel)
                Text = "";
        }

        public event EventHandler ButtonCustomClick;

        public event CancelEventHandler ButtonDropDownClick;

        public DevComponents.Editors.InputButtonSettings ButtonCustom { get; }

        public DevComponents.Editors.InputButtonSettings ButtonDropDown { get; }

        protected virtual void OnButtonCustomClick(EventArgs e)
        {
            ButtonCustomClick?.Invoke(this, e);
        }

        /// <summary>A second custom button, left of the first.</summary>
        public DevComponents.Editors.InputButtonSettings ButtonCustom2 { get; }

        public event EventHandler ButtonCustom2Click;

        protected virtual void OnButtonCustom2Click(EventArgs e)
        {
            ButtonCustom2Click?.Invoke(this, e);
        }

        private void OnButtonDropDownClick(EventArgs e)
        {
            CancelEventArgs cancel = new CancelEventArgs();
            ButtonDropDownClick?.Invoke(this, cancel);
            if (!cancel.Cancel)
                ShowDropDown();
        }

        public event CancelEventHandler BeforePopupOpen;

        /// <summary>Raised once the drop-down has closed.</summary>
        public event EventHandler PopupClose;

        /// <summary>Whether the drop-down control gets the focus when the drop-down opens.</summary>
        public bool AutoFocusDropDownControl { get; set; }

        public bool IsPopupOpen => _popup != null && _popup.Visible;

        public Control DropDownControl { get; set; }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>The visual style of the control; the stand-in keeps it and draws in its own style.</summary>
        public eDotNetBarStyle Style { get; set; }

        public string WatermarkText { get; set; } = "";

        /// <summary>
        /// The text box of the control; the stand-in is itself the text box.
        /// </summary>
        public TextBox TextBox
        {
            get { return this; }
        }

        public void ShowDropDown()
        {
            CancelEventArgs e = new CancelEventArgs();
            OnBeforePopupOpen(e);
            if (e.Cancel || DropDownControl == null)
                return;
            PopupShowing?.Invoke(this, EventArgs.Empty);
            CloseDropDown();
            _popup = new ToolStripDropDown();
            _popup.Items.Add(new ToolStripControlHost(DropDownControl));
            _popup.Closed += (s, e) => PopupClose?.Invoke(this, EventArgs.Empty);
            _popup.Show(this, 0, Height);
            if (AutoFocusDropDownControl)
                DropDownControl.Focus();
        }

        public void CloseDropDown()
        {
            _popup?.Close();
            _popup = null;
        }

        protected virtual void OnBeforePopupOpen(CancelEventArgs e)
        {
            BeforePopupOpen?.Invoke(this, e);
        }
    }
}
