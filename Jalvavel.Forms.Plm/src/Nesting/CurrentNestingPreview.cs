using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
using ValvoNia.UI;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Base;
using ValvoNia.Base.Collections;
using NormeLin.Base.Profile;
using NormeLin.Base.Material;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using NormeLin.Plm.Ws;
using ElnoRa.Data;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Api.Model;
using ElnoRa;
using NormeLin.Base.Treatment;
using SpIntegerInput = ElnoRa.SpIntegerInput;
using SpComboBox = ElnoRa.SpComboBox;
using ErrorProvider = ElnoRa.ErrorProvider;


namespace Jalvavel.Forms.Plm.Nesting
{
#if NESTING_REPEATED_MEMBERS // another version's delegates: ChildRowRemovingEventHandle.cs, ChildRowRemovedEventHandle.cs, SelectedIndexChangedEventHandler.cs and ChangeStockRequiredEventArgs.cs declare them over .ControlAppearanceMediator's args; one copy is built
    public delegate void ChildRowRemovingEventHandle(object sender, CancelEventArgs e, Node node);
    public delegate void ChildRowRemovedEventHandle(object sender, ProtectedRowsEventArgs e);
    public delegate void SelectedIndexChangedEventHandler(object sender, NewSelectedIndexEventArgs e);
    public delegate void ChangeStockRequiredEventHandler();
#endif

    public partial class CurrentNestingPreview : SpUserControl, SOLVEVANReadOnly
    {
        public const string MarkupStockText = "Deposer une barre ici pour creer une imbrication.";
        public const string MarkupPartText = "Deposer ici pour ajouter une piece a l'imbrication";
        private const string ITM_RET = "ITM_RET";
        private const string COM_STD = "COM_STD";
        private const string COM_NAM = "COM_NAM";
        private const string DWG_NAM = "DWG_NAM";
        private const string ASS_NAM = "ASS_NAM";
        private const string PCE_NAM = "PCE_NAM";
        private const string FAS_NAM = "FAS_NAM";
        private const string JOB_NAM = "JOB_NAM";
        private const string PRF_ID = "PRF_ID";
        private const string MAT_ID = "MAT_ID";
        private const string TRT_ID = "TRT_ID";
        private const string BAR_QTY = "BAR_QTY";
        private const string NST_LEN = "NST_LEN";
        private const string CommonCut = "CommonCut";
        private const string NST_WDT = "NST_WDT";
        private const string Delta = "Delta";
        private const string ITM_ANGLE = "ITM_ANGLE";

        private OptimizeCutting optimizeCutting;
        private bool isBusy;

        private NestingSecondaryParametersPanel secondaryParametersPanel;
        private DpiManager dpiManager;
        private DataColumn[] dataColumns;

        protected Unite GetCurrentUnit
        {
            // Unite.None means no unit was set for this panel, and the global Param.Unite is used.
            get { if (unit == Unite.None)
                    return Param.Unite;
                return unit;
            }
            set { unit = value; }
        }

        public bool ShowNestingParametersButton
        {
            get { return showNestingParametersButton; }
            set { showNestingParametersButton = value; btnNestingParameters.Visible = showNestingParametersButton; }
        }

        public bool ShowTypologyBar
        {
            get { return dbTypologie.Visible; }
            set
            {
                lblTypologie.Visible = value;
                dbTypologie.Visible = value;
            }
        }

        public bool CanDrop
        {
            get { return canDrop; }
            set { canDrop = value; }
        }

        public DropState DropState
        {
            get { return dropState; }
            set
            {
                // Drop state changes are ignored while no nesting row is loaded, so the empty
                // panel keeps its stock-drop appearance.
                if(nestingBarRow == null)
                    return;
                if (dropState != value)
                {
                    this.dropState = value;
                    base.SuspendLayout();
                    // Child controls are visible only in the None state; during a drag they are
                    // hidden so the panel text shows the drop hint.
                    for (int i = 0; i < this.pnlDrop.Controls.Count; i++)
                        this.pnlDrop.Controls[i].Visible = this.dropState == DropState.None;
                    if (this.dropState == DropState.None)
                    {
                        this.pnlDrop.Text = MarkupStockText;
                        // Leaving drag mode also clears the hover flag so the next drag starts
                        // without a highlighted target.
                        isDropHover = false;
                    }
                    else
                        this.pnlDrop.Text = MarkupPartText;
                    base.ResumeLayout();
                    this.Invalidate();
                }
            }
        }


