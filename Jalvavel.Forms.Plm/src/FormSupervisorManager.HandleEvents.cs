/*
 * Handles the supervisor screen's event wiring, its close and dispose steps, workstation bookmarks
 * and the refresh of cached bench data for each workstation. HandleEvents attaches handlers to the
 * form's grids, trees, tab strips, buttons, the layout manager, a background worker and the shared
 * loading timer, and UnhandleEvents detaches them again. BeforeClose stops the display timer and
 * runs the close steps. It then deletes the held lock and saves the dock layout to SpConfiguration
 * when the Workload tab is selected. Dispose saves the preview options and frees the preview
 * control and the nest detail table, but only when the base Dispose reports success. Bookmarking
 * gives a workstation the next bookmark index, moves its column to the end of the bookmark grid
 * and writes the bookmark value back through Ws_Factory.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Production;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Cad;
using ValvoNia.Services.Cad;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Plm;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsBench;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Plan;
using VelviLor;
using Jalvavel.Logic;
using ZalneBex;
using Jalvavel.Pni;
using TeldaRia;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Serialization.Formatters;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormSupervisorManager : FormWorkflowBaseManager<FormSupervisor>
    {
        /// <summary>
        /// The base wiring runs first, then this screen's handlers are attached. Each subscription
        /// here has a matching removal in UnhandleEvents, so a handler added or removed in one
        /// method needs the same change in the other.
        /// </summary>
        protected override void HandleEvents()
        {            
            base.HandleEvents();
            this.Form.btnShowPreview.CheckedChanged += this.HidePreviewInvoker;
            // The tooltip handler is attached only when Param.PartChecking is set, and
            // UnhandleEvents tests the same flag to decide whether to detach it.
            if (Param.PartChecking)
            {
                this.Form.dgvPart.BeforeSuperTooltipShow += this._dgvPart_CellMouseHover;
            }
            this.Form.dgvPart.SelectionChanged += this.OnDgvPartSelectionChanged;
            this.Form.dgvPart.QueryContinueDrag += this._layoutContainer_QueryContinueDrag;
            this.Form.dgvPart.ProcessEnded += this.DgvPart_ProcessEnded;
            // The BeginLoading and EndLoading pair on the optimization tree is bound the same way
            // on tvBundle below, each to its own pair of handlers.
            this.Form.tvOptimizeCutting.BeginLoading += this._ntOpFsonTab_AfterExpand;
            this.Form.tvOptimizeCutting.EndLoading += this._ntOpFsonTab_AfterCollapse;
            this.Form.tvOptimizeCutting.BeforeNodeDragStart += this.TvOptimizeCutting_BeforeNodeDragStart;
            // Drag and drop is switched on here for this tree and, further down, for tvBundle, and
            // UnhandleEvents does not switch it off again.
            this.Form.tvOptimizeCutting.DragDropEnabled = true;
            this.Form.tvOptimizeCutting.EntityChanged += this._checkOptimization_EntityChanged;
            this.Form.tvOptimizeCutting.UpdatePreviewPanel += this.TvOptimizeCutting_UpdatePreviewPanel;
            this.Form.tvOptimizeCutting.UnselectEntities += this.TvOptimizeCutting_UnselectEntities;
            this.Form.tvOptimizeCutting.SelectedIndexChanged += this._tvOptimizeCutting_Click;
            this.Form.tvBundle.BeginLoading += this._ntBundleFsonTab_AfterExpand;
            this.Form.tvBundle.EndLoading += this._ntBundleFsonTab_AfterCollapse;
            this.Form.tvBundle.DragDropEnabled = true;
            this.Form.tvBundle.SelectedIndexChanged += this._layoutContainer_AfterNodeSelect;
            this.Form.tvBundle.BeforeNodeDragStart += this.TvBundle_BeforeNodeDragStart;
            this.Form.btnFabError.Click += this._btnFabError_Click;

            this.Form.btnRefresh.Click += this._btnRefresh_Click;
            this.Form.supervisorWsInfoControl1.tsGeneral.SelectedTabChanged += this.TsGeneral_SelectedTabChanged;
            this.Form.btnSupervisorWeb.Click += this.btnSupervisorWeb_Click;
            // This handler is bound to the manager's layoutManager field rather than to a control
            // on the form.
            this.layoutManager.CurrentWorkstationChanged += this.layoutManager_CurrentWorkstationChanged;
            this.Form.barManager.ActiveDockContainerChanged += this.OnDockContainerActivated;
            this.Form.tsMain.SelectedTabChanged += this.OnMainTabChanged;
            // On tsMain, btnZSizeControlClic is bound to the changing event and OnMainTabChanged
            // to the changed event, so the first runs before the switch and the second after it.
            this.Form.tsMain.SelectedTabChanging += this.btnZSizeControlClic;

            this.Form.processProductionTreeView.StartDisplayWs += this.OnSetProgressBarWorkstation;
            this.Form.processProductionTreeView.PerformDisplayWs += this.OnProgressBarSiteEvent;
            this.Form.processProductionTreeView.StopDisplayWs += this.OnEndprgbar;
            this.Form.processProductionTreeView.ProductionEntityChanged += this.UpdateDisplayInformations;
            this.Form.tabStripEntity.SelectedTabChanged += this.OnTabStripTabChanged;
            this.Form.bsNestdetViewTable.CurrentItemChanged += this._bsNestdetViewTable_CurrentChanged;
            this.Form.sgBookmark.ColumnHeaderDoubleClick += this.OnBookmarkColumnHeaderDoubleClick;
            this.Form.sgBookmark.CellClick += this.OnBookmarkCellClick;
            this.Form.sgBookmark.CellMouseEnter += this.CompareListTabManager_ToolTipPopupShowingExpired;
            this.Form.sgBookmark.CellMouseLeave += this.CompareListTabManager_ToolTipPopupShowing;
            this.Form.sgBookmark.ColumnMoved += this.OnBookmarkColumnMoved;
            this.Form.supervisorWsInfoControl1.FileLockRemoved += this.OnUnlockFileRequested;
            this.Form.bgwfLoad.RunWorkerCompleted += this.OnLoadDefaultWorkCompleted;
            // A new MultiThreading helper bound to the form is created on every call, replacing
            // any earlier instance held in multiThreading.
            this.multiThreading = new ValvoNia.UI.MultiThreading(this.Form);
            this.Form.btnUnlock.Click += this.OnUnlockBookmarkClick;
            // timerLoadingModel is a shared field. Its Elapsed handler is removed again in UnhandleEvents so it
            // stops calling RefreshWorkstationInfo after the screen closes.
            timerLoadingModel.Elapsed += this.RefreshWorkstationInfo;
            this.Form.stcLayout.SelectedTabChanged += this.OnTabChanged;
            this.Form.dbSearchButtonItemManager.DataRequired += this.OnDataRequired;
            this.Form.dbSearchButtonItemManager.ElementClic += this.OnNewEntity_Clicked;
        }

        /// <summary>
        /// The base teardown runs first, then each handler from HandleEvents is removed with -=.
        /// Removing a delegate that is not subscribed leaves the event unchanged, so a handler that
        /// was never attached does no harm here.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnShowPreview.CheckedChanged -= this.HidePreviewInvoker;
            if (Param.PartChecking)
            {
                this.Form.dgvPart.BeforeSuperTooltipShow -= this._dgvPart_CellMouseHover;
            }
            this.Form.dgvPart.SelectionChanged -= this.OnDgvPartSelectionChanged;
            this.Form.dgvPart.QueryContinueDrag -= this._layoutContainer_QueryContinueDrag;
            this.Form.dgvPart.ProcessEnded -= this.DgvPart_ProcessEnded;
            this.Form.tvOptimizeCutting.BeginLoading -= this._ntOpFsonTab_AfterExpand;
            this.Form.tvOptimizeCutting.EndLoading -= this._ntOpFsonTab_AfterCollapse;
            this.Form.tvOptimizeCutting.BeforeNodeDragStart -= this.TvOptimizeCutting_BeforeNodeDragStart;
            this.Form.tvOptimizeCutting.EntityChanged -= this._checkOptimization_EntityChanged;
            this.Form.tvOptimizeCutting.UpdatePreviewPanel -= this.TvOptimizeCutting_UpdatePreviewPanel;
            this.Form.tvOptimizeCutting.UnselectEntities -= this.TvOptimizeCutting_UnselectEntities;
            this.Form.tvOptimizeCutting.SelectedIndexChanged -= this._tvOptimizeCutting_Click;
            this.Form.tvBundle.BeginLoading -= this._ntBundleFsonTab_AfterExpand;
            this.Form.tvBundle.EndLoading -= this._ntBundleFsonTab_AfterCollapse;
            this.Form.tvBundle.SelectedIndexChanged -= this._layoutContainer_AfterNodeSelect;
            this.Form.tvBundle.BeforeNodeDragStart -= this.TvBundle_BeforeNodeDragStart;
            this.Form.btnFabError.Click -= this._btnFabError_Click;

            this.Form.btnRefresh.Click -= this._btnRefresh_Click;
            this.Form.supervisorWsInfoControl1.tsGeneral.SelectedTabChanged -= this.TsGeneral_SelectedTabChanged;
            this.Form.btnSupervisorWeb.Click -= this.btnSupervisorWeb_Click;
            this.layoutManager.CurrentWorkstationChanged -= this.layoutManager_CurrentWorkstationChanged;
            this.Form.barManager.ActiveDockContainerChanged -= this.OnDockContainerActivated;
            this.Form.tsMain.SelectedTabChanged -= this.OnMainTabChanged;
            this.Form.tsMain.SelectedTabChanging -= this.btnZSizeControlClic;

            this.Form.processProductionTreeView.StartDisplayWs -= this.OnSetProgressBarWorkstation;
            this.Form.processProductionTreeView.PerformDisplayWs -= this.OnProgressBarSiteEvent;
            this.Form.processProductionTreeView.StopDisplayWs -= this.OnEndprgbar;
            this.Form.bsNestdetViewTable.CurrentItemChanged -= this._bsNestdetViewTable_CurrentChanged;
            this.Form.sgBookmark.ColumnHeaderDoubleClick -= this.OnBookmarkColumnHeaderDoubleClick;
            this.Form.sgBookmark.CellClick -= this.OnBookmarkCellClick;
            this.Form.sgBookmark.CellMouseEnter -= this.CompareListTabManager_ToolTipPopupShowingExpired;
            this.Form.sgBookmark.CellMouseLeave -= this.CompareListTabManager_ToolTipPopupShowing;
            this.Form.sgBookmark.ColumnMoved -= this.OnBookmarkColumnMoved;
            this.Form.supervisorWsInfoControl1.FileLockRemoved -= this.OnUnlockFileRequested;
            this.Form.bgwfLoad.RunWorkerCompleted -= this.OnLoadDefaultWorkCompleted;
            this.Form.btnUnlock.Click -= this.OnUnlockBookmarkClick;
            timerLoadingModel.Elapsed -= this.RefreshWorkstationInfo;
            this.Form.stcLayout.SelectedTabChanged -= this.OnTabChanged;
            this.Form.dbSearchButtonItemManager.DataRequired -= this.OnDataRequired;
            this.Form.dbSearchButtonItemManager.ElementClic -= this.OnNewEntity_Clicked;

            // UpdateDisplayInformations is also detached from layoutManager.InnerControlDragOver.
            // If it was never subscribed there, the removal does nothing.
            layoutManager.InnerControlDragOver -= this.UpdateDisplayInformations;
        }

        public override bool IsSupervisor
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ShowWorkload follows isProcessLoading, so it is true only while that flag is set.
        /// </summary>
        public override bool ShowWorkload
        {
            get
            {
                return this.isProcessLoading;
            }
        }

        protected override void Open(string Key)
        {
            base.Open(Key);
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            // Runs after both opening and creating an entity. The base step finishes first, then
            // loading progress is reported with -1 and the loading caption.
            this.ReportLoadingProgress(-1, "Loading & Calculation");
        }

        protected override void BeginOpenDialog()
        {
            base.BeginOpenDialog();
        }

        protected override void EndOpenDialog()
        {
            base.EndOpenDialog();
            // The base end-of-dialog step runs before SuspendBindingNormeLinBase is set, so the flag
            // takes effect only after it.
            base.SuspendBindingNormeLinBase = true;
        }

        /// <summary>
        /// Teardown order: timerDisplay is stopped first, then the close preparation, the base close and the
        /// clearing run. Locks and the saved layout are handled afterwards.
        /// </summary>
        protected override void BeforeClose()
        {
            this.timerDisplay.Stop();
            this.PrepareClose();
            base.BeforeClose();
            this.ClearAfterClose();
            // The hovered bookmark row is reset only when grRExternalSetUp has at least one cell. The reset is
            // routed through InvokeMethod rather than called directly.
            if (this.grRExternalSetUp != null && this.grRExternalSetUp.Cells != null && this.grRExternalSetUp.Cells.Count > 0)
            {
                this.InvokeMethod(() =>
                {
                    this.ResetHoveredRow();
                });
            }
            // The held lock is deleted and the field is cleared, so a second pass through
            // BeforeClose finds it null and does not delete it again.
            if (this.currentLock != null)
            {
                LockFonction.DelVerrou(this.currentLock);
                this.currentLock = null;
            }

            // Layout saving needs the supervisor layout's DotNetBar manager, and when that manager
            // is null nothing is saved or cleared.
            if (this.Form.supervisorLayout.dotNetBarManagerSupervisorLayout != null)
            {
                try
                {
                    // Definitions are saved only while btnWorkload is the selected main tab, and
                    // SaveLayoutDefinitions also requires the form to be visible.
                    if (this.Form.tsMain.SelectedTab == this.Form.btnWorkload)
                    {
                        this.SaveLayoutDefinitions();
                    }
                }
                catch
                {
                    // Any exception from saving is swallowed and both SupervisorLayoutDefinition
                    // and Supervisor are overwritten with empty strings. FlashCallDefinition and
                    // WorkstationListDefinition are left as they were.
                    SpConfiguration.SetAttribute("SupervisorLayoutDefinition", "", true);
                    SpConfiguration.SetAttribute("Supervisor", "", true);
                }
            }
            // The progress bar is ended last. Because the catch above does not rethrow, this step
            // still runs when saving the layout fails.
            this.OnEndProgressBar();
        }

        /// <summary>
        /// Loads the Ws rows for the given ids and copies onto each one the WS_BKMRK of the
        /// matching row in the in-memory wsTable. The lookup converts WS_ID with ToInt32 and a
        /// fallback of 0. All rows are written in one FactorySave call, and when no rows come back
        /// nothing is saved.
        /// </summary>
        private void SaveBookmarks(HashSet<int> a)
        {
            NormeLin.Plm.Ws.Ws_Table ws_Table = NormeLin.Plm.Ws.Ws_Factory.GetByIds(a, null);
            if (ws_Table != null && ws_Table.Count > 0)
            {
                foreach (NormeLin.Plm.Ws.Ws_Row ws_Row in ws_Table)
                {
                    ws_Row.WS_BKMRK = base.wsTable.FindById(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(ws_Row.WS_ID, 0)).WS_BKMRK;
                }
                ws_Table.FactorySave();
            }
        }

        protected override void OnClosed()
        {
            base.OnClosed();
            // Two full garbage collections are forced back to back after the base close. The
            // second collection can reclaim objects whose finalizers ran during the first.
            GC.Collect();
            GC.Collect();
        }

        /// <summary>
        /// Writes three DotNetBar definitions to SpConfiguration: the whole supervisor layout
        /// manager, the footerContainerBarSupervisor bar and the
        /// WorkStationListDockContainerBarSupervisor bar. Nothing is written while the form is
        /// hidden, and an exception thrown here is caught by BeforeClose's catch.
        /// </summary>
        private void SaveLayoutDefinitions()
        {
            if (this.Form.Visible)
            {
                ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("SupervisorLayoutDefinition", this.Form.supervisorLayout.dotNetBarManagerSupervisorLayout.Definition, true);
                ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("FlashCallDefinition", this.Form.supervisorLayout.dotNetBarManagerSupervisorLayout.Bars["footerContainerBarSupervisor"].Definition, true);
                ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("WorkstationListDefinition", this.Form.supervisorLayout.dotNetBarManagerSupervisorLayout.Bars["WorkStationListDockContainerBarSupervisor"].Definition, true);
            }
        }

        /// <summary>
        /// Cleanup runs only when base.Dispose returns true, and that same value is returned. The
        /// preview options are saved under the CommandListSupervisor preview path before the
        /// control is disposed and its field nulled.
        /// </summary>
        public override bool Dispose()
        {
            bool a = base.Dispose();
            if (a)
            {
                if (this.Form != null)
                {
                    if (this.Form.previewControl != null)
                    {
                        this.Form.previewControl.Options.SaveToLocalSettings(@"CommandListSupervisor\Preview\Workload", true, true, true);
                        this.Form.previewControl.Dispose();
                        this.Form.previewControl = null;
                    }
                }
                this.ReleaseData();
                // TimeCalculator is set through the type name, so clearing it affects every user
                // of ProductionEntity in the process, not just this screen.
                NormeLin.Plm.Production.ProductionEntity.TimeCalculator = null;
                if (this.nestDetViewTable != null)
                {
                    // The ListChanged handler is detached before nestDetViewTable is disposed, and the field is
                    // then nulled so a later Dispose skips this block.
                    this.nestDetViewTable.ErrorRow.ListChanged -= this.OnErrorRowListChanged;
                    nestDetViewTable.Dispose();
                    this.nestDetViewTable = null;
                }
            }
            return a;
        }

        /// <summary>
        /// A workstation that is already bookmarked is left alone. Otherwise its index is
        /// GetMaxIdBookmarked plus one, so a result of 3 gives 4. The bookmark button is shown and
        /// tsMain is refreshed only when the button was hidden. Only this workstation's id is
        /// passed to SaveBookmarks.
        /// </summary>
        protected override void Bookmark(ElnoRa.Data.Alridex.LayoutGamme.Workstation workstation)
        {
            if (!workstation.IsBookmarked)
            {
                workstation.BookmarkIndex = layoutManager.GetMaxIdBookmarked() + 1;
                this.ShowBookmarkColumn(workstation.WorkstationItem);
                if (!this.Form.btnBookmark.Visible)
                {
                    this.Form.btnBookmark.Visible = true;
                    this.Form.tsMain.Refresh();
                }

                SaveBookmarks(new HashSet<int>() { workstation.WorkstationItem.WsId });
            }

        }

        /// <summary>
        /// Drops the cached bench table for this workstation from wsBenchTables, along with each of its bench
        /// ids from wsBenchDatas, then redraws the layout. Without this, the cached data for the workstation
        /// would be used again.
        /// </summary>
        protected override void RefreshWs(ElnoRa.Data.Alridex.LayoutGamme.Workstation workstation)
        {
            if (this.wsBenchTables != null)
            {
                NormeLin.Plm.WsBench.WsBench_Table wsBench_Table = null;
                // Bench ids are removed from wsBenchDatas only when the cached table exists and
                // has rows. Each WSB_ID is converted with ToInt32 and a fallback of 0.
                if (this.wsBenchTables.TryGetValue(workstation.WorkstationItem.WsId, out wsBench_Table) && wsBench_Table != null && wsBench_Table.Count > 0)
                {
                    HashSet<int> benchIds = (from row in wsBench_Table
                                             select ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.WSB_ID, 0)).ToHashSet<int>();
                    if (this.wsBenchDatas != null)
                    {
                        foreach (int current in benchIds)
                        {
                            this.wsBenchDatas.Remove(current);
                        }
                    }
                }
                // The workstation entry is removed from wsBenchTables even when it had no benches or a null
                // table.
                this.wsBenchTables.Remove(workstation.WorkstationItem.WsId);
            }
            // The layout is redrawn even when wsBenchTables is null and nothing was removed.
            this.RefreshLayout(this.Form.layout);
        }

        /// <summary>
        /// Shows or hides the workstation's column according to IsBookmarked, then moves it past
        /// the highest display index in the bookmark grid. For example, indexes 0, 1 and 2 give the
        /// column 3. The index is moved even when the column is being hidden, and nothing changes
        /// when no column matches the WsId.
        /// </summary>
        private void ShowBookmarkColumn(ElnoRa.Data.Alridex.LayoutGamme.ItemList.WorkstationItem a)
        {
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn = this.GetGridColumnByWsId(a.WsId);
            if (gridColumn != null)
            {
                gridColumn.Visible = a.IsBookmarked;
                IEnumerable<int> displayIndexes = from DevComponents.DotNetBar.SuperGrid.GridColumn gc in this.Form.sgBookmark.PrimaryGrid.Columns
                                                  select gc.DisplayIndex;
                int num = displayIndexes.Max();
                gridColumn.DisplayIndex = num + 1;
            }
        }

        protected override bool OnlyUsedWs()
        {
            return false;
        }
    }
}
