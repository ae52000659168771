/*
 * Constructing this class opens the customer FTP form modally through its manager and disposes the
 * manager once the dialog returns.
 */
namespace Jalvavel.Forms
{
    public class FormCustomerFTPLoader
    {
        #region Ctor
        public FormCustomerFTPLoader()
        {
            FormCustomerFTPManager formCustomerFTPManager = new FormCustomerFTPManager();
            formCustomerFTPManager.Load();
            formCustomerFTPManager.ShowDialog();
            // An exception in Load or ShowDialog skips this Dispose.
            formCustomerFTPManager.Dispose();
        }
        #endregion
    }
}
