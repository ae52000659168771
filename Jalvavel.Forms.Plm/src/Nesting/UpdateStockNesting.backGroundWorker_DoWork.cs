/*
 * Runs the background stage of a stock nesting update in two steps. First it sends pending nest
 * rows through the link import configured for the current nesting. Then, when production
 * recalculation is enabled, it rechecks production for the fabrication job and rebuilds CAM data
 * and link exports. Rows from the export-after-update query are grouped by consecutive MEF_ID, and
 * each group goes to CheckLink, which builds CAM data, runs the primary link export and then any
 * secondary workstation exports. CAM builder progress is passed to the worker form, and a helper
 * tells which stock types support this update.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Common;
    using ElnoRa.Data;
    using ElnoRa.Link;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using NormeLin.Base.Link;
    using NormeLin.Plm.CamBuild;
    using NormeLin.Plm.Fabjob;
    using NormeLin.Plm.Neststk;
    using NormeLin.Plm.Nesting;
    using NormeLin.Plm.NestBar;
    using NormeLin.Plm.OptimizeCuttingView;
    using NormeLin.Plm.Plate_Offcut;
    using NormeLin.Plm.Production;
    using NormeLin.Plm.WsLink;
    using Jalvavel.Forms.Data.Link;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Base.Link;
    using Jalvavel.Processes.Plm;
    using Jalvavel.Processes.Plm.Link;
    using Jalvavel.Processes.Api.Model.Link;

    #endregion Using Directives

    #region Using Alias Directives

    using Bd = NormeLin.Base;

    #endregion Using Alias Directives

    public partial class UpdateStockNesting
    {
        #region BackGround

        /// <summary>
        /// The import runs only when continueLinks is set or the nest table has uncommitted
        /// changes. The production and export stage further down is checked separately and can run
        /// without it.
        /// </summary>
        private void backGroundWorker_DoWork(object sender, EventArgs e)
        {
            if (continueLinks || this.optimizeCuttingViewTable.NestDorrevikTable.GetChanges() != null)
            {
                // The default selection is the rows of this nesting that are not yet checked
                // (NST_CHK = 0).
                var nestDorrevikRows = this.optimizeCuttingViewTable.NestDorrevikTable.SelectDataRows($"[MEF_ID]={this._nes_id} AND [NST_CHK]={0}");

                #region Export
                // When the link's DLL name contains a fixed marker (compared in upper case), every
                // row of the nesting is taken, checked or not. Any failure while reading the link
                // is swallowed and keeps the default selection.
                try
                {
                    var dsLink = Link_Factory.GetById(this._nes_id);

                    if (dsLink is object && dsLink.Count > 0 && dsLink[0].LNK_DLL.ToString().ToUpper().Contains("JOGUET"))
                    {
                        nestDorrevikRows = this.optimizeCuttingViewTable.NestDorrevikTable.SelectDataRows($"[MEF_ID]={this._nes_id}");
                    }
                }
                catch
                {
                }
                #endregion Export

                /* if changements to do */
                if (nestDorrevikRows.Length != 0 || this.ConfirmContinue())
                {
                    #region Import
                    // This is reached when rows were selected or the user confirmed continuing
                    // with none. Any exception is shown to the user rather than rethrown, so the
                    // production stage below still runs.
                    try
                    {
                        #region 1. Create a Import parameters
                        // The parameters carry the worker's invoker for UI calls and the lookup
                        // tables the import resolves rows against.
                        Jalvavel.Processes.Plm.Link.NestDorrevikExportImportParameters parameters = new Jalvavel.Processes.Plm.Link.NestDorrevikExportImportParameters(
                           this.backGroundWorker.Invoker,
                           this.optimizeCuttingViewTable,
                           this._nes_id,
                           this.profilTable,
                           this.materialTable,
                           this.treatmentTable);
                        parameters.PlateOffCutTable = this.plateOffcutTable;
                        #endregion 1. Create a Import parameters

                        // 2. Use existed ClassPart Datatable if available  
                        if (this.ClassParts != null)
                        {
                            // load classParts
                            if (this.ClassParts is object)
                                parameters.ExeClassPartTable = this.ClassParts;
                        }

                        // 3. Link Manager
                        var linkManager = new LinkImportManager(
                            Bd.Link.Link_Factory.GetById(this._nes_id).GetFirst());
                        // The first link found for this nesting drives the import. Afterwards, a
                        // class-part table the import produced is cached on the form so later runs
                        // can reuse it.
                        linkManager.RunImport(parameters,
                        null,
                        Jalvavel.Forms.Data.Link.LinkHelper.GetFormImportInitializer(),
                        DllFile.GetDllFileInitializer());

                        // 4. Keep Load ClassParts
                        if (parameters.ExeClassPartTable != null)
                        {
                            // load classParts
                            if (this.ClassParts is null)
                                this.ClassParts = parameters.ExeClassPartTable;
                        }
                    }
                    catch (Exception ex)
                    {
                        ElnoRa.Data.MessageBox.Show(ex);
                    }
                    #endregion Import
                }
            }

            // The production stage needs the form flag, the "do not show" flag and the stored
            // parameter equal to 1, all together.
            if (this.continueProdCalcOnUpdateStockNest)
            {
                if (this.doNotShowMessageOfContinueChooseMefsToCalcPostProdChecking &&
                    Bd.Param.Param_Factory.ValeurParam("_continueProdCalcOnUpdateStockNest", 1).ToInt32() == 1)
                {
                    if (this.fabjob is object)
                    {
                        var fabjobRow = this.fabjob.GetFirst();
                        // Production is rechecked only when the first fab job row has MEF_CHK_PROD
                        // = 1, and SaveMode writes the results.
                        if (fabjobRow.MEF_CHK_PROD.ToInt32() == 1)
                        {
                            // try calc productions
                            var process = new CheckProductionMef
                            {
                                BradavanMef = new List<int>() { fabjobRow.MEF_ID.ToInt32() },
                                SaveMode = true
                            };

                            process.Run();
                        }
                    }

                    // -1 means no group has started yet; the mefs list collects the SEL_ID values
                    // of the current group.
                    int activeMef = -1;
                    var mefs = new List<int>();
                    DbDataReader reader;
                    reader = Processing_Factory.GetExportAfterUpdate(this.optimizeCuttingViewTable.NestingRow.NES_ID.ToInt32());

                    try
                    {
                        while (reader.Read())
                        {
                            // Groups consecutive rows by MEF. For example, rows (MEF 5, SEL 10),
                            // (5, 11), (7, 12) give CheckLink(5, [10, 11]) when 7 appears, then
                            // CheckLink(7, [12]) after the loop. A MEF that shows up in
                            // non-adjacent rows is handled as separate groups.
                            if (reader["MEF_ID"].ToInt32() != activeMef)
                            {
                                if (activeMef != -1)
                                {
                                    CheckLink(activeMef, mefs);
                                }
                                // The same list instance is reused, so it is cleared only after
                                // the previous group's CheckLink has returned.
                                mefs.Clear();
                                activeMef = reader["MEF_ID"].ToInt32();
                            }

                            mefs.Add(reader["SEL_ID"].ToInt32());
                        }

                        // Flushes the last group. An empty result leaves activeMef at -1 and calls
                        // nothing.
                        if (activeMef != -1)
                        {
                            CheckLink(activeMef, mefs);
                        }
                    }
                    finally
                    {
                        // The finally block closes the reader even when CheckLink throws partway
                        // through the groups.
                        reader.Close();
                        reader.Dispose();
                    }
                }
            }
        }

        private void CheckLink(int activeMef, List<int> mefs)
        {
            // A MEF with no link is skipped entirely, with no CAM build and no exports.
            var link = NormeLin.Base.Link.Link_Factory.GetById(activeMef).GetFirst();
            if (link is object)
            {
                // The builder covers the nesting's MEF_ID and NES_ID and is limited to the
                // selection IDs of this group.
                NormeLin.Plm.CamBuild.CamBuilder camBuilder = new CamBuilderNestingWorkstation(this.optimizeCuttingViewTable.NestingRow.MEF_ID.ToInt32(), new List<int>() { this.optimizeCuttingViewTable.NestingRow.NES_ID.ToInt32() }, mefs);

                // The progress handler is attached only for the build and the exports, then
                // detached at the end.
                camBuilder.ProgressChanged += this.backGroundWorker_ProgressChanged;

                camBuilder.Build(false, false);

                // The primary link export runs after the CAM build and before any secondary
                // workstation exports.
                Jalvavel.Processes.Base.Link.LinkHelper.RunLinkExport(
                    this.exportThreadingManager,
                    link);

                using (var reader = NormeLin.Plm.WsLink.WsLink_Factory.GetSecondaryExportForWorkstations(mefs))
                {
                    while (reader.Read())
                    {
                        // Each secondary link row that resolves to a link gets its own export;
                        // rows that do not resolve are skipped.
                        var linkSec = Link_Factory.GetById(reader["LNK_ID"].ToInt32(-1)).GetFirst();

                        if (linkSec is object)
                        {
                            Jalvavel.Processes.Base.Link.LinkHelper.RunLinkExport(
                                this.exportThreadingManager,
                                linkSec);
                        }
                    }
                }

                camBuilder.ProgressChanged -= backGroundWorker_ProgressChanged;
                camBuilder = null;
            }
        }

        private void backGroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress is forwarded only when the sender is a BackGroundWorkerForm; from any other
            // sender it is dropped.
            var formz = sender as BackGroundWorkerForm;
            if (formz is object)
                formz.ReportProgress(e.ProgressPercentage, e.UserState);
        }

        private bool SupportStockNestUpdate(StockType stockType)
        {
            // Sheet, Material and Consumables return true; every other stock type returns false.
            if (stockType == StockType.Sheet ||
                            stockType == StockType.Material ||
                            stockType == StockType.Consumables)

                return true;

            return false;
        }

        #endregion BackGround
    }
}