        public OptimizeCutting NestingBarRow
        {
            get { return nestingBarRow; }
            set
            {
                // A row that is already disposed or disposing is treated as null, so the panel
                // never subscribes to events of a dying object and falls back to the empty
                // stock-drop state.
                if (value!=null && (value.IsDisposed || value.IsDisposing))
                    value = null;

                if (this.nestingBarRow != value)
                {
                    // Handlers are detached from the previous row before the field is replaced;
                    // otherwise the old row would keep raising events into this panel and keep it
                    // reachable.
                    if(nestingBarRow != null)
                    {
                        nestingBarRow.Disposing -= NestingBarRow_Disposing;
                        nestingBarRow.PropertyChanged -= NestingBarRow_PropertyChanged;
                        nestingBarRow.NestDorrevikRow.PropertyChanged -= NestDorrevikRow_PropertyChanged;
                        nestingBarRow.NestbarDrillChanged -= OnToolsChanged;
                        nestingBarRow.NestbarToolChanged -= OnToolsChanged;
                        nestingBarRow.NestBarRow.PropertyChanged -= NestingBarNestBarRow_PropertyChanged;
                    }

                    SetDefaultValuePartCommonDistance(false);
                    if (value != null)
                    {
                        lblDistMacroMilling.Visible = false;
                        tbDistMacroMilling.Visible = false;

                        // isLoading stays true while data sources are rebound, so change handlers
                        // fired by the binding can tell the updates come from loading and not from
                        // the user.
                        this.isLoading = true;
                        this.nestingBarRow = value;
                        // The Disposing handler is attached first so the panel learns when the row
                        // goes away and can drop its reference.
                        this.nestingBarRow.Disposing += NestingBarRow_Disposing;
                        this.nestingBarRow.PropertyChanged += NestingBarRow_PropertyChanged;
                        this.nestingBarRow.NestbarDrillChanged += OnToolsChanged;
                        this.nestingBarRow.NestbarToolChanged += OnToolsChanged;
                        this.nestingBarRow.NestDorrevikRow.PropertyChanged += NestDorrevikRow_PropertyChanged;
                        this.nestingBarRow.NestBarRow.PropertyChanged += NestingBarNestBarRow_PropertyChanged;
                        // Child rows are sorted ascending by STP_TYP_VAL before they are bound, so
                        // the tree shows parts grouped by that state value.
                        PropertyDescriptor statePropertyDescriptor = TypeDescriptor.GetProperties(typeof(OptimizeCuttingItem))["STP_TYP_VAL"];
                        this.nestingBarRow.ChildRows.Sort(statePropertyDescriptor, System.ComponentModel.ListSortDirection.Ascending);
                        // Forcing the parameter is only offered when BAR_FORC_PRM is a positive
                        // integer (a missing or non-numeric value counts as 0) and the nesting is
                        // not a 3D cutting ISO.
                        cbForcPrm.Enabled = nestingBarRow.BAR_FORC_PRM.ToInt32(0) > 0 && !nestingBarRow.Is3DCuttingIso;

                        // Setting DropState here runs after nestingBarRow is assigned; the setter
                        // returns early while the row is null, so this order matters for the drop
                        // panel to switch to stock text.
                        this.DropState = DropState.None;
                        SetNestingType(nestingBarRow.OptimizeCuttingViewTable.NestingType);
                        // Binding is suspended while the kerf list and the row are swapped in, so
                        // bound controls do not read a half-set data source.
                        bsNestingBar.SuspendBinding();
                        bsKerf.DataSource = nestingBarRow.KerfList;
                        this.bsNestingBar.DataSource = nestingBarRow;
                        bsNestingBar.ResumeBinding();
                        this.bsAileSup.DataSource = nestingBarRow.ChildRowsAileSup;
                        this.bsAileInf.DataSource = nestingBarRow.ChildRowsAileInf;
                        // The unit is captured after binding so later conversions use the unit in
                        // force when this row was shown.
                        displayedUnit = this.GetCurrentUnit;
                        SetIncDecValues();
                        bsMonitorRows.DataSource = nestingBarRow.NestBarMonitorRows;
                        // isLoading is cleared before the selection and state refresh calls, so
                        // those run as normal updates.
                        this.isLoading = false;
                        OnSelectedIndexChanged(true, tvChildRows);
                        RefreshChildRowsState();
                        UpdateTvOutils();
                        _SetActive(tbmLength);
                        _SetActive(tbmWidth);
                        _SetActive(tbmSc);
                        _SetActive(tbmSL);
                        _SetActive(tbmSp);
                        _SetActive(tbmSrs);
                        _SetActive(checkBoxX1);
                        _SetActive(dbEnumComboBox1);
                        _SetActive(tbmRibMax);
                        _SetActive(iiQuantity);
                        _SetActive(dgvSuiviProd);
                        _SetActive(toolBar);
                        _SetActive(cbR90);
                        _SetActive(tbComment);
                        _SetActive(buttonX2);
                        _SetActive(buttonX1);
                        _SetActive(lblIdentScrap);
                        _SetActive(tbIdentScrap);
                        _SetActive(dbTypologie);
                        // Returning a part is allowed only when some bar quantity is left and the
                        // bar is not being handled; the null test is redundant in this branch but
                        // keeps the rule self-contained.
                        partRetPicker.Enabled = nestingBarRow != null && nestingBarRow.GetNestBarLeftQty() > 0 && !nestingBarRow.IsInHandling;
                        // The notch group is shown only when BAR_NOTCH equals 3.
                        this.grpPnlNotch.Visible = this.nestingBarRow.BAR_NOTCH.ToInt32(0) == 3;
                        UpdateVisibleBySystemMode();
                    }
                    else
                    {
                        partCommonCutPicker.Visible = false;
                        dbstbWorkstation.Enabled = false;
                        // In the empty state isLoading guards the rebinding to type placeholders,
                        // the same way as when a row is loaded.
                        isLoading = true;
                        SetNestingType(NestingType.None);
                        // DropState is set while nestingBarRow still holds the old row; once the
                        // field is null the setter would ignore the change, so this must come
                        // before the assignment below.
                        this.DropState = DropState.StockElement;
                        this.nestingBarRow = null;
                        // Binding to the type instead of null keeps the column and property schema
                        // available to bound controls with no data.
                        this.bsNestingBar.DataSource = typeof(OptimizeCutting);
                        this.bsAileSup.DataSource = typeof(NormeLin.Plm.LinearNesting.LinearNestingList<NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem>);
                        this.bsAileInf.DataSource = typeof(NormeLin.Plm.LinearNesting.LinearNestingList<NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem>);
                        bsKerf.DataSource = null;
                        isLoading = false;
                        OnSelectedIndexChanged(true, tvChildRows);
                        this.grpPnlNotch.Visible = false;
                        tvOutils.Nodes.Clear();
                        lblDistMacroMilling.Visible = false;
                        tbDistMacroMilling.Visible = false;
                    }
                }
                // These refreshes run on every set, even when the same row is assigned again, so
                // setting the property can be used to refresh the panel.
                nestingPreviewHelper.SetOptimizeCutting(nestingBarRow);
                RefreshAileInfVisibility();
                UpdateBarReleaseDate();
                SetBarTimeSumTextboxValue();
                RefreshSecondaryParameters();
            }
        }


