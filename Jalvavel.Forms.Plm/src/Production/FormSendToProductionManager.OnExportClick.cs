/*
 * Handles the buttons of the send-to-production form and the loading of its popup, acting on the
 * current manufacturing job through fabjobRow, currentMefId and the nesting, nesting-detail and
 * workstation tables. Most handlers log the click, wrap their work in a try/catch that shows any
 * exception in a message box, and first call ForceUserToSave so that pending edits are settled
 * before anything leaves the form. The export handler is the longest path. It filters the nesting
 * table, runs the export dialog, may generate and save a tool plan, runs the export process with
 * arguments built from the dialog's choices, then updates timing and processing state. The
 * shipping and planning handlers put currentMefId into a routing function's Parameter, send it,
 * and clear it again.
 */
using ElnoRa;
using Jalvavel.Forms.Data.Link;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Traductions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Ship;
using ZalneBex.Enums.Plm;
using Jalvavel.Processes.Plm.Production;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Log = ValvoNia.UI.Log;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Production
{
    /// <summary>
    /// Gestionnaire de la feuille d'envoi en production.
    /// </summary>
    public sealed partial class FormSendToProductionManager : FormWorkflowBaseManager<FormSendToProduction>
    {
        #region public function
        /// <summary>
        /// Evénement de l'exportation en production.
        /// </summary>
        /// <param name="sender">Expediteur de l'evenement.</param>
        /// <param name="e">Evenement.</param>
        void OnExportClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnExport);

            try
            {
                // Runs only after the user has been made to save pending edits and only if
                // getBradavanNestDetails returns false; otherwise nothing is exported.
                if (this.ForceUserToSave() && !this.getBradavanNestDetails())
                {
                    // On signale les dossiers déjà imprimés
                    HashSet<int> exportedProcessingIds = null;
                    // The row count is taken before the filter is applied so that it can be
                    // compared with the filtered count just below.
                    int countNestings = mefNestingTable.Count;
                    // The filter applied here stays on mefNestingTable while the export dialog reads
                    // the table. It is cleared again only on the normal path below. An exception
                    // skips that reset and leaves the filter in place.
                    mefNestingTable.Filter = string.Format(global::aps.aicm(379980), 2);
                    // tousNestings is true when the filter hid at least one row. For example, 5
                    // nestings before and 3 after gives true, and that later forces EntireMef to
                    // false even if the user picked the whole job.
                    bool tousNestings = countNestings != mefNestingTable.Count;

                    // The using block disposes the export dialog manager once the export and the
                    // state updates inside it have finished, whatever the dialog result.
                    using (FormExportProductionManager formManager = new FormExportProductionManager(new Element(fabjobRow.MEF_NAM.ToTrim(), fabjobRow.MEF_ID.ToInt32())))
                    {
                        formManager.DefaultCheckState = false;
                        // The filtered nesting table and the nesting-detail table are handed over
                        // before Load and ShowDialog are called.
                        formManager.NestingTable = this.mefNestingTable;
                        formManager.NestdetTable = this.nestdetTable;
                        formManager.Load();
                        // Any result other than OK skips the tool plan, the export process and the
                        // state updates, and only the filter reset below runs.
                        if (formManager.ShowDialog() == DialogResult.OK)
                        {
                            // The tool plan is generated before the export process starts. If
                            // generation leaves the save button enabled, the changes are saved
                            // first.
                            if (this.ContainForToolPlan())
                            {
                                this.GenerateToolPlan(null, false);
                                if (Form.tsBtnSave.Enabled)
                                {
                                    Action_Save();
                                }
                            }

                            using (FormProcess formProcess = new FormProcess(formManager.ExportToProductionProcess, false, true, false, false))
                            {
                                formProcess.LogEnabled = true;
                                formProcess.TradText = false;
                                // The window title is translated here with TradWord while TradText
                                // is switched off on the process form.
                                formProcess.Text = formManager.ExportToProductionProcess.Text.TradWord();
                                formProcess.WorkerSupportsCancellation = false;
                                formProcess.WorkerReportsProgress = true;
                                // The arguments object belongs to the export process's RunParam,
                                // so the assignments below write straight into the parameters that
                                // RunWorkerAsync receives.
                                ExportToProductionArgs args = formManager.ExportToProductionProcess.RunParam.Args;
                                args.SelectedLinkIdsToExport = formManager.ExportSelected;
                                // Exports run only when at least one link id is selected. A null
                                // selection counts as zero, so RunExports is false in that case.
                                args.RunExports = (args.SelectedLinkIdsToExport?.Count ?? 0) > 0;
                                // The whole job is exported only when the dialog asks for it and
                                // the filter earlier hid no nesting.
                                args.EntireMef = formManager.AllMef && !tousNestings;
                                args.BradavanWsIdNoExport = formManager.BradavanWsNotExport;
                                args.ExportSubContractInfo = formManager.ExportSubContractInfo;
                                args.ExportThreadingManager = new ExportThreadingManager(formProcess);
                                // Individual nestings are passed only when the whole job is not
                                // exported. Otherwise SelectedNestings is left as the process
                                // already has it.
                                if (!args.EntireMef)
                                {
                                    args.SelectedNestings = formManager.NestingSelected;
                                }
                                formProcess.RunWorkerAsync(args);
                                // The result is read from the same RunParam the arguments came
                                // from.
                                ExportToProductionResult result = formManager.ExportToProductionProcess.RunParam.Result;
                                if (result != null)
                                {
                                    // exportedProcessingIds keeps its null value unless the result
                                    // exists, passes CheckExportState and lists at least one
                                    // processing. An empty set is therefore never passed on.
                                    if (result.CheckExportState())
                                    {
                                        if (result.ExportedProcessings != null &&
                                            result.ExportedProcessings.Count > 0)
                                        {
                                            exportedProcessingIds = result.ExportedProcessings;
                                        }
                                    }
                                }
                            }
                            // The protocol link time is updated for the current job's id after
                            // every confirmed export dialog, even when no processing was exported.
                            updateProtocolLinkPpsTime(new HashSet<int>() { fabjobRow.MEF_ID.ToInt32() });
                            // This receives null when nothing was recorded as exported.
                            UpdateExportedProcessingState(exportedProcessingIds);
                        }
                    }
                    // The filter is removed only after the dialog and the export are finished, so
                    // the full nesting list shows again.
                    mefNestingTable.Filter = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Evénement du bouton FabError.
        /// </summary>
        /// <param name="sender">Expediteur de l'événement.</param>
        /// <param name="e">Evénement.</param>
        void OnFabErrorClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnFabError);

            try
            {
                // The button works as a toggle, and its new checked state tells the view whether
                // to rebuild with fabrication errors.
                Form.btnFabError.Checked = !Form.btnFabError.Checked;
                this.nestDetViewTable.Build(Form.btnFabError.Checked);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Evénement du bouton d'action.
        /// </summary>
        /// <param name="sender">Expediteur de l'événement.</param>
        /// <param name="e">Evénement.</param>
        void OnActionClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnAction);
            try
            {
                if (this.ForceUserToSave() && !this.getBradavanNestDetails())
                {
                    // The flag is set before the transfer, and TransferToProduction may change it.
                    // The form quits only if the flag is still true when the transfer returns.
                    this.ClickedBySaveWindow = true;
                    this.TransferToProduction();
                    if (this.ClickedBySaveWindow)
                    {
                        Action_Quit();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Evénement du bouton de chargement machine.
        /// </summary>
        /// <param name="sender">Expediteur de l'événement.</param>
        /// <param name="e">Evénement.</param>
        void OnWorkLoadClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnWorkLoad);
            // Binding stays suspended while the workload table is loaded and the views are
            // refreshed. The finally block turns it back on even when an exception is shown.
            SuspendBindingNormeLinBase = true;
            try
            {
                Form.btnWorkLoad.Checked = !Form.btnWorkLoad.Checked;
                if (Form.btnWorkLoad.Checked)
                {
                    // The workload view is loaded only the first time the button is checked. Later
                    // toggles reuse it, and unchecking the button does not drop it.
                    if (this.viewWsWorkloadTable == null)
                    {
                        // The ids are taken from the workstations in wsTable at that moment.
                        // Workstations added afterwards are not part of the loaded workload,
                        // because the table is never reloaded here.
                        int[] idsWs = new int[this.wsTable.Count];
                        for (int i = 0; i < this.wsTable.Count; i++)
                        {
                            idsWs[i] = this.wsTable[i].WS_ID.ToInt32();
                        }
                        this.viewWsWorkloadTable = NormeLin.Plm.Feedback.ViewWsWorkload.ViewWsWorkload_Factory.GetByCpyId(cpyId, idsWs);
                        this.SpDatabase.Add(this.viewWsWorkloadTable);
                        // The workload rows are tied to the workstation table through WS_ID under
                        // the relation name WS_WorkLoad_FK, after being added to the same database
                        // set.
                        this.SpDatabase.AddDependency(this.viewWsWorkloadTable, new string[] { "WS_ID" }, this.wsTable, new string[] { "WS_ID" }, "WS_WorkLoad_FK");
                    }
                }
                // The filters and the progress monitor are refreshed on both check and uncheck, so
                // the workload display follows the button state.
                this.viewFilters(true);
                this.workstationViewTable.UpdateProgressMonitor();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
            finally
            {
                this.SuspendBindingNormeLinBase = false;
            }
        }
        /// <summary>
        /// Evénement du bouton d'affichage MEF;
        /// </summary>
        /// <param name="sender">Expéditeur de l'événement.</param>
        /// <param name="e">Evénement.</param>
        void OnOpenMefClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOpenMef);

            try
            {
                // Nothing opens when there is no current job, meaning an id of zero or less.
                if (currentMefId > 0)
                {
                    // The job form opens on this manager's own row and table. It closes when
                    // another entry is opened, and it cannot delete the job or add parts.
                    FormFabJobManager formMef = new FormFabJobManager();
                    formMef.FabJobRow = this.fabjobRow;
                    formMef.FermetureSurAutreSaisie = true;
                    formMef.CanDeleteMEF = false;
                    formMef.FabJobTable = this.fabjobTable;
                    formMef.CanAddPart = false;
                    OpenModalManagedForm(formMef, false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        /// <summary>
        ///  Evénement du bouton d'affichage MEF Shipping.
        /// </summary>
        /// <param name="sender">Expediteur de l'événement.</param>
        /// <param name="e">Evénement.</param>
        void OnMefShippingClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnMefShipping);

            try
            {
                if (currentMefId > 0)
                {
                    if (this.packageFunction != null)
                    {
                        if (this.ForceUserToSave())
                        {
                            // The job id travels to the shipping routing only through Parameter,
                            // which is refreshed into the binding before sending and cleared right
                            // after. A later send therefore does not reuse a stale id.
                            this.packageFunction.Parameter = new object[] { currentMefId };
                            this.RefreshBinding();
                            // Envoie du paramètre vers le routing
                            this.SendRibbonDroitManager(this.packageFunction);
                            this.packageFunction.Parameter = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Evénement du bouton d'affichage MEF Planning.
        /// </summary>
        /// <param name="sender">Expediteur de l'événement.</param>
        /// <param name="e">Evénement.</param>
        void OnMefPlanningClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnMefPlan);

            try
            {
                if (currentMefId > 0)
                {
                    if (this.productionPlanFunction != null)
                    {
                        if (this.ForceUserToSave())
                        {
                            Form.Cursor = Cursors.WaitCursor;
                            // The planning type is read for the current job id, and it decides
                            // which planning check runs before the job is sent to planning.
                            ProdPlanType prodPlanType = Fabjob_Factory.GetProdPlanType(currentMefId);

                            switch (prodPlanType)
                            {
                                // The FabJob and mixte cases take the same path and check the
                                // planning of the whole job row.
                                case ProdPlanType.FabJob:

                                    using (MefPlanningManager pManager = new MefPlanningManager())
                                    {
                                        pManager.CheckPlanning(this.fabjobRow);
                                    }
                                    break;

                                case ProdPlanType.Nesting:

                                    // Only non-provisional nestings are loaded. If there are none,
                                    // no check runs, but the job is still sent to planning below.
                                    Nesting_Table dtNesting = Nesting_Factory.GetByMefIdSansProvisoire(currentMefId);
                                    if (dtNesting.Count > 0)
                                    {
                                        using (NestingPlanningManager pManager = new NestingPlanningManager())
                                        {
                                            foreach (Nesting_Row rNesting in dtNesting)
                                            {
                                                pManager.CheckPlanning(rNesting);
                                            }
                                        }
                                    }
                                    break;

                                case ProdPlanType.mixte:

                                    using (MefPlanningManager pManager = new MefPlanningManager())
                                    {
                                        pManager.CheckPlanning(this.fabjobRow);
                                    }
                                    break;

                                default:
                                    // Any other planning type throws. The catch below shows the
                                    // exception, and the job is not sent to planning.
                                    throw new InvalidOperationException();
                            }

                            // On évite que le paramètre repasse d'abord sur un autre gestionnaire.
                            this.productionPlanFunction.Parameter = new object[] { currentMefId };
                            RefreshBinding();
                            // Envoie du paramètre vers la planification.
                            this.SendRibbonDroitManager(this.productionPlanFunction);

                            // The parameter is cleared after sending so that it is not left on the
                            // shared planning function.
                            this.productionPlanFunction.Parameter = null;
                            Form.Cursor = Cursors.Arrow;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Evénement du bouton des outils.
        /// </summary>
        /// <param name="sender">Expediteur de l'evénement.</param>
        /// <param name="e">Evénement.</param>
        void OnToolsClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnTools);

            try
            {
                if (this.ForceUserToSave())
                {
                    // The tooling dialog is built for the current job id, loaded, shown modally
                    // and disposed when it closes.
                    using (FormToolingForMefManager fManager = new FormToolingForMefManager(this.currentMefId))
                    {
                        fManager.Load();
                        fManager.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Evénement du bouton d'enregistrement de la feuille d'envoi en production.
        /// </summary>
        /// <param name="sender">Expediteur de l'événement.</param>
        /// <param name="e">Evénement.</param>
        void OnSaveClick(object sender, EventArgs e)
        {
            // Data is retrieved again only when the save button is disabled, meaning no edits are
            // pending. When the button is enabled, this handler does nothing.
            if (!Form.tsBtnSave.Enabled)
            {
                this.RetrieveData();
            }
        }
        /// <summary>
        /// Evénement lors du PopupLoading.
        /// </summary>
        /// <param name="sender">Expediteur de l'événement.</param>
        /// <param name="e">Evénement.</param>
        void OnPopupLoading(object sender, PopupLoadingEventArgs e)
        {
            // The popup receives the contract element of the selected row.
            e.Element = this.GetContractElementSelectedRow();
            // An id of zero or less is passed as null, and any positive id is passed as is. For
            // example, 0 or -1 gives null, and 42 gives 42.
            if (this.currentMefId <= 0)
            {
                e.MefId = null;
            }
            else
            {
                e.MefId = currentMefId;
            }
        }
        #endregion public function
    }
}
