/*
 * Manages a FormCustomerFTP by adding closing and Escape key handlers on top of the base
 * FormManager event wiring. When the form closes, the embedded FTP control's CancelAll is called
 * and the close is allowed to go ahead; pressing Escape closes the form, which takes the same
 * closing path.
 */
using Jalvavel.Forms;
using System.Windows.Forms;

namespace Jalvavel.Forms
{
    public class FormCustomerFTPManager : FormManager<FormCustomerFTP>
    {
        #region Ctor
        public FormCustomerFTPManager()
        {

        }
        #endregion

        #region Overriding
        protected override void HandleEvents()
        {
            Form.FormClosing += FormCustomerFTPManager_FormClosing;
            base.HandleEvents();
            Form.KeyDown += FormCustomerFTPManager_KeyDown;
        }

        private void FormCustomerFTPManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            form.customerFTPUserControl1.CancelAll();
            // Overrides any cancel set by FormClosing handlers that ran before this one, so the
            // form always closes from here.
            e.Cancel = false;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.KeyDown -= FormCustomerFTPManager_KeyDown;
        }
        #endregion

        #region Handling Events

        private void FormCustomerFTPManager_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so Escape held with Shift or Ctrl does not close the
            // form.
            if (e.KeyData == Keys.Escape)
            {
                // Close raises FormClosing, so CancelAll runs on this path too.
                Form.Close();
            }
        }
        #endregion
    }
}
