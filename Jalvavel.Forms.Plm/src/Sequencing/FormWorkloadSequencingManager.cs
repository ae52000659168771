/*
 * Drives the workload sequencing form. On open or new it loads employee, workstation, resource,
 * category, schedule and workload tables for the current company, registers several of them with
 * SpDatabase, and then fills the processing, resource and workload views. Event wiring is split in
 * two groups. HandleEvents and UnhandleEvents manage toolbar, context-menu, binding-source, tree
 * and cancel-button handlers. HandleGridEvents and UnhandleGridEvents manage grid selection, tab
 * and sort handlers, which FormVisible hooks once the grids exist. Cancel unhooks the grid
 * handlers, reverts and reloads, then hooks them again, so selection handlers do not run while the
 * data is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Employee;
using NormeLin.Plm;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Plan;
using NormeLin.Plm.Sequencing.Workload;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.WorkResource.ResourceCategory;
using NormeLin.Plm.WorkResource.Schedule;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Feedback;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.WorkResource;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Forms.Plm.Sequencing
{
    public partial class FormWorkloadSequencingManager : FormStandardManager<FormWorkloadSequencing>
    {
        // == Filters
        private bool _SkipCancelTracking;
        /// <summary>
        /// Resource hierarchy loaded in AfterOpenAndNew and registered with SpDatabase; its rows
        /// supply the keys of _Resource2Load.
        /// </summary>
        private Resource_Table _CpyResourceTable;
        private SP_DataTable _SchedulesForCurrentCompany;
        private ResourceCategory_Table _AllResourceCategory;
        private MixedResourcesData _Data;
        private Ws_Table _Ws_Table;
        // == Plm_Cpy_Employee data
        private Employee_Table _Employee_Table;
        // == Grid data
        private SP_DataTable _SP_DataTable;
        private SP_DataTable _PartResultTable;
        private SP_DataTable _WorkloadTable;
        /// <summary>
        /// Workload rows registered with SpDatabase; FillInWorkload runs after this table is
        /// assigned in AfterOpenAndNew.
        /// </summary>
        private Workload_Table _Workload_Table;
        private Processing_Monitor_Table _Processing_Monitor_Table;

        private Dictionary<int, int> _Part2PartIndex;
        /// <summary>
        /// Maps each resource ID from _CpyResourceTable to the value GetTimeGapForRscResults
        /// returns for that resource row; built once per open or new.
        /// </summary>
        private Dictionary<int, double> _Resource2Load;

        private DataGridViewColumn _GridColumn1;
        private DataGridViewColumn _GridColumn2;
        private DataGridViewColumn _GridColumn3;
        private DataGridViewColumn _GridColumn4;
        private DataGridViewColumn _GridColumn5;
        private DataGridViewColumn _GridColumn6;
        private DataGridViewColumn _GridColumn7;
        private DataGridViewColumn _GridColumn8;
        private DataGridViewColumn _GridColumn9;
        private DataGridViewColumn _GridColumn10;
        private DataGridViewColumn _GridColumn11;
        private DataGridViewColumn _GridColumn12;
        private DataGridViewColumn _GridColumn13;
        private DataGridViewColumn _GridColumn14;
        private DataGridViewColumn _GridColumn15;
        private DataGridViewColumn _GridColumn16;

        private AppointmentView _SelectedAppointmentView;
        private Workload_Row _CurrentWorkloadRow;
        private List<ResourceNode> _ResourceNodes;

        /// <summary>
        /// Set to true once FormVisible has run; nothing shown here sets it back to false.
        /// </summary>
        private bool _IsFormVisible;

        #region WindowState
        /// <summary>
        /// Calls the base first, then builds the grids before hooking their handlers. This keeps
        /// column setup from raising SelectionChanged, Sorted or tab events into handlers that
        /// expect built grids.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            this._IsFormVisible = true;
            this.InitGrids();
            this.HandleGridEvents();
        }

        /// <summary>
        /// Runs after open or new. It initializes filters and the resource tree, loads the lookup
        /// tables, and only then fills the views, which read those tables.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            // Rows on this form are not deleted through the standard delete button; workloads are
            // removed with biRemoveWorkload instead.
            base.DisableBtnDelete = true;
            this.Form.pnlTopLeft.Text = Traduction.TradWord("");
            this.Form.pnlTopCenter.Text = Traduction.TradWord("");
            this.Init();
            this.InitFilters();
            this.InitResourceTree();

            this._Employee_Table = Employee_Factory.GetByCpyId(CurrentCompany.ID, null);
            this._Employee_Table.MetaDataManager.MaxCount = 50;

            this._Ws_Table = Ws_Factory.GetByCompany(CurrentCompany.ID, false);
            this._Ws_Table.MetaDataManager.MaxCount = 50;
            // Both tables are added to SpDatabase before AddDependency links them, so the
            // dependency call can refer to registered tables.
            SpDatabase.Add(this._Ws_Table);

            this._CpyResourceTable = Resource_Factory.GetHierarchy();
            SpDatabase.Add(this._CpyResourceTable);
            SpDatabase.AddDependency(this._Ws_Table, new string[] { "" }, this._CpyResourceTable, new string[] { "" }, "");

            this._AllResourceCategory = ResourceCategory_Factory.GetAll();
            this._SchedulesForCurrentCompany = Schedule_Factory.GetSchedules4CpyByRsc(CurrentCompany.ID);
            // Needs _CpyResourceTable to be loaded first. Each key is the row's RSC_ID passed
            // through ToInt32(0). If two rows yield the same int, ToDictionary throws an
            // ArgumentException and the rest of AfterOpenAndNew does not run.
            this._Resource2Load = this._CpyResourceTable.ToDictionary(r => r.RSC_ID.ToInt32(0), this.GetTimeGapForRscResults);

            this._Workload_Table = Workload_Factory.GetById(-1);
            SpDatabase.Add(this._Workload_Table);

            // LoadSequenceableProcessings, InitializeResources and FillInWorkload run before InitializeWorkloadPlanGridResource, which
            // is called with false here as it is after a cancel.
            this.LoadSequenceableProcessings();
            this.InitializeResources();
            this.FillInWorkload();
            this.InitializeWorkloadPlanGridResource(false);
        }

        /// <summary>
        /// After a save only the sequenceable processings are reloaded; resources and workload keep
        /// their current state.
        /// </summary>
        protected override void AfterSave()
        {
            base.AfterSave();
            this.LoadSequenceableProcessings();
        }

        #endregion WindowState

        #region Events
        /// <summary>
        /// Unhooking grid events first keeps selection and sort handlers from firing while
        /// base.Cancel and the reload replace grid contents. They are hooked again only after
        /// InitializeWorkloadPlanGridResource(false) has finished.
        /// </summary>
        protected override void Cancel()
        {
            this.UnhandleGridEvents();
            base.Cancel();
            this.LoadSequenceableProcessings();
            this.InitializeWorkloadPlanGridResource(false);
            this.HandleGridEvents();
        }

        /// <summary>
        /// Extends the base wiring with toolbar buttons, context-menu popups, binding sources and
        /// the resource tree. Every handler added here is removed in UnhandleEvents. Calling this
        /// twice without UnhandleEvents in between would attach each handler twice.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Each sequencing command has a single-item and an "All" variant, for bars, parts and
            // bundles alike.
            this.Form.biBarsSequence.Click += new EventHandler(this.OnBarsSequenceClick);
            this.Form.biBarsSequenceAll.Click += new EventHandler(this.OnBarsSequenceAllClick);
            this.Form.biPartSequenceAll.Click += new EventHandler(this.OnPartSequenceAllClick);
            this.Form.biPartSequence.Click += new EventHandler(this.OnPartSequenceClick);
            this.Form.biBundleSequenceAll.Click += new EventHandler(this.Form_biBundleSequenceAll_Click);
            this.Form.biBundleSequence.Click += new EventHandler(this.Form_biBundleSequence_Click);
            this.Form.biControl.Click += new EventHandler(this.biControl_Click);
            // biReschedAllNextDay and biReschedAllASAP act on the whole workload, while biASAP and
            // biRemoveWorkload below act on the current selection.
            this.Form.biReschedAllNextDay.Click += new EventHandler(this.Form_biWorkloadSequenceNextDay_Click);
            this.Form.biReschedAllASAP.Click += new EventHandler(this.Form_biWorkloadSequenceAllNow_Click);
            this.Form.biCtxPart.PopupOpen += new DotNetBarPopupEventHandler(this.OnPartSequencePopupOpen);
            this.Form.biCtxBars.PopupOpen += new DotNetBarPopupEventHandler(this.OnBarsSequencePopupOpen);
            this.Form.biCtxBundle.PopupOpen += new DotNetBarPopupEventHandler(this.Form_biBundleSequenceOpen);
            this.Form.biCtxWorkload.PopupOpen += new DotNetBarPopupEventHandler(this.biCtxWorkload_PopupOpen);
            this.Form.biASAP.Click += new EventHandler(this.Form_biWorkloadSequenceNow_Click);
            this.Form.biRemoveWorkload.Click += new EventHandler(this.Form_biWorkloadDelete_Click);
            this.Form.btnClearWsFilter.Click += new EventHandler(this.btnClearWsFilter_Click);
            this.Form.btnRefresh.Click += new EventHandler(this.Form_biWorkloadReload_Click);
            // The three binding sources share one ListChanged handler, so that handler receives
            // the changes of bundles, parts and bars alike.
            this.Form.bsBundles.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.OnBindingSourceListChanged);
            this.Form.bsParts.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.OnBindingSourceListChanged);
            this.Form.bsBars.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.OnBindingSourceListChanged);
            this.Form.sptvResources.AfterNodeSelect += new AdvTreeNodeEventHandler(this.sptvResources_AfterNodeSelect);
            this.Form.sptvResources.AfterCheck += new AdvTreeCellEventHandler(this.sptvResources_AfterCheck);
            // When _SkipCancelTracking is set, the cancel button's EnabledChanged is never hooked.
            // The same check in UnhandleEvents only matches this one if the flag has not changed
            // in between.
            if (!this._SkipCancelTracking)
            {
                this.Form.tsBtnCancel.EnabledChanged += new EventHandler(this.tsBtnCancel_EnabledChanged);
            }
        }

        /// <summary>
        /// Hooked from FormVisible and again at the end of Cancel. Each call must be paired with
        /// UnhandleGridEvents, because += adds the same handler again.
        /// </summary>
        private void HandleGridEvents()
        {
            this.Form.spdgvParts.SelectionChanged += new DataGridViewSelectionChangedEventHandler(this.spdgvParts_SelectionChanged);
            this.Form.spdgvBars.SelectionChanged += new DataGridViewSelectionChangedEventHandler(this.spdgvBars_SelectionChanged);
            this.Form.spdgvBundles.SelectionChanged += new DataGridViewSelectionChangedEventHandler(this.spdgvBundles_SelectionChanged);

            this.Form.tsGrids.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tsGrids_SelectedTabChanged);

            // Clearing runs after the SelectionChanged handlers are attached. Any existing
            // selection therefore raises SelectionChanged into them, and each grid starts with no
            // row selected.
            this.Form.spdgvParts.ClearSelection();
            this.Form.spdgvBars.ClearSelection();
            this.Form.spdgvBundles.ClearSelection();

            // One Sorted handler serves all three grids.
            this.Form.spdgvParts.Sorted += new EventHandler(this.OnGridSorted);
            this.Form.spdgvBars.Sorted += new EventHandler(this.OnGridSorted);
            this.Form.spdgvBundles.Sorted += new EventHandler(this.OnGridSorted);
        }

        /// <summary>
        /// Each -= builds a new delegate for the same instance method. Delegate equality compares
        /// target and method, so this removes the subscription added in HandleEvents. Removing a
        /// handler that was never added has no effect.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.biBarsSequence.Click -= new EventHandler(this.OnBarsSequenceClick);
            this.Form.biBarsSequenceAll.Click -= new EventHandler(this.OnBarsSequenceAllClick);
            this.Form.biPartSequenceAll.Click -= new EventHandler(this.OnPartSequenceAllClick);
            this.Form.biPartSequence.Click -= new EventHandler(this.OnPartSequenceClick);
            this.Form.biBundleSequenceAll.Click -= new EventHandler(this.Form_biBundleSequenceAll_Click);
            this.Form.biBundleSequence.Click -= new EventHandler(this.Form_biBundleSequence_Click);
            this.Form.biControl.Click -= new EventHandler(this.biControl_Click);
            this.Form.biReschedAllNextDay.Click -= new EventHandler(this.Form_biWorkloadSequenceNextDay_Click);
            this.Form.biReschedAllASAP.Click -= new EventHandler(this.Form_biWorkloadSequenceAllNow_Click);
            this.Form.biCtxPart.PopupOpen -= new DotNetBarPopupEventHandler(this.OnPartSequencePopupOpen);
            this.Form.biCtxBars.PopupOpen -= new DotNetBarPopupEventHandler(this.OnBarsSequencePopupOpen);
            this.Form.biCtxBundle.PopupOpen -= new DotNetBarPopupEventHandler(this.Form_biBundleSequenceOpen);
            this.Form.biCtxWorkload.PopupOpen -= new DotNetBarPopupEventHandler(this.biCtxWorkload_PopupOpen);
            this.Form.biASAP.Click -= new EventHandler(this.Form_biWorkloadSequenceNow_Click);
            this.Form.biRemoveWorkload.Click -= new EventHandler(this.Form_biWorkloadDelete_Click);
            this.Form.btnClearWsFilter.Click -= new EventHandler(this.btnClearWsFilter_Click);
            this.Form.btnRefresh.Click -= new EventHandler(this.Form_biWorkloadReload_Click);
            this.Form.bsBundles.ListChanged -= new System.ComponentModel.ListChangedEventHandler(this.OnBindingSourceListChanged);
            this.Form.bsParts.ListChanged -= new System.ComponentModel.ListChangedEventHandler(this.OnBindingSourceListChanged);
            this.Form.bsBars.ListChanged -= new System.ComponentModel.ListChangedEventHandler(this.OnBindingSourceListChanged);
            // Grid handlers are removed here too, so a full unhook also covers the handlers
            // attached by HandleGridEvents.
            this.UnhandleGridEvents();
            this.Form.sptvResources.AfterNodeSelect -= new AdvTreeNodeEventHandler(this.sptvResources_AfterNodeSelect);
            this.Form.sptvResources.AfterCheck -= new AdvTreeCellEventHandler(this.sptvResources_AfterCheck);
            // Mirrors the check in HandleEvents, so the EnabledChanged handler is removed only
            // when it was added.
            if (!this._SkipCancelTracking)
            {
                this.Form.tsBtnCancel.EnabledChanged -= new EventHandler(this.tsBtnCancel_EnabledChanged);
            }
        }
        #endregion // Events
    }
}
