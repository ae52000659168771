// The nesting stock update's members that no piece holds, written from their callers (the offcut screen and the nesting screens call Start).
using System;
using System.ComponentModel;
using System.Linq;
using Jalvavel.Processes;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Plate_Offcut;
using ValvoNia.Base.Extensions;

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

        /// <summary>
        /// Once the nesting's cutting view is rebuilt, each offcut a stock row of the view draws on (its PLO_ID) is recounted
        /// from that row, as the plate nesting screen's UpdatePartialQuantity does when it fills its view: used = the offcut's
        /// quantity less the row's quantity plus the row's used quantity; available = quantity less used, never below 0. The
        /// offcut table is then saved with the nesting.
        /// </summary>
        private void UpdatePlateOffcutVolume(BackGroundWorkerForm backGroundWorkerForm)
        {
            foreach (Neststk_Row neststkRow in this.optimizeCuttingViewTable.NestDorrevikTable)
            {
                if (neststkRow.PLO_ID.IsNullOrDbNull())
                    continue;
                PlateOffcut_Row plateOffcutRow = this.plateOffcutTable.FirstOrDefault(row => row.PLO_ID.ToInt32(0) == neststkRow.PLO_ID.ToInt32(0));
                if (plateOffcutRow != null)
                {
                    plateOffcutRow.PLO_USED_QTY = plateOffcutRow.PLO_QTY.ToInt32(0) - neststkRow.NST_QTY.ToInt32(0) + neststkRow.NST_USED_QTY.ToInt32(0);
                    plateOffcutRow.AVAILABLE_QTY = Math.Max(0, plateOffcutRow.PLO_QTY.ToInt32(0) - plateOffcutRow.PLO_USED_QTY.ToInt32(0));
                }
            }
        }
    }
}
