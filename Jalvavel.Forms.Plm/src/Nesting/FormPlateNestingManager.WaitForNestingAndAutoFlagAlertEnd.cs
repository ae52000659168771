/*
 * Waits for queued nesting tasks and moves generated DXF result files between a results folder and
 * a subfolder named after the nesting's MEF_ID, keeping the newer copy when both exist. When the
 * background work queue completes, specification columns that are empty in every row are hidden
 * and automatic nesting is then invoked. A stock-change request from the nesting preview panel
 * opens a stock selection dialog, updates the grid rows that share the bar and the old stock, and
 * updates agiFiManager's stock. A material equivalence table is loaded through an export link DLL
 * and kept in materialEquivTable after the first successful load. Initialization disables several
 * toolbar buttons after the base setup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Directory = System.IO.Directory;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        /// <summary>
        /// Blocks the calling thread for up to 120000 ms (two minutes) on every task in
        /// orderedTasks; a timeout only logs and does not cancel the tasks. If any task faulted or
        /// was canceled, Task.WaitAll throws an AggregateException once they finish, and that
        /// exception leaves this method before the list is cleared.
        /// </summary>
        private void WaitForNestingAndAutoFlagAlertEnd()
        {
            Log.WriteLog(LogEventType.Debug, $"{nameof(FormPlateNestingManager)}.{nameof(WaitForNestingAndAutoFlagAlertEnd)}");
            if (orderedTasks != null)
            {
                // A null list and an empty list both skip the wait; an empty list is not set to
                // null.
                if (orderedTasks.Count > 0)
                {
                    Log.WriteLog(LogEventType.Debug, $"Waiting for {orderedTasks.Count} tasks...");

                    // This will block this thread until all tasks are completed or the timeout is reached
                    if (Task.WaitAll(orderedTasks.ToArray(), 120000))
                    {
                        Log.WriteLog(LogEventType.Debug, "All tasks completed");
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Debug, "Timeout reached while waiting for tasks");
                    }

                    // Any exception while logging task statuses is swallowed, so the list is still
                    // cleared afterwards.
                    try
                    {
                        foreach (var task in orderedTasks)
                        {
                            Log.WriteLog(LogEventType.Debug, $"Task n°{task.Id} : status {task.Status}");
                        }
                    }
                    catch { }
                    // Clearing the list makes any later call return after logging only, until new
                    // tasks are queued.
                    orderedTasks = null;
                }
            }
            Log.WriteLog(LogEventType.Debug, $"End of WaitForNestingAndAutoFlagAlertEnd");
        }

        /// <summary>
        /// Copy Prm file of the material as backup
        /// </summary>
        /// <param name="material"></param>
        /// <param name="nestBars"></param>
        private void CopyPrmAsBackUp(MaterialData material, List<NestBar_Row> nestBars)
        {
            try
            {
                // A backup failure is shown to the user and not rethrown, so the caller goes on.
                agiFiManager.CopyAsBackup(material, DefaultStockType);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void WorkQueue_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Empty columns are hidden before automatic nesting starts, once the queued work has
            // filled the part grid.
            FormSpecification_HideColumns();
            InvokeAutomaticNesting();
        }

        /// <summary>
        /// Hide columns of specification dataGridView if they are empty in all rows
        /// </summary>
        private void FormSpecification_HideColumns()
        {
            // Each flag starts true, meaning the column is empty so far, and turns false at the
            // first non-empty cell. Example: if only one row has SHEAR_TIME = "12", SHEAR_TIME
            // stays visible and DEPLTH_PRICE is hidden.
            Dictionary<string, bool> cells = new Dictionary<string, bool>()
            {
                { "SHEAR_TIME", true },
                { "DEPLTH_PRICE", true }
            };

            foreach (DataGridViewRow row in dgvPart.Rows)
            {
                // The grid's placeholder row for new entries is not counted as data.
                if (!row.IsNewRow)
                {
                    // Keys are copied to a list because the loop writes cells[key], so the
                    // dictionary is not changed while its own key collection is being enumerated.
                    foreach (var key in cells.Keys.ToList())
                    {
                        // Once a column is known to hold data, its remaining cells are not
                        // checked.
                        if (cells[key])
                        {
                            if (dgvPart.Columns.Contains(key) && row.Cells[key] != null)
                            {
                                object value = row.Cells[key].Value;
                                if (value != null)
                                {
                                    // A cell whose text is empty counts as empty; DBNull.Value
                                    // also gives an empty string here.
                                    if (!string.IsNullOrEmpty(value.ToString()))
                                    {
                                        cells[key] = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Both branches set Visible explicitly, so a column hidden on an earlier run is shown
            // again once it holds data.
            foreach (var pair in cells)
            {
                if (pair.Value)
                {
                    if (dgvPart.Columns.Contains(pair.Key))
                    {
                        dgvPart.Columns[pair.Key].Visible = false;
                    }
                }
                else
                {
                    if (dgvPart.Columns.Contains(pair.Key))
                    {
                        dgvPart.Columns[pair.Key].Visible = true;
                    }
                }
            }
        }

        private void InvokeAutomaticNesting()
        {
            InvokeMethod(new MethodInvoker(CallAutomaticNesting));
        }

        private System.Data.DataTable GetMaterialEquivTable()
        {
            // The table is loaded once and cached in materialEquivTable; a null result is not cached, so the
            // load is retried on the next call.
            if (materialEquivTable == null)
            {
                // The link is looked up by lnkIdExport; with no matching row the cached value,
                // possibly null, is returned.
                var link = (Link_Row)Link_Factory.GetById(lnkIdExport).GetFirst();
                if (link != null)
                {
                    // The DLL is loaded from the interface folder, with a trailing separator
                    // ensured, joined with the link's LNK_DLL name.
                    var dllLoader = LinkDllLoader.GetDllLoader(StringFunctions.AddSlashToDirectory(Variables.InterfaceFolder) + link.LNK_DLL.ToString());

                    // LNK_TYP is converted to LinkType, with default(LinkType) passed as the
                    // fallback value.
                    ValvoNia.Base.Enums.LinkType linkType = (ValvoNia.Base.Enums.LinkType)link.LNK_TYP.ToEnumType(typeof(ValvoNia.Base.Enums.LinkType), default(ValvoNia.Base.Enums.LinkType));

                    ILinkImport link2 = null;
                    // LNK_DLL_ORD is converted with -1 as its fallback and selects the link
                    // objects together with the link type.
                    LinkTypeObject[] linkTypeObj = dllLoader.LinkObjectCollection.GetItems(linkType, link.LNK_DLL_ORD.ToInt32(-1));
                    if (linkTypeObj != null)
                    {
                        if (linkTypeObj.Length > 0)
                        {
                            // Only the first matching link object is used; if it does not
                            // implement ILinkImport or IGetDataInterface, the table stays null.
                            link2 = linkTypeObj[0].GetInstance() as ILinkImport;
                            if (link2 != null)
                            {
                                var getDatable = link2 as IGetDataInterface;
                                if (getDatable != null)
                                {
                                    SpDbParameterCollection parameters = null;
                                    // GetTable is called with an empty name and null parameters.
                                    materialEquivTable = getDatable.GetTable("", parameters);
                                }
                            }
                        }
                    }
                }
            }
            return materialEquivTable;
        }

        /// <summary>
        /// Moves files matching MEF_{NES_BON}ST*.dxf out of the MEF_ID subfolder up into the
        /// results folder. Example: NES_BON 42 matches MEF_42ST1.dxf.
        /// </summary>
        private void CopyFilesFromCn2ToLocalPathPlm()
        {
            // Nothing happens when there is no nesting row or its MEF_ID is null or empty.
            if (!string.IsNullOrEmpty(nestingRow?.MEF_ID?.ToString()))
            {
                string path2 = SolrozoPathHelper.GetMetResulPath();
                string folderName = Path.Combine(path2, nestingRow.MEF_ID.ToString());
                if (Directory.Exists(folderName))
                {
                    string searchPattern = $"MEF_{ nestingRow.NES_BON }ST*.dxf";
                    var files = Directory.GetFiles(folderName, searchPattern);
                    // The index advances after the try/catch, so one failing file does not stop
                    // the others.
                    int i = 0;
                    while (i < files.Length)
                    {
                        var file = files[i];
                        try
                        {
                            FileInfo fileSource = new FileInfo(file);
                            FileInfo fileDest = new FileInfo(System.IO.Path.Combine(path2, fileSource.Name));

                            // Delete FileDest if exists and FileSource is more recent, otherwise delete FileSource
                            if (fileDest.Exists)
                            {
                                var timeSource = fileSource.LastWriteTimeUtc;
                                // The source replaces the destination only when it is strictly
                                // newer. With equal write times the source is deleted and the
                                // existing destination is kept.
                                if (((DateTime)timeSource).CompareTo(fileDest.LastWriteTimeUtc) > 0)
                                {
                                    fileDest.Delete();
                                }
                                else
                                {
                                    fileSource.Delete();
                                }
                            }

                            // If fileSource still exists, move it to dest
                            if (fileSource.Exists)
                            {
                                // The destination was deleted first because FileInfo.MoveTo throws
                                // when the target file already exists.
                                fileSource.MoveTo(fileDest.FullName);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure is logged and the loop moves on to the next file.
                            Log.WriteLog(ex, "FormPlateNestingManager.cs: File move failed", "Cannot copy dxf files generated by Solrozo", false);
                        }

                        // Increment once file has been renamed
                        i++;
                    }
                }
            }

        }

        /// <summary>
        /// Moves matching DXF files from the results folder down into the MEF_ID subfolder, the
        /// reverse of CopyFilesFromCn2ToLocalPathPlm. Nothing happens while deleting is set.
        /// </summary>
        private void CopyFilesFromLocalPathPlmToCn2()
        {
            if (!deleting && !string.IsNullOrEmpty(nestingRow?.MEF_ID?.ToString()))
            {
                string path2 = SolrozoPathHelper.GetMetResulPath();
                string folderName = Path.Combine(path2, nestingRow.MEF_ID.ToString());
                // A failure to create the folder is logged; the check that follows then skips the
                // move.
                if (!Directory.Exists(folderName))
                {
                    try { Directory.CreateDirectory(folderName); } catch (Exception ex) { Log.WriteLog(ex, "FormPlateNestingManager.cs: Error when creating Solrozo MEF dir", "Cannot create Solrozo directory", false); }
                }
                if (Directory.Exists(folderName))
                {
                    string searchPattern = $"MEF_{nestingRow.NES_BON}ST*.dxf";
                    // Files are searched for in the results folder itself, not in the subfolder.
                    var files = Directory.GetFiles(path2, searchPattern);

                    int i = 0;
                    while (i < files.Length)
                    {
                        var file = files[i];
                        try
                        {
                            FileInfo fileSource = new FileInfo(file);
                            FileInfo fileDest = new FileInfo(System.IO.Path.Combine(folderName, fileSource.Name));

                            // Delete FileDest if exists and is not more recent than FileSource, otherwise delete FileSource
                            if (fileDest.Exists)
                            {
                                var timeDest = fileDest.LastWriteTimeUtc;
                                // Here equal write times favour the source: the destination is
                                // deleted and the source moved. This is the opposite tie rule from
                                // the upward move.
                                if (((DateTime)timeDest).CompareTo(fileSource.LastWriteTimeUtc) > 0)
                                {
                                    fileSource.Delete();
                                }
                                else
                                {
                                    fileDest.Delete();
                                }
                            }

                            // If there's still a FileSource, move it to Dest
                            if (fileSource.Exists)
                            {
                                fileSource.MoveTo(fileDest.FullName);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure with one file is logged and the loop continues.
                            Log.WriteLog(ex, "FormPlateNestingManager.cs: Error when creating Solrozo MEF dir", "Cannot create Solrozo directory", false);
                        }

                        // Increment once file has been renamed
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Handles ChangeStockRequired from the preview panel, which BuildCurrentNestingInfoControl
        /// subscribes to.
        /// </summary>
        private void ChangeStockRequired(object sender, ChangeStockRequiredEventArgs e)
        {
            int currentNestingStockId = 0;
            int currentNestingStockProcessedQuantity = 0;

            currentNestingStockId = e.OptimizeCutting.NestDorrevikRow.NST_ID.ToInt32(0);
            currentNestingStockProcessedQuantity = e.OptimizeCutting.NestDorrevikRow.NST_USED_QTY.ToInt32(0);

            // The user is asked to confirm only when the stock row is used more than once.
            // Example: NST_USED_QTY 3 prompts, NST_USED_QTY 1 does not; Cancel leaves everything
            // unchanged.
            if (currentNestingStockProcessedQuantity > 1)
            {
                if (DialogResult.Cancel == ElnoRa.MessageBox.Show(Traduction.TradWord("Modifier la ligne actuelle de la table de tôles ?"), Traduction.TradWord(this.Form.Titre), SP_Message_Image.Question, MessageBoxButtons.OKCancel))
                {
                    return;
                }
            }

            // base. calls the inherited GetMaterialEquivTable, not the private one above. The
            // dialog also gets whether storageTable has entries, isPlmStock and the used quantity.
            FormSelectNestStockElementManager formSelect = new FormSelectNestStockElementManager(e.OptimizeCutting, GetProfileEquivTable(), base.GetMaterialEquivTable(), storageTable.Count > 0, isPlmStock, currentNestingStockProcessedQuantity);
            formSelect.Load();

            if (formSelect.ShowDialog() == DialogResult.OK)
            {
                // The old stock id was captured before the dialog, so it can be compared with the
                // row now held by e.OptimizeCutting.
                if (currentNestingStockProcessedQuantity > 1)
                {
                    // Update every row of the same bar that used the previous stock
                    foreach (DataGridViewRow dgvRow in dgvOptimizeCutting.Rows)
                    {
                        if (dgvRow.DataBoundItem is OptimizeCutting optCutting)
                        {
                            // GUIDs are compared by their string form, so only rows of the same
                            // bar are touched.
                            if (optCutting.BAR_GUID.ToString() == e.OptimizeCutting.BAR_GUID.ToString())
                            {
                                // Rows on the same bar that already use a different stock keep it.
                                if (optCutting.NestDorrevikRow != null && optCutting.NestDorrevikRow.NST_ID.ToInt32(0) == currentNestingStockId)
                                {
                                    optCutting.SetStockItem(e.OptimizeCutting.NestDorrevikRow);
                                }
                            }
                        }
                    }
                }

                // The stock file is updated only when the stock id actually changed and
                // agiFiManager exists.
                if (agiFiManager != null && currentNestingStockId != e.OptimizeCutting.NestDorrevikRow.NST_ID.ToInt32(0))
                {
                    // The material is found by the new stock row's NST_REF; the first match is
                    // used, and none means no update.
                    var materialToMove = GetAllMaterialData().FirstOrDefault(o => o.MaterialReference == e.OptimizeCutting.NestDorrevikRow.NST_REF);
                    if (materialToMove != null)
                    {
                        try
                        {
                            // Update AgiStock with new Dorrevik
                            agiFiManager.UpdateAgiStock(materialToMove, currentNestingStockId, e.OptimizeCutting.NestDorrevikRow.NST_ID.ToInt32(0), currentNestingStockProcessedQuantity);

                            // Set NestDorrevikFormat to DbNull to recalculate it
                            var nestDorrevikRowToUpdate = nestDorrevikTable.FindPrimaryKey(currentNestingStockId);
                            if (nestDorrevikRowToUpdate != null)
                            {
                                // The old stock row's format is cleared so that it is computed
                                // again.
                                nestDorrevikRowToUpdate.NST_FORMAT = DBNull.Value;
                            }
                        }
                        catch (Exception ex)
                        {
                            ElnoRa.MessageBox.Show(ex);
                            // After a failed stock update, the error is shown and the current
                            // action is canceled.
                            Action_Cancel();
                        }
                    }
                }
            }
            // The dialog is disposed whatever it returned; the early return above comes before it
            // is created.
            formSelect.Dispose();
            formSelect = null;
        }


        private void AddDebugMessage(string message)
        {
            // Each message is appended after a newline, so the collected text starts with a line
            // break.
            optimisationMessages += Environment.NewLine + message;

            Console.WriteLine(message);
        }

        private void ShowDebug(string message)
        {
            ElnoRa.MessageBox.Show(message, Traduction.TradWord("Message de débogage"));
        }

        private void TestMachineLoadingStatus(string v)
        {
            if (v.StartsWith("ML_STATUS|"))
            {
                // Replace removes every occurrence of the prefix, not just the leading one.
                // Example: "ML_STATUS|A" adds "A".
                autoNestingOffcuts.Add(v.Replace("ML_STATUS|", ""));
            }
        }

        protected override Control BuildCurrentNestingInfoControl()
        {
            // The base control must be a CurrentNestingPreview, or the cast throws
            // InvalidCastException.
            var r = base.BuildCurrentNestingInfoControl();

            ((CurrentNestingPreview)r).ShowNestingParametersButton = false;
            // Each build adds one subscription, which DisposeCurrentNestingPreviewPanel removes
            // again.
            currentNestingPreviewPanel.ChangeStockRequired += ChangeStockRequired;

            return r;
        }

        protected override void DisposeCurrentNestingPreviewPanel()
        {
            if (currentNestingPreviewPanel != null)
            {
                // The handler is detached before base disposal, so rebuilding the panel does not
                // stack subscriptions.
                currentNestingPreviewPanel.ChangeStockRequired -= ChangeStockRequired;
            }

            base.DisposeCurrentNestingPreviewPanel();
        }

        protected override void Initialize()
        {
            // The base setup runs first, so the button states below override whatever it set.
            base.Initialize();

            Form.btnNester.Enabled = false;

            Form.btnImportOffcuts.Enabled = false;

            // Rows may be deleted directly from the cutting grid.
            dgvOptimizeCutting.AllowUserToDeleteRows = true;

            Form.btnPathFinder.Enabled = false;

            Form.btnManageOffcuts.Enabled = false;

            this.Form.btnAuto.Icon = Jalvavel.Forms.Plm.Properties.Resources.Mise_toles_automatique;

            Form.btnDocViewer.Enabled = false;
        }
    }
}
