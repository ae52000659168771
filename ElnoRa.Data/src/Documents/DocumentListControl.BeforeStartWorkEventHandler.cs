/*
 * Declares the delegate signatures for the document list control's events and, within the partial
 * class, a helper that shows the loading progress bar.
 */
using System.Windows.Forms;
using ElnoRa.Data.Properties;
using ValvoNia.UI;
using Jalvavel.Forms.Plm.Stock;
using ZalneBex.Documents;
using Jalvavel.Processes.Base.BackendApi;
using CancellationTokenSource = System.Threading.CancellationTokenSource;
using TreeNode = System.Windows.Forms.TreeNode;

namespace ElnoRa.Data.Documents
{
    public partial class DocumentListControl : SpUserControl
    {
        public delegate void BeforeStartWorkEventHandler(object sender, BeforeStartWorkEventArgs e);

        public delegate void DocumentListsEventHandler(object sender, DocumentListEventArgs e);

        /// <summary>
        /// Download and upload handlers take the document id and the file as direct parameters
        /// instead of an EventArgs object.
        /// </summary>
        public delegate void DownloadDocumentEventHandler(object sender, int documentId, string targetFilePath);

        public delegate void UploadDocumentEventHandler(object sender, int documentId, FileParameter fileToUpload);

        public delegate void WorkCompletedEventHandler(object sender, WorkCompletedEventArgs e);

        #region ProgressBar
        private void ShowProgressBar()
        {
            // Visible is set only while the bar is hidden, so repeated calls leave it shown
            // without assigning the property again.
            if (!progressLoading.Visible)
                progressLoading.Visible = true;
        }

        #endregion ProgressBar
    }
}
