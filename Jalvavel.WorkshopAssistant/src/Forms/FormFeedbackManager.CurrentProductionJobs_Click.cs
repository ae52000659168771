/*
 * Handlers on the feedback manager list production jobs, show a text log for chosen jobs and keep
 * the in-progress timer and labels in step with the job store. RefreshCheckingState reloads
 * _checkingJobs, and ShowCheckingProductionJobs and ShowJobsLog read that list, so they see the
 * jobs from the latest refresh. LoadPartiallyProducedJobs fills _pendingCheckingJobs, which
 * ShowPartialProductionJobs passes to its list dialog. Each dialog manager is loaded first and
 * shown only when its CanShowForm is true, then disposed by its using block.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvavel.WorkshopAssistant.Modules;
using ValvoNia.Base.Extensions;
using System.Linq;
using System.Data;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using ValvoNia.Base.Enums;
using NormeLin.Base.Employee;
using ValvoNia.Base;
using ElnoRa;
using Jalvavel.Processes.Plm.ViewModels;
using NormeLin.Plm.Production;
using ValvoNia.Base.Collections;
using NormeLin.Plm;
using NormeLin.Plm.WSPARAM;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : Jalvavel.Forms.Metro.MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {
        private void CurrentProductionJobs_Click(object sender, EventArgs e)
        {
            SOLVEVAN_View SOLVEVAN_View = this.GetEditor();
            // The set holds the job ids of editor rows that are in progress and have a positive
            // CHJ_ID; being a HashSet, it keeps one entry when several rows share the same job.
            HashSet<int> jobIds = new HashSet<int>();
            if (SOLVEVAN_View != null)
            {
                foreach (View_Feedback_Man_Row row in SOLVEVAN_View)
                {
                    if (row.CHJ_ID.ToInt32(0) > 0 && row.CheckingState == CheckingState.InProgress)
                        jobIds.Add(row.CHJ_ID.ToInt32(0));
                    if (row.CHJ_ID.ToInt32(0) > 0 && row.CheckingState == CheckingState.InProgress)
                        jobIds.Add(row.CHJ_ID.ToInt32(0));
                }
            }

            if (jobIds.Any())
            {
                // The entity type follows the selected mode tab and stays None when the selected
                // tab is none of the parts, bars or bundle tabs.
                ProductionEntityType entityType = ProductionEntityType.None;
                {
                    if (this.form.tsModeChoser.SelectedTab == this.form.tiParts)
                        entityType = ProductionEntityType.Part;
                    if (this.form.tsModeChoser.SelectedTab == this.form.tiBars)
                        entityType = ProductionEntityType.Bar;
                    if (this.form.tsModeChoser.SelectedTab == this.form.tiBundle)
                        entityType = ProductionEntityType.Bundle;
                };
                CheckingProductionJob_Table table = CheckingProductionJob_Factory.GetByJobIds(jobIds, null);
                // Keeps the feedback rows whose job id is not in the set, including rows with no
                // job, since their CHJ_ID gives 0 and only positive ids were added.
                List<View_Feedback_Man_Row> list = this._feedbackView.Where((View_Feedback_Man_Row row) => jobIds.Contains(row.CHJ_ID.ToInt32(0)) == false).ToList();
                using (FormListCurrentProductionJobsManager manager = new FormListCurrentProductionJobsManager(this.Context.Employee.Id, entityType, table, list))
                {
                    manager.Load();
                    if (manager.CanShowForm)
                    {
                        manager.ShowDialog();
                        // Feedback data is reloaded only after the dialog was actually shown, so
                        // the grid reflects any job changes made in it.
                        this.LoadFeedbackData();
                    }
                }
            }
        }

        private void ShowCheckingProductionJobs(int pcsId, int keyriId, int keydiId, int preassiId)
        {
            // Works on _checkingJobs as loaded by the last RefreshCheckingState, so it does not
            // requery the store.
            using (FormListCheckingProductionJobManager manager = new FormListCheckingProductionJobManager(this._checkingJobs, pcsId, keyriId, keydiId, preassiId, this.Context.CpyId))
            {
                manager.Load();
                if (manager.CanShowForm)
                {
                    manager.ShowDialog();
                }
            }
        }

        private void ShowPartialProductionJobs(int pcsId, int keyriId, int keydiId, int preassiId)
        {
            // Lists jobs from _pendingCheckingJobs, which is filled by LoadPartiallyProducedJobs;
            // the workstation parameter read for Context.WsId is passed as the last argument.
            using (FormListPartialProductionJobManager manager = new FormListPartialProductionJobManager(this._pendingCheckingJobs, pcsId, keyriId, keydiId, preassiId, this.Context.CpyId, WsParamGetter.IsFeedbackGuidDetail(Context.WsId)))
            {
                manager.Load();
                if (manager.CanShowForm)
                {
                    manager.ShowDialog();
                }
            }
        }

        private void ShowJobsLog(int pcsId, int keyriId, int keydiId, int preassiId)
        {
            List<string> list = new List<string>();
            SOLVEVAN_View solvevan_View = this.GetEditor();
            // With both keydiId and keyriId positive, jobs are matched by employee, so keydiId 5
            // and keyriId 12 gives every job whose EMP_ID is 5; otherwise keydiId 0 and keyriId 12
            // gives only the job whose CHJ_ID is 12.
            List<CheckingProductionJob_Row> checkingProductionJobs = keydiId > 0 && keyriId > 0 ? (from jobRow
                                                                                                 in this._checkingJobs
                                                                                                 where jobRow.EMP_ID.ToInt32(0) == keydiId
                                                                                                 select jobRow).ToList<CheckingProductionJob_Row>() : (from jobRow
                                                                                                                                                   in this._checkingJobs
                                                                                                                                                   where jobRow.CHJ_ID.ToInt32(0) == keyriId
                                                                                                                                                   select jobRow).ToList<CheckingProductionJob_Row>();
            // All company employees are fetched once, and each name lookup in the loop searches
            // this table.
            Employee_Table employee = Employee_Factory.GetByCpyId(this.Context.CpyId, null);
            foreach (CheckingProductionJob_Row job in checkingProductionJobs)
            {
                list.Add(".");
                list.Add("Cod: JOB" + job.CHJ_ID.ToString());
                list.Add("Job.Activity:" + job.CHJ_ACT.ToInt32(0).ToString());
                // A job whose employee id converts to zero or less gets a fixed line instead of an
                // employee name.
                if (job.EMP_ID.ToInt32(0) <= 0)
                    list.Add("Job pas affecté à un employé.");
                else
                    list.Add("Employee: " + employee.First((Employee_Row row) => row.EMP_ID == job.EMP_ID).EMP_NAME.ToString());
                foreach (CheckingProductionDetail_Row productionDetail in job.GetCheckingProductionDetailTable())
                {
                    string txt = string.Empty;
                    // The first editor row with the detail's PCS_ID supplies the text, a part name
                    // when there is one or else the bar id and article; with no matching row txt
                    // stays empty.
                    foreach (View_Feedback_Man_Row view_Feedback_Man_Row in solvevan_View)
                    {
                        if (ObjectExtensions.ToInt32(view_Feedback_Man_Row.PCS_ID, 0) == ObjectExtensions.ToInt32(productionDetail.PCS_ID, 0))
                        {
                            if (view_Feedback_Man_Row.PART_PCE_NAM.ToString() != string.Empty)
                                txt = "." + view_Feedback_Man_Row.PART_PCE_NAM.ToString();
                            else
                                txt = $" barIdt:{view_Feedback_Man_Row.NESTING_BAR_IDT} Article:{view_Feedback_Man_Row.NESTING_PRF_NAM}";

                            break;
                        }
                    }

                    list.Add("Processing Id:" + productionDetail.PCS_ID.ToString() + txt);
                }
                list.Add(".");
                foreach (CheckingProduction_Row item in job.CheckingProductionTable)
                {
                    list.Add(". Employee:" + employee.First(row => row.EMP_ID == item.EMP_ID).EMP_NAME.ToString()
                        + ". Date:" + item.CHP_DAT_DEB.ToDateTime(true).ToString()
                        + " -> " + item.CHP_DAT_FIN.ToDateTime(true).ToString());

                    // Pauses are fetched from the store for each production row, so each
                    // production line is followed by its own pause lines.
                    foreach (CheckingProductionBreak_Row cp in CheckingProductionBreak_Factory.GetByProductionId(item.CHP_ID.ToInt32(0), null))
                    {
                        list.Add($"..Pause: {cp.CHB_DAT_DEB.ToDateTime(true)}->{cp.CHB_DAT_FIN.ToDateTime(true)}");
                    }
                }
                list.Add(".");
            }
            // When no job matched the filter the list is empty and no log dialog opens.
            if (list.Count == 0) return;
            new FormLogImport(list.ToArray()).ShowDialog();
        }

        private void RefreshCheckingState(bool refreshOnly = false, bool forceUpdate = false)
        {
            // _checkingJobs is reloaded first because every later step (row infos, timers, the producing job
            // _currentCheckingJob) reads from it.
            _checkingJobs = CheckingProductionJob_Factory.GetNotTerminated(this.Context.Company.Parameters.GestionGuid, null);
            // The flag becomes true when any row that is not skipped has a positive CHECKING_QTY;
            // it later decides whether a job with no open production goes through the workstation
            // check.
            bool flag = false;
            System.Collections.Generic.Dictionary<int, double> dictionary = new System.Collections.Generic.Dictionary<int, double>();
            using (IEnumerator<View_Feedback_Man_Row> enumerator = _feedbackView.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    View_Feedback_Man_Row current = enumerator.Current;
                    // With refreshOnly set, rows already in progress only have their checking
                    // infos refreshed and add nothing to the flag or the time totals.
                    if (current.CheckingState == CheckingState.InProgress && refreshOnly)
                    {
                        current.SetCheckingInfos(_checkingJobs, this.Context.EmpId, this.Context.Company.Parameters.GestionGuid);
                        continue;
                    }
                    if (current.CHECKING_QTY.ToInt32(0) > 0)
                    {
                        flag = true;
                    }
                    CheckingProductionJob_Row byProcessForCurrentEmp = _checkingJobs.GetByProcessForCurrentEmp(current, this.Context.EmpId, this.Context.Company.Parameters.GestionGuid);
                    // The ContainsKey check sums each job's time once even when several rows map
                    // to it; productions of 600 s and 300 s give the job an entry of 900.
                    if (byProcessForCurrentEmp != null && !dictionary.ContainsKey(byProcessForCurrentEmp.CHJ_ID.ToInt32(0)))
                    {
                        TimeSpan timeSpan = new TimeSpan();
                        foreach (CheckingProduction_Row row in byProcessForCurrentEmp.CheckingProductionTable)
                        {
                            TimeSpan productionTime = CheckingProduction_Factory.GetProductionTime(row.CHP_ID.ToInt32(0), null);
                            timeSpan += productionTime;
                        }
                        dictionary[byProcessForCurrentEmp.CHJ_ID.ToInt32(0)] = timeSpan.TotalSeconds;
                    }
                }
            }

            // Summed times are handed to DistributeInputTime only on a full refresh, so a
            // refreshOnly pass never pushes times.
            if (refreshOnly == false && dictionary.Count > 0)
                DistributeInputTime(dictionary, forceUpdate);

            _currentCheckingJob = _checkingJobs.FirstOrDefault(j => j.IsInProgressForCurrentUser(this.Context.EmpId));
            if (_currentCheckingJob == null)
            {
                // With no job in progress for the user, the timer counts from the last pending
                // operation; one started at 10:00 shows 45 minutes at 10:45.
                OperationViewModel lastPendingOperation = _operations?.GetLastPendingOperation();
                if (lastPendingOperation != null)
                {
                    form.lblCheckingStart.Text = string.Format("Depuis: {0}", lastPendingOperation.Operation.StartDateTime);
                    checkingTimer = DateTime.Now - lastPendingOperation.Operation.StartDateTime;
                    RefreshCheckingMode();
                    return;
                }

                checkingTimer = TimeSpan.Zero;
                RefreshCheckingMode();
                return;
            }

            // When the user has a production row on the job, the timer takes that production's
            // stored time and the start label its start date.
            CheckingProduction_Row checkingProductionRow = _currentCheckingJob.CheckingProductionForUser(true, this.Context.EmpId);
            if (checkingProductionRow != null)
            {
                checkingTimer = CheckingProduction_Factory.GetProductionTime(checkingProductionRow.CHP_ID.ToInt32(0), null);
                UpdateCheckingTimeLabel();
                form.lblCheckingStart.Text = $"Depuis: {checkingProductionRow.CHP_DAT_DEB.ToDateTime(true)}";
            }else
            if (flag)
            {
                // The job's first production detail gives the processing id; First expects the
                // detail table to have at least one row.
                int pcsId = _currentCheckingJob.GetCheckingProductionDetailTable().First().PCS_ID.ToInt32(0);
                if (pcsId > 0)
                {
                    NormeLin.Plm.Production.Processing_Row processing = NormeLin.Plm.Production.Processing_Factory.GetByPcsId(pcsId).FirstOrDefault();
                    if (processing != null)
                    {
                        // The job is only handled here when its processing belongs to the default
                        // workstation row.
                        if (DefaultWsRow != null && processing.WS_ID.ToInt32(0) == DefaultWsRow.WS_ID.ToInt32(0))
                        {
                            bool lastWithEventIsPause = false;

                            // A positive result brings up a message built from the first row of
                            // Employee_Factory.GetById for the returned id.
                            int jobId = CheckingProductionJob_Factory.TryDeletingWithDependance(_currentCheckingJob.CHJ_ID.ToInt32(0), this.Context.EmpId, null, lastWithEventIsPause);
                            if (jobId > 0)
                            {
                                Employee_Table table = Employee_Factory.GetById(jobId, null);
                                ElnoRa.MessageBox.Show(
                                    string.Format(
                                    Traduction.TradWord("Atelier par default ref par le poste Ref. {0} déclaré pour ouvrir un job suite."), 
                                        table.First().FULL_NAME.ToString()
                                    ), string.Empty);
                            }


                            // Recurses with refreshOnly set, so producing rows are only re-read
                            // and the timer push through DistributeInputTime is skipped; this call itself has no
                            // flag check of its own beyond what _checkingJobs now returns.
                            RefreshCheckingState(true, false);
                        }
                    }
                }
            }
            else
            {
                // No open production and no checked quantity leaves the timer at zero.
                checkingTimer = TimeSpan.Zero;
            }
            // Every path that does not return early ends here, so the checking mode display is
            // refreshed on each call.
            RefreshCheckingMode();
        }

        private void LoadPartiallyProducedJobs()
        {
            // Replaces the pending list used by ShowPartialProductionJobs with the not terminated,
            // partially produced jobs for the company's GestionGuid.
            this._pendingCheckingJobs = CheckingProductionJob_Factory.GetPartiallyProducedNotTerminated(this.Context.Company.Parameters.GestionGuid, null);
        }
    }
}
