namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class UpdateStockPlmNesting
    {
        /// <summary>
        /// Starts the stock update on a progress worker, as the nesting screen calls it (upd.Start());
        /// Completed is raised with the worker's result.
        /// </summary>
        public void Start()
        {
            _backGroundWorker = new BackGroundWorkerForm();
            _backGroundWorker.DoWork += Bw_DoWork;
            _backGroundWorker.RunWorkerCompleted += Bw_RunWorkerCompleted;
            _backGroundWorker.RunWorkerAsync();
        }
    }
}
