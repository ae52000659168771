// The nesting stock update's members that no piece holds, written from their callers (the offcut screen and the nesting screens call Start).
using System;
using System.ComponentModel;
using Jalvavel.Processes;
using NormeLin.Plm.Nesting;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class UpdateStockNesting
    {
        /// <summary>
        /// Runs the stock update on a progress worker, as its openers call it after setting the tables
        /// (as UpdateStockPlmNesting.Start): BackgroundWorker_DoWork does the work, BackgroundWorker_RunWorkerCompleted
        /// shows its error.
        /// </summary>
        public void Start()
        {
            this.bgwForm = new BackGroundWorkerForm();
            this.bgwForm.DoWork += BackgroundWorker_DoWork;
            this.bgwForm.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            this.bgwForm.RunWorkerAsync();
        }

        /// <summary>The save's OnSaveOK handler: the stock tables were written (stockChanged, which no piece sets otherwise).</summary>
        private void Database_SaveOK(object sender, EventArgs e)
        {
            this.stockChanged = true;
        }

        private void UpdateGestAnomaly(object sender, Nesting_Row nestRow)
        {
            throw new NotImplementedException("UpdateStockNesting.UpdateGestAnomaly: no piece shows the anomaly update without a link");
        }

        private void UpdatePlateOffcutVolume(BackGroundWorkerForm backGroundWorkerForm)
        {
            throw new NotImplementedException("UpdateStockNesting.UpdatePlateOffcutVolume: no piece shows how the offcut volumes are updated");
        }
    }
}
