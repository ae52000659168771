/*
 * Wires this form manager to the controls of its project analysis form and tears that wiring down
 * again. HandleEvents attaches handlers to the filter, bar, parts, assemblies, stock tracking and
 * operations grids, to binding sources, buttons, tab strips, the Gantt chart, the progress monitor
 * and the bilan control. UnhandleEvents removes each of those subscriptions after calling the base
 * version. FormVisible and OnOpenFormLoad extend base behaviour: the first selects the first info
 * tab and reports full progress, the second passes the current casting name as key to a tracking
 * form being opened. The last three methods handle the filter grid's selection and automatic data
 * loading, clearing cached filter state and supplying the filter table with the grid's filter
 * text.
 */
using System;
using System.Windows.Forms;
using Jalvavel;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Plan;
using Jalvavel.Logic;
using ValvoNia.Cad;
using ValvoNia.Cn;
using ElnoRa;
using ElnoRa.Graphics;
using ValvoNia.Single;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.Analysis;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Plan.Schedule;
using ZalneBex;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using ValvoNia.Services.Cad;
using Jalvavel.Edition;
using ZalneBex.Enums;

namespace Jalvavel.Forms.Plm.Analysis
{
    public sealed partial class FormProjectAnalysisManager : FormStandardManager<FormProjectAnalysis>
    {
        /// <summary>
        /// Attaches every control handler this manager uses. Each subscription added here needs its
        /// matching removal in UnhandleEvents. Otherwise the control keeps a delegate referencing
        /// this manager, and the handler keeps running after teardown. If this method ran twice
        /// with no UnhandleEvents between, each handler would fire twice, because a multicast
        /// delegate keeps duplicate entries.
        /// </summary>
        protected override void HandleEvents()
        {
            // The base subscriptions are made first, so the form-level wiring from
            // FormStandardManager is in place before these grid-specific handlers are added.
            base.HandleEvents();

            // The filter grid's automatic load is split across three handlers.
            // DataGridView_BeginLoadDataAuto clears cached filter state,
            // DataGridView_LoadingDataAuto supplies the data source, and filterLoaded receives the
            // completion.
            base.Form.dgvFilter.LoadingDataAuto += new LoadingDataAutoEventHandler(DataGridView_LoadingDataAuto);
            base.Form.dgvFilter.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(filterLoaded);
            base.Form.dgvFilter.BeginLoadDataAuto += DataGridView_BeginLoadDataAuto;
            // Row selection in the filter grid is handled here, while the matching binding
            // source's current item change is handled separately by BsFilter_CurrentItemChanged
            // further down.
            this.Form.dgvFilter.SelectionChanged += new DataGridViewSelectionChangedEventHandler(DataGridView_SelectionChanged);
            this.Form.btnLevelFilter.MouseDown  += FormProjectAnalysisManager_MouseDown;
            Form.btnGenerateTracabilityFolder.Click += BtnGenerateTracabilityFolder_Click;
            this.Form.projectAnalysisFilterSelector.ValueChanged += FilterSelector_ValueChanged;
            // The bar analysis control exposes three grids (bars, FFC bars, man bars), each with
            // its own set of load handlers.
            base.Form.projectBarAnalysisControl1.DgvBars.LoadingDataAuto += new LoadingDataAutoEventHandler(projectBarAnalysisLoadingDevice);
            base.Form.projectBarAnalysisControl1.DgvBars.BeginLoadDataAuto += projectBarAnalysisBeginLoadingDevice;
            base.Form.projectBarAnalysisControl1.DgvBars.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(projectBarAnalysisLoaded);
            base.Form.projectBarAnalysisControl1.DgvFfcBars.LoadingDataAuto += new LoadingDataAutoEventHandler(tableFormManBarsLoadingDevice);
            base.Form.projectBarAnalysisControl1.DgvFfcBars.BeginLoadDataAuto += tableFormManBarsLoadingDevice;
            base.Form.projectBarAnalysisControl1.DgvFfcBars.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(tableFormManBarsLoaded);
            // Double-click and the Enter key both route to OnFfcPointagesClick, so mouse and
            // keyboard users reach the same action.
            base.Form.projectBarAnalysisControl1.DgvFfcBars.CellDoubleClick += OnFfcPointagesClick;
            base.Form.projectBarAnalysisControl1.DgvFfcBars.DataGridViewKeyPressEnter += OnFfcPointagesClick;
            base.Form.projectBarAnalysisControl1.DgvManBars.LoadingDataAuto += new LoadingDataAutoEventHandler(formManBarsLoadingDevice);
            base.Form.projectBarAnalysisControl1.DgvManBars.BeginLoadDataAuto += formManBarsBeginLoadingDevice;
            base.Form.projectBarAnalysisControl1.DgvManBars.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(formManBarsLoaded);
            // Same pairing for the man bars grid: double-click and Enter both go to
            // OnManPointagesClick.
            base.Form.projectBarAnalysisControl1.DgvManBars.CellDoubleClick += OnManPointagesClick;
            base.Form.projectBarAnalysisControl1.DgvManBars.DataGridViewKeyPressEnter += OnManPointagesClick;
            // The workstation load control reports both the end of its loading and a node
            // selection, and each has its own handler.
            base.Form.projectWsAnalysisControl1.SpWorkstationLoad.LoadCompleted += OnWorkstationLoadChanged;
            base.Form.projectWsAnalysisControl1.SpWorkstationLoad.AfterNodeSelect += OnWorkstationNodeClick;
            base.Form.stcInfos.SelectedTabChanged += OnTabChanged;

            // The operations grid follows the same begin/loading/completed handler pattern as the
            // other auto-loading grids.
            this.Form.dgvOperations.LoadingDataAuto += new LoadingDataAutoEventHandler(ClassDgvOperationsFeedback_LoadingDataAuto);
            this.Form.dgvOperations.BeginLoadDataAuto += ClassDgvOperationsFeedback_BeginLoadDataAuto;
            this.Form.dgvOperations.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(ClassDgvOperationsFeedback_LoadDataAutoCompleted);

            this.Form.bsFilter.CurrentItemChanged += new EventHandler(BsFilter_CurrentItemChanged);
            // bs_CurrentItemChanged is shared by the bars binding source here and the parts
            // binding source below, so one handler serves both sources.
            this.Form.projectBarAnalysisControl1.BsBars.CurrentItemChanged += bs_CurrentItemChanged;
            this.Form.projectStockTrackingControl1.BsCasting.CurrentItemChanged += new EventHandler(bsCasting_CurrentItemChanged);
            this.Form.bsParts.CurrentItemChanged += bs_CurrentItemChanged;
            this.Form.btnRefresh.Click += OnRefreshRequested;

            // The assemblies grid gets cell formatting in addition to the three auto-load
            // handlers.
            this.Form.dgvAssemblies.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.ClassDgvAssemblies_CellFormatting);
            this.Form.dgvAssemblies.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(assemblyAnalysisBeginLoadingDevice);
            this.Form.dgvAssemblies.LoadingDataAuto += new LoadingDataAutoEventHandler(assemblyAnalysisLoadingDevice);
            this.Form.dgvAssemblies.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(ClassDgvAssemblies_LoadDataAutoCompleted);

