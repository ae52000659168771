/*
 * A package editor form that extends FormStandard with five tabs: general, info, status history,
 * attachments and notes. The tab strip sits in a group panel inside the base form's principal
 * panel. Most editors, the comment control and the status editor bind to bsPackage_Row, so they
 * all follow the package row that source holds. The status editor also binds to
 * bsPackageStatus_Row, and the status grid reads bsPackageStatus_Table. InitializeComponent builds
 * the whole layout in the constructor, and Dispose releases the components container before the
 * base form.
 */
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data;
using ValvoNia.Base.Enums;
using System;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Data;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Hidden from the designer toolbox; it is meant to be opened as a form, not dropped onto
    /// another one.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormPackage : FormStandard
    {
        /// <summary>
        /// Owns the binding sources and tab items created with it, so disposing it releases them
        /// together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Typed to Package_Row at design time. The fields bound to it show the current row of
        /// whatever list or object it is later given.
        /// </summary>
        internal BindingSource bsPackage_Row;
        internal SPTextBox tbxPKG_GRP;
        internal SPTextBox tbxPKG_DES;
        internal SPTextBox tbxPKG_NUM;
        /// <summary>
        /// The gross and net weights and their coefficient boxes are read-only, disabled and
        /// skipped by Tab, so they only show values held in the row.
        /// </summary>
        internal TexteBoxMesure tbmPKG_NET_WGT;
        internal TexteBoxMesure tbmPKG_GRS_WGT;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpMain;
        internal LabelX lblPKG_NET_WGT;
        private LabelX lblPKG_GRS_WGT;
        private LabelX lblPKG_NUM;
        private LabelX lblPKG_TYPE;
        private LabelX lblPKG_DES;
        private LabelX lblPKG_GRP;
        internal TabStrip tsGeneral;
        /// <summary>
        /// Length, width and height boxes set no SP_Type, unlike the weight boxes, so they keep the
        /// control's default measurement type.
        /// </summary>
        internal TexteBoxMesure tbmNetHeight;
        internal TexteBoxMesure tbmNetWidth;
        internal TexteBoxMesure tbmNetLen;
        internal TexteBoxMesure tbmGrsHeight;
        internal TexteBoxMesure tbmGrsWidth;
        internal LabelX lblNet;
        internal LabelX lblHeight;
        internal LabelX lblGross;
        internal LabelX lblWidth;
        internal TexteBoxMesure tbmGrsLen;
        internal LabelX lblLength;
        private TabItem tiInfo;
        internal PanelEx pnlInfo;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        internal LabelX labelX13;
        internal LabelX labelX5;
        internal DBSearchTextBox dbstbUsrM;
        internal DBSearchTextBox dbstbUsrC;
        internal LabelX labelX14;
        internal SPTextBox tbDatM;
        internal LabelX labelX12;
        internal SPTextBox tbDatC;
        internal DBSearchTextBox dbstbType;
        /// <summary>
        /// Tare, maximum and true weights are enabled and stay in the tab order, so the user can
        /// edit them, unlike the read-only gross and net boxes.
        /// </summary>
        internal TexteBoxMesure tbmTareWgt;
        internal LabelX lblMaxLoad;
        internal LabelX lblPackTareW;
        internal TexteBoxMesure tbmMaxWgt;
        private PanelEx pnlGeneral;
        internal TabItem tiGeneral;
        private PanelEx pnlSeparator;
        /// <summary>
        /// AllowNew is false, so this source cannot add a status row itself. grpPKG_STA binds two
        /// of its values here and one to bsPackage_Row.
        /// </summary>
        internal BindingSource bsPackageStatus_Row;
        private PanelEx pnlStatus;
        private TabItem tiStatus;
        /// <summary>
        /// The data source of dgvStatus. That grid has AutoGenerateColumns off and blocks user add
        /// and delete, so it shows only columns explicitly added to it.
        /// </summary>
        internal BindingSource bsPackageStatus_Table;
        internal SP_DataGridView dgvStatus;
        /// <summary>
        /// Its minimum and maximum sizes both equal 342 by 121, so layout can never resize it.
        /// </summary>
        internal ShippingStatusEditor grpPKG_STA;
        internal TexteBoxMesure tbmTrueWgt;
        internal LabelX lblPackTrueWgt;
        internal ContextMenuBar cmbStatus;
        internal ButtonItem btnCmbStatus;
        internal ButtonItem btnCmReset;
        /// <summary>
        /// Fills the Documents tab directly, with no panel around it. It runs in SimpleMode, and
        /// its DocLinkTable is null after initialization.
        /// </summary>
        internal ElnoRa.Data.Documents.DocumentList dlAttachments;
        internal TabItem tiDocuments;
        private CommentControl commentControl;
        internal LabelX lblPKG_NET_WGT_COEFF;
        private LabelX labelX1;
        internal TexteBoxMesure tbmPKG_NET_WGT_COEFF;
        internal TexteBoxMesure tbmPKG_GRS_WGT_COEFF;
        internal LabelX labelX3;
        private LabelX lblPKG_QTY;
        /// <summary>
        /// Quantity is limited to 1 through 100 and starts at 1, so a new package never shows zero.
        /// </summary>
        internal SpIntegerInput tbxPKG_QTY;
        internal LabelX lblProjectCategory;
        internal DBSearchTextBox dbstbShipmentCategory;
        /// <summary>
        /// Both date inputs open a one-month calendar that starts on Monday and offers Today and
        /// Clear buttons.
        /// </summary>
        internal ValvoNia.UI.SpDateTimeInput tbPKG_DEP_FCAST;
        internal LabelX lblCAR_DEP_FCAST;
        private TabItem tiNotes;
        private PanelEx pnlNotes;
        private ValvoNia.UI.SpTextBox tbxNotes;
        internal ValvoNia.UI.SpDateTimeInput spDateTimeInput1;
        internal LabelX labelX4;

        public FormPackage()
        {
            // Must run before any data reaches bsPackage_Row, since every field binding is
            // attached to it here.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false this runs from the finalizer, and managed components must
            // not be touched then.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs in both modes, so the base form's own cleanup happens even on the finalizer
            // path.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended and each ISupportInitialize control is put into BeginInit before its
        /// properties are set. The matching EndInit and ResumeLayout calls come last, so bindings
        /// and sizes apply once. All bindings use OnPropertyChanged, so edits reach the row on
        /// every change, not on leaving the field.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPackage));
            this.lblPKG_NUM = new LabelX();
            this.lblPKG_DES = new LabelX();
            this.lblPKG_GRP = new LabelX();
            this.lblPKG_TYPE = new LabelX();
            this.lblPKG_GRS_WGT = new LabelX();
            this.lblPKG_NET_WGT = new LabelX();
            this.tbxPKG_NUM = new SPTextBox();
            this.bsPackage_Row = new BindingSource(this.components);
            this.tbxPKG_DES = new SPTextBox();
            this.tbxPKG_GRP = new SPTextBox();
            this.tbmPKG_GRS_WGT = new TexteBoxMesure();
            this.tbmPKG_NET_WGT = new TexteBoxMesure();
            this.gpMain = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pnlNotes = new PanelEx();
            this.tbxNotes = new ValvoNia.UI.SpTextBox();
            this.dlAttachments = new ElnoRa.Data.Documents.DocumentList();
            this.pnlStatus = new PanelEx();
            this.dgvStatus = new SP_DataGridView();
            this.bsPackageStatus_Table = new BindingSource(this.components);
            this.pnlGeneral = new PanelEx();
            this.spDateTimeInput1 = new ValvoNia.UI.SpDateTimeInput();
            this.labelX4 = new LabelX();
            this.tbPKG_DEP_FCAST = new ValvoNia.UI.SpDateTimeInput();
            this.lblCAR_DEP_FCAST = new LabelX();
            this.lblProjectCategory = new LabelX();
            this.dbstbShipmentCategory = new DBSearchTextBox();
            this.tbxPKG_QTY = new SpIntegerInput();
            this.lblPKG_QTY = new LabelX();
            this.grpPKG_STA = new ShippingStatusEditor();
            this.bsPackageStatus_Row = new BindingSource(this.components);
            this.tbDatC = new SPTextBox();
            this.pnlSeparator = new PanelEx();
            this.tbmTrueWgt = new TexteBoxMesure();
            this.tbmTareWgt = new TexteBoxMesure();
            this.dbstbType = new DBSearchTextBox();
            this.lblMaxLoad = new LabelX();
            this.tbmMaxWgt = new TexteBoxMesure();
            this.lblPackTrueWgt = new LabelX();
            this.lblPackTareW = new LabelX();
            this.lblPKG_NET_WGT_COEFF = new LabelX();
            this.labelX1 = new LabelX();
            this.tbmPKG_NET_WGT_COEFF = new TexteBoxMesure();
            this.tbmNetHeight = new TexteBoxMesure();
            this.tbmNetWidth = new TexteBoxMesure();
            this.tbmPKG_GRS_WGT_COEFF = new TexteBoxMesure();
            this.tbmNetLen = new TexteBoxMesure();
            this.lblLength = new LabelX();
            this.labelX3 = new LabelX();
            this.lblHeight = new LabelX();
            this.tbmGrsHeight = new TexteBoxMesure();
            this.lblGross = new LabelX();
            this.tbmGrsLen = new TexteBoxMesure();
            this.lblNet = new LabelX();
            this.tbmGrsWidth = new TexteBoxMesure();
            this.lblWidth = new LabelX();
            this.pnlInfo = new PanelEx();
            this.commentControl = new CommentControl();
            this.cmbStatus = new ContextMenuBar();
            this.btnCmbStatus = new ButtonItem();
            this.btnCmReset = new ButtonItem();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX13 = new LabelX();
            this.labelX5 = new LabelX();
            this.dbstbUsrM = new DBSearchTextBox();
            this.dbstbUsrC = new DBSearchTextBox();
            this.labelX14 = new LabelX();
            this.tbDatM = new SPTextBox();
            this.labelX12 = new LabelX();
            this.tsGeneral = new TabStrip();
            this.tiGeneral = new TabItem(this.components);
            this.tiInfo = new TabItem(this.components);
            this.tiStatus = new TabItem(this.components);
            this.tiDocuments = new TabItem(this.components);
            this.tiNotes = new TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPackage_Row)).BeginInit();
            this.gpMain.SuspendLayout();
            this.pnlNotes.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPackageStatus_Table)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDateTimeInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPKG_DEP_FCAST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxPKG_QTY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPackageStatus_Row)).BeginInit();
            this.pnlInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStatus)).BeginInit();
            this.groupPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new Size(841, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new Size(841, 30);
            this.pnlRecherche.Style.Alignment = StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gpMain);
            this.pnlPrincipal.Size = new Size(841, 482);
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblCle0.Text = "";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblCle1.Text = "";
            // 
            // ecCle1
            // 
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "";
            this.ecCle1.ChampCle = "";
            this.ecCle1.ModeRequete = true;
            this.ecCle1.Requete = "";
            this.ecCle1.Table = "";
            this.ecCle1.Titre = "";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new Size(841, 0);
            this.dockSiteTop.TabIndex = 0;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new Point(0, 555);
            this.dockSiteBottom.Size = new Size(841, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new Size(0, 555);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new Point(841, 0);
            this.dockSiteRight.Size = new Size(0, 555);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new Size(0, 555);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new Point(841, 0);
            this.toolBarDockSiteRight.Size = new Size(0, 555);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new Size(841, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new Point(0, 555);
            this.toolBarDockSiteBottom.Size = new Size(841, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "";
            this.ecCle0.ChampCle = "";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "";
            this.ecCle0.Titre = "";
            // 
            // lblPKG_NUM
            // 
            this.lblPKG_NUM.AutoSize = true;
            this.lblPKG_NUM.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPKG_NUM.Location = new Point(14, 23);
            this.lblPKG_NUM.Name = "";
            this.lblPKG_NUM.Size = new Size(42, 15);
            this.lblPKG_NUM.TabIndex = 0;
            this.lblPKG_NUM.Text = "";
            // 
            // lblPKG_DES
            // 
            this.lblPKG_DES.AutoSize = true;
            this.lblPKG_DES.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPKG_DES.Location = new Point(14, 50);
            this.lblPKG_DES.Name = "";
            this.lblPKG_DES.Size = new Size(58, 15);
            this.lblPKG_DES.TabIndex = 2;
            this.lblPKG_DES.Text = "";
            // 
            // lblPKG_GRP
            // 
            this.lblPKG_GRP.AutoSize = true;
            this.lblPKG_GRP.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPKG_GRP.Location = new Point(14, 77);
            this.lblPKG_GRP.Name = "";
            this.lblPKG_GRP.Size = new Size(39, 15);
            this.lblPKG_GRP.TabIndex = 4;
            this.lblPKG_GRP.Text = "";
            // 
            // lblPKG_TYPE
            // 
            this.lblPKG_TYPE.AutoSize = true;
            this.lblPKG_TYPE.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPKG_TYPE.Location = new Point(14, 104);
            this.lblPKG_TYPE.Name = "";
            this.lblPKG_TYPE.Size = new Size(27, 15);
            this.lblPKG_TYPE.TabIndex = 14;
            this.lblPKG_TYPE.Text = "";
            // 
            // lblPKG_GRS_WGT
            // 
            this.lblPKG_GRS_WGT.AutoSize = true;
            this.lblPKG_GRS_WGT.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPKG_GRS_WGT.Location = new Point(14, 198);
            this.lblPKG_GRS_WGT.Name = "";
            this.lblPKG_GRS_WGT.Size = new Size(52, 15);
            this.lblPKG_GRS_WGT.TabIndex = 28;
            this.lblPKG_GRS_WGT.Text = "";
            // 
            // lblPKG_NET_WGT
            // 
            this.lblPKG_NET_WGT.AutoSize = true;
            this.lblPKG_NET_WGT.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPKG_NET_WGT.Location = new Point(14, 226);
            this.lblPKG_NET_WGT.Name = "";
            this.lblPKG_NET_WGT.Size = new Size(48, 15);
            this.lblPKG_NET_WGT.TabIndex = 30;
            this.lblPKG_NET_WGT.Text = "";
            // 
            // tbxPKG_NUM
            // 
            this.tbxPKG_NUM.Border.Class = "";
            this.tbxPKG_NUM.Border.CornerType = eCornerType.Square;
            this.tbxPKG_NUM.CharacterCasing = CharacterCasing.Upper;
            this.tbxPKG_NUM.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbxPKG_NUM.DisabledBackColor = Color.White;
            this.tbxPKG_NUM.FocusHighlightColor = SystemColors.Window;
            this.tbxPKG_NUM.FocusHighlightEnabled = true;
            this.tbxPKG_NUM.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbxPKG_NUM.Location = new Point(120, 20);
            this.tbxPKG_NUM.MaxLength = 80;
            this.tbxPKG_NUM.Name = "";
            this.tbxPKG_NUM.Size = new Size(77, 20);
            this.tbxPKG_NUM.TabIndex = 0;
            // 
            // bsPackage_Row
            // 
            this.bsPackage_Row.DataSource = typeof(NormeLin.Plm.Ship.Package.Package_Row);
            // 
            // tbxPKG_DES
            // 
            this.tbxPKG_DES.Border.Class = "";
            this.tbxPKG_DES.Border.CornerType = eCornerType.Square;
            this.tbxPKG_DES.CharacterCasing = CharacterCasing.Upper;
            this.tbxPKG_DES.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbxPKG_DES.DisabledBackColor = Color.White;
            this.tbxPKG_DES.FocusHighlightColor = SystemColors.Window;
            this.tbxPKG_DES.FocusHighlightEnabled = true;
            this.tbxPKG_DES.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbxPKG_DES.Location = new Point(120, 47);
            this.tbxPKG_DES.MaxLength = 250;
            this.tbxPKG_DES.Name = "";
            this.tbxPKG_DES.Size = new Size(208, 20);
            this.tbxPKG_DES.TabIndex = 2;
            // 
            // tbxPKG_GRP
            // 
            this.tbxPKG_GRP.Border.Class = "";
            this.tbxPKG_GRP.Border.CornerType = eCornerType.Square;
            this.tbxPKG_GRP.CharacterCasing = CharacterCasing.Upper;
            this.tbxPKG_GRP.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbxPKG_GRP.DisabledBackColor = Color.White;
            this.tbxPKG_GRP.FocusHighlightColor = SystemColors.Window;
            this.tbxPKG_GRP.FocusHighlightEnabled = true;
            this.tbxPKG_GRP.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbxPKG_GRP.Location = new Point(120, 74);
            this.tbxPKG_GRP.MaxLength = 31;
            this.tbxPKG_GRP.Name = "";
            this.tbxPKG_GRP.Size = new Size(208, 20);
            this.tbxPKG_GRP.TabIndex = 3;
            // 
            // tbmPKG_GRS_WGT
            // 
            this.tbmPKG_GRS_WGT.BackColor = Color.Transparent;
            this.tbmPKG_GRS_WGT.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmPKG_GRS_WGT.Enabled = false;
            this.tbmPKG_GRS_WGT.Location = new Point(120, 195);
            this.tbmPKG_GRS_WGT.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPKG_GRS_WGT.MaximumSize = new Size(1000, 100);
            this.tbmPKG_GRS_WGT.MinimumSize = new Size(60, 20);
            this.tbmPKG_GRS_WGT.Name = "";
            this.tbmPKG_GRS_WGT.ReadOnly = true;
            this.tbmPKG_GRS_WGT.Size = new Size(120, 20);
            this.tbmPKG_GRS_WGT.SP_Type = MeasurementType.Weight;
            this.tbmPKG_GRS_WGT.SP_Type_Int = 1;
            this.tbmPKG_GRS_WGT.TabIndex = 9;
            this.tbmPKG_GRS_WGT.TabStop = false;
            this.tbmPKG_GRS_WGT.TextBoxBackColor = SystemColors.Window;
            this.tbmPKG_GRS_WGT.TextBoxForeColor = Color.Black;
            // 
            // tbmPKG_NET_WGT
            // 
            this.tbmPKG_NET_WGT.BackColor = Color.Transparent;
            this.tbmPKG_NET_WGT.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmPKG_NET_WGT.Enabled = false;
            this.tbmPKG_NET_WGT.Location = new Point(120, 223);
            this.tbmPKG_NET_WGT.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPKG_NET_WGT.MaximumSize = new Size(1000, 100);
            this.tbmPKG_NET_WGT.MinimumSize = new Size(60, 20);
            this.tbmPKG_NET_WGT.Name = "";
            this.tbmPKG_NET_WGT.ReadOnly = true;
            this.tbmPKG_NET_WGT.Size = new Size(120, 20);
            this.tbmPKG_NET_WGT.SP_Type = MeasurementType.Weight;
            this.tbmPKG_NET_WGT.SP_Type_Int = 1;
            this.tbmPKG_NET_WGT.TabIndex = 13;
            this.tbmPKG_NET_WGT.TabStop = false;
            this.tbmPKG_NET_WGT.TextBoxBackColor = SystemColors.Window;
            this.tbmPKG_NET_WGT.TextBoxForeColor = Color.Black;
            // 
            // gpMain
            // 
            this.gpMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gpMain.BackColor = Color.FromArgb(255, 255, 255);
            this.gpMain.CanvasColor = SystemColors.Control;
            this.gpMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.gpMain.Controls.Add(this.pnlNotes);
            this.gpMain.Controls.Add(this.dlAttachments);
            this.gpMain.Controls.Add(this.pnlStatus);
            this.gpMain.Controls.Add(this.pnlGeneral);
            this.gpMain.Controls.Add(this.pnlInfo);
            this.gpMain.Controls.Add(this.tsGeneral);
            this.gpMain.DisabledBackColor = Color.Empty;
            this.gpMain.Location = new Point(10, 13);
            this.gpMain.Margin = new System.Windows.Forms.Padding(10);
            this.gpMain.Name = "";
            this.gpMain.Padding = new System.Windows.Forms.Padding(10);
            this.gpMain.Size = new Size(821, 448);
            this.gpMain.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gpMain.Style.BackColorGradientAngle = 90;
            this.gpMain.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gpMain.Style.BorderBottom = eStyleBorderType.Solid;
            this.gpMain.Style.BorderBottomWidth = 1;
            this.gpMain.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gpMain.Style.BorderLeft = eStyleBorderType.Solid;
            this.gpMain.Style.BorderLeftWidth = 1;
            this.gpMain.Style.BorderRight = eStyleBorderType.Solid;
            this.gpMain.Style.BorderRightWidth = 1;
            this.gpMain.Style.BorderTop = eStyleBorderType.Solid;
            this.gpMain.Style.BorderTopWidth = 1;
            this.gpMain.Style.CornerDiameter = 4;
            this.gpMain.Style.CornerType = eCornerType.Rounded;
            this.gpMain.Style.TextAlignment = eStyleTextAlignment.Center;
            this.gpMain.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gpMain.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gpMain.StyleMouseDown.CornerType = eCornerType.Square;
            this.gpMain.StyleMouseOver.CornerType = eCornerType.Square;
            this.gpMain.TabIndex = 0;
            // 
            // pnlNotes
            // 
            this.pnlNotes.CanvasColor = SystemColors.Control;
            this.pnlNotes.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlNotes.Controls.Add(this.tbxNotes);
            this.pnlNotes.DisabledBackColor = Color.Empty;
            this.pnlNotes.Dock = DockStyle.Fill;
            this.pnlNotes.Location = new Point(10, 37);
            this.pnlNotes.Name = "";
            this.pnlNotes.Padding = new System.Windows.Forms.Padding(1);
            this.pnlNotes.Size = new Size(795, 395);
            this.pnlNotes.Style.Alignment = StringAlignment.Center;
            this.pnlNotes.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlNotes.Style.Border = eBorderType.SingleLine;
            this.pnlNotes.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlNotes.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            this.pnlNotes.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlNotes.Style.GradientAngle = 90;
            this.pnlNotes.TabIndex = 79;
            // 
            // tbxNotes
            // 
            this.tbxNotes.Border.BorderColor = Color.Transparent;
            this.tbxNotes.Border.Class = "";
            this.tbxNotes.Border.CornerType = eCornerType.Square;
            this.tbxNotes.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbxNotes.DisabledBackColor = Color.White;
            this.tbxNotes.Dock = DockStyle.Fill;
            this.tbxNotes.FocusHighlightColor = SystemColors.Window;
            this.tbxNotes.FocusHighlightEnabled = true;
            this.tbxNotes.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbxNotes.Location = new Point(1, 1);
            this.tbxNotes.Multiline = true;
            this.tbxNotes.Name = "";
            this.tbxNotes.PreventEnterBeep = true;
            this.tbxNotes.Size = new Size(793, 393);
            this.tbxNotes.TabIndex = 0;
            // 
            // dlAttachments
            // 
            this.dlAttachments.Dock = DockStyle.Fill;
            this.dlAttachments.DocLinkTable = null;
            this.dlAttachments.Location = new Point(10, 37);
            this.dlAttachments.Name = "";
            this.dlAttachments.SimpleMode = true;
            this.dlAttachments.Size = new Size(795, 395);
            this.dlAttachments.TabIndex = 64;
            this.dlAttachments.ViewOnly = false;
            // 
            // pnlStatus
            // 
            this.pnlStatus.CanvasColor = SystemColors.Control;
            this.pnlStatus.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlStatus.Controls.Add(this.dgvStatus);
            this.pnlStatus.DisabledBackColor = Color.Empty;
            this.pnlStatus.Dock = DockStyle.Fill;
            this.pnlStatus.Location = new Point(10, 37);
            this.pnlStatus.Name = "";
            this.pnlStatus.Size = new Size(795, 395);
            this.pnlStatus.Style.Alignment = StringAlignment.Center;
            this.pnlStatus.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlStatus.Style.Border = eBorderType.SingleLine;
            this.pnlStatus.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlStatus.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlStatus.Style.GradientAngle = 90;
            this.pnlStatus.TabIndex = 38;
            // 
            // dgvStatus
            // 
            this.dgvStatus.AllowExpandButtons = false;
            this.dgvStatus.AllowUserToAddRows = false;
            this.dgvStatus.AllowUserToChangeEditGrid = true;
            this.dgvStatus.AllowUserToDeleteRows = false;
            this.dgvStatus.AllowUserToResizeColumns = true;
            this.dgvStatus.AllowUserToResizeRows = false;
            this.dgvStatus.AutoGenerateColumns = false;
            this.dgvStatus.BackgroundColor = Color.White;
            this.dgvStatus.CanEditGrid = false;
            this.dgvStatus.CanShowToolBar = false;
            this.dgvStatus.ColumnHeaderVisible = true;
            this.dgvStatus.DataMember = "";
            this.dgvStatus.DataSource = this.bsPackageStatus_Table;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgvStatus.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvStatus.Dock = DockStyle.Fill;
            this.dgvStatus.EditGrid = false;
            this.dgvStatus.EnableButtonNewInBar = true;
            this.dgvStatus.EnableButtonSupprInBar = true;
            this.dgvStatus.EnableWaitAnim = false;
            this.dgvStatus.GridColor = Color.FromArgb(200, 200, 200);
            this.dgvStatus.Location = new Point(0, 0);
            this.dgvStatus.ManualConfigMode = false;
            this.dgvStatus.Margin = new System.Windows.Forms.Padding(4);
            this.dgvStatus.MultiSelect = false;
            this.dgvStatus.Name = "";
            this.dgvStatus.OverridedParent = null;
            this.dgvStatus.RowHeadersVisible = true;
            this.dgvStatus.SaveConfig = false;
            this.dgvStatus.ShowColumnContextMenu = true;
            this.dgvStatus.ShowToolBar = true;
            this.dgvStatus.Size = new Size(795, 395);
            this.dgvStatus.SortString = null;
            this.dgvStatus.StringAlphaNumeric = true;
            this.dgvStatus.SupportFiltering = false;
            this.dgvStatus.SupportMove = false;
            this.dgvStatus.TabIndex = 0;
            this.dgvStatus.TradContext = 0;
            this.dgvStatus.VirtualMode = false;
            // 
            // bsPackageStatus_Table
            // 
            this.bsPackageStatus_Table.DataSource = typeof(NormeLin.Plm.Ship.PackageStatus.PackageStatus_Table);
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.spDateTimeInput1);
            this.pnlGeneral.Controls.Add(this.labelX4);
            this.pnlGeneral.Controls.Add(this.tbPKG_DEP_FCAST);
            this.pnlGeneral.Controls.Add(this.lblCAR_DEP_FCAST);
            this.pnlGeneral.Controls.Add(this.lblProjectCategory);
            this.pnlGeneral.Controls.Add(this.dbstbShipmentCategory);
            this.pnlGeneral.Controls.Add(this.tbxPKG_QTY);
            this.pnlGeneral.Controls.Add(this.lblPKG_QTY);
            this.pnlGeneral.Controls.Add(this.grpPKG_STA);
            this.pnlGeneral.Controls.Add(this.pnlSeparator);
            this.pnlGeneral.Controls.Add(this.tbmTrueWgt);
            this.pnlGeneral.Controls.Add(this.tbmTareWgt);
            this.pnlGeneral.Controls.Add(this.tbxPKG_NUM);
            this.pnlGeneral.Controls.Add(this.dbstbType);
            this.pnlGeneral.Controls.Add(this.lblMaxLoad);
            this.pnlGeneral.Controls.Add(this.lblPKG_GRP);
            this.pnlGeneral.Controls.Add(this.tbmMaxWgt);
            this.pnlGeneral.Controls.Add(this.tbxPKG_GRP);
            this.pnlGeneral.Controls.Add(this.lblPackTrueWgt);
            this.pnlGeneral.Controls.Add(this.lblPackTareW);
            this.pnlGeneral.Controls.Add(this.lblPKG_NET_WGT_COEFF);
            this.pnlGeneral.Controls.Add(this.labelX1);
            this.pnlGeneral.Controls.Add(this.lblPKG_GRS_WGT);
            this.pnlGeneral.Controls.Add(this.lblPKG_DES);
            this.pnlGeneral.Controls.Add(this.tbmPKG_NET_WGT_COEFF);
            this.pnlGeneral.Controls.Add(this.tbmPKG_NET_WGT);
            this.pnlGeneral.Controls.Add(this.lblPKG_TYPE);
            this.pnlGeneral.Controls.Add(this.tbmNetHeight);
            this.pnlGeneral.Controls.Add(this.tbxPKG_DES);
            this.pnlGeneral.Controls.Add(this.lblPKG_NET_WGT);
            this.pnlGeneral.Controls.Add(this.tbmNetWidth);
            this.pnlGeneral.Controls.Add(this.lblPKG_NUM);
            this.pnlGeneral.Controls.Add(this.tbmPKG_GRS_WGT_COEFF);
            this.pnlGeneral.Controls.Add(this.tbmPKG_GRS_WGT);
            this.pnlGeneral.Controls.Add(this.tbmNetLen);
            this.pnlGeneral.Controls.Add(this.lblLength);
            this.pnlGeneral.Controls.Add(this.labelX3);
            this.pnlGeneral.Controls.Add(this.lblHeight);
            this.pnlGeneral.Controls.Add(this.tbmGrsHeight);
            this.pnlGeneral.Controls.Add(this.lblGross);
            this.pnlGeneral.Controls.Add(this.tbmGrsLen);
            this.pnlGeneral.Controls.Add(this.lblNet);
            this.pnlGeneral.Controls.Add(this.tbmGrsWidth);
            this.pnlGeneral.Controls.Add(this.lblWidth);
            this.pnlGeneral.DisabledBackColor = Color.Empty;
            this.pnlGeneral.Dock = DockStyle.Fill;
            this.pnlGeneral.Location = new Point(10, 37);
            this.pnlGeneral.Name = "";
            this.pnlGeneral.Size = new Size(795, 395);
            this.pnlGeneral.Style.Alignment = StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 0;
            // 
            // spDateTimeInput1
            // 
            this.spDateTimeInput1.BackgroundStyle.Class = "";
            this.spDateTimeInput1.BackgroundStyle.CornerType = eCornerType.Square;
            this.spDateTimeInput1.ButtonDropDown.Shortcut = eShortcut.AltDown;
            this.spDateTimeInput1.ButtonDropDown.Visible = true;
            this.spDateTimeInput1.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.spDateTimeInput1.IsPopupCalendarOpen = false;
            this.spDateTimeInput1.Location = new Point(455, 126);
            this.spDateTimeInput1.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            this.spDateTimeInput1.MonthCalendar.CalendarDimensions = new Size(1, 1);
            this.spDateTimeInput1.MonthCalendar.ClearButtonVisible = true;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            this.spDateTimeInput1.MonthCalendar.DisplayMonth = new DateTime(2012, 5, 1, 0, 0, 0, 0);
            this.spDateTimeInput1.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            this.spDateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.spDateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.spDateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.spDateTimeInput1.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            this.spDateTimeInput1.MonthCalendar.TodayButtonVisible = true;
            this.spDateTimeInput1.Name = "";
            this.spDateTimeInput1.Size = new Size(94, 20);
            this.spDateTimeInput1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.spDateTimeInput1.TabIndex = 7;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX4.Location = new Point(330, 126);
            this.labelX4.Name = "";
            this.labelX4.Size = new Size(119, 23);
            this.labelX4.TabIndex = 61;
            this.labelX4.Text = "";
            // 
            // tbPKG_DEP_FCAST
            // 
            this.tbPKG_DEP_FCAST.BackgroundStyle.Class = "";
            this.tbPKG_DEP_FCAST.BackgroundStyle.CornerType = eCornerType.Square;
            this.tbPKG_DEP_FCAST.ButtonDropDown.Shortcut = eShortcut.AltDown;
            this.tbPKG_DEP_FCAST.ButtonDropDown.Visible = true;
            this.tbPKG_DEP_FCAST.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbPKG_DEP_FCAST.IsPopupCalendarOpen = false;
            this.tbPKG_DEP_FCAST.Location = new Point(691, 126);
            this.tbPKG_DEP_FCAST.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            this.tbPKG_DEP_FCAST.MonthCalendar.CalendarDimensions = new Size(1, 1);
            this.tbPKG_DEP_FCAST.MonthCalendar.ClearButtonVisible = true;
            this.tbPKG_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            this.tbPKG_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.tbPKG_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            this.tbPKG_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.tbPKG_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.tbPKG_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.tbPKG_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            this.tbPKG_DEP_FCAST.MonthCalendar.DisplayMonth = new DateTime(2012, 5, 1, 0, 0, 0, 0);
            this.tbPKG_DEP_FCAST.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            this.tbPKG_DEP_FCAST.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.tbPKG_DEP_FCAST.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.tbPKG_DEP_FCAST.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.tbPKG_DEP_FCAST.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            this.tbPKG_DEP_FCAST.MonthCalendar.TodayButtonVisible = true;
            this.tbPKG_DEP_FCAST.Name = "";
            this.tbPKG_DEP_FCAST.Size = new Size(94, 20);
            this.tbPKG_DEP_FCAST.Style = eDotNetBarStyle.StyleManagerControlled;
            this.tbPKG_DEP_FCAST.TabIndex = 8;
            // 
            // lblCAR_DEP_FCAST
            // 
            this.lblCAR_DEP_FCAST.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblCAR_DEP_FCAST.Location = new Point(555, 126);
            this.lblCAR_DEP_FCAST.Name = "";
            this.lblCAR_DEP_FCAST.Size = new Size(130, 23);
            this.lblCAR_DEP_FCAST.TabIndex = 56;
            this.lblCAR_DEP_FCAST.Text = "";
            // 
            // lblProjectCategory
            // 
            this.lblProjectCategory.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblProjectCategory.Location = new Point(14, 125);
            this.lblProjectCategory.Name = "";
            this.lblProjectCategory.Size = new Size(103, 23);
            this.lblProjectCategory.TabIndex = 52;
            this.lblProjectCategory.Text = "";
            // 
            // dbstbShipmentCategory
            // 
            this.dbstbShipmentCategory.AffichageIcone = true;
            this.dbstbShipmentCategory.AllowDBNull = true;
            this.dbstbShipmentCategory.AllowManualBackColor = false;
            this.dbstbShipmentCategory.AutoCreation = false;
            this.dbstbShipmentCategory.bConfirmeCreation = true;
            this.dbstbShipmentCategory.Champ = "";
            this.dbstbShipmentCategory.ChampCle = "";
            this.dbstbShipmentCategory.ChampDefaultSort = null;
            this.dbstbShipmentCategory.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbShipmentCategory.ForbiddenChar = null;
            this.dbstbShipmentCategory.GetValRequete = false;
            this.dbstbShipmentCategory.HasEmptyRow = false;
            this.dbstbShipmentCategory.Location = new Point(120, 128);
            this.dbstbShipmentCategory.MandatoryField = false;
            this.dbstbShipmentCategory.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbShipmentCategory.MaxLength = 32767;
            this.dbstbShipmentCategory.ModeRequete = false;
            this.dbstbShipmentCategory.Name = "";
            this.dbstbShipmentCategory.ReadOnly = false;
            this.dbstbShipmentCategory.Requete = null;
            this.dbstbShipmentCategory.SelectionLength = 0;
            this.dbstbShipmentCategory.SelectionStart = 0;
            this.dbstbShipmentCategory.SelectProfileAuto = false;
            this.dbstbShipmentCategory.Size = new Size(208, 20);
            this.dbstbShipmentCategory.TabIndex = 5;
            this.dbstbShipmentCategory.Table = "";
            this.dbstbShipmentCategory.Titre = "";
            // 
            // tbxPKG_QTY
            // 
            this.tbxPKG_QTY.BackgroundStyle.Class = "";
            this.tbxPKG_QTY.BackgroundStyle.CornerType = eCornerType.Square;
            this.tbxPKG_QTY.ButtonFreeText.Shortcut = eShortcut.F2;
            this.tbxPKG_QTY.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbxPKG_QTY.Location = new Point(248, 20);
            this.tbxPKG_QTY.LockUpdateCheckedObject = true;
            this.tbxPKG_QTY.MaxValue = 100;
            this.tbxPKG_QTY.MinValue = 1;
            this.tbxPKG_QTY.Name = "";
            this.tbxPKG_QTY.ShowUpDown = true;
            this.tbxPKG_QTY.Size = new Size(80, 20);
            this.tbxPKG_QTY.TabIndex = 1;
            this.tbxPKG_QTY.Value = 1;
            // 
            // lblPKG_QTY
            // 
            this.lblPKG_QTY.AutoSize = true;
            this.lblPKG_QTY.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPKG_QTY.Location = new Point(203, 23);
            this.lblPKG_QTY.Name = "";
            this.lblPKG_QTY.Size = new Size(44, 15);
            this.lblPKG_QTY.TabIndex = 47;
            this.lblPKG_QTY.Text = "";
            // 
            // grpPKG_STA
            // 
            this.grpPKG_STA.DataBindings.Add(new Binding("", this.bsPackageStatus_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.grpPKG_STA.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.grpPKG_STA.DataBindings.Add(new Binding("", this.bsPackageStatus_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.grpPKG_STA.DateLabel = "";
            this.grpPKG_STA.EmployeeId = null;
            this.grpPKG_STA.IsLocked = false;
            this.grpPKG_STA.Location = new Point(413, 6);
            this.grpPKG_STA.LockedToolTip = "";
            this.grpPKG_STA.MaximumSize = new Size(342, 121);
            this.grpPKG_STA.MinimumSize = new Size(342, 121);
            this.grpPKG_STA.Name = "";
            this.grpPKG_STA.SelectedStatus = 0;
            this.grpPKG_STA.Size = new Size(342, 121);
            this.grpPKG_STA.StatusDate = null;
            this.grpPKG_STA.TabIndex = 6;
            this.grpPKG_STA.Title = "";
            // 
            // bsPackageStatus_Row
            // 
            this.bsPackageStatus_Row.AllowNew = false;
            this.bsPackageStatus_Row.DataSource = typeof(NormeLin.Plm.Ship.PackageStatus.PackageStatus_Row);
            // 
            // tbDatC
            // 
            this.tbDatC.Border.Class = "";
            this.tbDatC.Border.CornerType = eCornerType.Square;
            this.tbDatC.CharacterCasing = CharacterCasing.Upper;
            this.tbDatC.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbDatC.DisabledBackColor = Color.White;
            this.tbDatC.FocusHighlightColor = SystemColors.Control;
            this.tbDatC.FocusHighlightEnabled = true;
            this.tbDatC.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbDatC.Location = new Point(130, 10);
            this.tbDatC.Name = "";
            this.tbDatC.ReadOnly = true;
            this.tbDatC.Size = new Size(209, 20);
            this.tbDatC.TabIndex = 0;
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.CanvasColor = SystemColors.Control;
            this.pnlSeparator.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlSeparator.DisabledBackColor = Color.Empty;
            this.pnlSeparator.Location = new Point(17, 159);
            this.pnlSeparator.Name = "";
            this.pnlSeparator.Size = new Size(750, 3);
            this.pnlSeparator.Style.Alignment = StringAlignment.Center;
            this.pnlSeparator.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlSeparator.Style.Border = eBorderType.SingleLine;
            this.pnlSeparator.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlSeparator.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlSeparator.Style.GradientAngle = 90;
            this.pnlSeparator.TabIndex = 43;
            // 
            // tbmTrueWgt
            // 
            this.tbmTrueWgt.BackColor = Color.Transparent;
            this.tbmTrueWgt.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmTrueWgt.Location = new Point(120, 251);
            this.tbmTrueWgt.Margin = new System.Windows.Forms.Padding(0);
            this.tbmTrueWgt.MaximumSize = new Size(1000, 100);
            this.tbmTrueWgt.MinimumSize = new Size(60, 20);
            this.tbmTrueWgt.Name = "";
            this.tbmTrueWgt.Size = new Size(120, 20);
            this.tbmTrueWgt.SP_Type = MeasurementType.Weight;
            this.tbmTrueWgt.SP_Type_Int = 1;
            this.tbmTrueWgt.TabIndex = 16;
            this.tbmTrueWgt.TextBoxBackColor = SystemColors.Window;
            this.tbmTrueWgt.TextBoxForeColor = Color.Black;
            // 
            // tbmTareWgt
            // 
            this.tbmTareWgt.BackColor = Color.Transparent;
            this.tbmTareWgt.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmTareWgt.Location = new Point(620, 223);
            this.tbmTareWgt.Margin = new System.Windows.Forms.Padding(0);
            this.tbmTareWgt.MaximumSize = new Size(1000, 100);
            this.tbmTareWgt.MinimumSize = new Size(60, 20);
            this.tbmTareWgt.Name = "";
            this.tbmTareWgt.Size = new Size(120, 20);
            this.tbmTareWgt.SP_Type = MeasurementType.Weight;
            this.tbmTareWgt.SP_Type_Int = 1;
            this.tbmTareWgt.TabIndex = 15;
            this.tbmTareWgt.TextBoxBackColor = SystemColors.Window;
            this.tbmTareWgt.TextBoxForeColor = Color.Black;
            // 
            // dbstbType
            // 
            this.dbstbType.AffichageIcone = true;
            this.dbstbType.AllowDBNull = true;
            this.dbstbType.AllowManualBackColor = false;
            this.dbstbType.AutoCreation = false;
            this.dbstbType.bConfirmeCreation = true;
            this.dbstbType.Champ = "";
            this.dbstbType.ChampCle = "";
            this.dbstbType.ChampDefaultSort = null;
            this.dbstbType.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbType.ForbiddenChar = null;
            this.dbstbType.GetValRequete = false;
            this.dbstbType.HasEmptyRow = false;
            this.dbstbType.Location = new Point(120, 101);
            this.dbstbType.MandatoryField = false;
            this.dbstbType.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbType.MaxLength = 32767;
            this.dbstbType.ModeRequete = true;
            this.dbstbType.Name = "";
            this.dbstbType.ReadOnly = false;
            this.dbstbType.Requete = null;
            this.dbstbType.SelectionLength = 0;
            this.dbstbType.SelectionStart = 0;
            this.dbstbType.SelectProfileAuto = false;
            this.dbstbType.Size = new Size(208, 20);
            this.dbstbType.TabIndex = 4;
            this.dbstbType.Table = "";
            this.dbstbType.Titre = "";
            // 
            // lblMaxLoad
            // 
            this.lblMaxLoad.AutoSize = true;
            this.lblMaxLoad.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMaxLoad.Location = new Point(500, 198);
            this.lblMaxLoad.Name = "";
            this.lblMaxLoad.Size = new Size(89, 15);
            this.lblMaxLoad.TabIndex = 41;
            this.lblMaxLoad.Text = "";
            // 
            // tbmMaxWgt
            // 
            this.tbmMaxWgt.BackColor = Color.Transparent;
            this.tbmMaxWgt.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmMaxWgt.Location = new Point(620, 195);
            this.tbmMaxWgt.Margin = new System.Windows.Forms.Padding(0);
            this.tbmMaxWgt.MaximumSize = new Size(1000, 100);
            this.tbmMaxWgt.MinimumSize = new Size(60, 20);
            this.tbmMaxWgt.Name = "";
            this.tbmMaxWgt.Size = new Size(120, 20);
            this.tbmMaxWgt.SP_Type = MeasurementType.Weight;
            this.tbmMaxWgt.SP_Type_Int = 1;
            this.tbmMaxWgt.TabIndex = 11;
            this.tbmMaxWgt.TextBoxBackColor = SystemColors.Window;
            this.tbmMaxWgt.TextBoxForeColor = Color.Black;
            // 
            // lblPackTrueWgt
            // 
            this.lblPackTrueWgt.AutoSize = true;
            this.lblPackTrueWgt.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPackTrueWgt.Location = new Point(14, 254);
            this.lblPackTrueWgt.Name = "";
            this.lblPackTrueWgt.Size = new Size(51, 15);
            this.lblPackTrueWgt.TabIndex = 42;
            this.lblPackTrueWgt.Text = "";
            // 
            // lblPackTareW
            // 
            this.lblPackTareW.AutoSize = true;
            this.lblPackTareW.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPackTareW.Location = new Point(500, 226);
            this.lblPackTareW.Name = "";
            this.lblPackTareW.Size = new Size(65, 15);
            this.lblPackTareW.TabIndex = 42;
            this.lblPackTareW.Text = "";
            // 
            // lblPKG_NET_WGT_COEFF
            // 
            this.lblPKG_NET_WGT_COEFF.AutoSize = true;
            this.lblPKG_NET_WGT_COEFF.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblPKG_NET_WGT_COEFF.Location = new Point(243, 226);
            this.lblPKG_NET_WGT_COEFF.Name = "";
            this.lblPKG_NET_WGT_COEFF.Size = new Size(48, 15);
            this.lblPKG_NET_WGT_COEFF.TabIndex = 12;
            this.lblPKG_NET_WGT_COEFF.Text = "";
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(243, 198);
            this.labelX1.Name = "";
            this.labelX1.Size = new Size(52, 15);
            this.labelX1.TabIndex = 28;
            this.labelX1.Text = "";
            // 
            // tbmPKG_NET_WGT_COEFF
            // 
            this.tbmPKG_NET_WGT_COEFF.BackColor = Color.Transparent;
            this.tbmPKG_NET_WGT_COEFF.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmPKG_NET_WGT_COEFF.Enabled = false;
            this.tbmPKG_NET_WGT_COEFF.Location = new Point(361, 223);
            this.tbmPKG_NET_WGT_COEFF.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPKG_NET_WGT_COEFF.MaximumSize = new Size(1000, 100);
            this.tbmPKG_NET_WGT_COEFF.MinimumSize = new Size(60, 20);
            this.tbmPKG_NET_WGT_COEFF.Name = "";
            this.tbmPKG_NET_WGT_COEFF.ReadOnly = true;
            this.tbmPKG_NET_WGT_COEFF.Size = new Size(120, 20);
            this.tbmPKG_NET_WGT_COEFF.SP_Type = MeasurementType.Weight;
            this.tbmPKG_NET_WGT_COEFF.SP_Type_Int = 1;
            this.tbmPKG_NET_WGT_COEFF.TabIndex = 14;
            this.tbmPKG_NET_WGT_COEFF.TabStop = false;
            this.tbmPKG_NET_WGT_COEFF.TextBoxBackColor = SystemColors.Window;
            this.tbmPKG_NET_WGT_COEFF.TextBoxForeColor = Color.Black;
            // 
            // tbmNetHeight
            // 
            this.tbmNetHeight.BackColor = Color.Transparent;
            this.tbmNetHeight.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmNetHeight.Location = new Point(361, 351);
            this.tbmNetHeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmNetHeight.MaximumSize = new Size(1000, 100);
            this.tbmNetHeight.MinimumSize = new Size(60, 20);
            this.tbmNetHeight.Name = "";
            this.tbmNetHeight.Size = new Size(120, 20);
            this.tbmNetHeight.TabIndex = 22;
            this.tbmNetHeight.TextBoxBackColor = SystemColors.Window;
            this.tbmNetHeight.TextBoxForeColor = Color.Black;
            // 
            // tbmNetWidth
            // 
            this.tbmNetWidth.BackColor = Color.Transparent;
            this.tbmNetWidth.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmNetWidth.Location = new Point(241, 351);
            this.tbmNetWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmNetWidth.MaximumSize = new Size(1000, 100);
            this.tbmNetWidth.MinimumSize = new Size(60, 20);
            this.tbmNetWidth.Name = "";
            this.tbmNetWidth.Size = new Size(120, 20);
            this.tbmNetWidth.TabIndex = 21;
            this.tbmNetWidth.TextBoxBackColor = SystemColors.Window;
            this.tbmNetWidth.TextBoxForeColor = Color.Black;
            // 
            // tbmPKG_GRS_WGT_COEFF
            // 
            this.tbmPKG_GRS_WGT_COEFF.BackColor = Color.Transparent;
            this.tbmPKG_GRS_WGT_COEFF.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmPKG_GRS_WGT_COEFF.Enabled = false;
            this.tbmPKG_GRS_WGT_COEFF.Location = new Point(361, 195);
            this.tbmPKG_GRS_WGT_COEFF.Margin = new System.Windows.Forms.Padding(0);
            this.tbmPKG_GRS_WGT_COEFF.MaximumSize = new Size(1000, 100);
            this.tbmPKG_GRS_WGT_COEFF.MinimumSize = new Size(60, 20);
            this.tbmPKG_GRS_WGT_COEFF.Name = "";
            this.tbmPKG_GRS_WGT_COEFF.ReadOnly = true;
            this.tbmPKG_GRS_WGT_COEFF.Size = new Size(120, 20);
            this.tbmPKG_GRS_WGT_COEFF.SP_Type = MeasurementType.Weight;
            this.tbmPKG_GRS_WGT_COEFF.SP_Type_Int = 1;
            this.tbmPKG_GRS_WGT_COEFF.TabIndex = 10;
            this.tbmPKG_GRS_WGT_COEFF.TabStop = false;
            this.tbmPKG_GRS_WGT_COEFF.TextBoxBackColor = SystemColors.Window;
            this.tbmPKG_GRS_WGT_COEFF.TextBoxForeColor = Color.Black;
            // 
            // tbmNetLen
            // 
            this.tbmNetLen.BackColor = Color.Transparent;
            this.tbmNetLen.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmNetLen.Location = new Point(121, 351);
            this.tbmNetLen.Margin = new System.Windows.Forms.Padding(0);
            this.tbmNetLen.MaximumSize = new Size(1000, 100);
            this.tbmNetLen.MinimumSize = new Size(60, 20);
            this.tbmNetLen.Name = "";
            this.tbmNetLen.Size = new Size(120, 20);
            this.tbmNetLen.TabIndex = 20;
            this.tbmNetLen.TextBoxBackColor = SystemColors.Window;
            this.tbmNetLen.TextBoxForeColor = Color.Black;
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblLength.Location = new Point(121, 306);
            this.lblLength.Name = "";
            this.lblLength.Size = new Size(49, 15);
            this.lblLength.TabIndex = 34;
            this.lblLength.Text = "";
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.Location = new Point(243, 171);
            this.labelX3.Name = "";
            this.labelX3.Size = new Size(80, 15);
            this.labelX3.TabIndex = 38;
            this.labelX3.Text = "";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblHeight.Location = new Point(361, 306);
            this.lblHeight.Name = "";
            this.lblHeight.Size = new Size(42, 15);
            this.lblHeight.TabIndex = 38;
            this.lblHeight.Text = "";
            // 
            // tbmGrsHeight
            // 
            this.tbmGrsHeight.BackColor = Color.Transparent;
            this.tbmGrsHeight.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmGrsHeight.Location = new Point(361, 324);
            this.tbmGrsHeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmGrsHeight.MaximumSize = new Size(1000, 100);
            this.tbmGrsHeight.MinimumSize = new Size(60, 20);
            this.tbmGrsHeight.Name = "";
            this.tbmGrsHeight.Size = new Size(120, 20);
            this.tbmGrsHeight.TabIndex = 19;
            this.tbmGrsHeight.TextBoxBackColor = SystemColors.Window;
            this.tbmGrsHeight.TextBoxForeColor = Color.Black;
            // 
            // lblGross
            // 
            this.lblGross.AutoSize = true;
            this.lblGross.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblGross.Location = new Point(15, 327);
            this.lblGross.Name = "";
            this.lblGross.Size = new Size(29, 15);
            this.lblGross.TabIndex = 32;
            this.lblGross.Text = "";
            // 
            // tbmGrsLen
            // 
            this.tbmGrsLen.BackColor = Color.Transparent;
            this.tbmGrsLen.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmGrsLen.Location = new Point(121, 324);
            this.tbmGrsLen.Margin = new System.Windows.Forms.Padding(0);
            this.tbmGrsLen.MaximumSize = new Size(1000, 100);
            this.tbmGrsLen.MinimumSize = new Size(60, 20);
            this.tbmGrsLen.Name = "";
            this.tbmGrsLen.Size = new Size(120, 20);
            this.tbmGrsLen.TabIndex = 17;
            this.tbmGrsLen.TextBoxBackColor = SystemColors.Window;
            this.tbmGrsLen.TextBoxForeColor = Color.Black;
            // 
            // lblNet
            // 
            this.lblNet.AutoSize = true;
            this.lblNet.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblNet.Location = new Point(15, 354);
            this.lblNet.Name = "";
            this.lblNet.Size = new Size(29, 15);
            this.lblNet.TabIndex = 33;
            this.lblNet.Text = "";
            // 
            // tbmGrsWidth
            // 
            this.tbmGrsWidth.BackColor = Color.Transparent;
            this.tbmGrsWidth.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbmGrsWidth.Location = new Point(241, 324);
            this.tbmGrsWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmGrsWidth.MaximumSize = new Size(1000, 100);
            this.tbmGrsWidth.MinimumSize = new Size(60, 20);
            this.tbmGrsWidth.Name = "";
            this.tbmGrsWidth.Size = new Size(120, 20);
            this.tbmGrsWidth.TabIndex = 18;
            this.tbmGrsWidth.TextBoxBackColor = SystemColors.Window;
            this.tbmGrsWidth.TextBoxForeColor = Color.Black;
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblWidth.Location = new Point(241, 306);
            this.lblWidth.Name = "";
            this.lblWidth.Size = new Size(40, 15);
            this.lblWidth.TabIndex = 37;
            this.lblWidth.Text = "";
            // 
            // pnlInfo
            // 
            this.pnlInfo.CanvasColor = SystemColors.Control;
            this.pnlInfo.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlInfo.Controls.Add(this.commentControl);
            this.pnlInfo.Controls.Add(this.cmbStatus);
            this.pnlInfo.Controls.Add(this.groupPanel3);
            this.pnlInfo.DisabledBackColor = Color.Empty;
            this.pnlInfo.Dock = DockStyle.Fill;
            this.pnlInfo.Location = new Point(10, 37);
            this.pnlInfo.Name = "";
            this.pnlInfo.Padding = new System.Windows.Forms.Padding(15);
            this.pnlInfo.Size = new Size(795, 395);
            this.pnlInfo.Style.Alignment = StringAlignment.Center;
            this.pnlInfo.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlInfo.Style.Border = eBorderType.SingleLine;
            this.pnlInfo.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlInfo.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlInfo.Style.GradientAngle = 90;
            this.pnlInfo.TabIndex = 37;
            // 
            // commentControl
            // 
            this.commentControl.BackColor = Color.White;
            this.commentControl.Comment1Caption = "";
            this.commentControl.Comment2Caption = "";
            this.commentControl.Comment3Caption = "";
            this.commentControl.Comment4Visible = false;
            this.commentControl.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.commentControl.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.commentControl.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.commentControl.Location = new Point(13, 6);
            this.commentControl.MinimumSize = new Size(100, 52);
            this.commentControl.Name = "";
            this.commentControl.Size = new Size(668, 97);
            this.commentControl.TabIndex = 1;
            // 
            // cmbStatus
            // 
            this.cmbStatus.AntiAlias = true;
            this.cmbStatus.DockSide = eDockSide.Document;
            this.cmbStatus.Font = new Font("", 9F);
            this.cmbStatus.IsMaximized = false;
            this.cmbStatus.Items.AddRange(new BaseItem[] {
            this.btnCmbStatus});
            this.cmbStatus.Location = new Point(600, 262);
            this.cmbStatus.Name = "";
            this.cmbStatus.Size = new Size(81, 27);
            this.cmbStatus.Stretch = true;
            this.cmbStatus.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cmbStatus.TabIndex = 51;
            this.cmbStatus.TabStop = false;
            // 
            // btnCmbStatus
            // 
            this.btnCmbStatus.AutoExpandOnClick = true;
            this.btnCmbStatus.BeginGroup = true;
            this.btnCmbStatus.Name = "";
            this.btnCmbStatus.SubItems.AddRange(new BaseItem[] {
            this.btnCmReset});
            this.btnCmbStatus.Text = "";
            // 
            // btnCmReset
            // 
            this.btnCmReset.Category = "";
            this.btnCmReset.Name = "";
            this.btnCmReset.Text = "";
            // 
            // groupPanel3
            // 
            this.groupPanel3.BackColor = Color.Transparent;
            this.groupPanel3.CanvasColor = SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel3.Controls.Add(this.labelX13);
            this.groupPanel3.Controls.Add(this.labelX5);
            this.groupPanel3.Controls.Add(this.dbstbUsrM);
            this.groupPanel3.Controls.Add(this.dbstbUsrC);
            this.groupPanel3.Controls.Add(this.labelX14);
            this.groupPanel3.Controls.Add(this.tbDatM);
            this.groupPanel3.Controls.Add(this.labelX12);
            this.groupPanel3.Controls.Add(this.tbDatC);
            this.groupPanel3.DisabledBackColor = Color.Empty;
            this.groupPanel3.Location = new Point(13, 111);
            this.groupPanel3.Name = "";
            this.groupPanel3.Size = new Size(668, 83);
            this.groupPanel3.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel3.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = eCornerType.Rounded;
            this.groupPanel3.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel3.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel3.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel3.StyleMouseOver.CornerType = eCornerType.Square;
            this.groupPanel3.TabIndex = 2;
            // 
            // labelX13
            // 
            this.labelX13.BackColor = Color.Transparent;
            this.labelX13.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX13.Location = new Point(345, 40);
            this.labelX13.Name = "";
            this.labelX13.Size = new Size(75, 23);
            this.labelX13.TabIndex = 48;
            this.labelX13.Text = "";
            // 
            // labelX5
            // 
            this.labelX5.BackColor = Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX5.Location = new Point(345, 7);
            this.labelX5.Name = "";
            this.labelX5.Size = new Size(75, 23);
            this.labelX5.TabIndex = 47;
            this.labelX5.Text = "";
            // 
            // dbstbUsrM
            // 
            this.dbstbUsrM.AffichageIcone = true;
            this.dbstbUsrM.AllowDBNull = true;
            this.dbstbUsrM.AllowManualBackColor = false;
            this.dbstbUsrM.AutoCreation = false;
            this.dbstbUsrM.bConfirmeCreation = true;
            this.dbstbUsrM.Champ = "";
            this.dbstbUsrM.ChampCle = "";
            this.dbstbUsrM.ChampDefaultSort = null;
            this.dbstbUsrM.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbUsrM.ForbiddenChar = null;
            this.dbstbUsrM.GetValRequete = false;
            this.dbstbUsrM.HasEmptyRow = false;
            this.dbstbUsrM.Location = new Point(423, 43);
            this.dbstbUsrM.MandatoryField = false;
            this.dbstbUsrM.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbUsrM.MaxLength = 32767;
            this.dbstbUsrM.ModeRequete = false;
            this.dbstbUsrM.Name = "";
            this.dbstbUsrM.ReadOnly = true;
            this.dbstbUsrM.Requete = null;
            this.dbstbUsrM.SelectionLength = 0;
            this.dbstbUsrM.SelectionStart = 0;
            this.dbstbUsrM.SelectProfileAuto = false;
            this.dbstbUsrM.Size = new Size(181, 20);
            this.dbstbUsrM.TabIndex = 3;
            this.dbstbUsrM.Table = "";
            this.dbstbUsrM.Titre = "";
            // 
            // dbstbUsrC
            // 
            this.dbstbUsrC.AffichageIcone = true;
            this.dbstbUsrC.AllowDBNull = true;
            this.dbstbUsrC.AllowManualBackColor = false;
            this.dbstbUsrC.AutoCreation = false;
            this.dbstbUsrC.bConfirmeCreation = true;
            this.dbstbUsrC.Champ = "";
            this.dbstbUsrC.ChampCle = "";
            this.dbstbUsrC.ChampDefaultSort = null;
            this.dbstbUsrC.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbUsrC.ForbiddenChar = null;
            this.dbstbUsrC.GetValRequete = false;
            this.dbstbUsrC.HasEmptyRow = false;
            this.dbstbUsrC.Location = new Point(423, 10);
            this.dbstbUsrC.MandatoryField = false;
            this.dbstbUsrC.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbUsrC.MaxLength = 32767;
            this.dbstbUsrC.ModeRequete = false;
            this.dbstbUsrC.Name = "";
            this.dbstbUsrC.ReadOnly = true;
            this.dbstbUsrC.Requete = null;
            this.dbstbUsrC.SelectionLength = 0;
            this.dbstbUsrC.SelectionStart = 0;
            this.dbstbUsrC.SelectProfileAuto = false;
            this.dbstbUsrC.Size = new Size(181, 20);
            this.dbstbUsrC.TabIndex = 2;
            this.dbstbUsrC.Table = "";
            this.dbstbUsrC.Titre = "";
            // 
            // labelX14
            // 
            this.labelX14.BackColor = Color.Transparent;
            this.labelX14.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX14.Location = new Point(7, 40);
            this.labelX14.Name = "";
            this.labelX14.Size = new Size(121, 23);
            this.labelX14.TabIndex = 43;
            this.labelX14.Text = "";
            // 
            // tbDatM
            // 
            this.tbDatM.Border.Class = "";
            this.tbDatM.Border.CornerType = eCornerType.Square;
            this.tbDatM.CharacterCasing = CharacterCasing.Upper;
            this.tbDatM.DataBindings.Add(new Binding("", this.bsPackage_Row, "", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbDatM.DisabledBackColor = Color.White;
            this.tbDatM.FocusHighlightColor = SystemColors.Control;
            this.tbDatM.FocusHighlightEnabled = true;
            this.tbDatM.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbDatM.Location = new Point(130, 43);
            this.tbDatM.Name = "";
            this.tbDatM.ReadOnly = true;
            this.tbDatM.Size = new Size(209, 20);
            this.tbDatM.TabIndex = 1;
            // 
            // labelX12
            // 
            this.labelX12.BackColor = Color.Transparent;
            this.labelX12.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX12.Location = new Point(7, 7);
            this.labelX12.Name = "";
            this.labelX12.Size = new Size(121, 23);
            this.labelX12.TabIndex = 37;
            this.labelX12.Text = "";
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = false;
            this.tsGeneral.CloseButtonVisible = false;
            this.tsGeneral.ColorScheme.TabBackground = Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
            new BackgroundColorBlend(Color.FromArgb(215, 230, 249), 0F),
            new BackgroundColorBlend(Color.FromArgb(199, 220, 248), 0.45F),
            new BackgroundColorBlend(Color.FromArgb(179, 208, 245), 0.45F),
            new BackgroundColorBlend(Color.FromArgb(215, 229, 247), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
            new BackgroundColorBlend(Color.FromArgb(255, 253, 235), 0F),
            new BackgroundColorBlend(Color.FromArgb(255, 236, 168), 0.45F),
            new BackgroundColorBlend(Color.FromArgb(255, 218, 89), 0.45F),
            new BackgroundColorBlend(Color.FromArgb(255, 230, 141), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[] {
            new BackgroundColorBlend(Color.White, 0F),
            new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45F),
            new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45F),
            new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 1F)});
            this.tsGeneral.Dock = DockStyle.Top;
            this.tsGeneral.ForeColor = Color.Black;
            this.tsGeneral.Location = new Point(10, 10);
            this.tsGeneral.Name = "";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.SelectedTabFont = new Font("", 8.25F, FontStyle.Bold);
            this.tsGeneral.Size = new Size(795, 27);
            this.tsGeneral.Style = (eTabStripStyle)11;
            this.tsGeneral.TabAlignment = eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 0;
            this.tsGeneral.TabLayoutType = (eTabLayoutType)3;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiInfo);
            this.tsGeneral.Tabs.Add(this.tiStatus);
            this.tsGeneral.Tabs.Add(this.tiDocuments);
            this.tsGeneral.Tabs.Add(this.tiNotes);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "";
            this.tiGeneral.Text = "";
            // 
            // tiInfo
            // 
            this.tiInfo.AttachedControl = this.pnlInfo;
            this.tiInfo.Name = "";
            this.tiInfo.Text = "";
            // 
            // tiStatus
            // 
            this.tiStatus.AttachedControl = this.pnlStatus;
            this.tiStatus.Name = "";
            this.tiStatus.Text = "";
            // 
            // tiDocuments
            // 
            this.tiDocuments.AttachedControl = this.dlAttachments;
            this.tiDocuments.Name = "";
            this.tiDocuments.Text = "";
            // 
            // tiNotes
            // 
            this.tiNotes.AttachedControl = this.pnlNotes;
            this.tiNotes.Name = "";
            this.tiNotes.Text = "";
            // 
            // FormPackage
            // 
            this.HelpId = 118;
            this.Icon = ((Icon)(resources.GetObject("")));
            this.LabelKey1 = "";
            this.LabelKey2 = "";
            this.MinimumSize = new Size(841, 532);
            this.Name = "";
            this.Size = new Size(841, 555);
            this.Titre = "";
            this.UseToolsMenu = false;
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPackage_Row)).EndInit();
            this.gpMain.ResumeLayout(false);
            this.pnlNotes.ResumeLayout(false);
            this.pnlStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPackageStatus_Table)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDateTimeInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPKG_DEP_FCAST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxPKG_QTY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPackageStatus_Row)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbStatus)).EndInit();
            this.groupPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
