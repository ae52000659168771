/*
 * Opens the palletizing ordering dialog for the selected cutting plan and then imports the
 * resulting pallet jobs. The stored filter configuration, the optimize-cutting view table, the
 * production table and the current nesting's MEF_ID seed a modal ordering manager. If it returns
 * any named job files, the code polls for up to 30 seconds until the PLC parameter files are
 * writable, then runs a PalletizingJobImport inside a FormProcess. With no jobs, it deletes the
 * nesting's folder under the palletizing root instead. The dialog's config info is then written
 * back to the filter attribute, and any exception cancels the current edit and is shown to the
 * user.
 */
namespace Jalvavel.Forms.Plm.Nesting {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using aps_core_base_enums = ValvoNia.Base.Enums;

    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting> {
        /// <summary>
        /// Declared async void so the UI thread stays free during the 500 ms polling waits; the
        /// work sits inside the try, so an exception raised after an await is still caught and
        /// shown.
        /// </summary>
        private async void OpenPalletizationOrdering() {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnPalletization);
            // An enabled Cancel button marks an unsaved edit; the user is pushed to save first,
            // and the Enabled recheck below stops the dialog from opening if the edit is still
            // pending.
            if (this.Form.tsBtnCancel.Enabled)
            {
                this.ForceUserToSave();
            }

            // Runs only when exactly one row is selected and it is bound to an OptimizeCutting
            // item.
            if (!this.Form.tsBtnCancel.Enabled && this.dgvOptimizeCutting.SelectedRow.Count == 1 && this.dgvOptimizeCutting.SelectedRow[0].DataBoundItem != null && this.dgvOptimizeCutting.SelectedRow[0].DataBoundItem is
                        NormeLin.Plm.OptimizeCuttingView.OptimizeCutting) {
                try {
                    // Reads the saved filter configuration, defaulting to an empty string, so the
                    // dialog reopens with the previous settings.
                    string config = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute(this.config_Filters, string.Empty, true);
                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, "Pallettizing_Order", "", "");
                    NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewTable table = this.optimizeCuttingViewTable;
                    NormeLin.Plm.Production.Production_Entity_Table productionEntityTable = this.productionEntityTable;
                    NormeLin.Plm.Nesting.Nesting_Row nestingRowLoc = this.nestingRow;
                    List<string> jobList;
                    string configFileInfo;
                    // With no nesting row the manager gets -1, and a MEF_ID that cannot be
                    // converted becomes 0.
                    using (Jalvavel.Forms.Plm.Palletizing.FormPalletizingOrderingManager manager = new Jalvavel.Forms.Plm.Palletizing.FormPalletizingOrderingManager(
                            config,
                            table,
                            productionEntityTable,
                            (nestingRowLoc == null) ? -1 : ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestingRowLoc.MEF_ID, 0)
                        )) {
                        // The modal call blocks until the dialog closes, so the job list and
                        // config info are read while the manager is still alive, before the using
                        // block disposes it.
                        this.OpenModalManagedForm(manager, false);
                        jobList = manager.JobFileNameList;
                        configFileInfo = manager.GetConfigFileInfo();
                        ValvoNia.Base.Log.WriteLog(
                            ValvoNia.Base.Enums.LogEventType.Information,
                            "Palletizing ordering dialog closed",
                            "",
                            ""
                        );
                    }
                    // A list holding only null or empty names counts as no jobs and takes the
                    // folder-deletion branch.
                    if (jobList != null && jobList.Count > 0 && jobList.Any(
                            job => !string.IsNullOrEmpty(job)
                        )) {
                        ValvoNia.Base.Log.WriteLog(
                            ValvoNia.Base.Enums.LogEventType.Information,
                            "Wait for updating palletizing parameters: " + string.Join(";", jobList),
                            "",
                            ""
                        );
                        Stopwatch watcher = Stopwatch.StartNew();
                        // Each pass checks whether the job parameter files can be written; after
                        // 30000 ms it shows the returned message and returns, which skips saving
                        // the config info below.
                        while (this.IsPlcParameterFilesWriteAccessible(jobList, out string message) == false) {
                            if (watcher.ElapsedMilliseconds >= 30000) {
                                ElnoRa.MessageBox.Show(message, "Updating palletizing parameters failed", aps_core_base_enums.SP_Message_Image.Error);
                                ValvoNia.Base.Log.WriteLog(
                                    ValvoNia.Base.Enums.LogEventType.Error,
                                    "Failed to complete updatingPalletizing_File",
                                    "",
                                    ""
                                );
                                return;
                            }
                            // Logs the remaining budget, for example 12400 ms elapsed gives 17600
                            // ms.
                            int waitTime = Math.Max(0, 30000 - (int)watcher.ElapsedMilliseconds);
                            ValvoNia.Base.Log.WriteLog(
                                ValvoNia.Base.Enums.LogEventType.Debug,
                                string.Format("Space for the checking of workbench status[{0}ms] reged", waitTime),
                                "",
                                ""
                            );
                            // The 500 ms pause allows about 60 checks before the timeout.
                            Task delay = Task.Delay(500);
                            await delay;
                        }
                        // The import works on the pallet nesting and parts-stack tables, using the
                        // nesting's NES_ID and MEF_ID converted to int with 0 as the fallback.
                        Jalvavel.Processes.Plm.Palletizing.PalletizingJobImport palletizingJobImport = new Jalvavel.Processes.Plm.Palletizing.PalletizingJobImport(
                            this.palletNestingTable,
                            this.palletPartsStackTable,
                            ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestingRow.NES_ID, 0),
                            ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.nestingRow.MEF_ID, 0),
                            jobList,
                            this.optimizeCuttingViewTable
                        );
                        // Nesting the usings disposes the process form before the import it runs.
                        using( palletizingJobImport ){
                            using (var frm = new FormProcess(palletizingJobImport, false, true, false, false))
                            {

                                ValvoNia.Base.Log.WriteLog(
                                    ValvoNia.Base.Enums.LogEventType.Information,
                                    "Export pallet_files start:v - before open dialog",
                                    "",
                                    ""
                                ); 
                                // The import cannot be cancelled from the form, and log output is
                                // enabled with a 100 ms waiting time.
                                frm.WorkerSupportsCancellation = false;
                                frm.StartLogMode(false);
                                frm.WaitingTime = 100;
                                frm.LogEnabled = true;

                                ValvoNia.Base.Log.WriteLog(
                                    ValvoNia.Base.Enums.LogEventType.Information,
                                    $"Form_Thread_Wait_Time: {frm.WaitingTime}",
                                    "",
                                    ""
                                );

                                frm.RunWorkerAsync();
                                ValvoNia.Base.Log.WriteLog(
                                    ValvoNia.Base.Enums.LogEventType.Information,
                                    "Export pallet_files start:v - Open dialog",
                                    "",
                                    ""
                                );

                            }
                        }
                        watcher = null;
                    } else {
                        // A null nestingRow here throws, and the catch below handles it.
                        string lpRootPath = Jalvavel.Solrozo.Base.Helpers.Palletizing.GetPcydaTiaotPath();
                        string directoryPath = Path.Combine(lpRootPath, this.nestingRow.MEF_ID.ToString());
                        // Recursively removes any folder named after the MEF_ID, so no stale
                        // pallet files remain when no jobs were produced.
                        if (Directory.Exists(directoryPath)) {
                            Directory.Delete(directoryPath, true);
                        }
                    }
                    // Reached after either branch, but not after the polling timeout.
                    ValvoNia.Base.Configuration.SpConfiguration.SetAttribute(this.config_Filters, configFileInfo, true);
                    jobList = null;
                    configFileInfo = null;
                } catch (System.Exception e) {
                    // Cancels the pending edit before showing the exception, so the form is not
                    // left half-changed.
                    this.Action_Cancel();
                    ElnoRa.MessageBox.Show(e);
                }
            }
        }
    }
}