        public Profile_Table ProfileTable
        {
            get { // Automated loading upon request :
                // The full profile table is fetched on the first read and cached; assigning null
                // forces a reload on the next read.
                if(profileTable==null)
                    profileTable = NormeLin.Base.Profile.Profile_Factory.GetAll();
                return this.profileTable; }
            set { this.profileTable = value; }
        }

        public Material_Table MaterialTable
        {
            get
            {// Automated loading upon request :
                if (this.materialTable == null)
                    materialTable = NormeLin.Base.Material.Material_Factory.GetAll();
                return this.materialTable;
            }
            set { this.materialTable = value; }
        }

        public Treatment_Table TreatmentTable
        {
            get
            {// Automated loading upon request :
                if (this.treatmentTable == null)
                    treatmentTable = NormeLin.Base.Treatment.Treatment_Factory.GetAll();
                return this.treatmentTable;
            }
            set { this.treatmentTable = value; }
        }

        public Ws_Table WsTable
        {
            get
            {// Automated loading upon request :
                // Workstations are loaded for the current company only and cached, so a company
                // change is not reflected unless the table is set to null.
                if (this.wsTable == null)
                    wsTable = NormeLin.Plm.Ws.Ws_Factory.GetByCpyId(CurrentCompany.ID);
                return this.wsTable;
            }
            set { this.wsTable = value; }
        }

        public int SelectedIndex
        {
            // -1 means no child row is selected.
            get { return selectedIndex; }
        }

