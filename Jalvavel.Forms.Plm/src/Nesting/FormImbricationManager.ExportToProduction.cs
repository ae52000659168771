/*
 * Exports the selected fabrication job (mef) to production, or archives it, from the nesting
 * manager form. ExportToProduction first validates the selected row through CheckSelectedDgvMef
 * and lets the user cancel through the prompts in AddNewRta. With the ProductionManager module it
 * shows FormExportProductionManager and runs its export process in a FormProcess. Without that
 * module it runs a CAM build and link export on a BackGroundWorkerForm held in the
 * backgroundWorkerForm field. ArchiveMef runs a whole-mef export with shop drawings and then marks
 * the exported processings through UpdateExportedProcessingState. Both paths end by refreshing the
 * tabs for the mef id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Base.Link;
using NormeLin.Plm.CamBuild;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Data.Plm;
using Jalvavel.Forms.Plm.Production;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Production;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        #region ToExportToProduction

        /// <summary>
        /// Every path starts with CheckSelectedDgvMef(true), so the stock check reads
        /// MEF_DORREVIK_MIN. The branch is chosen by the ProductionManager module. Note that
        /// AddNewRta returns true when the user declines a prompt, so the two branches both stop on
        /// true.
        /// </summary>
        private void ExportToProduction()
        {
            if (CheckSelectedDgvMef(true))
            {
                if (ModuleManager.Manager.HaveModule(Features.ProductionManager))
                {
                    try
                    {
                        // Nothing is exported unless ForceUserToSave succeeds, so the export reads
                        // saved data.
                        if (this.ForceUserToSave())
                        {
                            if (!AddNewRta())
                            {
                                NormeLin.Plm.Nesting.Nesting_Table nestingTable =
                                    NormeLin.Plm.Nesting.Nesting_Factory.GetByMefId(this.fabjobElement.ID);
                                // The count is taken before the filter is set, so it is the total
                                // number of nestings for the mef.
                                int nestingFlatBarCount = nestingTable.Count;
                                // The filter stays on the table handed to the export form below,
                                // so that form sees only nestings whose NES_TYP is 2.
                                nestingTable.Filter = String.Format("NES_TYP IN ({0})", 2);

                                // True when the filter removed nothing, which means every nesting
                                // has NES_TYP 2. It is also true for an empty table, since 0
                                // equals 0.
                                bool allFlatBar = nestingFlatBarCount == nestingTable.Count;

                                using (FormExportProductionManager formExport = new FormExportProductionManager(fabjobElement))
                                {
                                    // Nothing starts checked. The user picks the links and
                                    // nestings, and ExportSelected and NestingSelected are read
                                    // after OK.
                                    formExport.DefaultCheckState = false;
                                    formExport.NestingTable = nestingTable;
                                    formExport.NestdetTable =
                                        NormeLin.Plm.Nestdet.Nestdet_Factory.GetByMefIdWithOtherFields(
                                            CurrentCompany.ID, this.fabjobElement.ID, null);
                                    formExport.Load();
                                    
                                    if (formExport.ShowDialog() == DialogResult.OK)
                                    {
                                        // The grid layout is saved only while dgvMef has focus.
                                        if (this.CheckDgvMefFocus())
                                        {
                                            this.SaveDgvMefLayout();
                                        }

                                        using (var formExportProduction = new FormProcess(formExport.ExportToProductionProcess,false,true))
                                        {
                                            formExportProduction.LogEnabled = true;

                                            formExportProduction.WorkerSupportsCancellation = false;
                                            formExportProduction.TradText = false;
                                            formExportProduction.Text =
                                                Traduction.TradWord(formExport.ExportToProductionProcess.Text);
                                            formExportProduction.WorkerReportsProgress = true;
                                            ExportToProductionArgs args =
                                                formExport.ExportToProductionProcess.RunParam.Args;
                                            args.SelectedLinkIdsToExport = formExport.ExportSelected;
                                            // Exports run only for a non-empty selection. A null
                                            // list and an empty list both give RunExports false.
                                            args.RunExports = args.SelectedLinkIdsToExport != null &&
                                                              args.SelectedLinkIdsToExport.Count > 0;

                                            // Both conditions must hold. For example, with 5
                                            // nestings of which 4 have NES_TYP 2, allFlatBar is
                                            // false. EntireMef is then false even when AllMef is
                                            // checked, and the chosen nestings are passed instead.
                                            args.EntireMef = formExport.AllMef && allFlatBar;

                                            args.BradavanWsIdNoExport = formExport.BradavanWsNotExport;
                                            args.ExportSubContractInfo = formExport.ExportSubContractInfo;
                                            // The threading manager wraps the progress form, so
                                            // the export can report through it.
                                            args.ExportThreadingManager =
                                                new ExportThreadingManager(formExportProduction);

                                            if (args.EntireMef == false)
                                            {
                                                args.SelectedNestings = formExport.NestingSelected;
                                            }

                                            formExportProduction.RunWorkerAsync(args);
                                        }
                                        
                                        // After the run, the tabs are refreshed for this mef. Then
                                        // the job rows are fetched again, and the PDF export runs
                                        // only when at least one row comes back.
                                        var xx = new HashSet<int>() {fabjobElement.ID};
                                        FillTabsAfterCamRun(xx);

                                        List<Fabjob_Row> fabJobs = this.GetFabJobRow(new int[] {this.fabjobElement.ID});

                                        if (fabJobs != null && fabJobs.Count > 0)
                                        {
                                            this.ExportPdfSkYOne(fabJobs, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception from saving, loading or the export dialogs is shown to the
                        // user rather than rethrown.
                        MessageBox.Show(e);
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.Trace,
                                 "FormImbricationManager_ExportToProduction_StartExport", "", "");
                    // Same cancel rule as the module branch: true means the user declined a
                    // prompt.
                    if (AddNewRta())
                    {
                        return;
                    }

                    // Only Cnc and Machine links are offered for export.
                    ExportSelectManager exportSelectManager = new ExportSelectManager(
                        new FabricationJobExportParameters(this.fabjobElement.ID, this.fabjobElement.Name, null),
                        new LinkType[] {LinkType.Cnc, LinkType.Machine});
                    exportSelectManager.Load();

                    // The selection dialog is needed only when there is more than one link row.
                    // With 1 row, the manager itself becomes the worker argument and
                    // MefExportStateWork exports it directly. With 3 rows, the argument stays null
                    // and the dialog opens after the nestings are updated.
                    bool showExportSelect = exportSelectManager.BradavanLinkRow.Count > 1;
                    object workerArgument = null;
                    if (!showExportSelect)
                    {
                        workerArgument = exportSelectManager;
                    }

                    // backgroundWorkerForm is kept in a field so MefExportStateWork and the progress handler can
                    // reach it. It is cleared in the finally block, so progress arriving after
                    // disposal is dropped by the null check.
                    backgroundWorkerForm = new BackGroundWorkerForm(false, false, false);
                    backgroundWorkerForm.TradStatusText = false;
                    try
                    {
                        backgroundWorkerForm.Text = "Fabrication job export";
                        backgroundWorkerForm.DoWork += MefExportStateWork;
                        backgroundWorkerForm.WorkerSupportsCancellation = false;
                        backgroundWorkerForm.WorkerReportsProgress = true;
                        backgroundWorkerForm.RunWorkerAsync(workerArgument);
                    }
                    finally
                    {
                        backgroundWorkerForm.DoWork -= MefExportStateWork;
                        backgroundWorkerForm.Dispose();
                        backgroundWorkerForm = null;
                    }

                    // Nestings whose NES_TYP is missing or 0 read as 0 through ToInt32(0) and are
                    // skipped. Only positive types are sent to UpdateNestingToProduction.
                    Nesting_Table nestings = NormeLin.Plm.Nesting.Nesting_Factory.GetByMefId(this.fabjobElement.ID);
                    foreach (Nesting_Row nesting in nestings.Where(n => n.NES_TYP.ToInt32(0) > 0))
                    {
                        NormeLin.Plm.Nesting.Nesting_Factory.UpdateNestingToProduction(nesting.NES_ID.ToInt32(0));
                    }

                    FillTabsAfterCamRun(new HashSet<int>() {fabjobElement.ID});

                    // When shown, the dialog opens only after the CAM build, the nesting updates
                    // and the tab refresh are done.
                    if (showExportSelect)
                    {
                        exportSelectManager.ShowDialog();
                    }

                    // The manager is disposed on this path only. An exception before this point
                    // would leave it undisposed.
                    exportSelectManager.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns true only for exactly one selected dgvMef row, with nestingFunction and
        /// fabjobElement set and an ID above 0. The row's flags must also pass in order: PCE_CHK
        /// not 2, PCE_ERR_IMP 0, MEF_CHECK not 1, the user accepting a MEF_CHECK above 1, and the
        /// stock flag not 2. A MEF_CHECK of 1 and a stock flag of 2 both return false with no
        /// message.
        /// </summary>
        private bool CheckSelectedDgvMef(bool showAdvCrtDorrevik)
        {
            Log.WriteLog(LogEventType.Trace, "FormImbricationManager_CheckSelectedDgvMef", "", "");
            if (this.Form.dgvMef.SelectedRow.Count == 1 &&
                this.nestingFunction != null &&
                this.fabjobElement != null &&
                this.fabjobElement.ID > 0)
            {
                var rw = this.Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row;
                if (rw != null)
                {
                    // MEF_CHECKTest runs on the row before any of its flags are read below.
                    this.MEF_CHECKTest(this.Form, rw, true, false);

                    if (rw != null && rw.PCE_CHK.ToInt32(0) != 2)
                    {
                        if (rw.PCE_ERR_IMP.ToInt32(0) == 0)
                        {
                            if (rw.MEF_CHECK.ToInt32(0) == 1)
                            {
                                return false;
                            }

                            // The question is asked only when MEF_CHECK is above 1. Answering No
                            // cancels, and Yes falls through to the stock check.
                            if (rw.MEF_CHECK.ToInt32(0) > 1 &&
                                MessageBox.Show(Traduction.TradWord("One or more pieces are considered as not processable on this mef. Do you want to continue ?"),
                                                Traduction.TradWord("Not processable pieces"), SP_Message_Image.Question,
                                                MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                return false;
                            }

                            if (this.ReturnIsStockMef)
                            {
                                // showAdvCrtDorrevik selects the stock flag: export tests MEF_DORREVIK_MIN
                                // and archive tests MEF_DORREVIK.
                                if (showAdvCrtDorrevik == true && rw.MEF_DORREVIK_MIN.ToInt32(0) == 2 ||
                                    showAdvCrtDorrevik == false && rw.MEF_DORREVIK.ToInt32(0) == 2)
                                {
                                    return false;
                                }
                            }

                            return true;
                        }
                    }

                    // A row that fails the PCE_CHK or PCE_ERR_IMP test reaches this point and gets
                    // the invalid check state error.
                    if (rw != null)
                    {
                        MessageBox.Show(
                            Traduction.TradWord("The check state of this mef cannot be null"),
                            Traduction.TradWord("Invalid check state"), SP_Message_Image.Error);
                    }

                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true as soon as the user answers No to a prompt, and callers then stop. It
        /// returns false when no prompt is shown or every prompt gets Yes. There are up to three
        /// prompts: unchecked bars for the mef, negative remnants outside tolerance (only when
        /// MebTolerance is above 0), and .AS picture files (only with 3D cutting and a workstation
        /// whose PCK_SIGN_ACTIVE_AS is YES).
        /// </summary>
        private bool AddNewRta()
        {
            NestBar_Table
                nst = NormeLin.Plm.NestBar.NestBar_Factory.GetUncheckedBarsByMefId(this.fabjobElement.ID);
            if (nst != null)
            {
                // A null table skips this check. A table with no rows asks nothing.
                if (nst.Count > 0 && MessageBox.Show(Traduction.TradWord("This mef contains unchecked bars.\r\nWould you like to apply bar optimization before?"), Traduction.TradWord("Warning"), SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return true;
                }
            }

            if (Param.MebTolerance > 0)
            {
                if (NormeLin.Plm.NestBar.NestBar_Factory.HasNegativeBarRemnantInToleranceByMefId(this.fabjobElement.ID) && MessageBox.Show(Traduction.TradWord("There are negative remainders that are not within the tolerance.\r\nAre you sure you want to generate this report?"), Traduction.TradWord("Warning"), SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return true;
                }
            }

            if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features._3DCutting))
            {
                Ws_Table
                    wst = NormeLin.Plm.Ws.Ws_Factory.GetWsWithParamValue(ValvoNia.Base.CurrentCompany.ID,
                                                                        "PCK_SIGN_ACTIVE_AS",
                                                                        "YES", true);
                if (wst != null && wst.Count > 0)
                {
                    // The prompt appears if any detail row has a PCP_PICEXT ending in ".AS".
                    if (NormeLin.Plm.Nestdet.Nestdet_Factory.GetByMefIdWithOtherFields(
                        ValvoNia.Base.CurrentCompany.ID, 
                        this.fabjobElement.ID, null)
                        .SelectDataRows("PCP_PICEXT LIKE '%.AS'").Length != 0)
                    {
                        if (MessageBox.Show(
                                Traduction.TradWord("All your rta should be in ASP format!\r\nWould you like to continue ?"),
                                Traduction.TradWord("Warning"), SP_Message_Image.Question,
                                MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        
        /// <summary>
        /// Runs as the DoWork handler of backgroundWorkerForm. The CAM build with Bar set goes
        /// first, and its progress is forwarded through MefExportStateRepportProgress. The handler
        /// is detached after Build returns.
        /// </summary>
        private void MefExportStateWork(object sender, DoWorkEventArgs e)
        {
            CamBuilderFabricationJob camBuild = new CamBuilderFabricationJob(fabjobElement.ID) { Bar = true };
            camBuild.ProgressChanged += MefExportStateRepportProgress;
            camBuild.Build(false, false);
            camBuild.ProgressChanged -= MefExportStateRepportProgress;

            // The argument is an ExportSelectManager only when ExportToProduction found one link
            // row or none. Otherwise it is null, and the export is left to the dialog.
            ExportSelectManager exportSelectManager = e.Argument as ExportSelectManager;

            if (exportSelectManager != null)
            {
                exportSelectManager.ExportList(new ExportThreadingManager(backgroundWorkerForm));
            }
        }

        /// <summary>
        /// Forwards CAM build progress to the form held in the field. The null check covers the
        /// field being cleared in ExportToProduction's finally block.
        /// </summary>
        private void MefExportStateRepportProgress(object sender, ProgressChangedEventArgs e)
        {
            if (this.backgroundWorkerForm != null)
            {
                this.backgroundWorkerForm.ReportProgress(e.ProgressPercentage, e.UserState);
            }
        }
        #endregion

        #region ArchiveMef

        /// <summary>
        /// Uses CheckSelectedDgvMef(false), so the stock check reads MEF_DORREVIK instead of
        /// MEF_DORREVIK_MIN. The export always covers the entire mef, with exports and shop drawing
        /// printing on.
        /// </summary>
        private void ArchiveMef()
        {
            Log.WriteLog(LogEventType.Trace, "FormImbricationManager_ArchiveMef", "", "");
            if (this.CheckSelectedDgvMef(false))
            {
                int mefId = this.fabjobElement.ID;
                // Only ImportExportLicenceException is caught and shown here. Any other exception
                // propagates to the caller.
                try
                {
                    Log.WriteLog(LogEventType.Trace, "FormImbricationManager_ArchiveMef_StartExport", "", "");
                    
                    NormeLin.Base.Link.Link_Factory.CheckNbInterfaceExport();
                    ExportToProductionProcess exportToProductionProcess = new ExportToProductionProcess();

                    HashSet<int> processingToUpdate = null;

                    using (var formArchiveMef = new FormProcess(exportToProductionProcess, false, true))
                    {
                        formArchiveMef.LogEnabled = true;
                        formArchiveMef.TradText = false;
                        formArchiveMef.Text = Traduction.TradWord(exportToProductionProcess.Text);
                        formArchiveMef.WorkerSupportsCancellation = false;
                        formArchiveMef.WorkerReportsProgress = true;

                        ExportToProductionArgs args = new ExportToProductionArgs();
                        args.MefId = mefId;
                        args.MefName = this.fabjobElement.Name.ToString().Trim();
                        args.NestingTable = NormeLin.Plm.Nesting.Nesting_Factory.GetByMefId(mefId);
                        args.NestdetTable =
                            NormeLin.Plm.Nestdet.Nestdet_Factory.GetByMefIdWithOtherFields(ValvoNia.Base.CurrentCompany.ID, mefId,
                                null);
                        args.EntireMef = true;

                        Log.WriteLog(LogEventType.Trace,
                                     "FormImbricationManager_ArchiveMef_StartRunExportThread", "", "");

                        args.RunExports = true;
                        args.PrintShopDrawing = true;
                        args.ExportThreadingManager =
                            new ExportThreadingManager(formArchiveMef);

                        formArchiveMef.RunWorkerAsync(args);

                        // The result is read from the process as soon as RunWorkerAsync returns.
                        ExportToProductionResult result = exportToProductionProcess.RunParam.Result;

                        if (result != null)
                        {
                            // There are three outcomes. A successful export with processings
                            // stores them for the state update. A failed export shows an error. A
                            // successful export with no processings does nothing.
                            if (result.CheckExportState() &&
                                result.ExportedProcessings != null &&
                                result.ExportedProcessings.Count > 0)
                            {
                                processingToUpdate = result.ExportedProcessings;
                            }
                            else if (!result.CheckExportState())
                            {
                                MessageBox.Show(
                                    Traduction.TradWord("There was a problem during the export process."),
                                    Traduction.TradWord("Export problem"), SP_Message_Image.Error);
                            }
                        }
                    }

                    // The tabs and the grid are refreshed even after a failed export.
                    // UpdateExportedProcessingState does nothing while processingToUpdate is still
                    // null.
                    HashSet<int> id = new HashSet<int>() { mefId };
                    FillTabsAfterCamRun(id);

                    UpdateExportedProcessingState(processingToUpdate);
                    ReloadDgvMef(true);
                }
                catch (ImportExportLicenceException ex)
                {
                    MessageBox.Show(ex.Message, Traduction.TradWord("Manufacturing Execution Licence"),
                                    SP_Message_Image.Error);
                }
            }
        }

        /// <summary>
        /// Sets PCG_ETATFAB to 1 on each exported processing, using a ProcessProductionManager
        /// loaded for the current mef. A null or empty set returns before anything is loaded.
        /// </summary>
        public void UpdateExportedProcessingState(HashSet<int> exportedProcessing)
        {
            if (exportedProcessing == null || exportedProcessing.Count == 0)
            {
                return;
            }

            ProcessProductionManager manager = new ProcessProductionManager(this.fabjobElement.ID, this.SpDatabase, new Jalvavel.Processes.Plm.HanchAutoMarkManager());
            manager.Load();

            foreach (int processingId in exportedProcessing)
            {
                Processing_Row processing = manager.ProcessProductionData.ProcessingTable.FindPrimaryKey(processingId);

                // Binding is suspended around each single field update and resumed right after it.
                this.SuspendBindingNormeLinBase = true;
                processing.UpdateField("PCG_ETATFAB", 1, false);
                this.SuspendBindingNormeLinBase = false;
            }

            // The manager's data is cleared once all the processings are updated.
            manager.Clear();
        }
        #endregion
    }
}
