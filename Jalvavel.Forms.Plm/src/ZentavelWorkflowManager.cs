/*
 * Runs the supervisor workflow screen. It disables the refresh button and starts the progress bar
 * around a background refresh, and a timer fires new refreshes only while that button is enabled,
 * so refreshes do not overlap. When a refresh task finishes, its continuation sends EndRefresh
 * back through InvokeMethod. The code also switches between the workload and bookmark tabs. It
 * moves the main panels into the supervisor docking layout and restores a saved bar layout from
 * configuration. Nested helper classes map each nest detail row to its cut path and work out how
 * many parts can be moved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using NormeLin.Plm.Nestdet;

namespace Jalvavel.Forms.Plm
{
    #region 监管工作流

    public sealed partial class
        FormSupervisorManager : FormWorkflowBaseManager<FormSupervisor>
    {
        #region 业务逻辑层

        /// <summary>
        ///  结束进度条
        /// </summary>
        /// <param name="task"></param>
        private void OnRefreshCompleted(Task task)
        {
            // Writes a completion line to the console, filling the current time into a format
            // string looked up by number.
            Console.WriteLine(string.Format(
                 global::aps.aicm(14161),
                DateTime.Now));
            // The continuation can run after the form has closed, so EndRefresh is passed as a
            // MethodInvoker to InvokeMethod only while Form exists and is not disposed.
            if (Form != null)
                if (!Form.IsDisposed)
                    InvokeMethod(new MethodInvoker(EndRefresh));
        }

        /// <summary>
        /// Counterpart of StartRefresh. Re-enabling btnRefresh is what lets BookmarkTimer_Tick
        /// start the next background refresh.
        /// </summary>
        private void EndRefresh()
        {
            Form.btnRefresh.Enabled = true;
            OnEndProgressBar();
        }

        private void StartRefresh()
        {
            Form.btnRefresh.Enabled = false;
            // The progress bar maximum is the current count of workstationItems, read at the
            // moment the refresh starts.
            OnStartProgressBar(workstationItems.Count, false);
        }

        private void QuitForm()
        {
            Action_Quit();
        }

        /// <summary>
        /// Inverse of ShowBookmarkTab: it hides the bookmark button and selects the workload tab.
        /// </summary>
        private void ShowWorkloadTab()
        {
            Form.btnBookmark.Visible = false;
            Form.tsMain.SelectedTab = Form.btnWorkload;
        }

        /// <summary>
        /// The timer is stopped for the whole tick so a slow tick cannot re-enter. If Form is null
        /// the method returns before Start, so the timer stays stopped for good.
        /// </summary>
        private void BookmarkTimer_Tick(object sender, EventArgs e)
        {
            timerDisplay.Stop();
            if (Form == null)
                return;
            // A disabled refresh button means a refresh is still running, so this tick skips
            // starting another one.
            if (Form.btnRefresh.Enabled)
                StartBackgroundRefresh();

            timerDisplay.Start();
        }

        #region 动作

        /// <summary>
        /// Hides every action button and leaves btnWorkload as the only way back to the workload
        /// view.
        /// </summary>
        private void ShowBookmarkTab()
        {
            Form.tsMain.SelectedTab = Form.btnBookmark;
            Form.btnLinearNesting.Visible = false;
            Form.btnPlateNesting.Visible = false;
            Form.btnSimulation.Visible = false;
            Form.btnExport.Visible = false;
            Form.btnAction.Visible = false;
            Form.btnOpenMef.Visible = false;
            Form.btnMefShipping.Visible = false;
            Form.btnMefPlan.Visible = false;
            Form.btnEdition.Visible = false;
            Form.btnTools.Visible = false;
            Form.btnFabError.Visible = false;
            Form.btnWorkload.Visible = true;
        }

        private void ResetWorkflowBinding()
        {
            Form.tvProductionWorkflow.ResetBinding();
        }

        /// <summary>
        /// Moves six controls from pnlPrincipal into their matching parent panels in
        /// supervisorLayout and docks each one Fill. Layout stays suspended until after
        /// ApplyConfig, so the moves are laid out in one pass.
        /// </summary>
        private void ApplySupervisorLayout()
        {
            Form.supervisorLayout.SuspendLayout();
            // A control has only one parent, so each control is removed from pnlPrincipal before
            // it is added to its new container.
            Form.pnlPrincipal.Controls.Remove(Form.pnlProcess);
            Form.supervisorLayout.pnlProcessParent.Controls.Add(
                Form.pnlProcess);
            Form.pnlProcess.Dock = DockStyle.Fill;
            Form.pnlPrincipal.Controls.Remove(Form.pnlEntity);
            Form.supervisorLayout.pnlEntityParent.Controls.Add(
                Form.pnlEntity);
            Form.pnlEntity.Dock = DockStyle.Fill;
            Form.pnlPrincipal.Controls.Remove(Form.tvProductionWorkflow);
            Form.supervisorLayout.pnlProductionWorkflowParent.Controls.Add(
                Form.tvProductionWorkflow);
            Form.tvProductionWorkflow.Dock = DockStyle.Fill;
            Form.pnlPrincipal.Controls.Remove(Form.previewControl);
            Form.supervisorLayout.pnlPreviewControlParent.Controls.Add(
                Form.previewControl);
            Form.previewControl.Dock = DockStyle.Fill;
            Form.pnlPrincipal.Controls.Remove(Form.pnlSupervisorWsInfoControl);
            Form.supervisorLayout.pnlWsInfoParent.Controls.Add(
                Form.pnlSupervisorWsInfoControl);
            Form.pnlSupervisorWsInfoControl.Dock = DockStyle.Fill;
            Form.pnlPrincipal.Controls.Remove(Form.stcLayout);
            Form.supervisorLayout.pnlLayoutParent.Controls.Add(
                Form.stcLayout);
            Form.stcLayout.Dock = DockStyle.Fill;
            // When the bar manager is null, both the saved-layout restore and the caption updates
            // below are skipped.
            if (Form.supervisorLayout.dotNetBarManagerSupervisorLayout != null)
            {
                // Three configuration attributes are read. layoutDefinition is the saved bar
                // layout text, and the other two are checked for a marker string.
                var layoutDefinition = SpConfiguration.GetAttribute(
                    global::aps.
                        aicm(
                            14314),
                    true);
                var previewSetting = SpConfiguration.GetAttribute(
                    global::aps.
                        aicm(
                            14296),
                    true);
                var layoutSetting = SpConfiguration.GetAttribute(
                    global::aps.
                        aicm(
                            13880),
                    true);
                // The restore runs only when a definition exists and layoutSetting lacks the
                // marker. Any exception inside it is swallowed, and execution goes on to
                // ApplyConfig with whatever state was reached.
                if (!string.IsNullOrEmpty(
                    layoutDefinition))
                    if (layoutSetting.Contains(
                            global::aps.
                                aicm(
                                    13923))
                        ==
                        false)
                        try
                        {
                            // If previewSetting holds the same marker, the preview toggle is
                            // unchecked before the layout is applied.
                            if (previewSetting.Contains(
                                global::aps.
                                    aicm(
                                        13923)))
                                form.btnShowPreview.
                                    Checked =
                                    false;
                            // The current bars are copied before Definition is assigned, because
                            // assigning a definition can replace the manager's Bars collection.
                            var oldBars =
                                new List<Bar>();
                            foreach (
                                DevComponents.
                                    DotNetBar.
                                    Bar bar in
                                Form.supervisorLayout.dotNetBarManagerSupervisorLayout.
                                    Bars)
                                oldBars.Add(
                                    bar);
                            // Definition is assigned only when the text lacks a second marker.
                            // Otherwise the bars are unchanged and the disposal loop below finds
                            // nothing to dispose.
                            if (!layoutDefinition.Contains(
                                global::aps.
                                    aicm(
                                        13939)))
                                Form.supervisorLayout.dotNetBarManagerSupervisorLayout.
                                    Definition = layoutDefinition;
                            // Each old bar that is no longer in the manager's Bars is torn down.
                            foreach (
                                DevComponents.
                                    DotNetBar.
                                    Bar bar in
                                oldBars)
                                if (!Form.supervisorLayout.dotNetBarManagerSupervisorLayout.
                                        Bars.
                                        Contains(
                                            bar))
                                {
                                    // The hosted controls are cleared first because disposing a
                                    // control also disposes its children. Without this, panels
                                    // moved into the layout could be destroyed along with the bar.
                                    bar.Controls.
                                        Clear();
                                    bar.Dispose();
                                }
                        }
                        catch
                        {
                        }
            }

            // ApplyConfig runs after the controls are in place, and the preview control is made
            // visible before layout resumes.
            Form.supervisorLayout.ApplyConfig();
            Form.previewControl.Visible = true;
            Form.supervisorLayout.ResumeLayout();
            // Four dock container items are looked up by name and cast to DockContainerItem, and
            // each caption is set to a word translated by Traduction.TradWord. A missing item or a
            // different item type throws here.
            if (Form.supervisorLayout.dotNetBarManagerSupervisorLayout != null)
            {
            ((DockContainerItem)Form.supervisorLayout.dotNetBarManagerSupervisorLayout.GetItem(
                global::aps.
                    aicm(
                        13999))).Text =
                Traduction.TradWord(
                    global::aps.aicm(
                        14009));
            ((DockContainerItem)Form.supervisorLayout.dotNetBarManagerSupervisorLayout.GetItem(
                global::aps.
                    aicm(
                        13913))).Text =
                Traduction.TradWord(
                    global::aps.aicm(
                        13987));
            ((DockContainerItem)Form.supervisorLayout.dotNetBarManagerSupervisorLayout.GetItem(
                global::aps.
                    aicm(
                        14061))).Text =
                Traduction.TradWord(
                    global::aps.aicm(
                        14022));
            ((DockContainerItem)Form.supervisorLayout.dotNetBarManagerSupervisorLayout.GetItem(
                global::aps.
                    aicm(
                        13965))).Text =
                Traduction.TradWord(
                    global::aps.aicm(
                        13977));
            }
        }

        #endregion


        #endregion

        /// <summary>
        /// Each cell in grRExternalSetUp is cast to GridCellButton; a cell of another type throws here.
        /// </summary>
        private void DetachRemoveHandlers()
        {
            // Detaches GridCellExpandHandler_OnMouseDown from each cell's ClickRemove. Removing a
            // delegate that was never attached has no effect.
            foreach (GridCell cell in grRExternalSetUp.Cells)
                ((GridCellButton)cell).ClickRemove -=
                    new System.
                        Windows.
                        Forms.
                        MouseEventHandler(
                        GridCellExpandHandler_OnMouseDown);
        }

        /// <summary>
        /// Holds a group id, a path number and the old and new workstation cut ids. All four are
        /// set only in the constructor and exposed read-only, so a path never changes after it is
        /// created.
        /// </summary>
        private class
            NestDetPath
        {
            public
                NestDetPath(
                    int grpId,
                    int pathNumber,
                    int oldWsCutId,
                    int newWsCutId)
            {
                this.grpId =
                    grpId;
                this.pathNumber =
                    pathNumber;
                this.oldWsCutId =
                    oldWsCutId;
                this.newWsCutId =
                    newWsCutId;
            }

            public int
                GrpId
            {
                get
                {
                    return
                        grpId;
                }
            }

            public int
                PathNumber
            {
                get
                {
                    return
                        pathNumber;
                }
            }

            public int
                OldWsCutId
            {
                get
                {
                    return
                        oldWsCutId;
                }
            }

            public int
                NewWsCutId
            {
                get
                {
                    return
                        newWsCutId;
                }
            }

            private
                int
                grpId =
                    -1;

            private
                int
                pathNumber =
                    -1;

            private
                int
                oldWsCutId =
                    -1;

            private
                int
                newWsCutId =
                    -1;
        }

        /// <summary>
        /// Maps nest detail rows to their NestDetPath and computes movable part quantities from
        /// those paths.
        /// </summary>
        private class
            NestDetPathMap
        {
            public
                Dictionary<Nestdet_Row,
                    NestDetPath>
                NestDetPathCollection
            {
                get
                {
                    return
                        nestDetPaths;
                }
            }

            /// <summary>
            /// Scans entries in order, skipping rows whose DataRow is Deleted, because reading a
            /// deleted row's values throws. It returns the first row whose id column converts to
            /// nedId, or null. An id that cannot be converted becomes -1, so asking for -1 can
            /// match such a row.
            /// </summary>
            public
                NestDetPath this[int nedId]
            {
                get
                {
                    foreach (
                        KeyValuePair<
                            Nestdet_Row,
                            NestDetPath> entry in nestDetPaths)
                        if (entry.Key.DataRow.RowState !=
                            DataRowState.Deleted &&
                            (
                                ValvoNia.
                                    Base.
                                    Extensions.
                                    ObjectExtensions.
                                    ToInt32(
                                        entry.Key.
                                            DataRow[
                                                global::aps.
                                                    aicm(
                                                        21332)],
                                        -1) ==
                                nedId))
                            return
                                entry.
                                    Value;
                    return
                        null;
                }
            }

            public
                NestDetPathMap()
            {
                nestDetPaths =
                    new Dictionary
                        <Nestdet_Row,
                            NestDetPath>();
            }

            /// <summary>
            /// Adds up the movable quantity of each entry in ChildRows. A row with no children
            /// yields 0.
            /// </summary>
            public int
                GetMaxMovingQuantity(
                    NestDetViewRow nestDetViewRow)
            {
                int index;
                var total = 0;
                for (index = 0;
                    index <
                    nestDetViewRow.ChildRows.Count;
                    index++)
                    total +=
                        GetMaxMovingQuantity(
                            nestDetViewRow.
                                ChildRows[
                                    index]);
                return
                    total;
            }

            /// <summary>
            /// The path comes from the dictionary indexer, which throws KeyNotFoundException when
            /// the row was never added. When the cut is unchanged, all of NB_PART can move.
            /// Otherwise NB_PART_IMBRIQ is subtracted: with 10 parts and 3 imbriq parts, a changed
            /// cut gives 7 and an unchanged cut gives 10. Null or unconvertible counts count as 0.
            /// </summary>
            public int
                GetMaxMovingQuantity(
                    Nestdet_Row nestDetRow)
            {
                var total = 0;
                NestDetPath path =
                    NestDetPathCollection[
                        nestDetRow];
                if (path.NewWsCutId ==
                    path.OldWsCutId)
                    total +=
                        ValvoNia.Base.
                            Extensions.
                            ObjectExtensions.
                            ToInt32(
                                nestDetRow.
                                    NB_PART,
                                0);
                else
                    total +=
                        ValvoNia.Base.
                            Extensions.
                            ObjectExtensions.
                            ToInt32(
                                nestDetRow.
                                    NB_PART,
                                0) -
                        ValvoNia.Base.
                            Extensions.
                            ObjectExtensions.
                            ToInt32(
                                nestDetRow.
                                    NB_PART_IMBRIQ,
                                0);
                return
                    total;
            }

            /// <summary>
            /// Keyed by Nestdet_Row, so lookups use that type's equality. The ToInt32 indexer above
            /// is the only way to find a path by id.
            /// </summary>
            private
                Dictionary
                    <
                        Nestdet_Row,
                        NestDetPath>
                nestDetPaths;
        }
    }

    #endregion
}
