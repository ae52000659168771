/*
 * Runs a manual production-feedback form with three tabs (part, nesting and bundle), each with its
 * own filter search boxes, grid and clear-filter button. Open stores the numeric key in _emsId
 * before the base opening, and AfterOpenAndNew uses that id to set the query of every search box
 * and to load the workstation and employee tables behind the grids' search columns. HandleEvents
 * resets the load-queue state and then wires each tab's filters, selection, cell formatting and
 * auto-load events to their handlers. Cancel and AfterSave both end the edit by calling
 * ResetLoadQueue, and Cancel also calls ResetDetailControls.
 */
using ElnoRa.Data;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using NormeLin.Plm.Fabjob;
using System.Drawing;
using Jalvavel.Processes.Base.BackendApi;
using NormeLin.Base.Employee;
using NormeLin.Base.Supplier;
using NormeLin.Base.Project;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFeedbackManualManager : FormStandardManager<FormFeedbackManual>
    {
        private View_Feedback_Man_Table _dbsFeedbackPart;
        private View_Feedback_Man_Table _dbsFeedbackNesting;
        private View_Feedback_Man_Table _dbsFeedbackBundle;
        /// <summary>
        /// Workstation table for the current company, filled in AfterOpenAndNew and shared by the
        /// three grid workstation columns as their SPTable.
        /// </summary>
        private Ws_Table _dbsWs;
        /// <summary>
        /// Employee table for the current company, filled in AfterOpenAndNew and shared by the
        /// three grid employee columns as their SPTable.
        /// </summary>
        private Employee_Table _dbsEmployee;
        private WSPARAM_Table _dbsWsParam;
        /// <summary>
        /// Stays null unless the constructor receives a positive company id, and the same holds for
        /// _mefName with the mef id.
        /// </summary>
        private string _comName;
        private string _mefName;
        private string _criteresSql;
        private DbSearchTextBoxColumn _colWsBundle;
        private DbSearchTextBoxColumn _colWsNesting;
        private DbSearchTextBoxColumn _colWsPart;
        private DbSearchTextBoxColumn _colEmployeeBundle;
        private DbSearchTextBoxColumn _colEmployeeNesting;
        private DbSearchTextBoxColumn _colEmployeePart;
        /// <summary>
        /// Set to false by Cancel and AfterSave. When it is true, Cancel first re-runs the part and
        /// nesting workstation handlers.
        /// </summary>
        private bool _isNew;
        private bool _isLoading;
        private BackendApiCallerStockMgr _stockMgrCaller;
        private bool _isRefreshing;
        /// <summary>
        /// LoadRequest is a value type here, so null means no load is current. HandleEvents sets it
        /// back to null.
        /// </summary>
        private LoadRequest? _currentLoad;
        private bool _isProcessingLoad;

        /// <summary>
        /// Created on the first get with PlmContext and the Employee role, then the same instance
        /// is returned on every later call.
        /// </summary>
        private BackendApiCallerStockMgr StockMgrCaller
        {
            get
            {
                if (_stockMgrCaller == null)
                {
                    _stockMgrCaller = new BackendApiCallerStockMgr(PlmContext, ContributorRole.Employee);
                }
                return _stockMgrCaller;
            }
        }

        /// <summary>
        /// -1 means no key has been opened yet. Open overwrites it, passing the same -1 to ToInt32.
        /// </summary>
        private int _emsId = -1;
        private int _comId = -1;
        private int _mefId = -1;
        /// <summary>
        /// The queue keeps pending loads in order, and the set beside it holds the same requests by
        /// equality. HandleEvents clears both together, along with _currentLoad and
        /// _isProcessingLoad.
        /// </summary>
        private readonly Queue<LoadRequest> _pendingLoads = new Queue<LoadRequest>();
        private readonly HashSet<LoadRequest> _pendingLoadSet = new HashSet<LoadRequest>();

        public FormFeedbackManualManager()
            : base()
        {
            form.ecCle0.Enabled = true;
            form.ecCle0.ReadOnly = false;
            DisableBtnNew = true;
            DisableBtnDelete = true;
            form.ecCle1.AutoCreation = false;
            FieldBinding();

        }

        /// <summary>
        /// Chains to the parameterless constructor, so the form setup and FieldBinding run before
        /// the ids are stored.
        /// </summary>
        public FormFeedbackManualManager(int comId, string comName, int mefId, string mefName) : this()
        {
            _comId = comId;
            _mefId = mefId;
            if (_comId > 0)
            {
                _comName = comName;
            }
            if (_mefId > 0)
            {
                _mefName = mefName;
            }
        }

        /// <summary>
        /// _emsId is assigned before base.Open, so it already holds the key when the base opening
        /// runs. AfterOpenAndNew builds all its queries from it.
        /// </summary>
        protected override void Open(string Key)
        {
            _emsId = Key.ToInt32(-1);
            base.Open(Key);
        }

        protected override void AfterOpenAndNew()
        {
            _dbsWs = Ws_Factory.GetByCpyId(CurrentCompany.ID);
            _colWsBundle.SPTable = _dbsWs;
            _colWsNesting.SPTable = _dbsWs;
            _colWsPart.SPTable = _dbsWs;

            _dbsEmployee = Employee_Factory.GetByCpyId(CurrentCompany.ID);
            _colEmployeeBundle.SPTable = _dbsEmployee;
            _colEmployeeNesting.SPTable = _dbsEmployee;
            _colEmployeePart.SPTable = _dbsEmployee;

            // With several ids the filter becomes "AND wsId IN (3,7,9) ", with one id "AND wsId =
            // 3 ", and with none or null nothing is added. _criteresSql is reset first, so a
            // second open builds the clause anew.
            _criteresSql = null;
            // A null list leaves _criteresSql null. The same list, null or not, is passed to every
            // QueryGetWorkstationFeedback call below.
            List<int> _wsIds = Ws_Factory.GetBradavanWsIdsByTolCor(15, _emsId);
            if (_wsIds != null)
            {
                if (_wsIds.Count > 1)
                {
                    _criteresSql += string.Format("AND wsId IN ({0}) ", string.Join(",", _wsIds.ToArray()));
                }
                else if (_wsIds.Count == 1)
                {
                    _criteresSql += string.Format("AND wsId = {0} ", _wsIds[0]);
                }
            }

            // The local CNC setting is passed only to the two nesting query builders, for the
            // nesting tab and the bundle tab.
            bool _isCncMode = Variables.LocalSettings.ProductionFeedbackOptions.CncMode;

            // Every search-box query is scoped by _emsId. The four workstation boxes get
            // separately built queries with the same arguments.
            form.dbstbWsPart.Requete = Ws_Factory.QueryGetWorkstationFeedback(_emsId, _wsIds);
            form.dbstbProjectPart.Requete = Project_Factory.RequeteIdNamProjectWithoutStdProjectAndStatusEnProduction(_emsId);
            form.dbstbFabJobPart.Requete = Fabjob_Factory.GetQueryByCpyIdUnclosed(_emsId);
            form.dbstbSubContractorPart.Requete = Supplier_Factory.GetSubContractorsQuery(_emsId);

            form.dbstbWsNesting.Requete = Ws_Factory.QueryGetWorkstationFeedback(_emsId, _wsIds);
            form.dbstbNestingNesting.Requete = View_Feedback_Man_Factory.QueryGetNestingForNestingFilterDbstb(_emsId, -1, _isCncMode);
            form.dbstbFabJobNesting.Requete = Fabjob_Factory.GetQueryByCpyIdUnclosed(_emsId);
            form.dbstbSubContractorNesting.Requete = Supplier_Factory.GetSubContractorsQuery(_emsId);

            form.dbstbWsBundle.Requete = Ws_Factory.QueryGetWorkstationFeedback(_emsId, _wsIds);
            form.dbstbNestingBundle.Requete = View_Feedback_Man_Factory.QueryGetNestingForBundleFilterDbstb(_emsId, -1, _isCncMode);
            form.dbstbFabJobBundle.Requete = Fabjob_Factory.GetQueryByCpyIdUnclosed(_emsId);
            form.dbstbActWs.Requete = Ws_Factory.QueryGetWorkstationFeedback(_emsId, _wsIds);

            form.dbstbEmployee.Requete = Employee_Factory.RequeteByCpyId(_emsId);
            form.dtecDteFin.CustomFormat = string.Format("{0} {1}", Variables.Culture.DateTimeFormat.ShortDatePattern, Variables.Culture.DateTimeFormat.ShortTimePattern);

            // The grid columns copy the query of dbstbActWs, so that box's query must be set (as
            // above) before these lines. Otherwise the columns would take its previous value. The
            // employee columns below rely on dbstbEmployee in the same way.
            _colWsBundle.ModeRequete = true;
            _colWsNesting.ModeRequete = true;
            _colWsPart.ModeRequete = true;
            _colWsBundle.Requete = form.dbstbActWs.Requete;
            _colWsNesting.Requete = form.dbstbActWs.Requete;
            _colWsPart.Requete = form.dbstbActWs.Requete;

            _colEmployeeBundle.ModeRequete = true;
            _colEmployeeNesting.ModeRequete = true;
            _colEmployeePart.ModeRequete = true;
            _colEmployeeBundle.Requete = form.dbstbEmployee.Requete;
            _colEmployeeNesting.Requete = form.dbstbEmployee.Requete;
            _colEmployeePart.Requete = form.dbstbEmployee.Requete;

            form.txtCoulee.MaxLength = 15;
            form.txtFournisseur.MaxLength = 15;

            // The SubContracting parameter shows or hides the import button, and the chained
            // assignment gives the same visibility to both subcontractor labels and both
            // subcontractor boxes.
            form.btnImport.Visible = Param.SubContracting;
            form.lblSubContractorNesting.Visible = form.lblSubContractPart.Visible = form.dbstbSubContractorNesting.Visible = form.dbstbSubContractorPart.Visible = Param.SubContracting;

            // Each clear-filter button goes 30 pixels to the right of the last visible filter box.
            // With subcontracting on and the part subcontractor box at X=400 with width 150, the
            // button lands at 580. With it off, a project box at X=200 with width 180 puts it at
            // 410. The bundle button is not moved.
            int LocationLibCommandPart = form.dbstbProjectPart.Location.X;
            int LocationLibCommandNesting = form.dbstbNestingNesting.Location.X;
            if (Param.SubContracting)
            {
                LocationLibCommandPart = form.dbstbSubContractorPart.Location.X + form.dbstbSubContractorPart.Size.Width + 30;
                LocationLibCommandNesting = form.dbstbSubContractorNesting.Location.X + form.dbstbSubContractorNesting.Size.Width + 30;
            }
            else
            {
                LocationLibCommandPart += form.dbstbProjectPart.Size.Width + 30;
                LocationLibCommandNesting += form.dbstbNestingNesting.Size.Width + 30;
            }
            form.btnClearFilterPart.Location = new Point(LocationLibCommandPart, form.btnClearFilterPart.Location.Y);
            form.btnClearFilterNesting.Location = new Point(LocationLibCommandNesting, form.btnClearFilterNesting.Location.Y);
            // The import button starts disabled on every open, even when SubContracting makes it
            // visible.
            form.btnImport.Enabled = false;
        }

        protected override void Cancel()
        {
            // For an unsaved new record, the flag is cleared and the part and nesting workstation
            // handlers are called directly with null sender and arguments. These are the same
            // handlers the clear-filter buttons use. The bundle handler is not called here.
            if (_isNew)
            {
                _isNew = false;
                dbstbWsPart_ValeurChange(null, null);
                dbstbWsNesting_ValeurChange(null, null);
            }
            // The load queue and detail controls are reset before base.Cancel, which runs last.
            ResetLoadQueue();
            ResetDetailControls();
            base.Cancel();
        }

        protected override void AfterSave()
        {
            // The base save completes first, and then the new-record flag is cleared and the load
            // queue is reset.
            base.AfterSave();
            _isNew = false;
            ResetLoadQueue();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            // The load state is cleared before any handler is subscribed, so no event can see a
            // request left over from before.
            _isProcessingLoad = false;
            _currentLoad = null;
            _pendingLoads.Clear();
            _pendingLoadSet.Clear();

            // The dispatch button is wired to btnNewProd_Click, and the refresh button to
            // OnRefreshClick.
            form.btnDispatch.Click += btnNewProd_Click;
            form.stcGeneral.SelectedTabChanged += _stcGeneral_SelectedTabChanged;
            form.btnActualiser.Click += OnRefreshClick;
            form.btnImport.Click += btnImportPartNesting_Click;

            // On each tab, a change in any filter box goes to one shared handler for that tab.
            form.dbstbWsPart.PropertyChanged += OnPartFilterPropertyChanged;
            form.dbstbProjectPart.PropertyChanged += OnPartFilterPropertyChanged;
            form.dbstbFabJobPart.PropertyChanged += OnPartFilterPropertyChanged;
            form.dbstbSubContractorPart.PropertyChanged += OnPartFilterPropertyChanged;
            form.dgvFbkManPart.SelectionChanged += OnPartSelectionChanged;
            form.dgvFbkManPart.CellFormatting += OnFeedbackCellFormatting;
            // Both Click and PopupClose of the grid's filter button run the same apply-filter
            // handler.
            form.dgvFbkManPart.btnApplyFilter.Click += OnPartApplyFilter;
            form.dgvFbkManPart.btnApplyFilter.PopupClose += OnPartApplyFilter;
            // The clear-filter button reuses the tab's workstation ValeurChange handler, the one
            // Cancel also calls.
            form.btnClearFilterPart.Click += dbstbWsPart_ValeurChange;
            form.dgvFbkManPart.BeginLoadDataAuto += OnPartBeginLoadDataAuto;
            form.dgvFbkManPart.LoadDataAutoCompleted += OnPartLoadDataAutoCompleted;
            form.dgvFbkManPart.LoadingDataAuto += OnPartLoadingDataAuto;
            // All three grids share OnCancelThreadLoading and OnFeedbackCellFormatting. Each grid
            // has its own begin, loading and completed handlers for auto-loading.
            form.dgvFbkManPart.CancelThreadLoading += OnCancelThreadLoading;

            form.dbstbWsNesting.PropertyChanged += OnNestingFilterPropertyChanged;
            form.dbstbFabJobNesting.PropertyChanged += OnNestingFilterPropertyChanged;
            form.dbstbNestingNesting.PropertyChanged += OnNestingFilterPropertyChanged;
            form.dbstbSubContractorNesting.PropertyChanged += OnNestingFilterPropertyChanged;
            form.dgvFbkManNesting.SelectionChanged += OnNestingSelectionChanged;
            form.dgvFbkManNesting.CellFormatting += OnFeedbackCellFormatting;
            form.dgvFbkManNesting.btnApplyFilter.Click += OnNestingApplyFilter;
            form.dgvFbkManNesting.btnApplyFilter.PopupClose += OnNestingApplyFilter;
            form.btnClearFilterNesting.Click += dbstbWsNesting_ValeurChange;
            form.dgvFbkManNesting.BeginLoadDataAuto += OnNestingBeginLoadDataAuto;
            form.dgvFbkManNesting.LoadDataAutoCompleted += OnNestingLoadDataAutoCompleted;
            form.dgvFbkManNesting.LoadingDataAuto += OnNestingLoadingDataAuto;
            form.dgvFbkManNesting.CancelThreadLoading += OnCancelThreadLoading;

            // The bundle tab has no subcontractor box, so only three filter boxes are wired here,
            // unlike four on the part and nesting tabs.
            form.dbstbWsBundle.PropertyChanged += OnBundleFilterPropertyChanged;
            form.dbstbFabJobBundle.PropertyChanged += OnBundleFilterPropertyChanged;
            form.dbstbNestingBundle.PropertyChanged += OnBundleFilterPropertyChanged;
            form.dgvFbkManBundle.SelectionChanged += OnBundleSelectionChanged;
            form.dgvFbkManBundle.btnApplyFilter.Click += OnBundleApplyFilter;
            form.dgvFbkManBundle.btnApplyFilter.PopupClose += OnBundleApplyFilter;
            form.dgvFbkManBundle.CellFormatting += OnFeedbackCellFormatting;
            form.btnClearFilterBundle.Click += dbstbWsBundle_ValeurChange;
            form.dgvFbkManBundle.BeginLoadDataAuto += OnBundleBeginLoadDataAuto;
            form.dgvFbkManBundle.LoadDataAutoCompleted += OnBundleLoadDataAutoCompleted;
            form.dgvFbkManBundle.LoadingDataAuto += OnBundleLoadingDataAuto;
            form.dgvFbkManBundle.CancelThreadLoading += OnCancelThreadLoading;
        }
    }
}
