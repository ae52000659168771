/*
 * Spreads an entered total time for each checking job across that job's in-progress feedback rows
 * and writes the share into each row's INPUT_TIM. A row's weight is its piece time times its
 * quantity. If every weight for the job is zero, the split uses quantity alone. Reads the rows
 * from _feedbackView.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;
using System;
using System.Collections.Generic;
using System.Linq;
using View_Feedback_Man = NormeLin.Plm.Feedback.View_Feedback_Man;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {
        /// <summary>
        /// Keys of jobSeconds are matched against each row's CHJ_ID; values are the entered total
        /// seconds for that job.
        /// </summary>
        private void DistributeInputTime(Dictionary<int, double> jobSeconds, bool fillEmptyQuantity = false)
        {
            double secMac = 0, secAll = 0;
            Dictionary<View_Feedback_Man.View_Feedback_Man_Row, Tuple<double, int>> machineSecAndQtyRow = null;
            foreach (var checkingProductionJobId in jobSeconds.Keys)
            {
                var checkingProductionJob = _checkingJobs.FirstOrDefault(_ => _.CHJ_ID.ToInt32(0) == checkingProductionJobId);
                bool isContainMachine = false;
                secMac = 0;
                secAll = 0;
                machineSecAndQtyRow = new Dictionary<View_Feedback_Man.View_Feedback_Man_Row, Tuple<double, int>>();
                foreach (var item in _feedbackView)
                {
                    if (item.CheckingState == ValvoNia.Base.Enums.CheckingState.InProgress && item.CHJ_ID.ToInt32(0) == checkingProductionJobId)
                    {
                        // With fillEmptyQuantity, a zero input quantity is set to the job quantity
                        // and the row is marked done, so it takes a full share.
                        if (item.INPUT_QTY.ToInt32() == 0 && fillEmptyQuantity)
                        {
                            item.INPUT_DONE = System.Windows.Forms.CheckState.Checked;
                            item.INPUT_QTY = item.CHJ_QTY;
                        }
                        var qty = item.INPUT_QTY.ToInt32();
                        // The job quantity stands in only for weighting here; INPUT_QTY itself is
                        // left unchanged.
                        if (qty == 0)
                            qty = item.CHJ_QTY.ToInt32();

                        var sec = item.PCS_TIM.ToDouble() * qty;
                        secMac += sec;
                        // Dictionary.Add throws if the same row object occurs twice in
                        // _feedbackView.
                        machineSecAndQtyRow.Add(item, Tuple.Create(sec, qty));
                        secAll += qty;
                    }
                }

                isContainMachine = secMac > 0;
                // The cast drops fractional seconds, so 90.7 becomes 90 before the split.
                var sb = (int)(jobSeconds[checkingProductionJobId]); //根据输入时间，本机和全部的总工时成比例
                foreach (var item in machineSecAndQtyRow)
                {
                    // Example: 100 s over rows weighing 30 and 10 gives 75 and 25; with zero piece
                    // times, quantities 3 and 1 give the same split.
                    if (isContainMachine)
                        item.Key.INPUT_TIM = item.Value.Item1 * sb / secMac;
                    else
                        item.Key.INPUT_TIM = item.Value.Item2 * sb / secAll;
                }
            }
        }
    }
}
