/*
 * Keeps a bindable list of bars (OptimizeCutting rows with OptimizeCuttingItem children) in step
 * with nest bar, stock, nest item and nest detail tables that must share one DataSet. Every
 * constructor stores its tables, then InitOptimizeCuttingViewTable builds or checks that DataSet
 * and calls BuildTable, which clears the list and adds one bar per nest bar row that has an NST_ID
 * and passes the filters. New bars are cut from stock rows, and each creation raises NST_USED_QTY
 * by one; cut-to-length and bar-in-two bars use stock rows that an AddNestDorrevikRow subscriber
 * supplies. A ListChanged handler mirrors the list into OptimizeCuttingList, and static helpers
 * turn bars into CAM objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Project;
using NormeLin.Base.Tooling;
using NormeLin.Base.Treatment;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.LinearNesting.Result;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestBar_Pb_Grugeage;
using NormeLin.Plm.NestBar_Pb_Suivi;
using NormeLin.Plm.NestBar_Tool;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WsParam_Profile;
using NormeLin.Plm.WSPARAM;
using NestingType = ValvoNia.Base.Enums.NestingType;
using PartBreakType = NormeLin.Plm.LinearNesting.PartBreakType;
using Math = System.Math;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCuttingViewTable : SortableExpandBindingList<OptimizeCuttingViewRow, OptimizeCutting, OptimizeCuttingItem>, IDisposable, SOLVEVAN_Cam3DTableItem, SOLVEVAN_Cam3DManagerItem
    {
        // Property names that the rows of other pieces raise and compare under the table's name
        public const string BAR_QTY = "BAR_QTY";
        public const string BAR_R90 = "BAR_R90";
        public const string WS_ID = "WS_ID";
        public const string BAR_U_MGT = "BAR_U_MGT";
        public const string SymetrieNotForced = "SymetrieNotForced";
        public const string SymX = "SymX";
        public const string SymY = "SymY";
        public const string SymXY = "SymXY";
        public const string ITEM_BAR_INFO_ERROR = "ITEM_BAR_INFO_ERROR";
        // The relation BuildTable sets from a stock row to its nest bars
        public string NestBarRelationName => "DR_NESTSTK_NESTBAR";

        #region DebugInfo

        /// <summary>
        /// Copied from the nest bar table's DebugQuery as the last step of
        /// InitOptimizeCuttingViewTable, so it reflects the query that loaded the bars.
        /// </summary>
        public string DebugQuery { get; set; }

        #endregion DebugInfo

        #region Fields

        /// <summary>
        /// Lowered to false only while ClearWithoutBaseEffect clears the list, then raised again,
        /// so rows disposed during that clear see false through DeleteBaseRowOnDispose.
        /// </summary>
        private bool _deleteBaseRowOnDispose = true;

        /// <summary>
        /// Per WS_ID cache of hole tooling parameters, created on the first GetHoleToolParam call.
        /// Assigning WsParamTable sets it back to null, so values read from a replaced parameter
        /// table are not served again.
        /// </summary>
        private Dictionary<int, HoleToolParam> _toolingByWsId;

        /// <summary>
        /// Set only by the third constructor or the NestingTable setter. It is used when there is
        /// no single nesting row: to find BAR_REV for a new bar, a bar's own nesting type, and the
        /// MEF_ID for the lazy part lookups.
        /// </summary>
        private Nesting_Table _nestingTable;

        private NestBar_Table _nestBarTable;

        private Neststk_Table _neststkTable;

        private NestItem_Table _nestItemTable;

        private Nestdet_Table _nestDetTable;

        private WSPARAM_Table _wsParamTable;

        private Profile_Table _profileTable;

        private Material_Table _materialTable;

        private Treatment_Table _treatmentTable;

        private Ws_Table _wsTable;

        private WsCutParamset_Table _wsCutParamsetTable;

        private WsHoleParamset_Table _wsHoleParamsetTable;

        /// <summary>
        /// Given only by the first constructor; when null, GetMonitorRow returns null for every
        /// bar.
        /// </summary>
        private Feedback.Processing_Monitor.Processing_Monitor_Table _nestBarMonitorTable;

        /// <summary>
        /// Given only by the first constructor; when null, every bar reports no non-conformity and
        /// a bar time of 0.
        /// </summary>
        private Production.Processing_Table _processingTable;

        private WsParam_Profile_Table _wsParamProfileTable;

        private NestBar_Pb_Suivi.NestBar_Pb_Suivi_Table _nestBarPbSuiviTable;

        private NestBar_Pb_Grugeage_Table _nestBarPbGrugeageTable;

        private Bundle.Bundle_Table _bundleTable;

        /// <summary>
        /// Given by the first two constructors, which subscribe to its PropertyChanged so that a
        /// change of NES_TYP updates _nestingType; Dispose unsubscribes and clears it.
        /// </summary>
        private Nesting.Nesting_Row _nestingRow;

        /// <summary>
        /// The one DataSet that holds the nest bar, stock, nest item and nest detail tables;
        /// InitOptimizeCuttingViewTable throws ArgumentException when any of them belongs to
        /// another DataSet.
        /// </summary>
        private DataSet _optimizeCuttingDataSet;

        /// <summary>
        /// Table-wide nesting type. It is set from the nesting row's NES_TYP or passed to the third
        /// constructor; when it is None, GetBarNestingType reads each bar's own nesting row
        /// instead.
        /// </summary>
        private NestingType _nestingType;

        /// <summary>
        /// Mirror of the OptimizeCutting rows in this list, kept by
        /// _optimizeCuttingViewList_ListChanged. Adds, deletes and resets only reach it while list
        /// change events are raised.
        /// </summary>
        private BindingList<OptimizeCutting> _optimizeCuttingList;

        /// <summary>
        /// Trim cut bars registered by AddOptimizeTrimCut, held without duplicates.
        /// FindByNestBarRow and FindByBAR_ID search it after the mirror, so a match here replaces a
        /// match found in the mirror.
        /// </summary>
        private readonly List<OptimizeCutting> _newClearOptimizeCutingList = new List<OptimizeCutting>();

        /// <summary>
        /// True unless the second constructor passes false; CheckBars forces it to true for the
        /// duration of its loop and then restores it.
        /// </summary>
        private bool _checkBar = true;

        private Project_Table _projectTable;

        private Assembly_Table _assemblyTable;

        private Part_Table _partTable;

        private KeyAss_Table _keyAssTable;

        private NestDorrevikRab_Table _nestDorrevikRabTable;

        private KeyAss_Item_Table _keyAssItemTable;

        private PartTool_Table _partToolTable;

        /// <summary>
        /// BAR_ID values whose part rows DeleteSousBarreDeleted looks up by name;
        /// DeleteAllPartSousBarre and callers of BradavanSousBarreDelete append to it.
        /// </summary>
        private readonly List<int> _bradavanSousBarreDelete = new List<int>();

        /// <summary>
        /// Filled on the first read of GrpFabDataSet and kept for the life of the table.
        /// </summary>
        private DataSet _grpFabDataSet;

        private NestBar_Tool_Table _nestbarToolTable;

        /// <summary>
        /// Last BAR_IDT handed out by GetNextIdt; -1 means not yet seeded. BuildTable resets it so
        /// numbering is seeded again from the current table.
        /// </summary>
        private int _nestBarIdt = -1;

        /// <summary>
        /// Filled on the first read of Parttool from the MEF_ID of the nesting row or the first
        /// nesting table row.
        /// </summary>
        private Dictionary<int, HashSet<int>> _parttool;

        /// <summary>
        /// Filled on the first read of DtPceUsiOtherCorrespo unless a value was set first.
        /// </summary>
        private DataTable _dtPceUsiOtherCorrespo;

        private bool _needTestBarIdt = false;

        /// <summary>
        /// Pairs of base bar and temporary copy recorded by CreateNewTemporyBarUnit; looked up by
        /// the copy in _GetNewBarWithNestingRow and emptied by CancelTemporyBar or ResetNewBar.
        /// </summary>
        private readonly List<NewNestBar> _newBarList = new List<NewNestBar>();

        private bool _generatePacket = false;

        /// <summary>
        /// Row filter handed to SelectDataRows in BuildTable; the empty default selects every nest
        /// bar row.
        /// </summary>
        private string _filter = string.Empty;

        private Tooling_Table _toolingCodTable;

        private DataTable _dtFabdetGuid;

        private DataTable _dtPartOKForPacket;

        private PlateOffcut_Table _plateOffcutTable;

        private ProfileEquality_Table _profileEqualityTable;

        private bool _isPniOrigin;

        /// <summary>
        /// Optional set of BAR_ID values; when it is not null, BuildTable loads only bars whose
        /// BAR_ID is in it. A non-null empty set loads no bar, while PartialLoad reports false.
        /// </summary>
        private HashSet<int> _filterBarId;

        #endregion Fields


        #region Events

        /// <summary>
        /// Raised by CreateCutToLength and CreateBarInTwo. A handler must put a new stock row in
        /// the args' NestDorrevikRow; if none does, those methods throw NullReferenceException.
        /// </summary>
        public event AddNestDorrevikRowEventHandler AddNestDorrevikRow;

        /// <summary>
        /// Raised only through the internal OnDeleteCutToLengthDorrevikRow.
        /// </summary>
        public event DeleteNestDorrevikRowEventHandler DeleteNestDorrevikRow;

        /// <summary>
        /// Relays every NestDorrevikRowChanged of a bar created here, with the bar and the old and
        /// new values.
        /// </summary>
        public event OptimizeCuttingNestDorrevikRowChangedEventHandler OptimizeCuttingNestDorrevikRowChanged;

        /// <summary>
        /// Raised by CreateNewTemporyBarUnit once the copied bar and its copied item rows are in
        /// their tables.
        /// </summary>
        public event NewNestBarRowEventHandler NewNestBarRow;

        #endregion Events


        #region Constructors

        /// <summary>
        /// Full constructor that also takes the monitor, processing, tooling, bar tool and profile
        /// equality tables. nestingRow must not be null, because its PropertyChanged is subscribed
        /// and SetNestType reads NES_TYP before anything else.
        /// </summary>
        public OptimizeCuttingViewTable(Nesting_Row nestingRow,
            NestBar_Table nestBarTable,
            Neststk_Table nestDorrevikTable,
            NestItem_Table nestItemTable,
            Nestdet_Table nestDetTable,
            WSPARAM_Table wsParamTable,
            Profile_Table profileTable,
            Material_Table materialTable,
            Treatment_Table treatmentTable,
            Ws_Table wsTable,
            WsCutParamset_Table wsCutParamsetTable,
            WsHoleParamset_Table wsHoleParamsetTable,
            Feedback.Processing_Monitor.Processing_Monitor_Table processingMonitorTable,
            Production.Processing_Table processingTable,
            WsParam_Profile_Table wsParamProfileTable,
            NestBar_Pb_Suivi_Table nestBarPbSuiviTable,
            NestBar_Pb_Grugeage_Table nestBarPbGrugeageTable,
            Bundle_Table bundleTable,
            Tooling_Table toolingCodTable,
            NestBar_Tool_Table nestbarToolTable,
            ProfileEquality_Table profileEqualityTable,
            bool isPniOrigin)
        {
            _nestingRow = nestingRow;
            _nestingRow.PropertyChanged += _nestingRow_PropertyChanged;
            SetNestType();
            _nestBarMonitorTable = processingMonitorTable;
            _processingTable = processingTable;
            _wsParamProfileTable = wsParamProfileTable;
            _nestBarPbSuiviTable = nestBarPbSuiviTable;
            _nestBarPbGrugeageTable = nestBarPbGrugeageTable;
            _bundleTable = bundleTable;
            _toolingCodTable = toolingCodTable;
            _nestbarToolTable = nestbarToolTable;
            _profileEqualityTable = profileEqualityTable;
            _isPniOrigin = isPniOrigin;
            // Runs last because InitOptimizeCuttingViewTable ends with BuildTable, and building
            // bars reads the monitor, processing, bar tool and PNI fields assigned above.
            InitOptimizeCuttingViewTable(nestBarTable, nestDorrevikTable, nestItemTable, nestDetTable, wsParamTable,
                profileTable, materialTable,
                treatmentTable, wsTable, wsCutParamsetTable, wsHoleParamsetTable);
        }

        /// <summary>
        /// Constructor without monitor and processing tables, so bars built here get no monitor
        /// view, no non-conformity and a bar time of 0. No bar tool table is kept, so a DataSet
        /// created in InitOptimizeCuttingViewTable has no DR_TOOL_BAR relation.
        /// </summary>
        public OptimizeCuttingViewTable(Nesting_Row nestingRow,
            NestBar_Table nestBarTable,
            Neststk_Table nestDorrevikTable,
            NestItem_Table nestItemTable,
            Nestdet_Table nestDetTable,
            WSPARAM_Table wsParamTable,
            Profile_Table profileTable,
            Material_Table materialTable,
            Treatment_Table treatmentTable,
            Ws_Table wsTable,
            WsCutParamset_Table wsCutParamsetTable,
            WsHoleParamset_Table wsHoleParamsetTable,
            bool checkBar,
            NestBar_Pb_Suivi_Table nestBarPbSuiviTable,
            NestBar_Pb_Grugeage_Table nestBarPbGrugeageTable,
            Bundle_Table bundleTable)
        {
            _nestingRow = nestingRow;
            _nestingRow.PropertyChanged += _nestingRow_PropertyChanged;
            SetNestType();
            _checkBar = checkBar;
            _nestBarPbSuiviTable = nestBarPbSuiviTable;
            _nestBarPbGrugeageTable = nestBarPbGrugeageTable;
            _bundleTable = bundleTable;
            InitOptimizeCuttingViewTable(nestBarTable, nestDorrevikTable, nestItemTable, nestDetTable, wsParamTable,
                profileTable, materialTable,
                treatmentTable, wsTable, wsCutParamsetTable, wsHoleParamsetTable);
        }

        /// <summary>
        /// Constructor for several nestings at once: there is no nesting row, the nesting type is
        /// passed in, and nestingTable serves BAR_REV and per-bar nesting type lookups. filterBarId
        /// restricts which bars BuildTable loads.
        /// </summary>
        public OptimizeCuttingViewTable(NestingType type,
            Nesting_Table nestingTable,
            NestBar_Table nestBarTable,
            Neststk_Table nestDorrevikTable,
            NestItem_Table nestItemTable,
            Nestdet_Table nestDetTable,
            WSPARAM_Table wsParamTable,
            Profile_Table profileTable,
            Material_Table materialTable,
            Treatment_Table treatmentTable,
            Ws_Table wsTable,
            WsCutParamset_Table wsCutParamsetTable,
            WsHoleParamset_Table wsHoleParamsetTable,
            NestBar_Pb_Suivi_Table nestBarPbSuiviTable,
            NestBar_Pb_Grugeage_Table nestBarPbGrugeageTable,
            Bundle_Table bundleTable,
            NestBar_Tool_Table nestbarToolTable,
            HashSet<int> filterBarId = null)
        {
            _nestingType = type;
            _nestingTable = nestingTable;
            _nestBarPbSuiviTable = nestBarPbSuiviTable;
            _nestBarPbGrugeageTable = nestBarPbGrugeageTable;
            _bundleTable = bundleTable;
            _nestbarToolTable = nestbarToolTable;
            // Assigned before InitOptimizeCuttingViewTable because the BuildTable it calls applies
            // this filter.
            _filterBarId = filterBarId;
            InitOptimizeCuttingViewTable(nestBarTable, nestDorrevikTable, nestItemTable, nestDetTable, wsParamTable,
                profileTable, materialTable,
                treatmentTable, wsTable, wsCutParamsetTable, wsHoleParamsetTable);
        }

        #endregion Constructors


        #region Properties

        /// <summary>
        /// The setter is private; only ClearWithoutBaseEffect changes the value.
        /// </summary>
        internal bool DeleteBaseRowOnDispose
        {
            get { return _deleteBaseRowOnDispose; }
            private set
            {
                if (_deleteBaseRowOnDispose != value)
                {
                    _deleteBaseRowOnDispose = value;
                }
            }
        }

        public Nesting_Table NestingTable { get => _nestingTable; set => _nestingTable = value; }

        public NestBar_Table NestBarTable { get => _nestBarTable; set => _nestBarTable = value; }

        public Neststk_Table NestDorrevikTable { get => _neststkTable; set => _neststkTable = value; }

        public Nestdet_Table NestDetTable { get => _nestDetTable; set => _nestDetTable = value; }

        public NestItem_Table NestItemTable { get => _nestItemTable; set => _nestItemTable = value; }

        /// <summary>
        /// Replacing the parameter table drops the hole tooling cache, so the next GetHoleToolParam
        /// call reads the new table.
        /// </summary>
        public WSPARAM_Table WsParamTable
        {
            get => _wsParamTable;
            set
            {
                _wsParamTable = value;
                _toolingByWsId = null;
            }
        }

        public Bundle_Table BundleTable { get => _bundleTable; set => _bundleTable = value; }
        public NestingType NestingType { get => _nestingType; }
        public Profile_Table ProfileTable { get => _profileTable; }
        public Material_Table MaterialTable { get => _materialTable; }
        public Treatment_Table TreatmentTable { get => _treatmentTable; }
        public WsCutParamset_Table WsCutParamsetTable { get => _wsCutParamsetTable; set => _wsCutParamsetTable = value; }
        public WsHoleParamset_Table WsHoleParamsetTable { get => _wsHoleParamsetTable; set => _wsHoleParamsetTable = value; }
        public Ws_Table WsTable { get => _wsTable; set => _wsTable = value; }
        /// <summary>
        /// Assigning here does not move the PropertyChanged subscription and does not recompute
        /// _nestingType; only the constructors and Dispose handle those.
        /// </summary>
        public Nesting_Row NestingRow { get => _nestingRow; set => _nestingRow = value; }

        /// <summary>
        /// The mirror kept by the ListChanged handler; it holds only OptimizeCutting rows, in the
        /// order they were added or as rebuilt on a Reset.
        /// </summary>
        public BindingList<OptimizeCutting> OptimizeCuttingList => _optimizeCuttingList;

        public bool CheckBar => _checkBar;

        public Feedback.Processing_Monitor.Processing_Monitor_Table NestBarMonitorTable => _nestBarMonitorTable;

        /// <summary>
        /// When no table was given or set, the first read loads one through WsParam_Profile_Factory
        /// for the current company and keeps it.
        /// </summary>
        public WsParam_Profile_Table WsParamProfileTable
        {
            get
            {
                if (_wsParamProfileTable == null)
                {
                    _wsParamProfileTable = WsParam_Profile_Factory.GetForCompanyCourante();
                }

                return _wsParamProfileTable;
            }
            set => _wsParamProfileTable = value;
        }

        public PlateOffcut_Table PlateOffcutTable { get => _plateOffcutTable; set => _plateOffcutTable = value; }

        public Project_Table ProjectTable { get => _projectTable; set => _projectTable = value; }
        public Assembly_Table AssemblyTable { get => _assemblyTable; set => _assemblyTable = value; }
        public Part_Table PartTable { get => _partTable; set => _partTable = value; }
        public KeyAss_Table KeyAssTable { get => _keyAssTable; set => _keyAssTable = value; }
        public NestDorrevikRab_Table NestDorrevikRabTable { get => _nestDorrevikRabTable; set => _nestDorrevikRabTable = value; }
        public KeyAss_Item_Table KeyAssItemTable { get => _keyAssItemTable; set => _keyAssItemTable = value; }
        public PartTool_Table PartToolTable { get => _partToolTable; set => _partToolTable = value; }
        public List<int> BradavanSousBarreDelete => _bradavanSousBarreDelete;

        /// <summary>
        /// Loaded on first read for the current company. AGFB_ID is set as primary key before the
        /// grouped DataSet is built from that table.
        /// </summary>
        public DataSet GrpFabDataSet
        {
            get
            {
                if (_grpFabDataSet == null)
                {
                    GrpFab_Table grpFabTable;
                    grpFabTable = GrpFab_Factory.GetForCompany_OrderByNam(CurrentCompany.ID);
                    grpFabTable.SetPrimaryKey("AGFB_ID");
                    _grpFabDataSet = GrpFab_Factory.GetDataSetGrpFab(grpFabTable.GetTable(), CurrentCompany.ID);
                }

                return _grpFabDataSet;
            }
        }

        public NestBar_Tool_Table NestbarToolTable { get => _nestbarToolTable; set => _nestbarToolTable = value; }
        public NestBar_Pb_Suivi.NestBar_Pb_Suivi_Table NestBarPbSuiviTable { get => _nestBarPbSuiviTable; }
        public NestBar_Pb_Grugeage.NestBar_Pb_Grugeage_Table NestBarPbGrugeageTable { get => _nestBarPbGrugeageTable; }

        /// <summary>
        /// Loaded on first read from the MEF_ID of the nesting row, or of the first nesting table
        /// row when there is no nesting row. Setting null makes the next read load again.
        /// </summary>
        public DataTable DtPceUsiOtherCorrespo
        {
            get
            {
                if (_dtPceUsiOtherCorrespo == null)
                {
                    if (_nestingRow != null)
                    {
                        _dtPceUsiOtherCorrespo = Nestdet_Factory.GetPceWithUsiCorrespoNotCut(_nestingRow.MEF_ID.ToInt32());
                    }
                    else if (_nestingTable != null)
                    {
                        // Only the first nesting row's MEF_ID is used, whatever the number of rows
                        // in the nesting table.
                        _dtPceUsiOtherCorrespo = Nestdet_Factory.GetPceWithUsiCorrespoNotCut(_nestingTable[0]["MEF_ID"].ToInt32());
                    }
                }

                // Reached when neither a nesting row nor a nesting table exists, or when the load
                // returned null.
                if (_dtPceUsiOtherCorrespo == null) throw new InvalidOperationException();

                return _dtPceUsiOtherCorrespo;
            }
            set
            {
                _dtPceUsiOtherCorrespo = value;
            }
        }

        /// <summary>
        /// Same source as DtPceUsiOtherCorrespo, but with neither a nesting row nor a nesting table
        /// it returns null instead of throwing.
        /// </summary>
        public Dictionary<int, HashSet<int>> Parttool
        {
            get
            {
                if (_parttool == null)
                {
                    if (_nestingRow != null)
                    {
                        _parttool = Nestdet_Factory.GetParttoolForMef(_nestingRow.MEF_ID.ToInt32());
                    }
                    else if (_nestingTable != null)
                    {
                        _parttool = Nestdet_Factory.GetParttoolForMef(_nestingTable[0]["MEF_ID"].ToInt32());
                    }
                }

                return _parttool;
            }
        }

        /// <summary>
        /// Setting the same value does nothing; a different value rebuilds every bar through
        /// BuildTable.
        /// </summary>
        public override string Filter
        {
            get => _filter;
            set
            {
                if (_filter != value)
                {
                    // Events are off during the rebuild, so its many removals and inserts raise no
                    // ListChanged of their own.
                    RaiseListChangedEvents = false;
                    _filter = value;
                    BuildTable();
                    RaiseListChangedEvents = true;
                }
            }
        }

        public bool NeedTestBarIdt { get => _needTestBarIdt; set => _needTestBarIdt = value; }

        public bool GeneratePacket { get => _generatePacket; set => _generatePacket = value; }

        public Tooling_Table ToolingCodTable { get => _toolingCodTable; set => _toolingCodTable = value; }

        public DataTable DtFabdetGuid { get => _dtFabdetGuid; set => _dtFabdetGuid = value; }

        public DataTable DtPartOKForPacket { get => _dtPartOKForPacket; set => _dtPartOKForPacket = value; }

        public ProfileEquality_Table ProfileEqualityTable { get => _profileEqualityTable; }
        /// <summary>
        /// True only for a non-null, non-empty BAR_ID filter.
        /// </summary>
        public bool PartialLoad { get => (_filterBarId != null) && (_filterBarId.Count > 0);}
        /// <summary>
        /// Written into NST_TYP of the stock rows made by CreateCutToLength; CreateBarInTwo writes
        /// 0 instead.
        /// </summary>
        public StockType DefaultStockType { get; set; }
        #endregion Properties


        #region Methods

        /// <summary>
        /// Faire dispose pour retirer event
        /// </summary>
        protected override void RemoveItem(int index)
        {
            // base.RemoveItem runs only for a row that already reports IsDisposing. For any other
            // row this call detaches the handler and disposes the row without removing it itself.
            OptimizeCuttingViewRow row = this[index];

            if (row.IsDisposing)
            {
                base.RemoveItem(index);
            }
            else
            {
                if (row is OptimizeCutting ocRow)
                {
                    // The handler is detached before disposal so the row does not keep raising
                    // NestDorrevikRowChanged.
                    ocRow.NestDorrevikRowChanged -= _ocRow_NestDorrevikRowChanged;
                }

                row.Dispose();
            }

            row = null;
        }

        protected override void ClearItems()
        {
            // Walks from the end so the indices still to be visited stay valid if disposing a row
            // takes it out of this list.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                this[i].Dispose();
            }

            base.ClearItems();
        }

        /// <summary>
        /// The requested property and direction are ignored; children are always sorted by ITM_ORD
        /// ascending.
        /// </summary>
        protected override void SortSubItem(OptimizeCutting item, PropertyDescriptor prop, ListSortDirection direction)
        {
            SortSubItem(item);
        }

        /// <summary>
        /// Called by CreateCutToLength and CreateBarInTwo before they fill the stock row that a
        /// handler puts into the args.
        /// </summary>
        protected virtual void OnAddCutToLengthDorrevikRow(AddNestDorrevikRowEventArgs args)
        {
            if (AddNestDorrevikRow != null)
            {
                AddNestDorrevikRow(this, args);
            }
        }

        /// <summary>
        /// Internal so that other classes of this assembly can raise DeleteNestDorrevikRow for this
        /// table.
        /// </summary>
        internal virtual void OnDeleteCutToLengthDorrevikRow(DeleteNestDorrevikRowEventArgs args)
        {
            if (DeleteNestDorrevikRow != null)
            {
                DeleteNestDorrevikRow(this, args);
            }
        }

        private void _ocRow_NestDorrevikRowChanged(object source, NestDorrevikRowChangedEventArgs e)
        {
            // Events from any source other than an OptimizeCutting are dropped.
            if (source is OptimizeCutting optimizeCutting)
            {
                _RaiseOptimizeCuttingNestDorrevikRowChanged(optimizeCutting, e);
            }
        }

        private void _RaiseOptimizeCuttingNestDorrevikRowChanged(OptimizeCutting optimizeCutting,
            NestDorrevikRowChangedEventArgs e)
        {
            if (OptimizeCuttingNestDorrevikRowChanged != null)
            {
                // The bar is passed along with the old and new values, so listeners know which
                // bar's stock row changed.
                OptimizeCuttingNestDorrevikRowChanged(this,
                    new OptimizeCuttingNestDorrevikRowChangedEventArgs(optimizeCutting, e.OldValue, e.NewValue));
            }
        }

        private void _RaiseNewNestBarRow(NestBar_Row newRow, NestBar_Row baseRow)
        {
            if (NewNestBarRow != null)
            {
                // newRow is the temporary copy and baseRow the bar it was copied from.
                NewNestBarRow(this, new NewNestBarRowEventArgs(newRow, baseRow));
            }
        }

        /// <summary>
        /// Finds the pair whose temporary row is this exact object (reference equality), returning
        /// the first match or null.
        /// </summary>
        private NewNestBar _GetNewBarWithNestingRow(NestBar_Row nestBarRow)
        {
            NewNestBar outputRow = null;
            foreach (var item in _newBarList)
            {
                if (item.NewNestBarRow == nestBarRow)
                {
                    outputRow = item;
                    break;
                }
            }

            return outputRow;
        }

        /// <summary>
        /// Stores the tables, builds or checks the shared DataSet and loads the bars; nest bar,
        /// stock, item and detail tables must end up in one DataSet or an ArgumentException is
        /// thrown.
        /// </summary>
        private void InitOptimizeCuttingViewTable(NestBar_Table nestBarTable, Neststk_Table neststkTable,
            NestItem_Table nestItemTable, Nestdet_Table nestdetTable, WSPARAM_Table wsParamTable,
            Profile_Table profileTable, Material_Table materialTable, Treatment_Table treatmentTable,
            Ws_Table wsTable, WsCutParamset_Table wsCutParamsetTable, WsHoleParamset_Table wsHoleParamsetTable)
        {
            _optimizeCuttingList = new BindingList<OptimizeCutting>();

            _nestBarTable = nestBarTable;
            _neststkTable = neststkTable;
            _wsParamTable = wsParamTable;
            _profileTable = profileTable;
            _materialTable = materialTable;
            _treatmentTable = treatmentTable;
            _wsTable = wsTable;
            _wsCutParamsetTable = wsCutParamsetTable;
            _wsHoleParamsetTable = wsHoleParamsetTable;
            // Enables adding, removing and editing rows through the binding list.
            AllowNew = true;
            AllowRemove = true;
            AllowEdit = true;

            // Subscribed before BuildTable so that the bars it adds reach _optimizeCuttingList.
            ListChanged += _optimizeCuttingViewList_ListChanged;

            // A new DataSet is created only when none of the nest bar, stock, item and detail
            // tables (nor a given bar tool table) belongs to a DataSet yet. If only some of them
            // do, nothing is created and the checks below throw.
            if (_nestBarTable.GetTable().DataSet == null)
            {
                if (_neststkTable.GetTable().DataSet == null)
                {
                    if (nestItemTable.GetTable().DataSet == null)
                    {
                        if (nestdetTable.GetTable().DataSet == null)
                        {
                            if (_nestbarToolTable == null || _nestbarToolTable.GetTable().DataSet == null)
                            {
                                CreateDataSetForOptimizeCuttingViewTable(nestBarTable, nestdetTable, nestItemTable,
                                    _neststkTable, _nestbarToolTable);
                            }
                        }
                    }
                }
            }

            // All four checks throw the same ArgumentException message, so the message does not
            // tell which table failed.
            if (_nestBarTable.GetTable().DataSet == null)
                throw new ArgumentException("optimizeCuttingDataSet");

            _optimizeCuttingDataSet = _nestBarTable.GetTable().DataSet;

            // The stock table is compared with the table given as argument, which at this point is
            // also _neststkTable.
            if (_optimizeCuttingDataSet != neststkTable.GetTable().DataSet)
                throw new ArgumentException("optimizeCuttingDataSet");

            _nestItemTable = nestItemTable;
            // The sub-bar lookups select on BAR_IDS, so an index is added if it is missing.
            if (_nestItemTable.GetIndex(new[] { "BAR_IDS" }) == null)
            {
                _nestItemTable.AddIndex(new[] { "BAR_IDS" });
            }

            if (_optimizeCuttingDataSet != _nestItemTable.GetTable().DataSet)
                throw new ArgumentException("optimizeCuttingDataSet");

            _nestDetTable = nestdetTable;
            if (_optimizeCuttingDataSet != _nestDetTable.GetTable().DataSet)
                throw new ArgumentException("optimizeCuttingDataSet");

            // The DataSet and the BAR_IDS index exist by now, which the sub-bar lookups made while
            // building bars rely on.
            BuildTable();

            // Read after BuildTable, so it reports the nest bar table's query after the load.
            DebugQuery = _nestBarTable.DebugQuery;
        }

        private void _optimizeCuttingViewList_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only OptimizeCutting rows are mirrored; other row types added to the list are not.
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                if (this[e.NewIndex] is OptimizeCutting optimizeCutting)
                {
                    _optimizeCuttingList.Add(optimizeCutting);
                }
            }

            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // The deleted row is no longer at any index here, so the base class's RemovedItem
                // is used to find it.
                if (RemovedItem is OptimizeCutting optimizeCutting)
                {
                    _optimizeCuttingList.Remove(optimizeCutting);
                }
            }

            if (e.ListChangedType == ListChangedType.Reset)
            {
                // A Reset rebuilds the mirror from the list order, which brings it back in step
                // after changes made while events were off.
                _optimizeCuttingList.Clear();
                OptimizeCutting oc;
                for (int i = 0; i < this.Count; i++)
                {
                    oc = this[i] as OptimizeCutting;
                    if (oc is OptimizeCutting)
                    {
                        _optimizeCuttingList.Add(oc);
                    }
                }
            }
        }

        /// <summary>
        /// Only NES_TYP changes matter; other properties of the nesting row are ignored.
        /// </summary>
        private void _nestingRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NES_TYP")
            {
                SetNestType();
            }
        }

        /// <summary>
        /// Compares the trimmed text of NES_TYP; only the exact texts BarSteel and Cutting are
        /// recognised, and any other text, a number included, gives None.
        /// </summary>
        private void SetNestType()
        {
            if (_nestingRow.NES_TYP.ToString().Trim() == "BarSteel")
            {
                _nestingType = NestingType.BarSteel;
            }
            else if (_nestingRow.NES_TYP.ToString().Trim() == "Cutting")
            {
                _nestingType = NestingType.Cutting;
            }
            else
            {
                _nestingType = NestingType.None;
            }
        }

        /// <summary>
        /// Returns a view of the monitor rows for the bar, or null when the table has no monitor
        /// table.
        /// </summary>
        private View<Processing_Monitor_Row> GetMonitorRow(int barId)
        {
            if (_nestBarMonitorTable != null)
            {
                return _nestBarMonitorTable.GetView(
                    string.Format("BAR_ID = {0}",
                        barId));
            }

            return null;
        }

        /// <summary>
        /// True when at least one processing row of the bar has a non-null HAN_ID; false when there
        /// is no processing table.
        /// </summary>
        private bool IsRowWithNonConformity(int barId)
        {
            if (_processingTable != null)
            {
                return _processingTable.GetView(string.Format("BAR_ID = {0}",
                    barId)).Where(item => item.HAN_ID != DBNull.Value).FirstOrDefault() != null;
            }

            return false;
        }

        /// <summary>
        /// Sums PCS_TIM over the processing rows of the bar, counting a null time as 0; for example
        /// rows of 12.5 and 7 give 19.5, and no rows give 0.
        /// </summary>
        private double GetBarTime(int barId)
        {
            double nb = 0;

            if (_processingTable != null)
            {
                var ds = _processingTable.SelectDataRows(string.Format("BAR_ID = {0}",
                    barId));

                for (int i = 0; i < ds.Length; i++)
                {
                    Processing_Row pr = ds[i].ToSpRow<Processing_Row>();
                    nb += pr.PCS_TIM.ToDouble(0);
                }
            }

            return nb;
        }

        /// <summary>
        /// Turns the nest item rows of one bar into children of parent. An item row with no part
        /// but with a BAR_IDS is a sub-bar: it is recorded and its own items are read into the same
        /// parent and list, so the parts of sub-bars are flattened into the outer bar.
        /// </summary>
        private void AddNewOptimizeCuttingItems(int barId, OptimizeCutting parent,
            LinearNestingList<OptimizeCuttingItem> linearNestingList, ref int order)
        {
            NestItem_Row nestItemRow;
            OptimizeCuttingItem tempOptCutItem = null;
            DataRow[] dataRows = NestItemTable.SelectDataRows("BAR_ID = " + barId);
            // Largest NED_QTY first, then the smaller absolute ITM_QTY; for example NED_QTY 5
            // comes before 3, and among equal NED_QTY an ITM_QTY of -1 comes before 2.
            foreach (DataRow dataRow in dataRows.OrderByDescending(r => r["NED_QTY"].ToInt32(0))
                         .ThenBy(r => Math.Abs(r["ITM_QTY"].ToInt32(0))).ToArray())
            {
                nestItemRow = (NestItem_Row)((SP_DataRow)dataRow).Row;

                // Ligne sans pièce : on ajoute seulement la sous barre éventuelle.
                if (nestItemRow.NED_ID == DBNull.Value)
                {
                    // An item row with neither a part nor a sub-bar adds nothing.
                    if (nestItemRow.BAR_IDS != DBNull.Value)
                    {
                        parent.SousBarreItem.Add(nestItemRow);
                        // Recurses with the same order counter, so flanged parts of a sub-bar
                        // continue the run of flanged parts at the head of the list.
                        AddNewOptimizeCuttingItems(nestItemRow.BAR_IDS.ToInt32(0), parent, linearNestingList, ref order);
                    }

                    continue;
                }

                tempOptCutItem = new OptimizeCuttingItem(this, parent, nestItemRow, _isPniOrigin);
                // Parts without a flange go to the end; flanged parts are inserted at order, which
                // then moves forward. For items A (none), B (flange), C (flange), D (none) the
                // list ends up B, C, A, D.
                if (tempOptCutItem.Flange == default(Flange))
                {
                    linearNestingList.Add(tempOptCutItem);
                }
                else
                {
                    linearNestingList.Insert(order, tempOptCutItem);
                    order++;
                }
            }
        }

        /// <summary>
        /// Retourne le type de nesting de la barre.
        /// </summary>
        /// <param name="barRow">Barre dont on cherche le type.</param>
        /// <returns>Le type de nesting de la barre.</returns>
        private NestingType GetBarNestingType(NestBar_Row barRow)
        {
            // The table-wide type wins unless it is None; then the bar's own nesting row, found by
            // NES_ID in the nesting table, decides.
            NestingType nestingType = NestingType;

            if (nestingType == NestingType.None)
            {
                if (_nestingTable != null)
                {
                    var row = _nestingTable.FindPrimaryKey(barRow.NES_ID);

                    if (row != null)
                    {
                        // Here NES_TYP is read as an integer and cast to NestingType, while
                        // SetNestType reads it as text. A missing nesting table or row leaves
                        // None.
                        nestingType = (NestingType)row.NES_TYP.ToInt32(0);
                    }
                }
            }

            return nestingType;
        }

        /// <summary>
        /// Returns a new BAR_IDT one above the last one handed out. On the first call after a reset
        /// it is seeded from the largest BAR_IDT in the nest bar table, or from 0 when the table is
        /// empty.
        /// </summary>
        private int GetNextIdt()
        {
            DataRow[] drs;

            if (_nestBarIdt == -1)
            {
                if (_nestBarTable.Count > 0)
                {
                    // On prend l'idt le plus grand
                    drs = _nestBarTable.SelectDataRows(string.Empty, "BAR_IDT");
                    // Takes the last row of the selection sorted on BAR_IDT; with a largest
                    // BAR_IDT of 7 the calls return 8, then 9.
                    _nestBarIdt = drs[drs.Length - 1]["BAR_IDT"].ToInt32(0);
                }
                else
                {
                    _nestBarIdt = 0;
                }
            }

            _nestBarIdt++;
            return _nestBarIdt;
        }

        /// <summary>
        /// Returns the hole tooling parameters for a WS_ID, reading them from WsParamTable on the
        /// first request and serving the cached object after that.
        /// </summary>
        public Nestdet.HoleToolParam GetHoleToolParam(int wsId)
        {
            if (_toolingByWsId == null)
            {
                _toolingByWsId = new Dictionary<int, Nestdet.HoleToolParam>();
            }

            Nestdet.HoleToolParam holeTool = null;
            if (_toolingByWsId.ContainsKey(wsId))
            {
                holeTool = _toolingByWsId[wsId];
            }
            else
            {
                holeTool = new HoleToolParam();
                holeTool.MaxThicknessPunchingParam = WsParamTable.GetParameterValue(wsId, WsParam_Factory.ParamName.HoleToolingMaxPunchingSheetThickness, WsParamType.Numeric).ToDouble(0);
                holeTool.SlotProcessParam = (SlotProcess)(int)WsParamTable.GetParameterValue(wsId, WsParam_Factory.ParamName.HoleToolingOblongProcessing, WsParamType.Numeric).ToDouble(0);
                holeTool.MinDiamPunchingParam = WsParamTable.GetParameterValue(wsId, WsParam_Factory.ParamName.HoleToolingMinPunchingDiameter, WsParamType.Numeric).ToDouble(0);
                holeTool.MaxDiamPunchingParam = WsParamTable.GetParameterValue(wsId, WsParam_Factory.ParamName.HoleToolingMaxPunchingDiameter, WsParamType.Numeric).ToDouble(0);
                holeTool.RoughnessParam = WsParamTable.GetParameterValue(wsId, WsParam_Factory.ParamName.HoleToolingMaxRoughness, WsParamType.Numeric).ToDouble(0);
                holeTool.MinDiamOxycuttingParam = WsParamTable.GetParameterValue(wsId, WsParam_Factory.ParamName.HoleToolingMinOxycuttingDiameter, WsParamType.Numeric).ToDouble(0);
                holeTool.SlotProcessNibbleParam = (SlotProcessNibble)(int)WsParamTable.GetParameterValue(wsId, WsParam_Factory.ParamName.HoleToolingOblongProcessingNibble, WsParamType.Numeric).ToDouble(0);
                holeTool.UndefinedHoleToolingParam = (UndefinedHoleTooling)WsParamTable.GetParameterValue(wsId, WsParam_Factory.ParamName.HoleToolingDefaultProcessingParam, WsParamType.Numeric).ToInt32(0);
                // Cached until WsParamTable is replaced, so later changes inside the same
                // parameter table are not picked up.
                _toolingByWsId.Add(wsId, holeTool);
            }

            return holeTool;
        }

        /// <summary>
        /// Sorts the bar's three child lists by ITM_ORD ascending. A bar in the est_non_compilee
        /// state is marked est_compilee while sorting and set back afterwards; a bar in any other
        /// state is sorted without touching Expand or list events.
        /// </summary>
        public void SortSubItem(OptimizeCutting item)
        {
            bool tmp = false;
            bool sortChild = false;
            // Expand is compared as trimmed text with the flag names, not as an enum value.
            if (item.Expand.ToString().Trim() != row_flagEtat.est_compilee.ToString().Trim())
            {
                if (item.Expand.ToString().Trim() == row_flagEtat.est_non_compilee.ToString().Trim())
                {
                    if (RaiseListChangedEvents)
                    {
                        RaiseListChangedEvents = false;
                        tmp = true;
                    }

                    sortChild = true;
                    item.Expand = row_flagEtat.est_compilee.ToString();
                }
            }

            PropertyDescriptor prop;
            prop = TypeDescriptor.GetProperties(typeof(OptimizeCuttingItem))["ITM_ORD"];
            // The main children and the upper and lower flange children are sorted apart from each
            // other.
            item.ChildRows.Sort(prop, ListSortDirection.Ascending);
            item.ChildRowsAileSup.Sort(prop, ListSortDirection.Ascending);
            item.ChildRowsAileInf.Sort(prop, ListSortDirection.Ascending);

            // A Reset is raised only when this call turned events off itself; if the caller had
            // them off already, the caller stays responsible for notifying.
            if (sortChild)
            {
                item.Expand = row_flagEtat.est_non_compilee.ToString();
                if (tmp)
                {
                    RaiseListChangedEvents = true;
                    OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
                }
            }
        }

        /// <summary>
        /// Reloads every bar from the nest bar table. Bars with a BAR_GUID come first, sorted by
        /// it, then bars without one in selection order. Runs between BeginProcess and EndProcess.
        /// </summary>
        public void BuildTable()
        {
            BeginProcess();
            _nestBarIdt = -1;
            // Existing bars are disposed with DeleteBaseRowOnDispose false, so the rebuild starts
            // from an empty list while the nest bar rows stay in their table.
            ClearWithoutBaseEffect();
            // The current Filter applies; the BAR_ID filter and the NST_ID test follow in the
            // loop.
            DataRow[] drs = _nestBarTable.SelectDataRows(_filter);
            List<NestBar_Row> cncBgBarRowList = new List<NestBar_Row>();
            foreach (DataRow dataRow in drs)
            {
                NestBar_Row nestBarRow = dataRow.ToSpRow<NestBar_Row>();
                // A nest bar without a stock row is not shown.
                if (nestBarRow.NST_ID == DBNull.Value)
                {
                    continue;
                }

                // With no BAR_ID filter every bar passes this test.
                if ((_filterBarId != null) && !_filterBarId.Contains(nestBarRow.BAR_ID.ToInt32(0)))
                {
                    continue;
                }

                cncBgBarRowList.Add(nestBarRow);
            }

            // On range la liste des barres suivant le BAR_GUID (avec les vides à la fin)
            IEnumerable<NestBar_Row> queryNotNull = cncBgBarRowList.Where(oc => !string.IsNullOrWhiteSpace(oc.BAR_GUID.ToStringValue()));
            IEnumerable<NestBar_Row> queryNull = cncBgBarRowList.Where(oc => string.IsNullOrWhiteSpace(oc.BAR_GUID.ToStringValue()));

            // Bars sharing a BAR_GUID form a pallet: the first keeps its BAR_IDX and the next ones
            // get 1, 2, and so on. For GUIDs g1, g1, g1, g2 the indices written are none, 1, 2,
            // none.
            if (queryNotNull.Any())
            {
                string guidTemp = null;
                int idxBarPalFinal = 0;
                foreach (NestBar_Row nestBarRow in queryNotNull.OrderBy(oc => oc.BAR_GUID))
                {
                    OptimizeCutting newOc = AddNewOptimizeCutting(nestBarRow, false);
                    // Gestion des produits qui forment des palettes : même guid, on incrémente le numéro, sinon on repart à zéro
                    if (!string.IsNullOrWhiteSpace(newOc.BAR_GUID.ToStringValue()))
                    {
                        // Sorting by BAR_GUID makes equal GUIDs adjacent, which this one-step
                        // comparison with the previous GUID relies on.
                        if (newOc.BAR_GUID.ToStringValue() == guidTemp)
                        {
                            idxBarPalFinal++;
                            newOc.BAR_IDX = idxBarPalFinal;
                        }
                        else
                        {
                            // A new GUID restarts the count, and the first bar of each group is
                            // not given a BAR_IDX.
                            idxBarPalFinal = 0;
                        }

                        guidTemp = newOc.BAR_GUID.ToString();
                    }
                }
            }

            // Bars without a GUID get no pallet numbering.
            if (queryNull.Any())
            {
                foreach (NestBar_Row nestBarRow in queryNull)
                {
                    AddNewOptimizeCutting(nestBarRow, false);
                }
            }

            EndProcess();
        }

        /// <summary>
        /// Creates a nest bar row from a stock row and wraps it in a new bar. A real row must pass
        /// CanUseNestDorrevikRow and uses one unit of stock; a virtualRow skips that check and the
        /// use. Any other stock row throws an Exception whose message lists its quantities and
        /// lock.
        /// </summary>
        public OptimizeCutting AddNewOptimizeCutting(Neststk_Row nestDorrevikRow, bool virtualRow = false,
           bool suspendComputing = false, bool cutToLength = false)
        {
            // vérifier se le stock est utilisable
            if ((virtualRow) || (CanUseNestDorrevikRow(nestDorrevikRow)))
            {
                // Created against the nest bar DataTable; profile, stock, material, treatment and
                // nesting ids are copied from the stock row.
                NestBar_Row nestBarRow = new NestBar_Row((DataTable)NestBarTable.GetTable());

                nestBarRow.PRF_ID = nestDorrevikRow.PRF_ID;
                nestBarRow.NST_ID = nestDorrevikRow.NST_ID;
                nestBarRow.MAT_ID = nestDorrevikRow.MAT_ID;
                nestBarRow.TRT_ID = nestDorrevikRow.TRT_ID;
                nestBarRow.NES_ID = nestDorrevikRow.NES_ID;

                // With no nesting row, the nesting row is looked up in NestingTable by the stock
                // row's NES_ID.
                if (_nestingRow != null)
                {
                    nestBarRow.BAR_REV = _nestingRow.NES_NB_REV;
                }
                else
                {
                    nestBarRow.BAR_REV = NestingTable.FindPrimaryKey(nestDorrevikRow.NES_ID).NES_NB_REV;
                }

                nestBarRow.BAR_IDT = GetNextIdt();

                // Bar steel only: the bar's cut-to-length setting NST_CTL sets BAR_CHU.
                if ((NestingType == NestingType.BarSteel) || ((NestingType == NestingType.None) && (GetBarNestingType(nestBarRow) == NestingType.BarSteel)))
                {
                    if (nestDorrevikRow.NST_CTL.ToInt32(0) == 0)
                    {
                        nestBarRow.BAR_CHU = nestDorrevikRow.NST_LEN;
                    }
                    else
                    {
                        if (nestDorrevikRow.NST_CTL.ToInt32(0) > 0)
                        {
                            nestBarRow.BAR_CHU = 0;
                        }
                        else
                        {
                            // A negative NST_CTL is not a known setting and stops the creation.
                            throw new InvalidOperationException();
                        }
                    }
                }

                // The nest bar row is in its table from here on, before any check on the new bar
                // can fail.
                NestBarTable.NewRow(nestBarRow);

                // Read only after NewRow, so the monitor, non-conformity and time lookups use the
                // id the row has in its table.
                int barId = nestBarRow.BAR_ID.ToInt32(0);
                OptimizeCutting optimizeCutting = new OptimizeCutting(this, nestBarRow, GetMonitorRow(barId),
                    IsRowWithNonConformity(barId), null, suspendComputing, cutToLength);
                optimizeCutting.NestDorrevikRowChanged += _ocRow_NestDorrevikRowChanged;

                // Cas où on crée une barre virtuel pour afficher les usinages des parts déjà préparés, j'ai besoin de la barre, 
                // mais je ne veux pas enlever du stock
                if (!virtualRow)
                {
                    // Each bar built from stock takes one unit of it. CanUseNestDorrevikRow compares
                    // this count with NST_QTY.
                    nestDorrevikRow.NST_USED_QTY = nestDorrevikRow.NST_USED_QTY.ToInt32(0) + 1;

                    // Also counts a use of the linked plate offcut, only when the scrap option is
                    // on, the table-wide type is BarSteel, offcuts are loaded and the stock row
                    // has a positive PLO_ID. The offcut count never goes past PLO_QTY.
                    if (Param.NstScrapOptionsManagement)
                    {
                        if (NestingType == NestingType.BarSteel)
                        {
                            if (_plateOffcutTable != null)
                            {
                                if (nestDorrevikRow.PLO_ID.ToInt32(0) > 0)
                                {
                                    var currentPlateOffcut = _plateOffcutTable.FirstOrDefault(p => p.PLO_ID.ToInt32(0) == nestDorrevikRow.PLO_ID.ToInt32(0));
                                    if (currentPlateOffcut != null)
                                    {
                                        // Only the first offcut with that PLO_ID is counted.
                                        if (currentPlateOffcut.PLO_USED_QTY.ToInt32(0) < currentPlateOffcut.PLO_QTY.ToInt32(0))
                                        {
                                            currentPlateOffcut.PLO_USED_QTY = currentPlateOffcut.PLO_USED_QTY.ToInt32(0) + 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The bar starts with no parts; callers add them with AddPart afterwards.
                optimizeCutting.ChildRows = new LinearNestingList<OptimizeCuttingItem>(optimizeCutting);

                optimizeCutting.InitRibMax();
                optimizeCutting.BarTime = GetBarTime(barId);
                // A virtual bar is flagged with TestWs.
                optimizeCutting.TestWs = virtualRow;

                // Add goes through the list's public path, so the mirror picks the bar up while
                // events are raised.
                this.Add(optimizeCutting);

                // Set after the bar is in the list; CreateCutToLength and the cut-to-length stock
                // path pass true here.
                if (cutToLength)
                {
                    optimizeCutting.NestBarRow.BAR_CTL = 1;
                }

                return optimizeCutting;
            }
            else
            {
                // The message gives NST_USED_QTY, NST_QTY and NST_LCK, the three values
                // CanUseNestDorrevikRow tested.
                string msg = string.Format("{0} : \r\nNST_USED_QTY = {1}\r\n" +
                                                            "NST_QTY = {2}\r\n" +
                                                            "NST_LCK = {3}\r\n{4}",
                                                            Traduction.TradWord("STOCK mal configuré"),
                                                            nestDorrevikRow.NST_USED_QTY,
                                                            nestDorrevikRow.NST_QTY,
                                                            nestDorrevikRow.NST_LCK,
                                                            nestDorrevikRow.ToString());

                // The extra hint is added only for users with the IsUserSelbeRel flag and a
                // nesting row whose NES_TYP is 2.
                if (CurrentUser.IsUserSelbeRel)
                {
                    if (_nestingRow != null)
                    {
                        if (_nestingRow.NES_TYP.ToInt32(0) == 2)
                        {
                            msg += "\r\nNest empty or already done. Please delete it.";
                        }
                    }
                }

                throw new Exception(msg);
            }

        }

        // En cut to length, on découpe l'extrémité d'une barre pour prépercer la pièce pour ne pas avoir de perte lors du foration.
        // Chute en fin de bar, personne n'utilise car le stock a pas besoin d'être réapprovisionner.
        public void AddCutToLength(Nestdet_Row nestDetRow)
        {
            // Pieces still to place are NED_QTY minus QTY_USE; nothing happens when that is zero
            // or less. Existing stock is tried first, then new stock rows cover the rest. For
            // example 10 minus 2 leaves 8; if stock covers 5, then 3 are left for new rows.
            int autoCut = nestDetRow.NED_QTY.ToInt32(0) - nestDetRow.QTY_USE.ToInt32(0);
            if (autoCut > 0)
            {
                // When the workstation parameter is off or missing, holeToolOk is false.
                bool holeToolOk = WsParamTable.GetParameterValue(
                    nestDetRow.WS_ID.ToInt32(0),
                    WsParam_Factory.ParamName.HoleToolingCutToLengthActivation,
                    WsParamType.Numeric).ToBoolean(false);

                bool groupe = false;

                if (DtFabdetGuid != null)
                {
                    if (DtFabdetGuid.Rows.Count > 0)
                    {
                        // The part counts as grouped when DtFabdetGuid holds at least one row with
                        // its PCE_ID.
                        groupe = DtFabdetGuid.Select("PCE_ID = " + nestDetRow.PCE_ID) != null && DtFabdetGuid.Select("PCE_ID = " + nestDetRow.PCE_ID).Length > 0;
                    }
                }

                // holeToolOk is passed as cncUni, which asks CreateCutToLenthWithCurrentStock for
                // one bar per piece.
                autoCut -= CreateCutToLenthWithCurrentStock(nestDetRow, autoCut, holeToolOk);

                if (autoCut > 0)
                {
                    // With the workstation option or a grouped part, each remaining piece gets its
                    // own stock row and bar; otherwise one stock row and bar carry all of them,
                    // for example 3 single bars against one bar of quantity 3.
                    if (holeToolOk || groupe)
                    {
                        for (int i = 0; i < autoCut; i++)
                        {
                            CreateCutToLength(nestDetRow, 1);
                        }
                    }
                    else
                    {
                        CreateCutToLength(nestDetRow, autoCut);
                    }
                }
            }
        }

        public void AddBarInTwo(Nestdet_Row nestDetRow)
        {
            // Same flow as AddCutToLength, except each bar holds two pieces: stock of twice the
            // part length is tried first, then new stock rows of twice the length cover the rest.
            int autoCut = nestDetRow.NED_QTY.ToInt32(0) - nestDetRow.QTY_USE.ToInt32(0);
            if (autoCut > 0)
            {
                // A separate workstation parameter from the cut-to-length one switches this mode.
                bool holeToolOk = WsParamTable.GetParameterValue(
                    nestDetRow.WS_ID.ToInt32(0),
                    WsParam_Factory.ParamName.HoleToolingBarInTwoActivation,
                    WsParamType.Numeric).ToBoolean(false);

                bool groupe = false;

                if (DtFabdetGuid != null)
                {
                    if (DtFabdetGuid.Rows.Count > 0)
                    {
                        groupe = DtFabdetGuid.Select("PCE_ID = " + nestDetRow.PCE_ID).Length != 0;
                    }
                }

                // The stock pass returns a count of pieces, two for each bar it used.
                autoCut -= CreateBarInTwoWithCurrentStock(nestDetRow, autoCut, holeToolOk);

                if (autoCut > 0)
                {
                    if (holeToolOk || groupe)
                    {
                        // Integer division: a remainder of 5 makes two calls of 2 pieces, which
                        // cover 4.
                        for (int i = 0; i < autoCut / 2; i++)
                        {
                            CreateBarInTwo(nestDetRow, 2);
                        }
                    }
                    else
                    {
                        // CreateBarInTwo turns this piece count into NST_QTY and BAR_QTY of count
                        // / 2 bars.
                        CreateBarInTwo(nestDetRow, autoCut);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps an existing nest bar row, as used by BuildTable. It reads the bar's items, sets up
        /// sub-bars, applies the macro milling scrap delta, sets the bar time and puts the bar at
        /// the end of the list. Stock counts are not changed.
        /// </summary>
        public OptimizeCutting AddNewOptimizeCutting(NestBar_Row nestBarRow, bool suspendComputing = false)
        {
            int barId = nestBarRow.BAR_ID.ToInt32(0);

            // Measures loading time for the information log line written at the end.
            Stopwatch sp = new Stopwatch();
            sp.Start();

            OptimizeCutting optimizeCutting = new OptimizeCutting(this, nestBarRow, GetMonitorRow(barId),
                IsRowWithNonConformity(barId), null, suspendComputing);
            optimizeCutting.NestDorrevikRowChanged += _ocRow_NestDorrevikRowChanged;

            LinearNestingList<OptimizeCuttingItem> linearNestingList =
                new LinearNestingList<OptimizeCuttingItem>(optimizeCutting);

            // order counts the flanged parts placed at the head of the list.
            int order = 0;
            AddNewOptimizeCuttingItems(barId, optimizeCutting, linearNestingList, ref order);

            // Computing is turned back on before the children are assigned and InitSousBarre runs.
            optimizeCutting.SuspendComputing = false;
            optimizeCutting.ChildRows = linearNestingList;
            optimizeCutting.InitSousBarre();

            // The macro milling adjustment needs parameters, at least one child, a positive
            // DistMacroMilling and the default Tec.
            if (optimizeCutting.LinearNestingParameters != null)
            {
                if ((optimizeCutting.ChildRows.Count > 0) && (optimizeCutting.LinearNestingParameters.DistMacroMilling.ToDouble(0) > 0))
                {
                    LinearNestingBreakTooling backBreak;
                    if (optimizeCutting.LinearNestingParameters.Tec == default(LinearNestingTec))
                    {
                        // Only the last child's back break counts, which is the last part without
                        // a flange whenever the bar has one.
                        backBreak = optimizeCutting.ChildRows[optimizeCutting.ChildRows.Count - 1].NestDetRow.BackBreak;
                        if (optimizeCutting.LinearNestingParameters.DistMacroMilling > optimizeCutting.LinearNestingParameters.Sc)
                        {
                            if (backBreak.Type == PartBreakType.MacroMilling)
                            {
                                // For DistMacroMilling 30, Sc 10 and Sl 5 with Asl false, DeltaSc
                                // is 30 - 10 + 5 = 25; with Asl true it is 20.
                                optimizeCutting.LinearNestingParameters.DeltaSc = optimizeCutting.LinearNestingParameters.DistMacroMilling - optimizeCutting.LinearNestingParameters.Sc;

                                if (optimizeCutting.LinearNestingParameters.Asl == false)
                                {
                                    optimizeCutting.LinearNestingParameters.DeltaSc = optimizeCutting.LinearNestingParameters.DeltaSc + optimizeCutting.LinearNestingParameters.Sl;
                                }

                                optimizeCutting.RefreshScrap();
                            }
                        }
                    }
                }
            }

            optimizeCutting.BarTime = GetBarTime(barId);

            optimizeCutting.UpdateTolCodList();

            // base.InsertItem at the end of the list.
            base.InsertItem(this.Count, optimizeCutting);

            sp.Stop();
            Log.WriteLog(LogEventType.Information, "OptimizeCutting loading time (ms) : " + sp.ElapsedMilliseconds.ToString(), "", "");

            return optimizeCutting;
        }

        /// <summary>
        /// Ajoute un OptimizeCutting à la liste compiler des OC.
        /// </summary>
        /// <param name="trimCut">Chute de paquet à ajouter.</param>
        internal void AddOptimizeTrimCut(OptimizeCutting trimCut)
        {
            // A bar already in the list is not added twice.
            if (_newClearOptimizeCutingList.Contains(trimCut) == false)
                _newClearOptimizeCutingList.Add(trimCut);
        }

        /// <summary>
        /// Retire un OptimizeCutting en tant que chute de packet de la liste compiler.
        /// </summary>
        /// <param name="trimCut">Chute de paquet à retirer.</param>
        internal void RemoveOptimizeTrimCut(OptimizeCutting trimCut)
        {
            // Removing a bar that is not in the list does nothing.
            if (_newClearOptimizeCutingList.Contains(trimCut) == true)
                _newClearOptimizeCutingList.Remove(trimCut);
        }

        /// <summary>
        /// Makes a new stock row of one part length through the AddNestDorrevikRow event, makes a
        /// cut-to-length bar from it and places the part on it. neststkRow, when given, provides
        /// the location and storage to copy.
        /// </summary>
        public OptimizeCutting CreateCutToLength(Nestdet_Row nestDetRow, int qty, Neststk_Row neststkRow = null)
        {
            // Handlers fill the args with a new stock row; the code below only fills its columns.
            AddNestDorrevikRowEventArgs addNestDorrevikRowEventArgs = new AddNestDorrevikRowEventArgs();
            OnAddCutToLengthDorrevikRow(addNestDorrevikRowEventArgs);

            // A subscriber to AddNestDorrevikRow must supply the new stock row. Without one this method
            // cannot continue.
            if (addNestDorrevikRowEventArgs.NestDorrevikRow == null)
                throw new NullReferenceException();

            addNestDorrevikRowEventArgs.NestDorrevikRow.PRF_ID = nestDetRow.PRF_ID;

            if (Param.MebDistinctMaterial)
            {
                addNestDorrevikRowEventArgs.NestDorrevikRow.MAT_ID = nestDetRow.MAT_ID;
            }

            if (Param.MebDistinctTreatment)
            {
                addNestDorrevikRowEventArgs.NestDorrevikRow.TRT_ID = nestDetRow.TRT_ID;
            }

            // One part length per stock bar, so each bar yields one piece.
            addNestDorrevikRowEventArgs.NestDorrevikRow.NST_LEN = nestDetRow.PCE_LEN;
            if (nestDetRow.PCE_WDT != DBNull.Value || nestDetRow.PCE_WDT != null)
            {
                addNestDorrevikRowEventArgs.NestDorrevikRow.NST_WDT = nestDetRow.PCE_WDT;
            }

            // 1 marks cut to length, matching BAR_CTL 1 on the bar and case 1 in
            // AddNewOptimizeCuttingForTemporyBarIfNecessary.
            addNestDorrevikRowEventArgs.NestDorrevikRow.NST_CTL = 1;

            // Only AddNewOptimizeCuttingForTemporyBarIfNecessary passes a stock row here, to keep
            // the replaced bar's location and storage.
            if (neststkRow != null)
            {
                addNestDorrevikRowEventArgs.NestDorrevikRow.NST_LOC = neststkRow.NST_LOC;
                addNestDorrevikRowEventArgs.NestDorrevikRow.NST_STR = neststkRow.NST_STR;
                addNestDorrevikRowEventArgs.NestDorrevikRow.STR_ID = neststkRow.STR_ID;
                addNestDorrevikRowEventArgs.NestDorrevikRow.LOC_NAM = neststkRow.LOC_NAM;
                addNestDorrevikRowEventArgs.NestDorrevikRow.LOC_ID = neststkRow.LOC_ID;
                addNestDorrevikRowEventArgs.NestDorrevikRow.STR_NAM = neststkRow.STR_NAM;
            }

            // Set before the bar is created because CanUseNestDorrevikRow requires NST_USED_QTY
            // below NST_QTY; a qty of 0 makes the creation throw.
            addNestDorrevikRowEventArgs.NestDorrevikRow.NST_QTY = qty;
            addNestDorrevikRowEventArgs.NestDorrevikRow.NST_TYP = (int)DefaultStockType;

            // cutToLength true makes the new bar get BAR_CTL 1; creating it counts one use of the
            // new stock row.
            OptimizeCutting optimizeCutting =
                AddNewOptimizeCutting(addNestDorrevikRowEventArgs.NestDorrevikRow, false, false, true);
            optimizeCutting.AddPart(nestDetRow);
            optimizeCutting.BAR_QTY = qty;

            return optimizeCutting;
        }

        /// <summary>
        /// Like CreateCutToLength, but the stock row is twice the part length and holds qty / 2
        /// bars, each carrying the part with 2 as AddPart's last argument. For PCE_LEN 1500 and qty
        /// 2 the stock is 3000 long with NST_QTY 1.
        /// </summary>
        public OptimizeCutting CreateBarInTwo(Nestdet_Row nestDetRow, int qty)
        {
            AddNestDorrevikRowEventArgs addNestDorrevikRowEventArgs = new AddNestDorrevikRowEventArgs();
            OnAddCutToLengthDorrevikRow(addNestDorrevikRowEventArgs);

            if (addNestDorrevikRowEventArgs.NestDorrevikRow == null)
                throw new NullReferenceException();

            addNestDorrevikRowEventArgs.NestDorrevikRow.PRF_ID = nestDetRow.PRF_ID;

            if (Param.MebDistinctMaterial)
            {
                addNestDorrevikRowEventArgs.NestDorrevikRow.MAT_ID = nestDetRow.MAT_ID;
            }

            if (Param.MebDistinctTreatment)
            {
                addNestDorrevikRowEventArgs.NestDorrevikRow.TRT_ID = nestDetRow.TRT_ID;
            }

            // Twice the part length, so one bar is cut into two pieces.
            addNestDorrevikRowEventArgs.NestDorrevikRow.NST_LEN = nestDetRow.PCE_LEN.ToDouble(0) * 2;
            if (nestDetRow.PCE_WDT != DBNull.Value || nestDetRow.PCE_WDT != null)
            {
                addNestDorrevikRowEventArgs.NestDorrevikRow.NST_WDT = nestDetRow.PCE_WDT;
            }

            // 3 marks bar in two, matching BAR_CTL 3 on the bar and case 3 in
            // AddNewOptimizeCuttingForTemporyBarIfNecessary.
            addNestDorrevikRowEventArgs.NestDorrevikRow.NST_CTL = 3;
            // Integer division: qty 1 gives NST_QTY 0, and the stock check in
            // AddNewOptimizeCutting then throws.
            addNestDorrevikRowEventArgs.NestDorrevikRow.NST_QTY = qty / 2;
            addNestDorrevikRowEventArgs.NestDorrevikRow.NST_TYP = 0;

            // cutToLength stays false, so BAR_CTL is set to 3 right after.
            OptimizeCutting optimizeCutting = AddNewOptimizeCutting(addNestDorrevikRowEventArgs.NestDorrevikRow, false, false);
            optimizeCutting.NestBarRow.BAR_CTL = 3;
            optimizeCutting.AddPart(nestDetRow, -1, Flange.None, 2);
            optimizeCutting.BAR_QTY = qty / 2;

            return optimizeCutting;
        }

        /// <summary>
        /// Covers up to qty pieces of a part from existing stock rows whose length fits the part,
        /// and returns how many pieces it covered. Without cncUni each usable stock row gives one
        /// bar with BAR_QTY up to its available count; with cncUni every piece gets its own bar of
        /// BAR_QTY 1.
        /// </summary>
        public int CreateCutToLenthWithCurrentStock(Nestdet_Row nestDetRow, int qty, bool cncUni)
        {
            int autoCut = 0;
            // The window runs from just under the part length rounded down to one above it:
            // PCE_LEN 2450.7 accepts stock from 2449.99 to 2451.
            double minLen = System.Math.Floor(nestDetRow.PCE_LEN.ToDouble(0)) - 0.01;
            double maxLen = System.Math.Floor(nestDetRow.PCE_LEN.ToDouble(0)) + 1;
            int qtyChoose = qty;

            DataRow[] rows;
            rows = _neststkTable.SelectDataRows("PRF_ID = " + nestDetRow.PRF_ID + " AND NST_LEN >= " + minLen + " AND NST_LEN <= " + maxLen);

            Neststk_Row currentRow = null;
            for (int i = 0; i < rows.Length; i++)
            {
                currentRow = rows[i].ToSpRow<Neststk_Row>();
                // Material must match only when the material option is on; width must always match
                // as integers.
                if (Param.MebDistinctMaterial && (currentRow.MAT_ID.ToInt32(0) != nestDetRow.MAT_ID.ToInt32(0)))
                {
                    continue;
                }

                // ToInt32(0) makes null widths equal to 0, so a stock row and a part both without
                // width match.
                if (currentRow.NST_WDT.ToInt32(0) != nestDetRow.PCE_WDT.ToInt32(0))
                {
                    continue;
                }

                // 26/08/2015 : En punch, on ignore le test sur le traitement et on affecte à la pièce le premier stock trouver
                // avec une bonne matière et une bonne epaisseur
                if (NestingType == NestingType.BarSteel)
                {
                    if (Param.MebDistinctTreatment && (currentRow.TRT_ID.ToInt32(0) != nestDetRow.TRT_ID.ToInt32(0)))
                        continue;
                }

                // Example without cncUni: qty 7 with rows available 3 then 10 makes a bar of
                // BAR_QTY 3, then a bar of BAR_QTY 4 and stops, returning 7.
                if (cncUni == false)
                {
                    int available = currentRow.NST_QTY.ToInt32(0) - currentRow.NST_USED_QTY.ToInt32(0);
                    if (available <= 0)
                    {
                        continue;
                    }

                    OptimizeCutting optimizeCutting = AddNewOptimizeCutting(currentRow, false, false, true);
                    optimizeCutting.AddPart(nestDetRow);
                    // The last needed stock row takes all remaining pieces and ends the search.
                    if (available >= qtyChoose)
                    {
                        optimizeCutting.BAR_QTY = qtyChoose;
                        qtyChoose = 0;
                        autoCut += optimizeCutting.BAR_QTY.ToInt32(0);
                        break;
                    }

                    optimizeCutting.BAR_QTY = available;
                    qtyChoose -= optimizeCutting.BAR_QTY.ToInt32(0);
                    autoCut += optimizeCutting.BAR_QTY.ToInt32(0);
                }
                else
                {
                    // Each bar creation raises NST_USED_QTY by one, so this loop ends when the row
                    // is used up or no piece is left.
                    while ((currentRow.NST_QTY.ToInt32(0) - currentRow.NST_USED_QTY.ToInt32(0) > 0) && (qtyChoose > 0))
                    {
                        OptimizeCutting optimizeCutting = AddNewOptimizeCutting(currentRow, false, false, true);
                        optimizeCutting.AddPart(nestDetRow);
                        optimizeCutting.BAR_QTY = 1;
                        qtyChoose -= optimizeCutting.BAR_QTY.ToInt32(0);
                        autoCut += optimizeCutting.BAR_QTY.ToInt32(0);
                    }

                    // Stops at the first stock row that finishes the quantity; otherwise the next
                    // fitting row is tried.
                    if (qtyChoose == 0)
                    {
                        break;
                    }
                }
            }

            return autoCut;
        }

        /// <summary>
        /// Covers up to qty pieces with existing stock rows of twice the part length, each bar
        /// giving two pieces, and returns the pieces covered. The window runs from twice the length
        /// up to DeltaMebBarInTwo above it.
        /// </summary>
        public int CreateBarInTwoWithCurrentStock(Nestdet_Row nestDetRow, int qty, bool cncUni)
        {
            int autoCut = 0;
            int qtyChoose = qty;

            // For PCE_LEN 1500 and DeltaMebBarInTwo 20 it accepts stock from 3000 to 3020.
            var rows = _neststkTable.SelectDataRows("PRF_ID = " + nestDetRow.PRF_ID + " AND NST_LEN >= " + (nestDetRow.PCE_LEN.ToDouble(0) * 2) + " AND NST_LEN <= " + (nestDetRow.PCE_LEN.ToDouble(0) * 2 + ValvoNia.Base.Param.DeltaMebBarInTwo));

            Neststk_Row currentRow = null;
            for (int i = 0; i < rows.Length; i++)
            {
                currentRow = rows[i].ToSpRow<Neststk_Row>();
                if (Param.MebDistinctMaterial && (currentRow.MAT_ID.ToInt32(0) != nestDetRow.MAT_ID.ToInt32(0)))
                {
                    continue;
                }

                if (currentRow.NST_WDT.ToInt32(0) != nestDetRow.PCE_WDT.ToInt32(0))
                {
                    continue;
                }

                // Unlike the cut-to-length search, treatment is tested whatever the nesting type,
                // when the treatment option is on.
                if (Param.MebDistinctTreatment && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(currentRow.TRT_ID, 0) != nestDetRow.TRT_ID.ToInt32(0))
                {
                    continue;
                }

                if (cncUni == false)
                {
                    int available = currentRow.NST_QTY.ToInt32(0) - currentRow.NST_USED_QTY.ToInt32(0);
                    if (available <= 0)
                    {
                        continue;
                    }

                    OptimizeCutting optimizeCutting = AddNewOptimizeCutting(currentRow, false, false, false);
                    optimizeCutting.NestBarRow.BAR_CTL = 3;
                    optimizeCutting.AddPart(nestDetRow, -1, Flange.None, 2);
                    // Bars are half the pieces. qty 6 with available 2 gives BAR_QTY 2 (4 pieces)
                    // and leaves 2; a next row with available 5 then gives BAR_QTY 1, for 6 in
                    // all. With qty 5 and ample stock, BAR_QTY 2 covers 4 and 4 is returned.
                    if (available >= qtyChoose / 2)
                    {
                        optimizeCutting.BAR_QTY = qtyChoose / 2;
                        qtyChoose = 0;
                        autoCut += optimizeCutting.BAR_QTY.ToInt32(0) * 2;
                        break;
                    }

                    optimizeCutting.BAR_QTY = available;
                    qtyChoose -= optimizeCutting.BAR_QTY.ToInt32(0) * 2;
                    autoCut += optimizeCutting.BAR_QTY.ToInt32(0) * 2;
                }
                else
                {
                    // Each turn takes 2 pieces; from an odd qty such as 5 the remainder goes 3, 1,
                    // -1, so 6 pieces are reported and the loop stops at a negative remainder.
                    while ((currentRow.NST_QTY.ToInt32(0) - currentRow.NST_USED_QTY.ToInt32(0) > 0) && (qtyChoose > 0))
                    {
                        OptimizeCutting optimizeCutting = AddNewOptimizeCutting(currentRow, false, false, false);
                        optimizeCutting.NestBarRow.BAR_CTL = 3;
                        optimizeCutting.AddPart(nestDetRow, -1, Flange.None, 2);
                        optimizeCutting.BAR_QTY = 1;
                        qtyChoose -= optimizeCutting.BAR_QTY.ToInt32(0) * 2;
                        autoCut += optimizeCutting.BAR_QTY.ToInt32(0) * 2;
                    }

                    if (qtyChoose == 0)
                    {
                        break;
                    }
                }
            }

            return autoCut;
        }

        /// <summary>
        /// A stock row can be used while NST_USED_QTY is below NST_QTY and NST_LCK is neither 2 nor
        /// 3; null counts are read as 0. For example NST_QTY 3 with NST_USED_QTY 3 gives false.
        /// </summary>
        public bool CanUseNestDorrevikRow(Neststk_Row nestDorrevikRow)
        {
            if (nestDorrevikRow == null)
                throw new ArgumentNullException();

            if (nestDorrevikRow.NST_USED_QTY.ToInt32(0) < nestDorrevikRow.NST_QTY.ToInt32(0))
            {
                // Lock values 2 and 3 both block use; every other value, null included, allows it.
                if (nestDorrevikRow.NST_LCK.ToInt32(0) != 2)
                {
                    if (nestDorrevikRow.NST_LCK.ToInt32(0) != 3)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Detaches this table from the nesting row and from its own ListChanged; the rows in the
        /// list are not disposed here.
        /// </summary>
        public void Dispose()
        {
            if (_nestingRow != null)
            {
                _nestingRow.PropertyChanged -= _nestingRow_PropertyChanged;
                _nestingRow = null;
            }

            // After this the mirror no longer follows changes to the list.
            ListChanged -= _optimizeCuttingViewList_ListChanged;
        }

        /// <summary>
        /// Clears the list with DeleteBaseRowOnDispose false, so each row disposed by ClearItems
        /// sees the flag off, then sets it back to true.
        /// </summary>
        public void ClearWithoutBaseEffect()
        {
            DeleteBaseRowOnDispose = false;

            this.Clear();

            DeleteBaseRowOnDispose = true;
        }

        /// <summary>
        /// Removes bars without children and, for the others, renumbers the children and checks the
        /// bar quantity, with events off; a single Reset is raised at the end.
        /// </summary>
        public void ClearAndCheckEmptyOptimizeCutting()
        {
            RaiseListChangedEvents = false;
            OptimizeCutting optimizeCutting;

            for (int i = this.Count - 1; i >= 0; i--)
            {
                optimizeCutting = this[i] as OptimizeCutting;
                if (optimizeCutting is OptimizeCutting)
                {
                    // Walking backwards keeps the indices valid after RemoveAt; removal goes
                    // through RemoveItem, which disposes the row.
                    if (optimizeCutting.ChildRows.Count == 0)
                    {
                        this.RemoveAt(i);
                    }
                    else
                    {
                        optimizeCutting.UpdateChildRowOrder(true);
                        optimizeCutting.CheckQuantityBar();
                    }
                }
            }

            // The Reset also makes the ListChanged handler rebuild _optimizeCuttingList, which
            // missed the removals while events were off.
            RaiseListChangedEvents = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Finds the bar that wraps this exact nest bar row (reference equality), or null.
        /// </summary>
        public OptimizeCutting FindByNestBarRow(NestBar_Row nestBarRow)
        {
            OptimizeCutting optimizeCutting = null;

            // With events on, the mirror and then the trim cut list are searched; a trim cut match
            // replaces a mirror match.
            if (RaiseListChangedEvents)
            {
                foreach (OptimizeCutting item in _optimizeCuttingList)
                {
                    if (item.NestBarRow == nestBarRow)
                    {
                        optimizeCutting = item;
                        break;
                    }
                }

                // Gere les barres tempo en cnc uni
                foreach (OptimizeCutting trimCut in _newClearOptimizeCutingList)
                {
                    if (trimCut.NestBarRow == nestBarRow)
                    {
                        optimizeCutting = trimCut;
                        break;
                    }
                }
            }
            else
            {
                // With events off the mirror may lag behind the list, so the list is scanned
                // directly and the trim cut list is not searched.
                for (int i = 0; i < this.Count; i++)
                {
                    OptimizeCutting item = this[i] as OptimizeCutting;

                    if ((item is OptimizeCutting) && (item.NestBarRow == nestBarRow))
                    {
                        optimizeCutting = item;
                        break;
                    }
                }
            }

            return optimizeCutting;
        }

        /// <summary>
        /// Unlike FindByNestBarRow, always searches the mirror, whatever the event state; a trim
        /// cut with the same BAR_ID replaces a mirror match.
        /// </summary>
        public OptimizeCutting FindByBAR_ID(int barId)
        {
            OptimizeCutting optimizeCutting = null;

            foreach (OptimizeCutting item in _optimizeCuttingList)
            {
                if (item.NestBarRow.BAR_ID.ToInt32() == barId)
                {
                    optimizeCutting = item;
                    break;
                }
            }

            // Trim cut bars are searched last, so they win over the mirror.
            foreach (OptimizeCutting item in _newClearOptimizeCutingList)
            {
                if (item.NestBarRow.BAR_ID.ToInt32() == barId)
                {
                    optimizeCutting = item;
                    break;
                }
            }

            return optimizeCutting;
        }

        /// <summary>
        /// Matches the bar's stock row by reference and returns the first match in the mirror; trim
        /// cut bars are not searched.
        /// </summary>
        public OptimizeCutting FindByNestDorrevikRow(Neststk_Row nestDorrevikRow)
        {
            OptimizeCutting optimizeCutting = null;

            foreach (OptimizeCutting item in _optimizeCuttingList)
            {
                if (item.NestDorrevikRow == nestDorrevikRow)
                {
                    optimizeCutting = item;
                    break;
                }
            }

            return optimizeCutting;
        }

        /// <summary>
        /// Runs CheckBar on every bar while the table's CheckBar property reads true, then restores
        /// the value it had.
        /// </summary>
        public void CheckBars()
        {
            bool tmp = _checkBar;
            _checkBar = true;

            foreach (object item in this)
            {
                OptimizeCutting optimizeCutting = item as OptimizeCutting;
                if (optimizeCutting is OptimizeCutting)
                {
                    optimizeCutting.CheckBar();
                }
            }

            _checkBar = tmp;
        }

        /// <summary>
        /// For each BAR_ID in the list, finds the part named by that id and removes its
        /// key-assembly item and key-assembly rows for the first assembly. Needs the part,
        /// key-assembly, key-assembly item and assembly tables set, with at least one assembly row.
        /// </summary>
        public void DeleteSousBarreDeleted()
        {
            Part_Row partRow;

            for (int i = 0; i < _bradavanSousBarreDelete.Count; i++)
            {
                // The part is matched by name: BAR_ID 42 matches a part whose trimmed PCE_NAM is
                // 42.
                partRow = GetPartRowBarre(_bradavanSousBarreDelete[i]);

                if (partRow != null)
                {
                    // Both lookups use the first assembly's ASS_ID with the part's PCE_ID.
                    var keyAssItem = _keyAssItemTable.FindPrimaryKey(_assemblyTable[0].ASS_ID, partRow.PCE_ID);
                    if (keyAssItem != null)
                    {
                        _keyAssItemTable.Remove(keyAssItem);
                    }

                    var keyAss = _keyAssTable.FindPrimaryKey(_assemblyTable[0].ASS_ID, partRow.PCE_ID);
                    if (keyAss != null)
                    {
                        _keyAssTable.Remove(keyAss);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the BAR_ID column of every sub-bar item row of every mirrored bar to the list, then
        /// deletes the matching parts' key-assembly rows.
        /// </summary>
        public void DeleteAllPartSousBarre()
        {
            int j;
            foreach (OptimizeCutting item in _optimizeCuttingList)
            {
                for (j = 0; j < item.SousBarreItem.Count; j++)
                {
                    _bradavanSousBarreDelete.Add(item.SousBarreItem[j]["BAR_ID"].ToInt32(0));
                }
            }

            DeleteSousBarreDeleted();
        }

        /// <summary>
        /// Linear search over the part table comparing trimmed text; returns the first match or
        /// null.
        /// </summary>
        public Part_Row GetPartRowBarre(object idBarre)
        {
            Part_Row partRowFind = null;
            foreach (Part_Row row in _partTable)
            {
                if (row.PCE_NAM.ToString().Trim() == idBarre.ToString().Trim())
                {
                    partRowFind = row;
                    break;
                }
            }

            return partRowFind;
        }

        /// <summary>
        /// Numbers the bars 1, 2, 3 in list order, only when no nest bar row has a BAR_IDT above 0.
        /// </summary>
        public void NewBarIdtNumber()
        {
            // The counter ends at the number of bars, so the next GetNextIdt continues from there.
            if (_nestBarTable.SelectDataRows("BAR_IDT > 0").Length == 0)
            {
                _nestBarIdt = 0;
                for (int i = 0; i < this.Count; i++)
                {
                    OptimizeCutting item = this[i] as OptimizeCutting;

                    if (item is OptimizeCutting)
                    {
                        _nestBarIdt++;
                        item.NestBarRow.BAR_IDT = _nestBarIdt;
                    }
                }
            }
        }

        /// <summary>
        /// Permet de suspendre l'évenement NestBarRowChanged d'un OptimizeCutting.
        /// </summary>
        /// <param name="suspend">Permet de suspendre ou de réactiver l'évenement NestBarRowChanged.</param>
        public void SuspendNestBarRowChanged(bool suspend = true)
        {
            // Only bars in the mirror are reached.
            foreach (OptimizeCutting optimizeCutting in _optimizeCuttingList)
            {
                optimizeCutting.SuspendNestBarRowChanged = suspend;
            }
        }

        /// <summary>
        /// Duplique la barre en gardant le même NST_ID et créer la nouvelle ligne dans NestBar_Table
        /// </summary>
        /// <param name="nestBarRowBase">Barre à dupliquer.</param>
        /// <returns>Retourne la barre temporaire cloner et générer dans NestBar_Table.</returns>
        public NestBar_Row CreateNewTemporyBarUnit(NestBar_Row nestBarRowBase)
        {
            // Création d'une copy de la barre d'origine
            NestBar_Row newRow = new NestBar_Row((DataTable)_nestBarTable.GetTable());

            // Boucle pour copier tous les champs sauf la clef primaire
            foreach (DataColumn column in ((DataTable)_nestBarTable.GetTable()).Columns)
            {
                // Every column is copied except the primary key named by ChampId, so the copy gets
                // its own id when added to the table.
                if (column.ColumnName != _nestBarTable.ChampId)
                {
                    newRow[column.ColumnName] = nestBarRowBase[column.ColumnName];
                }
            }

            // On remet à 1 la quantité de barre, les autres informations qui sont calculés seront quand même recalculer.
            newRow.BAR_QTY = 1;
            // The copy is taken out of its bundle and lot order.
            newRow.BDL_ID = DBNull.Value;
            newRow.LOT_ORD = DBNull.Value;

            // On ajoute la barre temporaire en base
            _nestBarTable.NewRow(newRow);

            // On recupère les sous barres de la barre recopier
            DataRow[] drsSousBarre = _nestItemTable.SelectDataRows("BAR_IDS =" + nestBarRowBase.BAR_ID);

            // Pour chaque sous barre on rajoute la même sur la nouvelle barre
            for (int i = 0; i < drsSousBarre.Length; i++)
            {
                NestItem_Row newNestItemRow = new NestItem_Row((DataTable)_nestItemTable.GetTable());
                // The copies hang under the new bar through BAR_ID and copy ITM_SUP, ITM_QTY,
                // NED_ID, ITM_ORD and ITM_RET; BAR_IDS is not copied.
                newNestItemRow.BAR_ID = newRow.BAR_ID;
                newNestItemRow.ITM_SUP = drsSousBarre[i]["ITM_SUP"];
                newNestItemRow.ITM_QTY = drsSousBarre[i]["ITM_QTY"];
                newNestItemRow.NED_ID = drsSousBarre[i]["NED_ID"];
                newNestItemRow.ITM_ORD = drsSousBarre[i]["ITM_ORD"];
                newNestItemRow.ITM_RET = drsSousBarre[i]["ITM_RET"];
                _nestItemTable.NewRow(newNestItemRow);
            }

            newRow.BAR_CTL = nestBarRowBase.BAR_CTL;

            // The pair lets AddNewOptimizeCuttingForTemporyBarIfNecessary, GetNbTemporyBar and
            // CancelTemporyBar find the copy later.
            _newBarList.Add(new NewNestBar(nestBarRowBase, newRow));
            // Raised after the copy and its item rows exist, so handlers can read them.
            _RaiseNewNestBarRow(newRow, nestBarRowBase);
            return newRow;
        }

        /// <summary>
        /// Remplace une barre temporaire par une nouvelle ligne dans le optimizeCutting si nécessaire
        /// </summary>
        public NestBar_Row AddNewOptimizeCuttingForTemporyBarIfNecessary(NestBar_Row nestBarRow)
        {
            // When nestBarRow is a temporary copy not yet shown by any bar, one unit is moved from
            // the base bar to a new bar and the copy is removed. Returns the new bar's row, or the
            // row passed in when nothing was done.
            NestBar_Row newNestBarRowBase = nestBarRow;
            NewNestBar newBar = _GetNewBarWithNestingRow(nestBarRow);
            if (newBar != null)
            {
                // A copy already wrapped by a bar is left alone.
                if (FindByNestBarRow(nestBarRow) == null)
                {
                    OptimizeCutting ocTemp = FindByNestBarRow(newBar.NestBarRow);

                    // The base bar gives up one unit, for example BAR_QTY 4 becomes 3.
                    ocTemp.BAR_QTY = ocTemp.BAR_QTY.ToInt32(0) - 1;

                    OptimizeCutting newOc = null;
                    // The base bar's stock NST_CTL chooses how the replacement is made.
                    switch (ocTemp.NestDorrevikRow.NST_CTL.ToInt32(0))
                    {
                        // Cut to length: a new one-piece stock row that keeps the base bar's
                        // location and storage.
                        case 1:
                            newOc = CreateCutToLength(ocTemp.ChildRows[0].NestDetRow, 1, ocTemp.NestDorrevikRow);
                            break;
                        // Bar in two: a new stock row of twice the length holding one bar of two
                        // pieces.
                        case 3:
                            newOc = CreateBarInTwo(ocTemp.ChildRows[0].NestDetRow, 2);
                            break;
                        // Other bars are copied from the base bar; number, quantity and GUID
                        // columns come from the temporary row and BAR_CTL from the base bar.
                        default:
                            newOc = ocTemp.Copy(ocTemp.NestDorrevikRow, false, true);
                            newOc.NestBarRow["OptimizeCutting.ColBarNum"] = nestBarRow["OptimizeCutting.ColBarNum"];
                            newOc.NestBarRow["OptimizeCutting.ColBarQte"] = nestBarRow["OptimizeCutting.ColBarQte"];
                            newOc.NestBarRow["BAR_GUID"] = nestBarRow["BAR_GUID"];
                            newOc.NestBarRow["BAR_CTL"] = ocTemp.NestBarRow.BAR_CTL;
                            break;
                    }

                    if (newOc != null)
                    {
                        // The new bar is recomputed before the temporary row is removed and its
                        // row is returned.
                        newOc.SuspendComputing = false;
                        newOc.CheckTrimCutState();
                        newOc.ComputeLength(false, false);
                        newOc.UpdateNestBarDrill();
                        newOc.UpdateManager();
                        // The pair stays in _newBarList; only the rows leave their tables.
                        RemoveTemporyBar(nestBarRow);
                        newNestBarRowBase = newOc.NestBarRow;
                    }
                }
            }

            return newNestBarRowBase;
        }

        /// <summary>
        /// Counts the pairs recorded since the last CancelTemporyBar or ResetNewBar.
        /// </summary>
        public int GetNbTemporyBar()
        {
            return _newBarList.Count;
        }

        /// <summary>
        /// Removes every recorded temporary bar row and its related item rows from the tables, then
        /// forgets all pairs.
        /// </summary>
        public void CancelTemporyBar()
        {
            foreach (var newBar in _newBarList)
            {
                RemoveTemporyBar(newBar.NewNestBarRow);
            }

            _newBarList.Clear();
        }

        /// <summary>
        /// Removes the item rows whose BAR_IDS is this bar's id, then the bar row itself.
        /// </summary>
        public void RemoveTemporyBar(NestBar_Row nestBarRow)
        {
            // On recupère toute les ligne des sous barres de la barre supprimmer
            var drsSousBarre = NestItemTable.Select("BAR_IDS =" + nestBarRow.BAR_ID);

            // On vas virer chaque ligne
            for (int i = drsSousBarre.Length - 1; i >= 0; i--)
            {
                // Walks backwards over the selected rows.
                NestItemTable.Remove(drsSousBarre[i]);
            }

            // The bar row goes after its item rows.
            _nestBarTable.Remove(nestBarRow);
        }

        /// <summary>
        /// Forgets the pairs without removing any row from the tables.
        /// </summary>
        public void ResetNewBar()
        {
            _newBarList.Clear();
        }

        /// <summary>
        /// For bar steel bars with children, BAR_STAGE 1 sets GRP_ID to the first child's DWG_ID
        /// and BAR_STAGE 2 to its JOB_ID; any other or null stage leaves GRP_ID as it is.
        /// </summary>
        public void SetBarGrp()
        {
            foreach (OptimizeCutting item in _optimizeCuttingList)
            {
                if (item.NestBarRow != null)
                {
                    if (item.GetNestingType() == NestingType.BarSteel)
                    {
                        if (item.ChildRows.Count > 0)
                        {
                            // ToInt32(-1) makes a null stage match neither case.
                            if (1 == item.BAR_STAGE.ToInt32(-1))
                            {
                                item.NestBarRow["GRP_ID"] = item.ChildRows[0].NestDetRow.DWG_ID.ToInt32(0);
                            }
                            else if (2 == item.BAR_STAGE.ToInt32(-1))
                            {
                                item.NestBarRow["GRP_ID"] = item.ChildRows[0].NestDetRow.JOB_ID.ToInt32(0);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every row of the list, bar or item, updates its display unit.
        /// </summary>
        public void UpdateDisplayUnit()
        {
            foreach (OptimizeCuttingViewRow item in this)
            {
                item.UpdateDisplayUnit();
            }
        }

        /// <summary>
        /// Swaps the stock table and rebuilds all bars; unlike the constructors, the new table is
        /// not checked against the shared DataSet here.
        /// </summary>
        public void UpdateNeststkTable(Neststk_Table nestDorrevikTable)
        {
            _neststkTable = nestDorrevikTable;
            BuildTable();
        }

        // Ajout DataSet
        public static void CreateDataSetForOptimizeCuttingViewTable(NestBar_Table nestBarTable,
            Nestdet_Table nestdetTable, NestItem_Table nestItemTable, Neststk_Table nestDorrevikTable,
            NestBar_Tool_Table nestbarToolTable)
        {
            // Puts the stock, nest bar, nest item and nest detail tables (and the bar tool table
            // when given) into a new DataSet named OptimizeCutting and links them. Tables.Add
            // throws for a table that already belongs to a DataSet, which is why
            // InitOptimizeCuttingViewTable calls this only when none does.
            DataTable nestdetTableTemp = nestdetTable.GetTable();
            DataTable nestDorrevikTableTemp = nestDorrevikTable.GetTable();
            DataTable nestbarTable = nestBarTable.GetTable();
            DataTable nestItemTableTemp = nestItemTable.GetTable();

            DataRelation drNeststkNestbar;
            DataRelation drNestbarNestitem;
            DataRelation drNestbarNestdet;
            DataRelation drNestitemNestdet;
            DataRelation drToolBar = null;

            // The DataSet is not returned; callers reach it through each table's DataSet property,
            // as InitOptimizeCuttingViewTable does.
            DataSet ds = new DataSet("OptimizeCutting");
            ds.Tables.Add(nestDorrevikTableTemp);
            ds.Tables.Add(nestbarTable);
            ds.Tables.Add(nestItemTableTemp);
            ds.Tables.Add(nestdetTableTemp);

            if (nestbarToolTable != null)
            {
                ds.Tables.Add(nestbarToolTable.GetTable());
            }

            // Nest bar to nest item on BAR_ID, and nest detail to nest item on NED_ID.
            drNestbarNestitem = new DataRelation("DR_NESTBAR_NESTITEM", nestbarTable.Columns["BAR_ID"],
                nestItemTableTemp.Columns["BAR_ID"]);
            drNestitemNestdet = new DataRelation("DR_NESTITEM_NESTDET", nestdetTableTemp.Columns["NED_ID"],
                nestItemTableTemp.Columns["NED_ID"]);
            // Despite its name, this relation links a nest bar to the item rows whose BAR_IDS
            // names it as sub-bar.
            drNestbarNestdet = new DataRelation("DR_NESTBAR_NESTDET", nestbarTable.Columns["BAR_ID"],
                nestItemTableTemp.Columns["BAR_IDS"]);
            // Stock to nest bar on NST_ID, the relation named by NestBarRelationName.
            drNeststkNestbar = new DataRelation("DR_NESTSTK_NESTBAR", nestDorrevikTableTemp.Columns["NST_ID"],
                nestbarTable.Columns["NST_ID"]);

            if (nestbarToolTable != null)
            {
                drToolBar = new DataRelation("DR_TOOL_BAR", nestbarTable.Columns["BAR_ID"],
                    nestbarToolTable.GetTable().Columns["BAR_ID"]);
            }

            // With this DataRelation constructor, adding a relation also adds a unique constraint
            // on the parent column and a foreign key on the child column, so Add throws when a
            // child row holds a non-null value that no parent row has.
            ds.Relations.Add(drNestbarNestitem);
            ds.Relations.Add(drNestbarNestdet);
            ds.Relations.Add(drNestitemNestdet);
            ds.Relations.Add(drNeststkNestbar);
            if (drToolBar != null)
            {
                ds.Relations.Add(drToolBar);
            }
        }

        /// <summary>
        /// Récupère une barre à partir d'un OptimizeCutting
        /// </summary>
        /// <param name="optimizeCutting">Barre à convertir.</param>
        /// <param name="camPartList">Permet de récupérer la liste des pièces liées à la barre</param>
        /// <returns>La barre pour la CAM.</returns>
        public static CamBar BuildFrom(OptimizeCutting optimizeCutting, List<CCam> camPartList = null)
        {
            // Builds a CamBar from a bar: bar-level values come from the nesting, stock and nest
            // bar rows with defaults, then one CamItem per child plus its positions. When
            // camPartList is given, each child's CAM manager is prepared and added to it.
            int posIdx = -1;
            CamBar camBar = new CamBar();

            // BarBon is left unset when the table has no nesting row.
            if (optimizeCutting.OptimizeCuttingViewTable.NestingRow != null)
            {
                camBar.BarBon = optimizeCutting.OptimizeCuttingViewTable.NestingRow.NES_BON.ToString().Trim();
            }

            camBar.BarLen = optimizeCutting.NestDorrevikRow.NST_LEN.ToDouble(0);

            if (optimizeCutting.TreatmentRow != null)
            {
                camBar.BarTrt = optimizeCutting.TreatmentRow.TRT_NOM.ToString().Trim();
            }

            if (optimizeCutting.MaterialRow != null)
            {
                camBar.BarMat = optimizeCutting.MaterialRow.MAT_NAM.ToString().Trim();
            }

            camBar.BarPro = optimizeCutting.ProfileRow.PRF_NAM.ToString();

            camBar.BarCat = optimizeCutting.ProfileCategorie;
            // Missing values fall back to defaults: quantity 1, Commercial stock, Oxycutting
            // technique, Asl true and R90 false.
            camBar.BarQty = optimizeCutting.NestBarRow.BAR_QTY.ToInt32(1);
            camBar.BarTyp = (StockType)optimizeCutting.NestDorrevikRow.NST_TYP.ToEnumType(typeof(StockType), StockType.Commercial);
            camBar.BarChu = optimizeCutting.NestBarRow.BAR_CHU.ToDouble(0);
            camBar.BarSc = optimizeCutting.NestBarRow.BAR_SC.ToDouble(0);
            camBar.BarSp = optimizeCutting.NestBarRow.BAR_SP.ToDouble(0);
            camBar.BarSl = optimizeCutting.NestBarRow.BAR_SL.ToDouble(0);
            camBar.BarSrs = optimizeCutting.NestBarRow.BAR_SRS.ToDouble(0);
            camBar.BarAsl = optimizeCutting.NestBarRow.BAR_ASL.ToBoolean(true);

            camBar.BarTec = (LinearNestingTec)optimizeCutting.NestBarRow.BAR_TEC.ToEnumType(typeof(LinearNestingTec), LinearNestingTec.Oxycutting);

            camBar.BarR90 = optimizeCutting.NestBarRow.BAR_R90.ToBoolean(false);

            camBar.BarLot = optimizeCutting.NestBarRow[optimizeCutting.NestBarRow.GetPropUid()].EmptySiNull();
            camBar.BarLotOrd = optimizeCutting.NestBarRow.LOT_ORD.EmptySiNull();

            // BarLotTot counts the nest bars sharing this bar's BDL_ID, only when the uid column
            // holds a value.
            if (optimizeCutting.NestBarRow[optimizeCutting.NestBarRow.GetPropUid()] != DBNull.Value)
            {
                camBar.BarLotTot = optimizeCutting.OptimizeCuttingViewTable.NestBarTable
                    .Count(l => l.BDL_ID.ToInt32(0) == optimizeCutting.NestBarRow.BDL_ID.ToInt32(0)).ToString();
            }

            camBar.BarSta = optimizeCutting.LOC_NAM.ToString().EmptySiNull();
            camBar.BarStr = optimizeCutting.STR_NAM.EmptySiNull();
            camBar.BarDorrevik = optimizeCutting.NestBarRow.BAR_RIB_MAX.ToDouble(0);

            if (optimizeCutting.NestBarRow.BAR_DMINSTZ.ToDouble(0) > 0)
                camBar.BarDminstz = optimizeCutting.NestBarRow.BAR_DMINSTZ.ToDouble(0);

            // Ici on est les pièces
            if (optimizeCutting.ChildRows != null)
            {
                // PosId is the child's index in ChildRows, and every position of that child
                // carries the same PosId.
                for (int linkedItemIdx = 0; linkedItemIdx < optimizeCutting.ChildRows.Count; linkedItemIdx++)
                {
                    OptimizeCuttingItem optimizeCuttingItem = optimizeCutting.ChildRows[linkedItemIdx];

                    CamItem camItem = optimizeCuttingItem.GetCamItem();

                    camBar.Item.Add(camItem);

                    camItem.PosId = linkedItemIdx;
                    // A computed nesting manager gives the positions directly, numbered 0, 1 and
                    // so on per child.
                    if ((optimizeCutting.LinearNestingManager != null) && optimizeCutting.LinearNestingManager.Computed)
                    {
                        LinearNestedItem[] linearNestedItem = optimizeCutting.LinearNestingManager.GetItems(optimizeCuttingItem);

                        for (int i = 0; i < linearNestedItem.Length; i++)
                        {
                            CamPosItem camPosItem = new CamPosItem
                            {
                                LinearLocation = linearNestedItem[i].LinearLocation,
                                Order = i,
                                PosId = linkedItemIdx
                            };
                            camBar.PosItem.Add(camPosItem);
                        }
                    }
                    else
                    {
                        // Otherwise positions come from the serialized result in BAR_LOC; an empty
                        // or unreadable value gives no positions.
                        BeamResult result = BeamResult.Deserialize((optimizeCutting.BAR_LOC).ToString(string.Empty));
                        PartBeamItem[] parts = null;

                        if (result != null)
                        {
                            parts = result.GetParts();
                        }

                        if (parts != null)
                        {
                            // posIdx runs across all children, so the k-th deserialized part goes
                            // to the k-th position overall. Children with quantities 2 and 3 use
                            // parts 0 to 4; with 4 parts the fifth position gets no
                            // LinearLocation.
                            for (int j = 0; j < optimizeCuttingItem.Quantity; j++)
                            {
                                posIdx++;

                                CamPosItem camPosItem;
                                camPosItem = new CamPosItem
                                {
                                    PosId = linkedItemIdx,
                                    Order = j
                                };

                                // A part's location is offset by the result's own LinearLocation.
                                if (parts.Length > posIdx)
                                {
                                    camPosItem.LinearLocation = parts[posIdx].LinearLocation + result.LinearLocation;
                                }

                                camBar.PosItem.Add(camPosItem);
                            }
                        }
                    }

                    // Without camPartList no CAM manager is touched.
                    if (camPartList != null)
                    {
                        CCam manager;
                        manager = optimizeCuttingItem.GetManager().Cam;

                        // Only a manager with no entity yet is initialised; an initialised one is
                        // reused as it is.
                        if (manager.type == CamEntitee.none)
                        {
                            Profile_Row profileRow = optimizeCutting.ProfileRow;

                            // On va chercher le profil correspondant à la piece et pas celui de la lamelle complete car les longueurs peuvent être différentes
                            if (optimizeCutting.PRF_ID.ToInt32(0) != optimizeCuttingItem.NestDetRow.PRF_ID.ToInt32(0))
                            {
                                // A profile id missing from the profile table falls back to the
                                // bar's profile.
                                profileRow = optimizeCutting.OptimizeCuttingViewTable.ProfileTable.FindPrimaryKey(optimizeCuttingItem.NestDetRow.PRF_ID);

                                if (profileRow == null)
                                {
                                    profileRow = optimizeCutting.ProfileRow;
                                }
                            }

                            // Initialised with the part's length, width and unit, mm when the unit
                            // is missing or unreadable.
                            manager.InitCam(profileRow.ToProfileCam(),
                            optimizeCuttingItem.NestDetRow.PCE_LEN.ToDouble(0),
                            optimizeCuttingItem.NestDetRow.PCE_WDT.ToDouble(0),
                            (Unite)(optimizeCuttingItem.NestDetRow.PCE_UNI.ToEnumType(typeof(Unite),
                            Unite.mm)),
                            true);

                            optimizeCuttingItem.GetManager().Cam = manager;
                        }

                        // Head entries are written only for names that are neither null nor
                        // DBNull.
                        if (CompareFunctions.NullOrDbNull(optimizeCuttingItem.NestDetRow.PCE_NAM) == false)
                        {
                            manager.WriteHead("PceNam", optimizeCuttingItem.NestDetRow.PCE_NAM.ToString().Trim());
                        }

                        if (CompareFunctions.NullOrDbNull(optimizeCuttingItem.NestDetRow.COM_NAM) == false)
                        {
                            manager.WriteHead("comNam", optimizeCuttingItem.NestDetRow.COM_NAM.ToString().Trim());
                        }

                        camPartList.Add(manager);
                    }
                }
            }

            return camBar;
        }

        /// <summary>
        /// Récupère le bundle à partir d'un optimize cutting item.
        /// </summary>
        /// <param name="optimizeCuttingItem">Optimize cutting item à convertir.</param>
        /// <returns>Retourne un camItem.</returns>
        public static CamItem GetCamItemFromOptimizeCuttingItem(OptimizeCuttingItem optimizeCuttingItem)
        {
            // Builds a CamItem from the item's part and nest item rows; the other names stay unset
            // when null, while FasNam and JobNam become empty strings.
            ValvoNia.Cad.Cam.Blocs.CamItem camItem = new CamItem();

            if (CompareFunctions.NullOrDbNull(optimizeCuttingItem.NestDetRow.COM_NAM) == false)
            {
                camItem.ComNam = optimizeCuttingItem.NestDetRow.COM_NAM.ToString();
            }

            if (CompareFunctions.NullOrDbNull(optimizeCuttingItem.NestDetRow.DWG_NAM) == false)
            {
                camItem.DwgNam = optimizeCuttingItem.NestDetRow.DWG_NAM.ToString();
            }

            if (CompareFunctions.NullOrDbNull(optimizeCuttingItem.NestDetRow.ASS_NAM) == false)
            {
                camItem.AssNam = optimizeCuttingItem.NestDetRow.ASS_NAM.ToString();
            }

            if (CompareFunctions.NullOrDbNull(optimizeCuttingItem.NestDetRow.PCE_NAM) == false)
            {
                camItem.PceNam = optimizeCuttingItem.NestDetRow.PCE_NAM.ToString();
            }

            // FasNam and JobNam always get a value, the other names only when present.
            if (CompareFunctions.NullOrDbNull(optimizeCuttingItem.NestDetRow.FAS_NAM) == false)
            {
                camItem.FasNam = optimizeCuttingItem.NestDetRow.FAS_NAM.ToString();
            }
            else
            {
                camItem.FasNam = string.Empty;
            }

            if (CompareFunctions.NullOrDbNull(optimizeCuttingItem.NestDetRow.JOB_NAM) == false)
            {
                camItem.JobNam = optimizeCuttingItem.NestDetRow.JOB_NAM.ToString();
            }
            else
            {
                camItem.JobNam = string.Empty;
            }

            // Quantity and return state come from the nest item row, the length from the part row,
            // each 0 when missing.
            camItem.PceLen = optimizeCuttingItem.NestDetRow.PCE_LEN.ToDouble(0);
            camItem.Quantity = optimizeCuttingItem.NestItemRow.ITM_QTY.ToInt32(0);
            camItem.RetState = (PartRetState)optimizeCuttingItem.NestItemRow.ITM_RET.ToInt32(0);

            return camItem;
        }

        #endregion Methods

        #region SOLVEVAN_Cam3DTableItem Members

        /// <summary>
        /// Always reports OptimizeCutting as the CAM 3D item type.
        /// </summary>
        public Cam3DItemType Type
        {
            get { return Cam3DItemType.OptimizeCutting; }
        }

        /// <summary>
        /// Hands out the nest bar table, or null when none is set.
        /// </summary>
        public SP_DataTable GetTable()
        {
            if (_nestBarTable != null)
            {
                return _nestBarTable.GetTable();
            }

            return null;
        }

        /// <summary>
        /// Copies the mirrored bars into a new list; null only when the mirror does not exist.
        /// </summary>
        public List<SOLVEVAN_Cam3DRowItem> GetItemRows()
        {
            List<SOLVEVAN_Cam3DRowItem> list = new List<SOLVEVAN_Cam3DRowItem>();
            BindingList<OptimizeCutting> bindingList = OptimizeCuttingList;
            if (bindingList != null)
            {
                foreach (OptimizeCutting optimizeCutting in bindingList)
                {
                    list.Add(optimizeCutting);
                }

                return list;
            }

            return null;
        }

        /// <summary>
        /// This table provides no managers and always returns null.
        /// </summary>
        public Cam3DTableItemManager Managers
        {
            get { return null; }
        }

        /// <summary>
        /// Always reads null, and assigning a value has no effect.
        /// </summary>
        public SOLVEVAN_Cam3DTableManager Cam3DTableManager
        {
            get { return null; }
            set { }
        }

        #endregion
    }
}