            // The castings grid's CellFormatting is attached in this group, while its load and
            // click handlers are attached further down. Both groups have their removals in
            // UnhandleEvents.
            this.Form.projectStockTrackingControl1.DgvCastings.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(ClassDgvReceptions_CellFormatting);
            this.Form.projectStockTrackingControl1.DgvItems.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(ClassDgvStockTracking_BeginLoadDataAuto);
            this.Form.projectStockTrackingControl1.DgvItems.LoadingDataAuto += new LoadingDataAutoEventHandler(ClassDgvStockTracking_LoadingDataAuto);
            this.Form.projectStockTrackingControl1.DgvItems.LoadDataAutoCompleted += ClassDgvStockTracking_LoadDataAutoCompleted;

            Form.btnRemainWsLoad.Click += OnRemainWsLoadClick;
            Form.btnUnsentWsLoad.Click += btnUnsentWsLoad_Click;
            Form.btnClearPartFilter.Click += BtnClearPartFilter_Click;

            // The parts grid adds cell formatting and double-click handling on top of the
            // auto-load trio.
            this.Form.dgvParts.LoadingDataAuto += new LoadingDataAutoEventHandler(projectPartAnalysisLoadingDevice);
            this.Form.dgvParts.BeginLoadDataAuto += projectPartAnalysisBeginLoadingDevice;
            this.Form.dgvParts.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(projectPartAnalysisLoaded);
            this.Form.dgvParts.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(dgvPartsCellFormatting);
            this.Form.dgvParts.CellDoubleClick += dgvPartsCellDoubleClick;
            
