/*
 * Stops or cancels time tracking on a production job for bars, bundles or parts, and builds
 * processing-monitor rows from production periods and their breaks. The bar and bundle paths load
 * the job's unterminated tree and call StopTracking. Only when it returns true do they terminate
 * the job, refresh the total time, map the pieces into feedback and feedback-error tables, and
 * save both through one SP_Database. The partial parts path stops tracking and marks the job
 * partially stopped without terminating it. Cancelling deletes the job and, when the delete
 * returns a positive value, stops tracking in the name of the employee with that id.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using System;
using Core = ValvoNia;
using System.Linq;
using Data = NormeLin;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class TimeTrackingRepository : BaseRepository
    {
        public void StopTrackingForBars(int empId, int jobId, Bars bars)
        {
            // The tree is loaded once so the same instance reaches both StopTracking and
            // TerminateJob.
            var checkingProdJob = NormeLin.Plm.Feedback.CheckingProductionJob_Factory.GetTreeNotTerminatedByJobId(jobId, false, sqlConnection);

            // When StopTracking returns false, nothing below runs: the job is not terminated and
            // no feedback is written.
            if (StopTracking(empId, jobId, bars, checkingProdJob))
            {
                var prodMonitDetail = TerminateJob(empId, jobId, checkingProdJob);
                // The total is stored on bars before mapping, so the mapper receives it together
                // with the terminate result.
                bars.InputTotalTime = GetTotalProductionTime(jobId);

                // This empty collection is passed to the mapper, and its content is then turned
                // into error rows.
                var feedErrors = new Model.Feedback.Bars();
                // Feedback rows are loaded for this employee and the bar piece ids; the HashSet
                // collapses duplicate ids.
                var feedback = NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, -1, 
                    empId, Core.Base.Enums.ProductionEntityType.Bar, false, new System.Collections.Generic.HashSet<int>(bars.BarsList.Select(pcs => pcs.PcsId)), 
                    false, sqlConnection);
                feedback = Mappers.PutBarsIntoFbkTable(feedback, bars, feedErrors, true, jobId, prodMonitDetail);
                var feedbackError = Mappers.BarsToFbkErrorRow(feedErrors, NormeLin.Plm.Feedback.Feedback_Error_Factory.GetEmptyTable(sqlConnection));

                // Error rows and feedback rows are added to one SP_Database and written by a
                // single Save call.
                using (var sp = new Data.SP_Database())
                {
                    sp.Add(feedbackError);
                      sp.Add(feedback);
                      sp.Save();
                }
            }
        }

        /// <summary>
        /// Follows the same steps as StopTrackingForBars, with bundle types and mappers.
        /// </summary>
        public void StopTrackingForBundles(int empId, int jobId, Bundles bundles)
        {
            var checkingProdJob = NormeLin.Plm.Feedback.CheckingProductionJob_Factory.GetTreeNotTerminatedByJobId(jobId, false, sqlConnection);

            if (StopTracking(empId, jobId, bundles, checkingProdJob))
            {
                var prodMonitDetail = TerminateJob(empId, jobId, checkingProdJob);
                bundles.InputTotalTime = GetTotalProductionTime(jobId);

                var feedErrors = new Model.Feedback.Bundles();
                var feedback = NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, -1, 
                    empId, Core.Base.Enums.ProductionEntityType.Bundle, false, new System.Collections.Generic.HashSet<int>(bundles.BundlesList.Select(pcs => pcs.PcsId)), 
                    false, sqlConnection);
                feedback = Mappers.PutBundlesIntoFbkTable(feedback, bundles, feedErrors, true, jobId, prodMonitDetail);
                var feedbackError = Mappers.BundlesToFbkErrorRow(feedErrors, NormeLin.Plm.Feedback.Feedback_Error_Factory.GetEmptyTable(sqlConnection));

                using (var sp = new Data.SP_Database())
                {
                    sp.Add(feedbackError);
                      sp.Add(feedback);
                      sp.Save();
                }
            }
        }

        /// <summary>
        /// Unlike the bar and bundle paths, the result of StopTracking is ignored. The job is
        /// marked partially stopped in every case, and no termination or feedback save happens
        /// here.
        /// </summary>
        public void StopPartialTrackingForParts(int empId, int jobId, Parts parts)
        {
            var checkingProdJob = NormeLin.Plm.Feedback.CheckingProductionJob_Factory.GetTreeNotTerminatedByJobId(jobId, false, sqlConnection);

            StopTracking(empId, jobId, parts, checkingProdJob, parts.FilterType);
            NormeLin.Plm.Feedback.CheckingProductionJob_Factory.SetJobToPartialStop(empId, jobId, sqlConnection);
        }

        /// <summary>
        /// Splits each production period into alternating work (P) and break (B) rows, with
        /// durations in seconds. Example: production 8:00–12:00 with breaks 9:00–9:15 and
        /// 10:00–10:30 gives P 8:00–9:00 (3600), B 9:00–9:15 (900), P 9:15–10:00 (2700), B
        /// 10:00–10:30 (1800), P 10:30–12:00 (5400). The split relies on the breaks arriving in
        /// start order.
        /// </summary>
        private NormeLin.Plm.Feedback.ProcessingMonitorManDetail_Table CreateProcessingMonitor(int empId, NormeLin.Plm.Feedback.CheckingProduction_Table prods)
        {
            var tbl = NormeLin.Plm.Feedback.ProcessingMonitorManDetail_Factory.GetEmptyTable(sqlConnection);

            foreach (var prod in prods)
            {
                var pause = NormeLin.Plm.Feedback.CheckingProductionBreak_Factory.GetByProductionId(prod.CHP_ID.ToInt32(0), sqlConnection);

                var or = new NormeLin.Plm.Feedback.ProcessingMonitorManDetail_Row(tbl.GetTable());
                or.SetDefaultValue();

                or.EMP_ID = prod.EMP_ID.ToInt32(0);
                or.PMP_TYP = Core.Base.Enums.ProcessingCheckingProductionType.P.ToString();
                or.PMP_DAT_STA = prod.CHP_DAT_DEB.ToDateTime(true);
                // With no breaks, one work row covers the whole production period.
                if (pause.Count == 0)
                    or.PMP_DAT_END = prod.CHP_DAT_FIN.ToDateTime(true);
                else
                    or.PMP_DAT_END = pause.First().CHB_DAT_DEB.ToDateTime(true);
                or.PMP_DUR = (or.PMP_DAT_END.ToDateTime(true) - or.PMP_DAT_STA.ToDateTime(true)).TotalSeconds;
                tbl.Add(or);

                // cpt indexes the next break, which bounds the work row that follows the current
                // one.
                int cpt = 1;
                foreach (var pampa in pause)
                {
                    var orNewPause = new NormeLin.Plm.Feedback.ProcessingMonitorManDetail_Row(tbl.GetTable());
                    orNewPause.SetDefaultValue();
                    orNewPause.EMP_ID = prod.EMP_ID.ToInt32(0);
                    orNewPause.PMP_TYP = Core.Base.Enums.ProcessingCheckingProductionType.B.ToString();
                    orNewPause.PMP_DAT_STA = pampa.CHB_DAT_DEB.ToDateTime(true);
                    orNewPause.PMP_DAT_END = pampa.CHB_DAT_FIN.ToDateTime(true);
                    orNewPause.PMP_DUR = (pampa.CHB_DAT_FIN.ToDateTime(true) - pampa.CHB_DAT_DEB.ToDateTime(true)).TotalSeconds;
                    // The break reference is copied only onto break rows.
                    orNewPause.FBR_ID = pampa.FBR_ID;
                    tbl.Add(orNewPause);

                    // A break that ends exactly at production end adds no trailing work row.
                    if (orNewPause.PMP_DAT_END.ToDateTime(true) != prod.CHP_DAT_FIN.ToDateTime(true))
                    {
                        var orNewOnWork = new NormeLin.Plm.Feedback.ProcessingMonitorManDetail_Row(tbl.GetTable());
                        orNewOnWork.SetDefaultValue();
                        orNewOnWork.EMP_ID = prod.EMP_ID.ToInt32(0);
                        orNewOnWork.PMP_TYP = Core.Base.Enums.ProcessingCheckingProductionType.P.ToString();
                        orNewOnWork.PMP_DAT_STA = orNewPause.PMP_DAT_END.ToDateTime(true);
                        orNewOnWork.PMP_DAT_END = prod.CHP_DAT_FIN.ToDateTime(true);
                        // After the last break, the work row keeps the production end set just
                        // above.
                        if (cpt < pause.Count)
                        {
                            orNewOnWork.PMP_DAT_END = pause[cpt].CHB_DAT_DEB.ToDateTime(true);
                        }
                        orNewOnWork.PMP_DUR = (orNewOnWork.PMP_DAT_END.ToDateTime(true) - orNewOnWork.PMP_DAT_STA.ToDateTime(true)).TotalSeconds;
                        tbl.Add(orNewOnWork);
                    }
                    cpt++;
                }
            }

            return tbl;
        }


        /// <summary>
        /// Cancel a connection
        /// </summary>
        /// <param name="empId">Employee id</param>
        /// <param name="jobId">Job id</param>
        /// <returns>Employee</returns>
        public Employee CancelTrackingForParts(int empId, int jobId)
        {
            // The returned value is used as an employee id below.
            var remainingJobs = NormeLin.Plm.Feedback.CheckingProductionJob_Factory.TryDeletingWithDependance(jobId, empId, sqlConnection, true);

            Employee employeeConnected = null;
            // A result of zero or less skips the stop and makes the method return null.
            if (remainingJobs > 0)
            {
                employeeConnected = Mappers.EmployeeRowToEmployee(Data.Base.Employee.Employee_Factory.GetById(remainingJobs, sqlConnection).First());
                // Parts are read from the job under the cancelling employee and then stopped under
                // the id of the connected employee.
                var parts = GetPartsFromJob(empId, jobId);
                StopTrackingForParts(employeeConnected.Id, jobId, parts);
            }

            return employeeConnected;
        }
    }
}
