/*
 * Declares the state of a Windows Forms user control that derives from SpUserControl and
 * implements SOLVEVANReadOnly. It holds boolean flags for loading, editing, filtering and
 * initialization, the stock, nestdet and lookup tables it works from, a set of grid column fields,
 * and the tree, tab strip, grid and context-menu controls. Five public events let a host react to
 * drags, filter requests, binding changes and a button click.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.UI;
using NormeLin.Plm.StockView;
using NormeLin.Plm.Nestdet;
using NormeLin.Base.Storage;
using NormeLin.Base.Location;
using NormeLin.Base.Material;
using NormeLin.Base.Country;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Base.Project;
using ValvoNia.Base.Enums;
using DateTimeInputColumn = DevComponents.DotNetBar.Controls.DataGridViewDateTimeInputColumn;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class DorrevikExplorer : SpUserControl, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        #region Privates

        /// <summary>
        /// Starts false like every bool flag here, so a new control is not read-only until code
        /// sets this.
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// El multistockitem selecionado
        /// </summary>
        private MultiStockItem _selectedPart;
      
        /// <summary>
        /// Holds one Nesting_Row reference and stays null until assigned.
        /// </summary>
        private NormeLin.Plm.Nesting.Nesting_Row _defaultRow;
        /// <summary>
        /// Null until created, so any use before setup needs a null check.
        /// </summary>
        private BindingSource _bsNestdet;

        private bool _allowEdit;
        /// <summary>
        /// The stock and nestdet tables are null until loaded.
        /// </summary>
        private StockViewTable _stockTable;

        private Nestdet_Table _nestdetTable;

        /// <summary>
        /// _isLoaded and _isManual are independent flags that both start false.
        /// </summary>
        private bool _isLoaded;
        private bool _isManual;

        /// <summary>
        /// Each column field is null until a column is created for it. A column added to a
        /// DataGridView then belongs to that grid's Columns collection.
        /// </summary>
        private NodeColumn _colLevel;
        private SP_ImageColumn _colInfo;
        private DataGridViewTextBoxColumn _colNb;
        private DataGridViewTextBoxColumn _colMaxStockInLocation;
        private ElnoRa.Data.DbSearchTextBoxColumn _colPart;
        private ElnoRa.Data.DbSearchTextBoxColumn Project;
        private IntegerInputColumn _colRev;
        private ElnoRa.Data.DbSearchTextBoxColumn _colDescription;
        private ElnoRa.Data.DbSearchTextBoxColumn _colMaterial;
        private ElnoRa.Data.DbSearchTextBoxColumn _colTreatment;
        private SPTextBoxMesureColumn _colDx;
        private DataGridViewColumn _colDy;
        private DataGridViewColumn _colThickness;
        private SPTextBoxMesureColumn _colMass;
        private DataGridViewColumn quantityColumn;
        private DataGridViewColumn _colOrderedQty;
        private DataGridViewColumn _colReceivedQty;
        private DateTimeColumn _colDate;
        private DataGridViewColumn _colCompliant;
        private DataGridViewTextBoxColumn _colActualStock;
        private DataGridViewTextBoxColumn _colDxOr;
        private DataGridViewTextBoxColumn _colDyOr;
        private ElnoRa.Data.DbSearchTextBoxColumn _colEmplacementInitial;
        private ElnoRa.Data.DbSearchTextBoxColumn _colDrawingAssociated;
        private DataGridViewTextBoxColumn _colToInspect;
        private DataGridViewTextBoxColumn _colToinspect2;
        private DataGridViewTextBoxColumn _colCaractInspe;
        private DataGridViewTextBoxColumn _colLastreclcom;
        private DataGridViewTextBoxColumn _colLastmoddat;
        private DataGridViewTextBoxColumn _colProof;
        private NullableIntegerInputColumn _colProofNo;
        private SPTextBoxMesureColumn _colBBoxDx;
        private DateTimeInputColumn _colAcceptationDate;
        private DateTimeInputColumn _colPredictedDate;
        private DateTimeInputColumn _colArrivalDate;
        private DataGridViewTextBoxColumn _colDaysLeft;
        private DataGridViewTextBoxColumn _colProductionOrder;
        private DataGridViewTextBoxColumn _colIDType;
        private ElnoRa.Data.DbSearchTextBoxColumn _colPreAllocation2;
        private SPTextBoxMesureColumn _colBBoxDy;
        /// <summary>
        /// Kept apart from _isLoaded, so the stock can be flagged as loaded or not on its own.
        /// </summary>
        private bool _stockLoaded;
        /// <summary>
        /// Lookup tables for storages, locations, materials, profiles, treatments, countries,
        /// projects and drawings. Each stays null until filled.
        /// </summary>
        private Storage_Table _storages;
        private Location_Table _locations;
        private Material_Table _materials;
        private Profile_Table _profiles;
        private Treatment_Table _treatments;
        private Country_Table _countries;
        private Project_Table _projects;
        private NormeLin.Plm.Drawing.Drawing_Table _drawings;
        /// <summary>
        /// Integer counter that starts at 0 until assigned.
        /// </summary>
        private int _nextFlag;
        /// <summary>
        /// These four flags start false and are set independently of one another.
        /// </summary>
        private bool _refreshNeeded;
        private bool _ongoingFilter;
        private bool _resetSelected;
        private bool _initializing;
        /// <summary>
        /// Nullable, so null means no StockType has been chosen and is kept apart from every enum
        /// member.
        /// </summary>
        private StockType? _stockType;

        private IContainer components;
        private TvDbDorrevikExplorer tvStockExp;
        private TabStrip tabStrip1;
        private TabItem tabItem1;
        private SP_DataGridView normeLinGridView1;
        private TabItem tabItem2;
        private ContextMenuBar contextMenuBar1;
        private ButtonItem buttonItem1;
        private ButtonItem buttonItem2;
        /// <summary>
        /// Declared internal rather than private, so other code in the same assembly can reach
        /// these three buttons directly.
        /// </summary>
        internal ButtonItem btnBuildRaboutage;
        internal ButtonItem btnLock;
        internal ButtonItem btnUnLock;
        private ButtonItem buttonItem3;
        private ButtonItem buttonItem4;
        private ButtonItem buttonItem5;
        private ButtonItem buttonItem6;
        private ButtonItem buttonItem7;
        private ButtonItem buttonItem8;
        private ButtonItem buttonItem9;
        private ImageList imageList1;

        #endregion

        #region Events

        /// <summary>
        /// Each event is null until a handler subscribes, so raising one needs a null check.
        /// </summary>
        public event EventHandler DragStart;
        /// <summary>
        /// Uses its own FilterRequiredEventHandler delegate type instead of EventHandler.
        /// </summary>
        public event FilterRequiredEventHandler FilterRequired;
        public event EventHandler BsStockCurrentChanged;
        /// <summary>
        /// ListChangedEventArgs tells subscribers the kind of list change and the affected index.
        /// </summary>
        public event System.ComponentModel.ListChangedEventHandler BsStockListChanged;
        public event EventHandler DrafterButtonClick;

        #endregion
    }
}