            this.Form.projectStockTrackingControl1.DgvCastings.LoadingDataAuto += new LoadingDataAutoEventHandler(ClassDgvReceptions_LoadingDataAuto);
            this.Form.projectStockTrackingControl1.DgvCastings.BeginLoadDataAuto += ClassDgvReceptions_BeginLoadDataAuto;
            this.Form.projectStockTrackingControl1.DgvCastings.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(ClassDgvReceptions_LoadDataAutoCompleted);
            this.Form.projectStockTrackingControl1.DgvCastings.CellContentClick += ClassDgvReceptions_CellClick;

            // ProgressMonitorManager raises DataReqired when it needs data; OnProgressMonitorDataRequired answers it,
            // and it is detached in UnhandleEvents like the control events.
            this.ProgressMonitorManager.DataReqired += OnProgressMonitorDataRequired;

            // The assembly and drawing boxes share Control_PropertyChanged, so that handler reacts
            // to property changes from either control.
            Form.dbstbAssembly.PropertyChanged += Control_PropertyChanged;
            Form.dbstbDrawing.PropertyChanged += Control_PropertyChanged;
            Form.projectMgrStateFilterSelector.ValueChanged += StateFilterSelector_ValueChanged;
            // The delegate type is written with its full namespace, and the removal in
            // UnhandleEvents uses the same fully qualified type so it matches this subscription.
            Form.formFeebbackProdGantt.AppointmentDoubleClick += new ElnoRa.Data.Alridex.Plan.Schedule.ItemEventHandler(ProdGantt_ItemMouseDoubleClick);
            // The part search box reacts both to individual key presses and to any change of its
            // text.
            Form.tbPartSearch.KeyPress += SearchPlanningTextBox_KeyPress;
            Form.tbPartSearch.TextChanged += SearchPlanningTextBox_TextChanged;
            Form.spTabStrip1.SelectedTabChanged += spTabStrip1_SelectedTabChanged;
            // SelectedTabChanging is raised before the tab switch, and SelectedTabChanged after
            // it. The strip therefore gets one handler on each side of the change.
            Form.spTabStrip1.SelectedTabChanging += ClassControl_StcInfos_SelectedTabChanging;

            Form.btnExpand.Click += OnPartToolingMonitor_ExpandAll;
            Form.btnCollapse.Click += OnPartToolingMonitor_CollapseAll;
            // The bilan control signals that its production data must be reloaded, and
            // OnStartBilanProduction answers that request.
            this.Form.bilanAnalysisControl1.BilanProductionReloadRequired += OnStartBilanProduction;
        }

        /// <summary>
        /// Removes the subscriptions made in HandleEvents. Removing with a new delegate instance
        /// works because delegates compare equal when target and method match. Removing a handler
        /// that is not attached does nothing.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            base.Form.dgvFilter.LoadingDataAuto -= new LoadingDataAutoEventHandler(DataGridView_LoadingDataAuto);
            base.Form.dgvFilter.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(filterLoaded);
            base.Form.dgvFilter.BeginLoadDataAuto -= DataGridView_BeginLoadDataAuto;
            this.Form.dgvFilter.SelectionChanged -= new DataGridViewSelectionChangedEventHandler(DataGridView_SelectionChanged);
            this.Form.btnLevelFilter.MouseDown  -= FormProjectAnalysisManager_MouseDown;
            Form.btnGenerateTracabilityFolder.Click -= BtnGenerateTracabilityFolder_Click;
            this.Form.projectAnalysisFilterSelector.ValueChanged -= FilterSelector_ValueChanged;
            base.Form.projectBarAnalysisControl1.DgvBars.LoadingDataAuto -= new LoadingDataAutoEventHandler(projectBarAnalysisLoadingDevice);
            base.Form.projectBarAnalysisControl1.DgvBars.BeginLoadDataAuto -= projectBarAnalysisBeginLoadingDevice;
            base.Form.projectBarAnalysisControl1.DgvBars.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(projectBarAnalysisLoaded);
            base.Form.projectBarAnalysisControl1.DgvFfcBars.LoadingDataAuto -= new LoadingDataAutoEventHandler(tableFormManBarsLoadingDevice);
            base.Form.projectBarAnalysisControl1.DgvFfcBars.BeginLoadDataAuto -= tableFormManBarsLoadingDevice;
            base.Form.projectBarAnalysisControl1.DgvFfcBars.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(tableFormManBarsLoaded);
            base.Form.projectBarAnalysisControl1.DgvFfcBars.CellDoubleClick -= OnFfcPointagesClick;
            base.Form.projectBarAnalysisControl1.DgvFfcBars.DataGridViewKeyPressEnter -= OnFfcPointagesClick;
            base.Form.projectBarAnalysisControl1.DgvManBars.LoadingDataAuto -= new LoadingDataAutoEventHandler(formManBarsLoadingDevice);
            base.Form.projectBarAnalysisControl1.DgvManBars.BeginLoadDataAuto -= formManBarsBeginLoadingDevice;
            base.Form.projectBarAnalysisControl1.DgvManBars.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(formManBarsLoaded);
            base.Form.projectBarAnalysisControl1.DgvManBars.CellDoubleClick -= OnManPointagesClick;
            base.Form.projectBarAnalysisControl1.DgvManBars.DataGridViewKeyPressEnter -= OnManPointagesClick;
            base.Form.projectWsAnalysisControl1.SpWorkstationLoad.LoadCompleted -= OnWorkstationLoadChanged;
            base.Form.projectWsAnalysisControl1.SpWorkstationLoad.AfterNodeSelect -= OnWorkstationNodeClick;
            base.Form.stcInfos.SelectedTabChanged -= OnTabChanged;