        public bool GestionT
        {
            get { return gestionT; }
            set
            {
                // Controls are refreshed only when the value actually changes.
                if (value != gestionT)
                {
                    gestionT = value;
                    RefreshAileInfVisibility();
                }
            }
        }

        #region Private Fields and Methods
        private bool isDropHover;
        private DropState dropState;
        private string savedText;
        private string savedCaption;
        private OptimizeCutting nestingBarRow;
        private NestingType nestingType;

        private Profile_Table profileTable = null;
        private NormeLin.Base.Material.Material_Table materialTable = null;
        private NormeLin.Base.Treatment.Treatment_Table treatmentTable = null;
        private NormeLin.Plm.Ws.Ws_Table wsTable = null;
        private DataView dataView;
        private bool isModified = false;
        /// <summary>
        /// Verbatim string, so the separator holds two backslash characters.
        /// </summary>
        private string separator = @"\\";
        private int stepValue = 1;
        private Dictionary<string, string> columnMap = new Dictionary<string, string>(3);
        private bool canDrop;
        private Unite displayedUnit;
        private int selectedIndex = -1;
        private bool isLoading;
        private UnitConverter unitConverter;
        private MultiThreading multiThreading = new MultiThreading();

        private Unite unit = Unite.None;

        private SP_ImageColumn imageColumn;
        private DbSearchTextBoxColumn searchTextBoxColumn;
        private DataGridViewColumn firstColumn;
        private DataGridViewColumn secondColumn;
        private DataGridViewColumn thirdColumn;
        private DataGridViewColumn fourthColumn;
        private LongTimeSpanEditColumn timeSpanColumn;
        private WsType workstationType;
        private bool gestionT;
        private bool showNestingParametersButton;
        private WorkstationTypeCollection workstationTypes;
        private SortableBindingList<OptimizeCuttingItem> childItems;
        private bool isRefreshing;
        private ControlAppearanceMediator nestingPreviewHelper;
        private DragEventHandler dragEnterHandler;
        private DragEventHandler dragDropHandler;
        private TreeDragDropEventHandler treeDragDropHandler;
        private ChildRowRemovingEventHandle childRowRemovingHandler;
        private ChildRowRemovedEventHandle childRowRemovedHandler;
        private EventHandler changedHandler;
        private SelectedIndexChangedEventHandler selectedIndexChangedHandler;
        private ChangeStockRequiredEventHandler changeStockRequiredHandler;
        #endregion

