/*
 * Handles the supervisor form's bookmark grid and related lifecycle steps. Moving a column writes
 * each bookmarked workstation's new display position and saves the changed ids. A left
 * double-click on a header opens that workstation, and a right-click on a lock-file cell offers a
 * context menu. Unlocking writes two entries into the lock file after the user confirms, then
 * clears the lock data on the matching item. selectedBookmarkCell is set by the right-click
 * handler and read by the menu's unlock handler. wsBenchTables caches bench tables by workstation
 * id.
 */
#pragma warning disable 0169, 1587, 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Production;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsBench;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormSupervisorManager : FormWorkflowBaseManager<FormSupervisor>
    {
        /// <summary>
        /// Walks every column rather than only the moved one, because a move shifts the display
        /// index of its neighbours. Each column's Tag holds a workstation id, read with a default
        /// of 0. Example: moving the column at index 3 to index 0 shifts indexes 0–2 to 1–3, so
        /// four rows get new values.
        /// </summary>
        private void OnBookmarkColumnMoved(object sender, GridColumnEventArgs e)
        {
            HashSet<int> changedWsIds;
            changedWsIds = new HashSet<int>();
            foreach (GridColumn column in Form.sgBookmark.PrimaryGrid.Columns)
            {
                var wsRow = GetWorkstationItem(((object)column.Tag).ToInt32(0))?.WorkstationViewRow.WsRow;
                if (wsRow != null)
                {
                    // A negative or unreadable WS_BKMRK (read as -1) marks a workstation that is
                    // not bookmarked, so its position is left untouched.
                    if (((object)wsRow.WS_BKMRK).ToInt32(-1) < 0)
                    {
                        continue;
                    }
                    wsRow.WS_BKMRK = column.DisplayIndex;
                    changedWsIds.Add(((object)wsRow.WS_ID).ToInt32(0));
                }
            }
            // Saving runs only when at least one row changed, and the set keeps each workstation
            // id once.
            if (changedWsIds.Count > 0)
            {
                SaveBookmarks(changedWsIds);
            }
        }
        private void OnBookmarkColumnHeaderDoubleClick(object sender, GridColumnHeaderDoubleClickEventArgs e)
        {
            // Only a left double-click on a real column (ColumnIndex above -1) that maps to a
            // known workstation opens it.
            if (e.MouseEventArgs.Button != MouseButtons.Left)
            {
                return;
            }
            if (e.GridColumn.ColumnIndex > -1)
            {
                var wsRow = GetWorkstationItem(((object)e.GridColumn.Tag).ToInt32(0))?.WorkstationViewRow.WsRow;
                if (wsRow != null)
                {
                    if (ShowWorkload)
                    {
                        // With the workload shown, the layout manager opens the workstation in
                        // place.
                        layoutManager.OpenWorkstation(((object)wsRow.WS_ID).ToInt32(0));
                    }
                    else
                    {
                        // Otherwise a workstation manager is shown modally, and the using block
                        // disposes of it once the modal form returns.
                        using (var workstationManager = new FormWorkstationManager(FormWorkstationMode.Workstation))
                        {
                            workstationManager.Load();
                            workstationManager.SiteRight = siteRight;
                            workstationManager.Load();
                            workstationManager.WorkflowMode = Form.mode;
                            // All three rights flags are false, so the opened manager gets no
                            // create, modify or delete rights.
                            workstationManager.SetDroits(new ValvoNia.Base.Function()
                            {
                                bCreation = false,
                                bModification = false,
                                bDelete = false
                            });
                            workstationManager.DisableBtnNextDbInput = true;
                            // Key 0 comes from the supervisor form's own key field, and key 1 is
                            // the workstation's name and id.
                            workstationManager.SetCle0(Form.ecCle0.Text, Convert.ToInt32(Form.ecCle0.ValeurCleInt), true);
                            workstationManager.SetCle1(((object)wsRow.WS_NAM).ToString(), ((object)wsRow.WS_ID).ToInt32(0));
                            OpenModalManagedForm(workstationManager, true);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Any right-click enables the Unlock button. The context menu opens only on the row held
        /// in lockFileRowIndex and only when the cell's Tag is a non-empty string, the lock file
        /// path.
        /// </summary>
        private void OnBookmarkCellClick(object sender, GridCellClickEventArgs e)
        {
            string lockFilePath;
            if (e.MouseEventArgs.Button != MouseButtons.Right)
            {
                return;
            }
            Form.btnUnlock.Enabled = true;
            {
                lockFilePath = e.GridCell.Tag as string;
                // The menu is offered only on the row held in lockFileRowIndex; right-clicks on other rows
                // return here.
                if (e.GridCell.RowIndex != lockFileRowIndex)
                {
                    return;
                }
                if (lockFilePath != null)
                {
                    if (lockFilePath.Length > 0)
                    {
                        // Stores the cell so that OnUnlockBookmarkClick, run from the menu, knows
                        // which path and column to act on.
                        selectedBookmarkCell = e.GridCell;
                        Form.cmBtnBookmark.Popup(Control.MousePosition);
                    }
                }
            }
        }
        /// <summary>
        /// Unlocks a file named by the sender. After a confirmed unlock it clears the lock image,
        /// path and locked text of the item for wsId.
        /// </summary>
        private void OnUnlockFileRequested(object sender, string lockFilePath, string wsId)
        {
            var filter = new FormSupervisorManager.bk() { wsId = wsId };
            if (ConfirmAndUnlockFile(lockFilePath))
            {
                // Takes the first item accepted by filter.bkt, which carries wsId. When none
                // matches, the file has already been written but no item is cleared.
                var item = workstationItems.FirstOrDefault(filter.bkt);
                if (item != null)
                {
                    item.WSSupervisorData.LockFileImage = null;
                    item.WSSupervisorData.LockFilePath = string.Empty;
                    item.WSSupervisorData.LockFileLocked = string.Empty;
                }
            }
        }
        /// <summary>
        /// Acts on the cell stored by the last right-click and does nothing when no cell is stored
        /// or its Tag is empty.
        /// </summary>
        private void OnUnlockBookmarkClick(object sender, EventArgs e)
        {
            if (selectedBookmarkCell != null)
            {
                if (selectedBookmarkCell.Tag != null && ((object)selectedBookmarkCell.Tag).ToString().Length > 0)
                {
                    if (ConfirmAndUnlockFile(((object)selectedBookmarkCell.Tag).ToString()))
                    {
                        // The workstation id comes from the Tag of the cell's column, the same
                        // mapping that column moves use.
                        var item = GetWorkstationItem(((object)Form.sgBookmark.PrimaryGrid.Columns[selectedBookmarkCell.ColumnIndex].Tag).ToInt32(0));
                        if (item != null)
                        {
                            item.WSSupervisorData.LockFileImage = null;
                            item.WSSupervisorData.LockFilePath = string.Empty;
                            item.WSSupervisorData.LockFileLocked = string.Empty;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns false at once if the user does not choose OK, and the file is not touched. On OK
        /// it writes two keys in one section of the lock file through the Win32 profile-string API:
        /// one key gets a fixed value and the other is emptied. Any exception, such as an invalid
        /// path rejected by FileInfo, yields false.
        /// </summary>
        private bool ConfirmAndUnlockFile(string lockFilePath)
        {
            bool unlocked;
            unlocked = false;
            if (ElnoRa.MessageBox.Show(Traduction.TradWord(global::aps.aicm(4515)), Traduction.TradWord(global::aps.aicm(4487)), ValvoNia.Base.Enums.SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                try
                {
                    // FileInfo turns a relative path into a full path against the current
                    // directory before it is passed to the API.
                    var fileInfo = new FileInfo(lockFilePath);
                    WinApi.WritePrivateProfileString(global::aps.aicm(4499), global::aps.aicm(4604), global::aps.aicm(4563), fileInfo.FullName);
                    WinApi.WritePrivateProfileString(global::aps.aicm(4499), global::aps.aicm(4508), "", fileInfo.FullName);
                    unlocked = true;
                }
                catch
                {
                    unlocked = false;
                }
            }
            else
            {
                return false;
            }
            return unlocked;
        }
        /// <summary>
        /// Removes the handlers from each item and from the collection before dropping the
        /// reference, so the old collection no longer calls into this manager. It does nothing when
        /// the collection is already null.
        /// </summary>
        private void DetachWorkstationItems()
        {
            if (workstationItems != null)
            {
                {
                    var enumerator = workstationItems.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            enumerator.Current.PropertyChanged -= OnWorkstationItemPropertyChanged;
                        }
                    }
                    finally
                    {
                        if (enumerator != null)
                        {
                            enumerator.Dispose();
                        }
                    }
                }
                workstationItems.CollectionChanged -= OnWorkstationItemsChanged;
                workstationItems = null;
            }
        }
        private bool IsBookmarkTabSelected()
        {
            return Form.tsMain.SelectedTab == Form.btnBookmark;
        }
        private void StartAutoRefresh()
        {
            // Runs only when auto-refresh is enabled with a positive delay. The delay is in
            // minutes: 5 becomes 5 × 60 × 1000 = 300000 ms.
            if (Param.SupervisorAutoRefresh == true && Param.SupervisorAutoRefreshDelay > 0)
            {
                timerDisplay.Tick += BookmarkTimer_Tick;
                timerDisplay.Interval = Param.SupervisorAutoRefreshDelay * 60 * 1000;
                timerDisplay.Start();
            }
        }
        /// <summary>
        /// Creates the cache on first use and loads each workstation's table once. A null result
        /// from the factory is also stored, so later calls return null without asking the factory
        /// again.
        /// </summary>
        private WsBench_Table GetWsBenchTable(int wsId)
        {
            WsBench_Table benchTable;
            if ((wsBenchTables == null ? 0 : 1) == 0)
            {
                wsBenchTables = new Dictionary<int, WsBench_Table>();
            }
            if ((wsBenchTables.TryGetValue(wsId, out benchTable) ? 1 : 0) == 0)
            {
                benchTable = WsBench_Factory.GetByWsId(wsId);
                wsBenchTables[wsId] = benchTable;
            }
            return benchTable;
        }
        private void OnLoadDefaultWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Releases the default-load background worker once it has finished.
            RemoveBgwfLoadDefaultWork();
        }
        /// <summary>
        /// The empty override stops the base implementation from running for this form.
        /// </summary>
        protected override void UpdateButtonAddRemoveGrpFab()
        {
        }
        protected override void FormVisible()
        {
            // The bookmark tab is shown before the base visibility handling, and the production
            // manager is created only after it.
            InvokeMethod(new MethodInvoker(ShowBookmarkTab));
            base.FormVisible();
            processProductionManager = new ProcessProductionManager(0, SpDatabase, new HanchAutoMarkManager());
            InvokeMethod(new MethodInvoker(ResetWorkflowBinding));
            ReportLoadingProgress(100, global::aps.aicm(4157));
            InvokeMethod(new MethodInvoker(ApplySupervisorLayout));
            // Without the workload view, the workstation view table is built from the loaded
            // tables, then the items are loaded and the background refresh starts.
            if (!ShowWorkload)
            {
                workstationViewTable = new WorkstationViewTable(cpyId, base.wsTable, wsToolTable, toolingTable, wsParamTable, grpWstoolRemovedTable, false);
                LoadWorkstationItems();
                StartBackgroundRefresh();
            }
        }
    }
}
