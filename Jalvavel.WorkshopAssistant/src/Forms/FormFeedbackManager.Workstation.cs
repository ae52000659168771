/*
 * Manages workstation rights and writes validated feedback rows into the checking production
 * tables. AuthorisedWs filters the employee's CreateOperationOnWs ids against the context
 * workstation row and WsTable, then caches the result in _selectedIds. ValidateAssemblyRow handles
 * each row that has no checking state in its own SP_Database unit. It loads the job found by
 * PartialProductionJobId or creates a new one, adds detail, guid, checking and tracking rows
 * linked by table dependencies, saves, and then zeroes the row's quantity.
 * CheckCheckingDetailsAlreadyDone compares the details of _currentCheckingJob with a table's rows,
 * and UpdateCheckingTimeLabel shows checkingTimer on the form.
 */
using System;
using System.Collections.Generic;
using NormeLin;
using System.Windows.Forms;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Ws;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WSPARAM;
using View_Feedback_Man = NormeLin.Plm.Feedback.View_Feedback_Man;


namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : Jalvavel.Forms.Metro.MetroUserControlManager<FormFeedback, Jalvavel.WorkshopAssistant.Modules.Context>
    , Jalvavel.WorkshopAssistant.Modules.IWorkstationSwitch
    {

        #region Properties -----------------------------------------------------

        /// <summary>
        /// Subscribers are added with a compare-and-swap loop, so concurrent adds or removes on _changeWorkstation
        /// never lose a handler.
        /// </summary>
        public event Jalvavel.WorkshopAssistant.Modules.ChangeWorkstationEventHandler Workstation
        {
            add
            {
                // The field is read once before the loop; each pass then works from the value that
                // CompareExchange last found in the field.
                Jalvavel.WorkshopAssistant.Modules.ChangeWorkstationEventHandler current = _changeWorkstation;
                Jalvavel.WorkshopAssistant.Modules.ChangeWorkstationEventHandler previous;
                do
                {
                    previous = current;
                    Jalvavel.WorkshopAssistant.Modules.ChangeWorkstationEventHandler combined = (Jalvavel.WorkshopAssistant.Modules.ChangeWorkstationEventHandler)Delegate.Combine(previous, value);
                    // CompareExchange stores combined only if the field still holds previous and
                    // returns what it found, so a mismatch means another thread changed the list
                    // and the loop retries with that newer list.
                    current = System.Threading.Interlocked.CompareExchange(ref _changeWorkstation, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                // Mirrors add: the same read, swap and retry loop, using Delegate.Remove instead
                // of Combine.
                Jalvavel.WorkshopAssistant.Modules.ChangeWorkstationEventHandler current = _changeWorkstation;
                Jalvavel.WorkshopAssistant.Modules.ChangeWorkstationEventHandler previous;
                do
                {
                    previous = current;
                    // When value is not in the invocation list, Delegate.Remove returns previous
                    // unchanged, so the swap writes back the same list and the loop ends after one
                    // pass.
                    Jalvavel.WorkshopAssistant.Modules.ChangeWorkstationEventHandler reduced = (Jalvavel.WorkshopAssistant.Modules.ChangeWorkstationEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref _changeWorkstation, reduced, previous);
                }
                while (current != previous);
            }
        }

        public string Name { get { return Form.Name; } }

        /// <summary>
        /// Built once and cached in _selectedIds. It holds only the authorised workstation that equals the
        /// default workstation and exists in the workstation table.
        /// </summary>
        HashSet<int> AuthorisedWs
        {
            get
            {
                // Used only to test whether WsTable holds a row for the matching id; it is not
                // kept or returned.
                NormeLin.Plm.Ws.Ws_Row[] defaultWsRows = null;
                // A HashSet left empty is still cached, so it is never rebuilt while _selectedIds stays
                // set.
                if (_selectedIds == null)
                {
                    _selectedIds = new HashSet<int>();
                    // If Authorisations or CreateOperationOnWs is null, the lifted comparison null
                    // > 0 is false, so the cached set stays empty.
                    if (Context.Employee.Authorisations?.CreateOperationOnWs?.Count > 0)
                    {
                        foreach (var item in Context.Employee.Authorisations.CreateOperationOnWs)
                        {
                            // With no default row nothing is added. Example: default WS_ID 12 and
                            // rights {5, 12} give at most {12}. A repeated 12 is stored once by
                            // the HashSet.
                            if (DefaultWsRow != null)
                            {
                                if (DefaultWsRow.WS_ID.ToInt32() != item) continue;
                                // The filter text comes from a format key filled with the id; a
                                // match needs at least one returned row.
                                defaultWsRows = Context.WsTable.Select(string.Format(dv.ceo(64779), item));
                                if (defaultWsRows != null && defaultWsRows.Length > 0)
                                {
                                    _selectedIds.Add(item);
                                }
                            }
                        }
                    }
                }
                return _selectedIds;
            }
        }

        public NormeLin.Plm.WSPARAM.WsParamGetter WsParamGetter
        {
            get
            {
                // Created on first access and reused for all later calls.
                if (_wsParamGetter == null)
                {
                    _wsParamGetter = new WsParamGetter();
                }
                return _wsParamGetter;
            }
        }

        /// <summary>
        /// Read from the context on every access, but AuthorisedWs compares against it only when it
        /// builds its cache.
        /// </summary>
        public NormeLin.Plm.Ws.Ws_Row DefaultWsRow { get { return Context.WsRow; } }

        #endregion

        /// <summary>
        /// Marks as done the rows that match a check already running on items validated earlier but
        /// not yet sent. Nothing changes when _currentCheckingJob is null.
        /// </summary>
        private void CheckCheckingDetailsAlreadyDone(SOLVEVAN_View table)
        {
            if (_currentCheckingJob != null)
            {
                //s'il y a un controle en cours sur les articles précédemment validés et non envoyés
                foreach (CheckingDetailItem detail in _currentCheckingJob.GetCheckingDetails(null))
                {
                    // The foreach casts each element to View_Feedback_Man_Row, so an element of
                    // another type throws InvalidCastException.
                    foreach (View_Feedback_Man.View_Feedback_Man_Row row in (System.Collections.IEnumerable)table)
                    {
                        // The GestionGuid company setting is passed so the comparison can take
                        // guid handling into account.
                        if (row.IsEquivalentTo(detail, Context.Company.Parameters.GestionGuid))
                        {
                            //les articles déjà envoyés ne deviennent pas des articles en contrôle, ils sont faits & envoyés
                            // on ne peut pas avoir à la fois le flag champs controlables et "contrôle fait"; le contrôle aura été fait une fois sur le total des articles
                            if (row.INPUT_DONE == CheckState.Unchecked)
                            {
                                // Only Unchecked is promoted; Checked and Indeterminate rows keep
                                // their state.
                                row.INPUT_DONE = CheckState.Checked;
                            }
                            // Each checking detail marks at most the first equivalent row in the
                            // table.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rows that already have a checking state are skipped for saving, but their INPUT_QTY is
        /// still reset at the end of the loop.
        /// </summary>
        private void ValidateAssemblyRow(List<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row> table, int employee_EMP_ID)
        {
            foreach (View_Feedback_Man.View_Feedback_Man_Row row in table)
            {
                if (row.HasCheckingState()==false)
                {
                    // One database unit per row, disposed after Save or when an exception leaves
                    // the block.
                    using (SP_Database m = new SP_Database())
                    {
                        // A match on PartialProductionJobId means the row continues a job that is
                        // already being checked, so that job is updated rather than a new one
                        // created.
                        CheckingProductionJob_Table jobs = CheckingProductionJob_Factory.GetById(row.PartialProductionJobId);
                        m.Add(jobs);

                        CheckingProductionJob_Row job = null;
                        if (jobs.Any()) //si on valide un job en cours de contrôle
                        {
                            job = jobs.GetFirst();
                            CheckingProductionDetail_Table details = CheckingProductionDetail_Factory.GetByJobId(job.CHJ_ID.ToInt32(), null);
                            m.Add(details);
                            // Registers details as dependent on jobs through the same-named key
                            // column on both tables, inside the unit m.
                            m.AddDependency(details, new string[] { dv.ceo(64760) }, jobs, new string[] { dv.ceo(64760) }, dv.ceo(64737));
                            
                            // A null PCS_ID appends nothing to the filter prefix.
                            CheckingProductionDetail_Row detail = details.SelectFirst(dv.ceo(64695) + (row.PCS_ID == null ? null : row.PCS_ID.ToString()));
                            // On the existing-job path only tracing, supplier and designation are
                            // updated, as strings; the detail quantity is left as stored.
                            detail.CHD_TRA = row.INPUT_CST.ToString();
                            detail.CHD_SUPPLIER = row.INPUT_SUPPLIER.ToString();
                            detail.CHD_DES = row.INPUT_DES.ToString();
                        }
                        else
                        {
                            // A new job belongs to the given employee and is created with CHJ_ACT
                            // set to 3.
                            job = new NormeLin.Plm.Feedback.CheckingProductionJob_Row(jobs.GetTable());
                            job.EMP_ID = employee_EMP_ID;

                            job.CHJ_ACT = 3;
                            jobs.NewRow(job);

                            CheckingProductionDetail_Table details = CheckingProductionDetail_Factory.GetEmptyTable(null);
                            m.Add(details);
                            m.AddDependency(details, new string[] { dv.ceo(64760) }, jobs, new string[] { dv.ceo(64760) }, dv.ceo(64737));

                            CheckingProductionDetail_Row detail = new CheckingProductionDetail_Row(details.GetTable());
                            // The job id is read from the job row that was just added to jobs.
                            detail.CHJ_ID = job.CHJ_ID;
                            detail.PCS_ID = row.PCS_ID;
                            detail.CHD_QTY = row.INPUT_QTY;
                            
                            detail.CHD_TRA = row.INPUT_CST;
                            detail.CHD_DES = row.INPUT_DES;
                            detail.CHD_SUPPLIER = row.INPUT_SUPPLIER;
                            details.NewRow(detail);

                            // Guid rows are written only when the company uses guid handling and
                            // both the KEYDI and KEYRI ids are positive.
                            if (Context.Company.Parameters.GestionGuid && row.PART_KEYDI_ID.ToInt32() > 0 && row.PART_KEYRI_ID.ToInt32() > 0)
                            {
                                CheckingProductionGuid_Table guids = CheckingProductionGuid_Factory.GetEmptyTable(null);
                                m.Add(guids);
                                m.AddDependency(guids, new string[] { dv.ceo(64760), dv.ceo(64702) }, details, new string[] { dv.ceo(64760), dv.ceo(64702) }, dv.ceo(64679));
                                // A non-empty GuidList is written by the factory; otherwise one
                                // guid row is built from the part's own ids.
                                if (row.GuidList != null && row.GuidList.Any())
                                {
                                    CheckingProductionGuid_Factory.SetAssemblyGuids(job.CHJ_ID.ToInt32(), row, guids, null);
                                }
                                else
                                {
                                    CheckingProductionGuid_Row guid = new CheckingProductionGuid_Row( guids.GetTable());
                                    guid.CHJ_ID = job.CHJ_ID.ToInt32();
                                    guid.ASS_ID = row.PART_ASS_ID.ToInt32();
                                    guid.PREASSI_ID = row.PART_PREASSI_ID.ToInt32();
                                    guid.PCS_ID = row.PCS_ID.ToInt32();
                                    guid.KEYDI_ID = row.PART_KEYDI_ID.ToInt32();
                                    guid.KEYRI_ID = row.PART_KEYRI_ID.ToInt32();
                                    guids.NewRow(guid);
                                }
                            }
                        }

                        // A checking row is added on both paths and linked to jobs, so it records
                        // who worked, on which workstation and for how long.
                        CheckingProduction_Table checkings= CheckingProduction_Factory.GetEmptyTable(null);
                        m.Add(checkings);
                        m.AddDependency(checkings, new string[] { dv.ceo(64760) }, jobs, new string[] { dv.ceo(64760) }, dv.ceo(64892));
                        CheckingProduction_Row checking = new CheckingProduction_Row(checkings.GetTable());
                        checking.EMP_ID = employee_EMP_ID;
                        checking.WS_ID = row.WS_ID;
                        checking.CHJ_ID = job.CHJ_ID;

                        // Milliseconds are trimmed. Example: an end of 10:15:30.400 with INPUT_TIM
                        // 90 gives an end of 10:15:30 and a start of 10:14:00.
                        DateTime endDate = ValvoNia.Base.Extensions.DateTimeExtensions.RemoveMs(DateTime.Now);
                        checking.CHP_DAT_FIN = endDate;
                        //on fait des calculs à partir de la date de fin courante, on fait un retour en arrière en seconds transformés en TimeSpan
                        checking.CHP_DAT_DEB = endDate.AddSeconds(- row.INPUT_TIM.ToDouble()).RemoveMs();

                        checkings.NewRow(checking);

                        // One info row is written for each tracking entry, each pointing at the
                        // checking row's CHP_ID.
                        if (row.ListTraceability != null && row.ListTraceability.Any())
                        {
                            CheckingProductionInfos_Table infos = CheckingProductionInfos_Factory.GetEmptyTable();
                            m.Add(infos);
                            m.AddDependency(infos, new string[] { dv.ceo(64846) }, checkings, new string[] { dv.ceo(64846) }, dv.ceo(64823));
                        
                            foreach (NormeLin.Plm.Feedback.AssemblyTrackingInfo tr in row.ListTraceability)
                            {
                                CheckingProductionInfos_Row info = new CheckingProductionInfos_Row(infos.GetTable());
                                info.CHP_ID = checking.CHP_ID;
                                info.CPI_TRA = tr.TrackingNumber;
                                info.CPI_SUPPLIER = tr.Supplier;
                                infos.NewRow(info);
                            }
                        }

                        // Saved per row, so an exception on a later row leaves the rows already
                        // saved in place.
                        m.Save();
                    }
                }
                
                // Clears the entered quantity so the row is not counted again.
                row.INPUT_QTY = 0;

            }
        }

        private void CreateCheckingProductionJob(List<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row> productionJobInfos, int ws_WS_ID, int nbRow = 0)
        {
            // Hands the rows to the factory with the employee, the workstation, the local
            // unitary-quantity setting, an empty string, nbRow (0 when omitted) and the company's
            // guid flag.
            NormeLin.Plm.Feedback.CheckingProductionJob_Factory.CreateCheckingProductionJob(Context.EmpId, ws_WS_ID, productionJobInfos, ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.UnitaryQuantity, "", nbRow, Context.Company.Parameters.GestionGuid);
        }

        private void UpdateCheckingTimeLabel()
        {
            // Hours use the truncated TotalHours, so a span of 1 day 2 h 5 min 7 s shows 26 hours
            // with minutes 5 and seconds 7.
            Form.lblCheckingTime.Text = string.Format(dv.ceo(64964)
                                                        , (int)checkingTimer.TotalHours
                                                        , checkingTimer.Minutes
                                                        , checkingTimer.Seconds);
        }

    }

}