        private System.ComponentModel.IContainer components;
        private PanelEx pnlDrop;
        private ImageList imageList;
        private Node node1;
        private NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        internal SpIntegerInput iiQuantity;
        internal LabelX lblQuantity;
        private BindingSource bsNestingBar;
        private SPTextBox tbComment;
        internal LabelX lblcommentary;
        internal LabelX lblSrs;
        internal TexteBoxMesure tbmSrs;
        internal LabelX lblSl;
        internal TexteBoxMesure tbmSL;
        internal LabelX lblSc;
        internal TexteBoxMesure tbmSc;
        private NavigationPane navigationPane;
        private NavigationPanePanel navigationPanePanel1;
        private ButtonItem buttonItem1;
        private NavigationPanePanel navigationPanePanel2;
        private ButtonItem buttonItem2;
        private NavigationPanePanel navigationPanePanel3;
        private NavigationPanePanel navigationPanePanel4;
        private ButtonItem btnNestingParameters;
        internal LabelX lblR90;
        internal LabelX lblTec;
        internal LabelX lblAsl;
        internal TexteBoxMesure tbmSp;
        internal LabelX lblSp;
        private GroupPanel groupPanel1;
        private GroupPanel groupPanel2;
        internal LabelX lblProfile;
        internal TexteBoxMesure tbmLength;
        internal TexteBoxMesure tbmWidth;
        internal LabelX lblLength;
        internal LabelX lblTreatment;
        internal LabelX lblWidth;
        internal LabelX lblMaterial;
        private GroupPanel groupPanel3;
        private DbEnumComboBox dbEnumComboBox1;
        private CheckBoxX cbR90;
        private CheckBoxX checkBoxX1;
        private BindingSource bsAileSup;
        private Bar toolBar;
        internal PartRetPicker partRetPicker;
        private ImageList imageList2;
        internal LabelX lblWorkstation;
        internal DBSearchTextBox dbstbWorkstation;
        private SuperTooltip superTooltip;
        internal SpTreeView tvChildRows;
        private ButtonX buttonX1;
        private ButtonX buttonX2;
        internal LabelX lblRibMax;
        internal TexteBoxMesure tbmRibMax;
        private NavigationPanePanel navigationPanePanel5;
        private BindingSource bsMonitorRows;
        internal SP_DataGridView dgvSuiviProd;
        internal LabelX lblBarTime;
        private TreeViewConfigManager tvChildRowsConfig;
        private TreeViewConfigManager tvChildRowsAileInfConfig;
        private Node node2;
        internal SplitContainer splitContainerComposition;
        private BindingSource bsAileInf;
        private NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        internal SpTreeView tvChildRowsAileInf;
        private PanelEx panelEx1;
        private SPTextBox tbStorage;
        internal LabelX lblStorage;
        private SPTextBox tbLocation;
        internal LabelX lblLocation;
        private SPTextBox tbTreatment;
        private SPTextBox tbMaterial;
        private SPTextBox tbProfile;
        private NavigationPanePanel navigationPanePanel6;
        private ButtonItem buttonItem3;
        internal LabelX lblTechnologie;
        internal LabelX lblCncRub;
        internal LabelX lblCncdminstz;
        internal TexteBoxMesure tbmRub;
        internal LabelX lblCncLur;
        internal TexteBoxMesure tbmSbut;
        internal LabelX lblCncSbut;
        internal TexteBoxMesure tbmdminstz;
        internal TexteBoxMesure tbmLur;
        internal LabelX lblSupn;
        private SpIntegerInput iiSupn;
        internal GroupPanel grpPnlNotch;
        private NavigationPanePanel navigationPanePanel7;
        private ButtonItem buttonItem4;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private DevComponents.AdvTree.ColumnHeader columnHeader2;
        private DevComponents.AdvTree.ColumnHeader columnHeader3;
        private DevComponents.AdvTree.ColumnHeader columnHeader4;
        private NodeConnector nodeConnector3;
        private DevComponents.DotNetBar.ElementStyle elementStyle3;
        internal SpTreeView tvOutils;
        internal LabelX lblPrmForc;
        internal CheckBoxX cbForcPrm;
        internal TexteBoxMesure tbDistMacroMilling;
        internal LabelX lblDistMacroMilling;
        internal PartCommonCutPicker partCommonCutPicker;
        internal GroupPanel gpPacket;
        internal TexteBoxMesure tbHeightPacket;
        internal TexteBoxMesure tbWidthPacket;
        internal SpIntegerInput iiNbBarMaxPacket;
        internal LabelX lblHeightPacket;
        internal LabelX lblWidthPacket;
        internal LabelX lblNbBarPacket;
        internal SpIntegerInput iiNbBar;
        internal LabelX lblQtyMaxPacket;
        internal LabelX lblAmperage;
        internal SpComboBox CbAmperage;
        private BindingSource bsKerf;
        private SPTextBox tbIDTracability;
        internal LabelX lblIDTracability;
        private SPTextBox tbIdentScrap;
        internal LabelX lblIdentScrap;
        private ButtonX btnUpdateDimPacket;
        private PanelEx panelEx2;
        private ButtonX buttonX3;
        internal SpIntegerInput iiColPacket;
        internal SpIntegerInput iiLgPacket;
        private PictureBox pictureBox1;
        private ErrorProvider errorProvider;
        internal LabelItem lblScrap;
        internal LabelX lblTypologie;
        internal DBSearchTextBox dbTypologie;
        internal LabelX lblUManagement;
        private DbEnumComboBox dbecbUManagement;
        private ItemContainer itemContainer1;
        internal ButtonItem btnIncreaseQuantity;
        internal ButtonItem btnDecreaseQuantity;
        private ButtonItem buttonItem5;
        private ButtonItem buttonItem6;
        private LabelItem labelItem1;
        internal SpComboBox cbTechno;
        internal DBSearchTextBox dbstbSecondaryWorkstation;
        private Flyout flyout;
        private LabelX labelX1;
        private PanelEx panelEx3;
        private PanelEx panelEx4;
        private PanelEx panelEx5;
        private PanelEx panelEx6;
        private PanelEx panelEx7;
        internal PanelEx pnlGeneralSecondaryWorkstation;
        internal LongTimeSpanEdit tsiBarTime;
        internal PanelEx pnlTrimCutMode;
        internal LabelX lblTrimCutMode;
        internal SpComboboxEnumBinded cbTrimCutMode;
        internal ButtonItem btnMoveUp;
        internal ButtonItem btnMoveDown;
    }
}
