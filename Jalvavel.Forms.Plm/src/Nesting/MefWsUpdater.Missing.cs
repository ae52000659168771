using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class MefWsUpdater
    {
        /// <summary>
        /// Lance la mise à jour (in no piece; written from its callers and the piece's fields and handlers): the update runs
        /// in a background worker whose progress dialog the export manager reports through; the call returns when the dialog
        /// closes (the completion handler sets its result and detaches the handlers attached here).
        /// </summary>
        public void Update()
        {
            _worker = new BackGroundWorkerForm(false, false, false);
            _worker.WorkerSupportsCancellation = true;
            _worker.DoWork += Worker_DoWork;
            _worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            _exportManager = new ExportThreadingManager(_worker);
            _worker.RunWorkerAsync();
        }
    }
}