            this.Form.dgvOperations.LoadingDataAuto -= new LoadingDataAutoEventHandler(ClassDgvOperationsFeedback_LoadingDataAuto);
            this.Form.dgvOperations.BeginLoadDataAuto -= ClassDgvOperationsFeedback_BeginLoadDataAuto;
            this.Form.dgvOperations.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(ClassDgvOperationsFeedback_LoadDataAutoCompleted);

            this.Form.bsFilter.CurrentItemChanged -= new EventHandler(BsFilter_CurrentItemChanged);
            // new EventHandler(bs_CurrentItemChanged) equals the method-group subscription made in
            // HandleEvents, so this removal detaches it.
            this.Form.projectBarAnalysisControl1.BsBars.CurrentItemChanged -= new EventHandler(bs_CurrentItemChanged);
            this.Form.projectStockTrackingControl1.BsCasting.CurrentItemChanged -= new EventHandler(bsCasting_CurrentItemChanged);
            this.Form.bsParts.CurrentItemChanged -= bs_CurrentItemChanged;
            this.Form.btnRefresh.Click -= OnRefreshRequested;

            this.Form.dgvAssemblies.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(this.ClassDgvAssemblies_CellFormatting);
            this.Form.dgvAssemblies.BeginLoadDataAuto -= new BeginLoadDataAutoEventHandler(assemblyAnalysisBeginLoadingDevice);
            this.Form.dgvAssemblies.LoadingDataAuto -= new LoadingDataAutoEventHandler(assemblyAnalysisLoadingDevice);
            this.Form.dgvAssemblies.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(ClassDgvAssemblies_LoadDataAutoCompleted);

            this.Form.projectStockTrackingControl1.DgvCastings.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(ClassDgvReceptions_CellFormatting);
            this.Form.projectStockTrackingControl1.DgvItems.BeginLoadDataAuto -= new BeginLoadDataAutoEventHandler(ClassDgvStockTracking_BeginLoadDataAuto);
            this.Form.projectStockTrackingControl1.DgvItems.LoadingDataAuto -= new LoadingDataAutoEventHandler(ClassDgvStockTracking_LoadingDataAuto);
            this.Form.projectStockTrackingControl1.DgvItems.LoadDataAutoCompleted -= ClassDgvStockTracking_LoadDataAutoCompleted;

            Form.btnRemainWsLoad.Click -= OnRemainWsLoadClick;
            Form.btnUnsentWsLoad.Click -= btnUnsentWsLoad_Click;
            Form.btnClearPartFilter.Click -= BtnClearPartFilter_Click;

            this.Form.dgvParts.LoadingDataAuto -= new LoadingDataAutoEventHandler(projectPartAnalysisLoadingDevice);
            this.Form.dgvParts.BeginLoadDataAuto -= projectPartAnalysisBeginLoadingDevice;
            this.Form.dgvParts.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(projectPartAnalysisLoaded);
            this.Form.dgvParts.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(dgvPartsCellFormatting);
            this.Form.dgvParts.CellDoubleClick -= dgvPartsCellDoubleClick;
            
