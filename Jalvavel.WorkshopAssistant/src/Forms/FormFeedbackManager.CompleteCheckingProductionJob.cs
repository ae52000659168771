/*
 * Handles the workstation's close and partial-stop actions for checking production jobs.
 * CompleteCheckingProductionJob reads the eligible lines from the editor view and finds the job
 * for the first line. It then does one of these: reactivates a job in partial stop, ends a pause,
 * pauses or resumes the employee's running checking, or joins the employee to a job, which may be
 * chosen in a dialog. IsQuantityRejected is checked first and can stop the action.
 * PartialCheckingProductionJob writes the entered values into the job's detail rows before
 * recording the partial stop. Most paths end with RefreshCheckingState and SelectDefaultEmployee
 * so the screen shows the new state.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Processes.Plm.ViewModels;
using Jalvavel.WorkshopAssistant.Modules;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Data = NormeLin;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Gestionnaire du formulaire FeedbackManager
    /// </summary>
    internal sealed partial class FormFeedbackManager : Jalvavel.Forms.Metro.MetroUserControlManager<FormFeedback, Context>, Modules.IWorkstationSwitch
    {
        /// <summary>
        /// Cloture du Travail
        /// </summary>
        private void CompleteCheckingProductionJob(int? feedbackBreakId = null)
        {
            // A null view means no line editor is available, so only the API operations tab can
            // still be handled.
            SOLVEVAN_View view = GetEditor();
            if (view is null)
            {
                // Outside the operations tab a missing view is an error rather than a silent
                // no-op.
                if (!IsOperationsTabSelected())
                    throw new InvalidOperationException("Chargement de la vue impossible");
                if (Form.tsModeChoser.SelectedTab == Form.tiOpsApi)
                {
                    // The operation is only processed when exactly one operation is selected; with
                    // none or several, the method just refreshes the state.
                    if (_operations != null && _operations.Count(op => op.Selected) == 1)
                    {
                        OperationViewModel opSelected = _operations.GetFirstSelected();
                        // An operation whose Id is zero or negative goes through
                        // SaveOperationResult first, stamped with the current time.
                        if (opSelected.Id <= 0)
                        {
                            SaveOperationResult(DateTime.Now, null, false);
                        }
                        _operations.SetSelected(opSelected.Id);//On reselectionne le process sélectionné à partir des données dans la base
                        // ResetBindings pushes the new selection to the controls bound to
                        // _operations.
                        _operations.ResetBindings();
                    }
                }
                RefreshCheckingState(false, false);
                SelectDefaultEmployee();
                return;
            }
            //On récupère les données from da view
            System.Collections.Generic.List<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row> listSelectedViewFeedbackMan = GetEligibleLines(view);
            // With no eligible line, or when the operator declines the quantity confirmation, the
            // method returns without refreshing the checking state.
            if (listSelectedViewFeedbackMan.Count == 0 || IsQuantityRejected(listSelectedViewFeedbackMan))
                return;

            // Only the first eligible line is used to find the job and the employee's assignment;
            // the other lines are only updated later.
            Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row viewFeedbackManRow = listSelectedViewFeedbackMan.First();

            //On récupère le job
            Data.Plm.Feedback.CheckingProductionJob_Row jobRow = null;
            // The job is matched on the KEYDI_ID and KEYRI_ID pair only when the workstation
            // parameter allows it and both ids of the line are positive. Otherwise it is matched
            // on PCS_ID alone.
            if (WsParamGetter.IsFeedbackGuidDetail(Context.WsId) && viewFeedbackManRow.PART_KEYDI_ID.ToInt32(0) > 0 && viewFeedbackManRow.PART_KEYRI_ID.ToInt32(0) > 0)
                jobRow = _checkingJobs.FirstOrDefault(j => j.KEYDI_ID.ToInt32(0) == viewFeedbackManRow.PART_KEYDI_ID.ToInt32(0) && j.KEYRI_ID.ToInt32(0) == viewFeedbackManRow.PART_KEYRI_ID.ToInt32(0));
            else
                jobRow = _checkingJobs.FirstOrDefault(j => j.PCS_ID.ToInt32(0) == viewFeedbackManRow.PCS_ID.ToInt32(0));

            // When no job matches, the grid lines are updated with job id 0 and the screen is
            // refreshed.
            if (jobRow is null)
            {
                UpdateListFeedbackManGridRows(listSelectedViewFeedbackMan, Context.WsId, 0);
                RefreshCheckingState(false, false);
                SelectDefaultEmployee();
                return;
            }

            //récupére le travail assignée
            Data.Plm.Feedback.CheckingProduction_Row cpRow = null;
            // cpjRow is the job held by the current employee, which can differ from jobRow found
            // above by process alone.
            Data.Plm.Feedback.CheckingProductionJob_Row cpjRow = _checkingJobs.GetByProcessForCurrentEmp(viewFeedbackManRow, Context.EmpId, Context.Company.Parameters.GestionGuid);
            //Récupére le travail encours d'exécution
            if (cpjRow != null)
                cpRow = cpjRow.CheckingProductionForUser(true, Context.EmpId);
            //Recupére le  travail en pause
            Data.Plm.Feedback.CheckingProduction_Row cpRowPause = null;
            // A paused checking is looked up only when the employee has no running one, so the
            // pause branch below never sees a running checking.
            if (cpjRow != null && cpRow is null)
                cpRowPause = cpjRow.CheckingProductionForUser(false, Context.EmpId);
            //Si le travail existe déjà
            if (cpRowPause != null)
            {
                int chjId = cpjRow.CHJ_ID.ToInt32(0);

                // In partial stop, CHJ_ACT is set to 2. Each selected line then takes back the
                // tracking, supplier and designation stored in the detail row with the same
                // PCS_ID.
                if (cpjRow.IsInPartialStop())
                {
                    //Si le travail est en arrêt partiel on le réactive et on l'affiche
                    cpjRow.CHJ_ACT = 2;
                    foreach (Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row viewFMRow in listSelectedViewFeedbackMan)
                    {
                        Data.Plm.Feedback.CheckingProductionDetail_Row detailFound = cpjRow.GetCheckingProductionDetailTable().SelectFirst("PCS_ID = " + viewFMRow.PCS_ID);
                        viewFMRow.CHJ_TRA = detailFound.CHD_TRA.ToString();
                        viewFMRow.CHJ_SUPPLIER = detailFound.CHD_SUPPLIER.ToString();
                        viewFMRow.CHJ_DES = detailFound.CHD_DES.ToString();
                    }

                    // The activation is saved before the grid rows are linked to chjId.
                    Data.Plm.Feedback.CheckingProductionJob_Factory.SetJobToActivate(chjId);

                    UpdateListFeedbackManGridRows(listSelectedViewFeedbackMan, Context.WsId, chjId);
                }
                else
                {
                    //Arret de la pause
                    Data.Plm.Feedback.CheckingProductionBreak_Factory.AfterwardsPauseChecking(cpRowPause);
                    //Relance du travail pause
                    Data.Plm.Feedback.CheckingProduction_Factory.ResumeChecking(cpjRow.CheckingProductionTable, cpRowPause);
                    //Mise a jour de l'état du travail
                    Data.Plm.Feedback.CheckingProductionJob_Factory.ResetJobUser(chjId);
                }

                RefreshCheckingState(false, false);
                SelectDefaultEmployee();
                return;
            }

            // The employee has a running checking row here, so the action toggles it between
            // paused and resumed.
            if (cpRow != null)
            {
                //Si le travail est en cours on le met en pause totale
                if (cpRow.IsInProgress())
                {
                    var fbBreakTable = Data.Plm.Feedback.FeedbackBreak_Factory.GetAllActive();
                    // The break dialog appears only when the given id is null, zero, or not among
                    // the active breaks, and only if active breaks exist. Example: with id 5 not
                    // active and the dialog cancelled, PauseChecking still receives 5.
                    if (feedbackBreakId is null || feedbackBreakId.Value == 0 || !fbBreakTable.Any(_ => _.FBR_ID.ToInt32(0) == feedbackBreakId.Value))
                    {
                        if (fbBreakTable.Count > 0)
                        {
                            using (FormSelectBreakManager mgr = new FormSelectBreakManager(fbBreakTable))
                            {
                                mgr.Load();
                                if (mgr.ShowDialog() == DialogResult.OK && mgr.IdFeedbackBreak != null)
                                    feedbackBreakId = mgr.IdFeedbackBreak;
                            }
                        }
                    }

                    Data.Plm.Feedback.CheckingProductionBreak_Factory.PauseChecking(cpRow, feedbackBreakId);
                }
                else
                {
                    // The row is not in progress, so the same action resumes it.
                    Data.Plm.Feedback.CheckingProductionBreak_Factory.ResumeChecking(cpRow);
                }
                RefreshCheckingState(false, false);
                SelectDefaultEmployee();
                return;
            }

            //on se met en travail assigné
            bool isFirstSelectedProduction = false;
            // This flag becomes false as soon as any line has no quantity left. Example: remaining
            // 10, checking 6, partial 4 gives 0, so the flag is false.
            bool allSelectedDetailProductionFinished = true;
            // Abort is the default, so the check further down passes only when a line has
            // remaining quantity 1 or the join dialog returned OK.
            DialogResult dr = DialogResult.Abort;
            //On rassemble l'ensemble traçabilities
            List<AssemblyTrackingInfo> tracabilities = new List<AssemblyTrackingInfo>();
            foreach (Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row rowFbMan in listSelectedViewFeedbackMan)
            {
                if (rowFbMan.REMAINING_QTY.ToInt32(0) - rowFbMan.CHECKING_QTY.ToInt32(0) - rowFbMan.PARTIAL_PROD_QTY.ToInt32(0) <= 0)
                    allSelectedDetailProductionFinished = false;
                if (rowFbMan.REMAINING_QTY.ToInt32(0) == 1)
                    isFirstSelectedProduction = true;

                // The traceability of all lines is gathered here and later handed to
                // AddUserToCheckingProductionJob.
                foreach (AssemblyTrackingInfo tracabilityRow in rowFbMan.ListTraceability)
                {
                    tracabilities.Add(tracabilityRow);
                }
            }



            // By default the employee joins the job found by process; the join dialog below can
            // replace it.
            int jobId = jobRow.CHJ_ID.ToInt32(0);
            Data.Plm.Feedback.CheckingProductionDetail_Table cpdtable;
            Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row viewFbMan;
            Data.Plm.Feedback.CheckingProductionDetail_Row cpDetailRow;
            Data.Plm.Feedback.CheckingProductionDetail_Row ti;
            // A line with REMAINING_QTY of 1 skips the dialog and joins jobRow directly.
            if (!isFirstSelectedProduction)
            {

                // The dialog gets a fresh view from GetEditor and the finished flag. Cancelling it
                // returns without refreshing the screen.
                using (FormUserProductionJoinManager mgr2 = new FormUserProductionJoinManager(Context.CpyId, _checkingJobs, listSelectedViewFeedbackMan.First().PCS_ID.ToInt32(0), GetEditor(), allSelectedDetailProductionFinished))
                {
                    mgr2.Load();
                    dr = mgr2.ShowDialog();
                    if (dr != DialogResult.OK)
                        return;
                    jobId = mgr2.SelectedIdJob;
                    // jobRow is reloaded by the selected id. A SelectedIdJob of 0 leads to the
                    // fallback at the end.
                    jobRow = Data.Plm.Feedback.CheckingProductionJob_Factory.GetById(jobId).FirstOrDefault();
                }
            }

            if (jobId != 0)
            {
                if (isFirstSelectedProduction || dr == DialogResult.OK)
                {
                    // The detail table is reloaded from storage so the values copied below are
                    // current.
                    jobRow.SetCheckingProductionDetailTable(Data.Plm.Feedback.CheckingProductionDetail_Factory.GetByJobId(jobRow.CHJ_ID.ToInt32(0)), Context.Company.Parameters.GestionGuid);
                    // A job with CHJ_ACT 2 (the value set for partial-stop reactivation above) is
                    // reactivated instead of joined. Each line also takes INPUT_QTY from CHD_QTY.
                    if (jobRow.CHJ_ACT.ToInt32(0) == 2)
                    {
                        cpdtable = jobRow.GetCheckingProductionDetailTable();
                        foreach (var row in listSelectedViewFeedbackMan)
                        {
                            cpDetailRow = cpdtable.SelectFirst("PCS_ID=" + row.PCS_ID);
                            row.CHJ_TRA = cpDetailRow.CHD_TRA.ToString();
                            row.CHJ_SUPPLIER = cpDetailRow.CHD_SUPPLIER.ToString();
                            row.CHJ_DES = cpDetailRow.CHD_DES.ToString();
                            row.INPUT_QTY = cpDetailRow.CHD_QTY.ToInt32(0);
                        }
                        Data.Plm.Feedback.CheckingProductionJob_Factory.SetJobToActivate(jobId);
                        UpdateListFeedbackManGridRows(listSelectedViewFeedbackMan, Context.WsId, jobId);
                        RefreshCheckingState(false, false);
                        SelectDefaultEmployee();
                        return;
                    }

                    // After the employee is added, each line is linked to the job and its input
                    // fields are set equal to the job detail values.
                    Data.Plm.Feedback.CheckingProduction_Factory.AddUserToCheckingProductionJob(jobId, Context.EmpId, true, tracabilities, null, Context.WsId);
                    foreach (Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row rowFM in listSelectedViewFeedbackMan)
                    {
                        ti = jobRow.GetCheckingProductionDetailTable().FirstOrDefault(pcs => pcs.PCS_ID == rowFM.PCS_ID);

                        //On met a jour les lignes listes
                        viewFbMan = rowFM;
                        // The traceability list is emptied because its entries were just passed to
                        // the job.
                        viewFbMan.ListTraceability = new List<AssemblyTrackingInfo>();
                        viewFbMan.CHJ_ID = jobRow.CHJ_ID.ToInt32(0);
                        viewFbMan.INPUT_CST = viewFbMan.CHJ_TRA = ti.CHD_TRA.ToString();
                        viewFbMan.INPUT_SUPPLIER = viewFbMan.CHJ_SUPPLIER = ti.CHD_SUPPLIER.ToString();
                        viewFbMan.INPUT_DES = viewFbMan.CHJ_DES = ti.CHD_DES.ToString();
                    }
                    RefreshCheckingState(false, false);
                    SelectDefaultEmployee();
                    return;
                }

            }

            // Reached when jobId is 0: the lines are detached from any job and the screen is
            // refreshed.
            UpdateListFeedbackManGridRows(listSelectedViewFeedbackMan, Context.WsId, 0);
            RefreshCheckingState(false, false);
            SelectDefaultEmployee();
        }

        /// <summary>
        /// Vérifie si la quantité dépasse le maximum du poste sans être confirmée
        /// </summary>
        private bool IsQuantityRejected(List<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row> listSelectedViewFeedbackMan)
        {
            // An empty or null selection is never rejected.
            if (listSelectedViewFeedbackMan is null || listSelectedViewFeedbackMan.Count == 0)
                return false;

            bool ret = false;

            int qtyTotalToClose = View_Feedback_Man_Factory.GetQuantitySumNotInChecking(listSelectedViewFeedbackMan);
            int maxForCurrentStation = WsParamGetter.GetFeedbackMaxEntity(Context.WsId);

            // A maximum of 0 or less means no limit. Example: maximum 50 and sum 60 shows the
            // confirmation.
            if (maxForCurrentStation > 0 && qtyTotalToClose > maxForCurrentStation)
            {
                string cap = Traduction.TradWord("Clôture");

                using (var frmConfirm = new FormConfirm(string.Format(Traduction.TradWord("La somme des quantités est de {0}"), qtyTotalToClose), cap, false))
                {
                    frmConfirm.StartPosition = FormStartPosition.CenterParent;
                    frmConfirm.Font = Form.Font;
                    // Any result other than OK, including closing the dialog, rejects the
                    // quantity.
                    ret = (frmConfirm.ShowDialog() != DialogResult.OK);
                }
            }
            return ret;
        }

        /// <summary>
        /// Terminaison partielle du Checking Production
        /// </summary>
        private void PartialCheckingProductionJob()
        {
            SOLVEVAN_View view = GetEditor();
            // With no view, the API operations tab does nothing here; any other tab throws.
            if (view is null)
            {
                if (Form.tsModeChoser.SelectedTab != Form.tiOpsApi)
                    throw new InvalidOperationException("Chargement de la vue impossible");


            }
            else
            {
                //On récupère les données from da view
                System.Collections.Generic.List<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row> listSelectedViewFeedbackMan = GetEligibleLines(view);
                if (listSelectedViewFeedbackMan.Count <= 0)
                    return;
                // The job is the one held by the current employee. If there is none, only the
                // state is refreshed.
                Data.Plm.Feedback.CheckingProductionJob_Row jobRow = _checkingJobs.GetByProcessForCurrentEmp(listSelectedViewFeedbackMan.First(), Context.EmpId, Context.Company.Parameters.GestionGuid);
                if (jobRow != null)
                {
                    Data.Plm.Feedback.CheckingProductionDetail_Table cpdtable = jobRow.GetCheckingProductionDetailTable();
                    foreach (Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row row in listSelectedViewFeedbackMan)
                    {
                        var cpdRow = cpdtable.SelectFirst("PCS_ID=" + row.PCS_ID);
                        // This is the reverse of the reactivation copy: the entered values go into
                        // the detail rows before PartialStopChecking saves the stop.
                        cpdRow.CHD_TRA = row.INPUT_CST.ToString();
                        cpdRow.CHD_SUPPLIER = row.INPUT_SUPPLIER.ToString();
                        cpdRow.CHD_DES = row.INPUT_DES.ToString();
                    }
                    Data.Plm.Feedback.CheckingProduction_Factory.PartialStopChecking(jobRow, Context.EmpId);
                }
                // Unlike the close action, this refresh passes true as its first argument and does
                // not reselect the default employee.
                RefreshCheckingState(true, false);
            }

        }
    }
}
