// Stand-in for DevComponents.DotNetBar.Controls.TextBoxDropDown of the DevComponents DotNetBar control
// library (not served by any registry): the Windows Forms text box; ShowDropDown raises BeforePopupOpen
// and, unless a handler cancels it, shows DropDownControl under the box.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxDropDown : TextBox
    {
        private ToolStripDropDown _popup;

        public event CancelEventHandler BeforePopupOpen;

        public Control DropDownControl { get; set; }

        public void ShowDropDown()
        {
            CancelEventArgs e = new CancelEventArgs();
            OnBeforePopupOpen(e);
            if (e.Cancel || DropDownControl == null)
                return;
            CloseDropDown();
            _popup = new ToolStripDropDown();
            _popup.Items.Add(new ToolStripControlHost(DropDownControl));
            _popup.Show(this, 0, Height);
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