            this.Form.projectStockTrackingControl1.DgvCastings.LoadingDataAuto -= new LoadingDataAutoEventHandler(ClassDgvReceptions_LoadingDataAuto);
            this.Form.projectStockTrackingControl1.DgvCastings.BeginLoadDataAuto -= new BeginLoadDataAutoEventHandler(ClassDgvReceptions_BeginLoadDataAuto);
            this.Form.projectStockTrackingControl1.DgvCastings.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(ClassDgvReceptions_LoadDataAutoCompleted);
            this.Form.projectStockTrackingControl1.DgvCastings.CellContentClick -= ClassDgvReceptions_CellClick;

            this.ProgressMonitorManager.DataReqired -= OnProgressMonitorDataRequired;

            Form.dbstbAssembly.PropertyChanged -= Control_PropertyChanged;
            Form.dbstbDrawing.PropertyChanged -= Control_PropertyChanged;
            Form.projectMgrStateFilterSelector.ValueChanged -= StateFilterSelector_ValueChanged;
            Form.formFeebbackProdGantt.AppointmentDoubleClick -= new ElnoRa.Data.Alridex.Plan.Schedule.ItemEventHandler(ProdGantt_ItemMouseDoubleClick);
            Form.tbPartSearch.KeyPress -= SearchPlanningTextBox_KeyPress;
            Form.tbPartSearch.TextChanged -= SearchPlanningTextBox_TextChanged;
            Form.spTabStrip1.SelectedTabChanged -= spTabStrip1_SelectedTabChanged;
            Form.spTabStrip1.SelectedTabChanging -= ClassControl_StcInfos_SelectedTabChanging;

            Form.btnExpand.Click -= OnPartToolingMonitor_ExpandAll;
            Form.btnCollapse.Click -= OnPartToolingMonitor_CollapseAll;
            this.Form.bilanAnalysisControl1.BilanProductionReloadRequired -= OnStartBilanProduction;
        }

        /// <summary>
        /// Runs when the form becomes visible. It selects the first info tab and closes the loading
        /// progress at 100.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();
            // Setting SelectedTabIndex can raise stcInfos.SelectedTabChanged, which HandleEvents
            // wired to OnTabChanged. The assignment is passed through InvokeMethod rather than
            // made directly.
            this.InvokeMethod(() => { Form.stcInfos.SelectedTabIndex = 0; });
            // Reporting 100 with a null second argument marks loading as finished once the tab has
            // been set.
            this.ReportLoadingProgress(100, null);
        }

        /// <summary>
        /// Runs when another managed form is opened from this manager, after the base processing.
        /// </summary>
        protected override void OnOpenFormLoad(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormLoad(formManager, managedForm);
            // The comparison uses GetType() with ==, so only an exact FormTrackingIdManager
            // matches. A subclass of it would not receive the key.
            if (managedForm.GetType() == typeof(FormTrackingIdManager))
            {
                // When no casting row is current, _rProject is null and the tracking form opens without
                // a key instead of throwing.
                if (_rProject != null)
                {
                    // The casting name is passed through ToTrim and then ToUpper, which uses the
                    // current culture. For example, "ab12" becomes "AB12".
                    managedForm.SetCle0(_rProject.CST_NAM.ToTrim().ToUpper());
                }
            }
        }

        /// <summary>
        /// Selection changes in the filter grid are forwarded unchanged to FilterSelectionChanged.
        /// </summary>
        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            FilterSelectionChanged();
        }

        /// <summary>
        /// At the start of a filter grid load, afuz and afuy are set to null before
        /// ResetFilterData. Values cached from the previous load therefore do not carry into the
        /// new one.
        /// </summary>
        private void DataGridView_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            afuz = null;
            afuy = null;
            ResetFilterData();
        }

        /// <summary>
        /// Supplies the filter grid's data source from GetFilterObjects. When that returns null,
        /// the grid receives null as its source and no filter is applied.
        /// </summary>
        private void DataGridView_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            SOLVEVAN_Table table = GetFilterObjects();
            if (table != null)
            {
                // The grid's current filter text is copied onto the table before the table is
                // handed to the grid, so the grid shows the filtered rows.
                table.Filter = e.Filter.Value;
            }
            e.DataSource = table;
        }
    }
}
