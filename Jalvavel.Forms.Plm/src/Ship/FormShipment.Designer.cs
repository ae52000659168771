namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Class FormShipment
    /// </summary>
    /// <seealso cref="Sp.Forms.Data.FormStandard" />
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormShipment : Jalvavel.Forms.Data.FormStandard
    {
        /// <summary>
        /// The components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The bs shipment row
        /// </summary>
        internal System.Windows.Forms.BindingSource bsShipment_Row;

        /// <summary>
        /// The tbx SHP NAM
        /// </summary>
        internal ElnoRa.SPTextBox tbxSHP_NAM;

        /// <summary>
        /// The TBM SHP GRS WGT
        /// </summary>
        internal ElnoRa.TexteBoxMesure tbmSHP_GRS_WGT;

        /// <summary>
        /// The gp main
        /// </summary>
        internal DevComponents.DotNetBar.Controls.GroupPanel gpMain;

        /// <summary>
        /// The LBL SHP GRS WGT
        /// </summary>
        private DevComponents.DotNetBar.LabelX lblSHP_GRS_WGT;

        /// <summary>
        /// The LBL SHP NAM
        /// </summary>
        private DevComponents.DotNetBar.LabelX lblSHP_NAM;

        /// <summary>
        /// The main tab strip
        /// </summary>
        internal DevComponents.DotNetBar.TabStrip tabStripMain;

        /// <summary>
        /// The ti informations
        /// </summary>
        private DevComponents.DotNetBar.TabItem tiInformations;

        /// <summary>
        /// The PNL information
        /// </summary>
        internal DevComponents.DotNetBar.PanelEx pnlInfo;

        /// <summary>
        /// The group panel3
        /// </summary>
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;

        /// <summary>
        /// The label X13
        /// </summary>
        internal DevComponents.DotNetBar.LabelX labelX13;

        /// <summary>
        /// The label X5
        /// </summary>
        internal DevComponents.DotNetBar.LabelX labelX5;

        /// <summary>
        /// The DBSTB usr M
        /// </summary>
        internal ElnoRa.Data.DBSearchTextBox dbstbUsrM;

        /// <summary>
        /// The DBSTB usr c
        /// </summary>
        internal ElnoRa.Data.DBSearchTextBox dbstbUsrC;

        /// <summary>
        /// The label X14
        /// </summary>
        internal DevComponents.DotNetBar.LabelX labelX14;

        /// <summary>
        /// The tb Dat m
        /// </summary>
        internal ElnoRa.SPTextBox tbDatM;

        /// <summary>
        /// The label X12
        /// </summary>
        internal DevComponents.DotNetBar.LabelX labelX12;

        /// <summary>
        /// The tb Dat c
        /// </summary>
        internal ElnoRa.SPTextBox tbDatC;

        /// <summary>
        /// The PNL general
        /// </summary>
        private DevComponents.DotNetBar.PanelEx pnlGeneral;

        /// <summary>
        /// The ti general
        /// </summary>
        internal DevComponents.DotNetBar.TabItem tiGeneral;

        /// <summary>
        /// The lbl address
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblAddress;

        /// <summary>
        /// The bs shipment status table
        /// </summary>
        internal System.Windows.Forms.BindingSource bsShipmentStatus_Table;

        /// <summary>
        /// The bs shipment status row
        /// </summary>
        internal System.Windows.Forms.BindingSource bsShipmentStatus_Row;

        /// <summary>
        /// The ti status
        /// </summary>
        private DevComponents.DotNetBar.TabItem tiStatus;

        /// <summary>
        /// The PNL status
        /// </summary>
        private DevComponents.DotNetBar.PanelEx pnlStatus;

        /// <summary>
        /// The DGV status
        /// </summary>
        internal ElnoRa.SP_DataGridView dgvStatus;
        /// <summary>
        /// The bs address row
        /// </summary>
        internal System.Windows.Forms.BindingSource bsAddress_Row;
        /// <summary>
        /// The GRP SHP STA
        /// </summary>
        internal ShippingStatusEditor grpSHP_STA;
        /// <summary>
        /// The ti documents
        /// </summary>
        internal DevComponents.DotNetBar.TabItem tiDocuments;
        /// <summary>
        /// The DL attachments
        /// </summary>
        internal ElnoRa.Data.Documents.DocumentList dlAttachments;
        /// <summary>
        /// The comment control
        /// </summary>
        private ElnoRa.CommentControl commentControl;
        /// <summary>
        /// The address editor
        /// </summary>
        internal ElnoRa.Data.AddressEditor addressEditor;
        /// <summary>
        /// The ti contacts
        /// </summary>
        internal DevComponents.DotNetBar.TabItem tiContacts;
        /// <summary>
        /// The PNL contacts
        /// </summary>
        internal DevComponents.DotNetBar.PanelEx pnlContacts;
        /// <summary>
        /// The contact editor
        /// </summary>
        internal ElnoRa.Data.ContactEditor contactEditor;
        /// <summary>
        /// The LBL sh tnet wgt coeff
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblSHP_NET_WGT_COEFF;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal ElnoRa.TexteBoxMesure tbmSHP_NET_WGT_COEFF;
        internal ElnoRa.TexteBoxMesure tbmSHP_GRS_WGT_COEFF;
        internal DevComponents.DotNetBar.LabelX labelX3;
        internal DevComponents.DotNetBar.LabelX lblSubcontractor;
        internal ElnoRa.Data.DBSearchTextBox dbstbSubcontractor;
        internal DevComponents.DotNetBar.LabelX lblSubcontractorOrg;
        internal ElnoRa.Data.DBSearchTextBox dbstbSubcontractorOrg;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbSubDest;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpSubcontractor;
        internal DevComponents.DotNetBar.LabelX lblProjectCategory;
        internal ElnoRa.Data.DBSearchTextBox dbstbShipmentCategory;
        internal ValvoNia.UI.SpDateTimeInput tbSHP_DEP_FCAST;
        internal DevComponents.DotNetBar.LabelX lblCAR_DEP_FCAST;
        private DevComponents.DotNetBar.PanelEx pnlLessonsLearned;
        private DevComponents.DotNetBar.TabItem tiLessonsLearned;
        private ValvoNia.UI.SpTextBox tbLessonsLearned;
        internal ValvoNia.UI.SpDateTimeInput spDateTimeInput1;
        internal DevComponents.DotNetBar.LabelX labelX4;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormShipment"/> class.
        /// </summary>
        public FormShipment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShipment));
            this.lblSHP_NAM = new DevComponents.DotNetBar.LabelX();
            this.lblSHP_GRS_WGT = new DevComponents.DotNetBar.LabelX();
            this.tbxSHP_NAM = new ElnoRa.SPTextBox();
            this.bsShipment_Row = new System.Windows.Forms.BindingSource(this.components);
            this.tbmSHP_GRS_WGT = new ElnoRa.TexteBoxMesure();
            this.gpMain = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pnlLessonsLearned = new DevComponents.DotNetBar.PanelEx();
            this.tbLessonsLearned = new ValvoNia.UI.SpTextBox();
            this.pnlContacts = new DevComponents.DotNetBar.PanelEx();
            this.contactEditor = new ElnoRa.Data.ContactEditor();
            this.dlAttachments = new ElnoRa.Data.Documents.DocumentList();
            this.pnlStatus = new DevComponents.DotNetBar.PanelEx();
            this.dgvStatus = new ElnoRa.SP_DataGridView();
            this.bsShipmentStatus_Table = new System.Windows.Forms.BindingSource(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.spDateTimeInput1 = new ValvoNia.UI.SpDateTimeInput();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.tbSHP_DEP_FCAST = new ValvoNia.UI.SpDateTimeInput();
            this.lblCAR_DEP_FCAST = new DevComponents.DotNetBar.LabelX();
            this.lblProjectCategory = new DevComponents.DotNetBar.LabelX();
            this.dbstbShipmentCategory = new ElnoRa.Data.DBSearchTextBox();
            this.gpSubcontractor = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbSubDest = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbstbSubcontractor = new ElnoRa.Data.DBSearchTextBox();
            this.lblSubcontractorOrg = new DevComponents.DotNetBar.LabelX();
            this.dbstbSubcontractorOrg = new ElnoRa.Data.DBSearchTextBox();
            this.lblSubcontractor = new DevComponents.DotNetBar.LabelX();
            this.lblSHP_NET_WGT_COEFF = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbmSHP_NET_WGT_COEFF = new ElnoRa.TexteBoxMesure();
            this.tbmSHP_GRS_WGT_COEFF = new ElnoRa.TexteBoxMesure();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.addressEditor = new ElnoRa.Data.AddressEditor();
            this.grpSHP_STA = new ShippingStatusEditor();
            this.bsShipmentStatus_Row = new System.Windows.Forms.BindingSource(this.components);
            this.tbDatC = new ElnoRa.SPTextBox();
            this.lblAddress = new DevComponents.DotNetBar.LabelX();
            this.tbmSHP_NET_WGT = new ElnoRa.TexteBoxMesure();
            this.lblSHP_NET_WGT = new DevComponents.DotNetBar.LabelX();
            this.pnlInfo = new DevComponents.DotNetBar.PanelEx();
            this.commentControl = new ElnoRa.CommentControl();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.dbstbUsrM = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbUsrC = new ElnoRa.Data.DBSearchTextBox();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.tbDatM = new ElnoRa.SPTextBox();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.tabStripMain = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiContacts = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiInformations = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiStatus = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiDocuments = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiLessonsLearned = new DevComponents.DotNetBar.TabItem(this.components);
            this.bsAddress_Row = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsShipment_Row)).BeginInit();
            this.gpMain.SuspendLayout();
            this.pnlLessonsLearned.SuspendLayout();
            this.pnlContacts.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsShipmentStatus_Table)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDateTimeInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSHP_DEP_FCAST)).BeginInit();
            this.gpSubcontractor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsShipmentStatus_Row)).BeginInit();
            this.pnlInfo.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsAddress_Row)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1036, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(1036, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gpMain);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(10);
            this.pnlPrincipal.Size = new System.Drawing.Size(1036, 655);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            // 
            // 
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "cShippingModeTransportType";
            // 
            // lblCle1
            // 
            // 
            // 
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle1.Text = "cShippingRoute";
            // 
            // ecCle1
            // 
            this.ecCle1.AutoCreation = true;
            this.ecCle1.Champ = "SHP_NAM";
            this.ecCle1.ChampCle = "SHP_ID";
            this.ecCle1.ChampDefaultSort = "SHP_NAM";
            this.ecCle1.Requete = "";
            this.ecCle1.Table = "SHIPMENT";
            this.ecCle1.Titre = "Shipment Administration";
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1036, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 728);
            this.dockSiteBottom.Size = new System.Drawing.Size(1036, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 728);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1036, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 728);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 728);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1036, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 728);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1036, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 728);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1036, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "TRT_NAM";
            this.ecCle0.ChampCle = "TRT_ID";
            this.ecCle0.ChampDefaultSort = "TRT_NAM";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "TRANSPORT_TYPE";
            this.ecCle0.Titre = "cShippingModeTransportType";
            // 
            // lblSHP_NAM
            // 
            this.lblSHP_NAM.AutoSize = true;
            // 
            // 
            // 
            this.lblSHP_NAM.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSHP_NAM.Location = new System.Drawing.Point(16, 16);
            this.lblSHP_NAM.Name = "lblSHP_NAM";
            this.lblSHP_NAM.Size = new System.Drawing.Size(54, 15);
            this.lblSHP_NAM.TabIndex = 0;
            this.lblSHP_NAM.Text = "cShippingRoute";
            // 
            // lblSHP_GRS_WGT
            // 
            this.lblSHP_GRS_WGT.AutoSize = true;
            // 
            // 
            // 
            this.lblSHP_GRS_WGT.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSHP_GRS_WGT.Location = new System.Drawing.Point(16, 83);
            this.lblSHP_GRS_WGT.Name = "lblSHP_GRS_WGT";
            this.lblSHP_GRS_WGT.Size = new System.Drawing.Size(52, 15);
            this.lblSHP_GRS_WGT.TabIndex = 28;
            this.lblSHP_GRS_WGT.Text = "Gross weight";
            // 
            // tbxSHP_NAM
            // 
            // 
            // 
            // 
            this.tbxSHP_NAM.Border.Class = "TextBoxBorder";
            this.tbxSHP_NAM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxSHP_NAM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbxSHP_NAM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipment_Row, "SHP_NAM", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbxSHP_NAM.DisabledBackColor = System.Drawing.Color.White;
            this.tbxSHP_NAM.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbxSHP_NAM.FocusHighlightEnabled = true;
            this.tbxSHP_NAM.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxSHP_NAM.Location = new System.Drawing.Point(155, 15);
            this.tbxSHP_NAM.MaxLength = 31;
            this.tbxSHP_NAM.Name = "tbxSHP_NAM";
            this.tbxSHP_NAM.Size = new System.Drawing.Size(215, 20);
            this.tbxSHP_NAM.TabIndex = 0;
            // 
            // bsShipment_Row
            // 
            this.bsShipment_Row.DataSource = typeof(NormeLin.Plm.Ship.Shipment.Shipment_Row);
            // 
            // tbmSHP_GRS_WGT
            // 
            this.tbmSHP_GRS_WGT.BackColor = System.Drawing.Color.Transparent;
            this.tbmSHP_GRS_WGT.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipment_Row, "SHP_GRS_WGT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmSHP_GRS_WGT.Enabled = false;
            this.tbmSHP_GRS_WGT.Location = new System.Drawing.Point(155, 82);
            this.tbmSHP_GRS_WGT.Margin = new System.Windows.Forms.Padding(0);
            this.tbmSHP_GRS_WGT.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmSHP_GRS_WGT.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmSHP_GRS_WGT.Name = "tbmSHP_GRS_WGT";
            this.tbmSHP_GRS_WGT.ReadOnly = true;
            this.tbmSHP_GRS_WGT.Size = new System.Drawing.Size(122, 20);
            this.tbmSHP_GRS_WGT.SP_Type = ValvoNia.Base.Enums.MeasurementType.Weight;
            this.tbmSHP_GRS_WGT.SP_Type_Int = 1;
            this.tbmSHP_GRS_WGT.TabIndex = 4;
            this.tbmSHP_GRS_WGT.TabStop = false;
            this.tbmSHP_GRS_WGT.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmSHP_GRS_WGT.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // gpMain
            // 
            this.gpMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gpMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpMain.Controls.Add(this.pnlLessonsLearned);
            this.gpMain.Controls.Add(this.pnlContacts);
            this.gpMain.Controls.Add(this.dlAttachments);
            this.gpMain.Controls.Add(this.pnlStatus);
            this.gpMain.Controls.Add(this.pnlGeneral);
            this.gpMain.Controls.Add(this.pnlInfo);
            this.gpMain.Controls.Add(this.tabStripMain);
            this.gpMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpMain.Location = new System.Drawing.Point(10, 10);
            this.gpMain.Margin = new System.Windows.Forms.Padding(10);
            this.gpMain.Name = "gpMain";
            this.gpMain.Padding = new System.Windows.Forms.Padding(10);
            this.gpMain.Size = new System.Drawing.Size(1016, 635);
            // 
            // 
            // 
            this.gpMain.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpMain.Style.BackColorGradientAngle = 90;
            this.gpMain.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpMain.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMain.Style.BorderBottomWidth = 1;
            this.gpMain.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpMain.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMain.Style.BorderLeftWidth = 1;
            this.gpMain.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMain.Style.BorderRightWidth = 1;
            this.gpMain.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMain.Style.BorderTopWidth = 1;
            this.gpMain.Style.CornerDiameter = 4;
            this.gpMain.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpMain.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpMain.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpMain.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpMain.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpMain.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMain.TabIndex = 0;
            // 
            // pnlLessonsLearned
            // 
            this.pnlLessonsLearned.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlLessonsLearned.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlLessonsLearned.Controls.Add(this.tbLessonsLearned);
            this.pnlLessonsLearned.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlLessonsLearned.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLessonsLearned.Location = new System.Drawing.Point(10, 37);
            this.pnlLessonsLearned.Name = "pnlLessonsLearned";
            this.pnlLessonsLearned.Padding = new System.Windows.Forms.Padding(1);
            this.pnlLessonsLearned.Size = new System.Drawing.Size(990, 582);
            this.pnlLessonsLearned.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLessonsLearned.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlLessonsLearned.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlLessonsLearned.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLessonsLearned.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlLessonsLearned.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLessonsLearned.Style.GradientAngle = 90;
            this.pnlLessonsLearned.TabIndex = 75;
            // 
            // tbLessonsLearned
            // 
            // 
            // 
            // 
            this.tbLessonsLearned.Border.BorderColor = System.Drawing.Color.Transparent;
            this.tbLessonsLearned.Border.Class = "TextBoxBorder";
            this.tbLessonsLearned.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbLessonsLearned.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipment_Row, "LESSONS_LEARNED", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbLessonsLearned.DisabledBackColor = System.Drawing.Color.White;
            this.tbLessonsLearned.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLessonsLearned.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbLessonsLearned.FocusHighlightEnabled = true;
            this.tbLessonsLearned.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLessonsLearned.Location = new System.Drawing.Point(1, 1);
            this.tbLessonsLearned.Multiline = true;
            this.tbLessonsLearned.Name = "tbLessonsLearned";
            this.tbLessonsLearned.PreventEnterBeep = true;
            this.tbLessonsLearned.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbLessonsLearned.Size = new System.Drawing.Size(988, 580);
            this.tbLessonsLearned.TabIndex = 0;
            this.tbLessonsLearned.WordWrap = false;
            // 
            // pnlContacts
            // 
            this.pnlContacts.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlContacts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlContacts.Controls.Add(this.contactEditor);
            this.pnlContacts.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContacts.Location = new System.Drawing.Point(10, 37);
            this.pnlContacts.Name = "pnlContacts";
            this.pnlContacts.Size = new System.Drawing.Size(990, 582);
            this.pnlContacts.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlContacts.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlContacts.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlContacts.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlContacts.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlContacts.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlContacts.Style.GradientAngle = 90;
            this.pnlContacts.TabIndex = 62;
            // 
            // contactEditor
            // 
            this.contactEditor.DataSource = null;
            this.contactEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contactEditor.Location = new System.Drawing.Point(0, 0);
            this.contactEditor.Name = "contactEditor";
            this.contactEditor.Size = new System.Drawing.Size(990, 582);
            this.contactEditor.TabIndex = 1;
            // 
            // dlAttachments
            // 
            this.dlAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlAttachments.DocLinkTable = null;
            this.dlAttachments.Location = new System.Drawing.Point(10, 37);
            this.dlAttachments.Name = "dlAttachments";
            this.dlAttachments.SimpleMode = true;
            this.dlAttachments.Size = new System.Drawing.Size(990, 582);
            this.dlAttachments.TabIndex = 52;
            this.dlAttachments.ViewOnly = false;
            // 
            // pnlStatus
            // 
            this.pnlStatus.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlStatus.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlStatus.Controls.Add(this.dgvStatus);
            this.pnlStatus.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStatus.Location = new System.Drawing.Point(10, 37);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(990, 582);
            this.pnlStatus.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlStatus.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlStatus.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlStatus.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlStatus.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlStatus.Style.GradientAngle = 90;
            this.pnlStatus.TabIndex = 39;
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
            this.dgvStatus.BackgroundColor = System.Drawing.Color.White;
            this.dgvStatus.CanEditGrid = false;
            this.dgvStatus.CanShowToolBar = false;
            this.dgvStatus.ColumnHeaderVisible = true;
            this.dgvStatus.DataMember = "";
            this.dgvStatus.DataSource = this.bsShipmentStatus_Table;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvStatus.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvStatus.EditGrid = false;
            this.dgvStatus.EnableButtonNewInBar = true;
            this.dgvStatus.EnableButtonSupprInBar = true;
            this.dgvStatus.EnableWaitAnim = false;
            this.dgvStatus.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvStatus.Location = new System.Drawing.Point(0, 0);
            this.dgvStatus.ManualConfigMode = false;
            this.dgvStatus.Margin = new System.Windows.Forms.Padding(4);
            this.dgvStatus.MultiSelect = false;
            this.dgvStatus.Name = "dgvStatus";
            this.dgvStatus.OverridedParent = null;
            this.dgvStatus.RowHeadersVisible = true;
            this.dgvStatus.SaveConfig = false;
            this.dgvStatus.ShowColumnContextMenu = true;
            this.dgvStatus.ShowToolBar = true;
            this.dgvStatus.Size = new System.Drawing.Size(990, 582);
            this.dgvStatus.SortString = null;
            this.dgvStatus.StringAlphaNumeric = true;
            this.dgvStatus.SupportFiltering = false;
            this.dgvStatus.SupportMove = false;
            this.dgvStatus.TabIndex = 0;
            this.dgvStatus.TradContext = 0;
            this.dgvStatus.VirtualMode = false;
            // 
            // bsShipmentStatus_Table
            // 
            this.bsShipmentStatus_Table.DataSource = typeof(NormeLin.Plm.Ship.ShipmentStatus.ShipmentStatus_Table);
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.spDateTimeInput1);
            this.pnlGeneral.Controls.Add(this.labelX4);
            this.pnlGeneral.Controls.Add(this.tbSHP_DEP_FCAST);
            this.pnlGeneral.Controls.Add(this.lblCAR_DEP_FCAST);
            this.pnlGeneral.Controls.Add(this.lblProjectCategory);
            this.pnlGeneral.Controls.Add(this.dbstbShipmentCategory);
            this.pnlGeneral.Controls.Add(this.gpSubcontractor);
            this.pnlGeneral.Controls.Add(this.lblSHP_NET_WGT_COEFF);
            this.pnlGeneral.Controls.Add(this.labelX1);
            this.pnlGeneral.Controls.Add(this.tbmSHP_NET_WGT_COEFF);
            this.pnlGeneral.Controls.Add(this.tbmSHP_GRS_WGT_COEFF);
            this.pnlGeneral.Controls.Add(this.labelX3);
            this.pnlGeneral.Controls.Add(this.addressEditor);
            this.pnlGeneral.Controls.Add(this.grpSHP_STA);
            this.pnlGeneral.Controls.Add(this.lblAddress);
            this.pnlGeneral.Controls.Add(this.tbmSHP_NET_WGT);
            this.pnlGeneral.Controls.Add(this.lblSHP_NET_WGT);
            this.pnlGeneral.Controls.Add(this.tbmSHP_GRS_WGT);
            this.pnlGeneral.Controls.Add(this.lblSHP_GRS_WGT);
            this.pnlGeneral.Controls.Add(this.tbxSHP_NAM);
            this.pnlGeneral.Controls.Add(this.lblSHP_NAM);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(10, 37);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(990, 582);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 38;
            // 
            // spDateTimeInput1
            // 
            // 
            // 
            // 
            this.spDateTimeInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDateTimeInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDateTimeInput1.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.spDateTimeInput1.ButtonDropDown.Visible = true;
            this.spDateTimeInput1.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsShipment_Row, "SHP_DAT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spDateTimeInput1.IsPopupCalendarOpen = false;
            this.spDateTimeInput1.Location = new System.Drawing.Point(155, 41);
            // 
            // 
            // 
            // 
            // 
            // 
            this.spDateTimeInput1.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDateTimeInput1.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.spDateTimeInput1.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.spDateTimeInput1.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDateTimeInput1.MonthCalendar.DisplayMonth = new System.DateTime(2012, 5, 1, 0, 0, 0, 0);
            this.spDateTimeInput1.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.spDateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.spDateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.spDateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.spDateTimeInput1.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDateTimeInput1.MonthCalendar.TodayButtonVisible = true;
            this.spDateTimeInput1.Name = "spDateTimeInput1";
            this.spDateTimeInput1.Size = new System.Drawing.Size(82, 20);
            this.spDateTimeInput1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spDateTimeInput1.TabIndex = 2;
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(16, 43);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(110, 15);
            this.labelX4.TabIndex = 60;
            this.labelX4.Text = "Shipment date";
            // 
            // tbSHP_DEP_FCAST
            // 
            // 
            // 
            // 
            this.tbSHP_DEP_FCAST.BackgroundStyle.Class = "DateTimeInputBackground";
            this.tbSHP_DEP_FCAST.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSHP_DEP_FCAST.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.tbSHP_DEP_FCAST.ButtonDropDown.Visible = true;
            this.tbSHP_DEP_FCAST.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsShipment_Row, "SHP_DEP_FCAST", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbSHP_DEP_FCAST.IsPopupCalendarOpen = false;
            this.tbSHP_DEP_FCAST.Location = new System.Drawing.Point(507, 41);
            // 
            // 
            // 
            // 
            // 
            // 
            this.tbSHP_DEP_FCAST.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSHP_DEP_FCAST.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.tbSHP_DEP_FCAST.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.tbSHP_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.tbSHP_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.tbSHP_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.tbSHP_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.tbSHP_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.tbSHP_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.tbSHP_DEP_FCAST.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSHP_DEP_FCAST.MonthCalendar.DisplayMonth = new System.DateTime(2012, 5, 1, 0, 0, 0, 0);
            this.tbSHP_DEP_FCAST.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.tbSHP_DEP_FCAST.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.tbSHP_DEP_FCAST.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.tbSHP_DEP_FCAST.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.tbSHP_DEP_FCAST.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSHP_DEP_FCAST.MonthCalendar.TodayButtonVisible = true;
            this.tbSHP_DEP_FCAST.Name = "tbSHP_DEP_FCAST";
            this.tbSHP_DEP_FCAST.Size = new System.Drawing.Size(82, 20);
            this.tbSHP_DEP_FCAST.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tbSHP_DEP_FCAST.TabIndex = 3;
            // 
            // lblCAR_DEP_FCAST
            // 
            // 
            // 
            // 
            this.lblCAR_DEP_FCAST.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCAR_DEP_FCAST.Location = new System.Drawing.Point(359, 43);
            this.lblCAR_DEP_FCAST.Name = "lblCAR_DEP_FCAST";
            this.lblCAR_DEP_FCAST.Size = new System.Drawing.Size(129, 15);
            this.lblCAR_DEP_FCAST.TabIndex = 58;
            this.lblCAR_DEP_FCAST.Text = "Departure forecast";
            // 
            // lblProjectCategory
            // 
            // 
            // 
            // 
            this.lblProjectCategory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProjectCategory.Location = new System.Drawing.Point(376, 12);
            this.lblProjectCategory.Name = "lblProjectCategory";
            this.lblProjectCategory.Size = new System.Drawing.Size(112, 23);
            this.lblProjectCategory.TabIndex = 50;
            this.lblProjectCategory.Text = "Category";
            // 
            // dbstbShipmentCategory
            // 
            this.dbstbShipmentCategory.AffichageIcone = true;
            this.dbstbShipmentCategory.AllowDBNull = true;
            this.dbstbShipmentCategory.AllowManualBackColor = false;
            this.dbstbShipmentCategory.AutoCreation = false;
            this.dbstbShipmentCategory.bConfirmeCreation = true;
            this.dbstbShipmentCategory.Champ = "CAT_NAM";
            this.dbstbShipmentCategory.ChampCle = "SHP_CAT_ID";
            this.dbstbShipmentCategory.ChampDefaultSort = null;
            this.dbstbShipmentCategory.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipment_Row, "SHP_CAT_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbShipmentCategory.ForbiddenChar = null;
            this.dbstbShipmentCategory.GetValRequete = false;
            this.dbstbShipmentCategory.HasEmptyRow = false;
            this.dbstbShipmentCategory.Location = new System.Drawing.Point(507, 16);
            this.dbstbShipmentCategory.MandatoryField = false;
            this.dbstbShipmentCategory.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbShipmentCategory.MaxLength = 32767;
            this.dbstbShipmentCategory.ModeRequete = false;
            this.dbstbShipmentCategory.Name = "dbstbShipmentCategory";
            this.dbstbShipmentCategory.ReadOnly = false;
            this.dbstbShipmentCategory.Requete = null;
            this.dbstbShipmentCategory.SelectionLength = 0;
            this.dbstbShipmentCategory.SelectionStart = 0;
            this.dbstbShipmentCategory.SelectProfileAuto = false;
            this.dbstbShipmentCategory.Size = new System.Drawing.Size(136, 20);
            this.dbstbShipmentCategory.TabIndex = 1;
            this.dbstbShipmentCategory.Table = "SHIPMENT_CATEGORY";
            this.dbstbShipmentCategory.Titre = "Category";
            // 
            // gpSubcontractor
            // 
            this.gpSubcontractor.BackColor = System.Drawing.Color.White;
            this.gpSubcontractor.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSubcontractor.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpSubcontractor.Controls.Add(this.chbSubDest);
            this.gpSubcontractor.Controls.Add(this.dbstbSubcontractor);
            this.gpSubcontractor.Controls.Add(this.lblSubcontractorOrg);
            this.gpSubcontractor.Controls.Add(this.dbstbSubcontractorOrg);
            this.gpSubcontractor.Controls.Add(this.lblSubcontractor);
            this.gpSubcontractor.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpSubcontractor.Location = new System.Drawing.Point(10, 134);
            this.gpSubcontractor.Name = "gpSubcontractor";
            this.gpSubcontractor.Size = new System.Drawing.Size(967, 48);
            // 
            // 
            // 
            this.gpSubcontractor.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpSubcontractor.Style.BackColorGradientAngle = 90;
            this.gpSubcontractor.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpSubcontractor.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSubcontractor.Style.BorderBottomWidth = 1;
            this.gpSubcontractor.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpSubcontractor.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSubcontractor.Style.BorderLeftWidth = 1;
            this.gpSubcontractor.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSubcontractor.Style.BorderRightWidth = 1;
            this.gpSubcontractor.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSubcontractor.Style.BorderTopWidth = 1;
            this.gpSubcontractor.Style.CornerDiameter = 4;
            this.gpSubcontractor.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSubcontractor.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpSubcontractor.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpSubcontractor.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpSubcontractor.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpSubcontractor.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSubcontractor.TabIndex = 48;
            this.gpSubcontractor.Text = "Subcontractor";
            // 
            // chbSubDest
            // 
            // 
            // 
            // 
            this.chbSubDest.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbSubDest.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsShipment_Row, "SHP_SUB_DEST", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbSubDest.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsShipment_Row, "SHP_SUB_DEST_ENABLED", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbSubDest.Location = new System.Drawing.Point(762, 0);
            this.chbSubDest.Name = "chbSubDest";
            this.chbSubDest.Size = new System.Drawing.Size(142, 23);
            this.chbSubDest.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbSubDest.TabIndex = 2;
            this.chbSubDest.Text = "Subcontractor destination";
            // 
            // dbstbSubcontractor
            // 
            this.dbstbSubcontractor.AffichageIcone = true;
            this.dbstbSubcontractor.AllowDBNull = true;
            this.dbstbSubcontractor.AllowManualBackColor = false;
            this.dbstbSubcontractor.AutoCreation = false;
            this.dbstbSubcontractor.bConfirmeCreation = true;
            this.dbstbSubcontractor.Champ = "SUB_NAM";
            this.dbstbSubcontractor.ChampCle = "SUB_ID";
            this.dbstbSubcontractor.ChampDefaultSort = "SUB_NAM";
            this.dbstbSubcontractor.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipment_Row, "SUB_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbSubcontractor.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsShipment_Row, "SUB_DEST_ENABLED", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbSubcontractor.ForbiddenChar = null;
            this.dbstbSubcontractor.GetValRequete = false;
            this.dbstbSubcontractor.HasEmptyRow = false;
            this.dbstbSubcontractor.Location = new System.Drawing.Point(513, 1);
            this.dbstbSubcontractor.MandatoryField = false;
            this.dbstbSubcontractor.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbSubcontractor.MaxLength = 32767;
            this.dbstbSubcontractor.ModeRequete = true;
            this.dbstbSubcontractor.Name = "dbstbSubcontractor";
            this.dbstbSubcontractor.ReadOnly = false;
            this.dbstbSubcontractor.Requete = null;
            this.dbstbSubcontractor.SelectionLength = 0;
            this.dbstbSubcontractor.SelectionStart = 0;
            this.dbstbSubcontractor.SelectProfileAuto = false;
            this.dbstbSubcontractor.Size = new System.Drawing.Size(211, 20);
            this.dbstbSubcontractor.TabIndex = 1;
            this.dbstbSubcontractor.Table = "SUBCONTRACTOR";
            this.dbstbSubcontractor.Titre = "Subcontractor";
            // 
            // lblSubcontractorOrg
            // 
            this.lblSubcontractorOrg.AutoSize = true;
            // 
            // 
            // 
            this.lblSubcontractorOrg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSubcontractorOrg.Location = new System.Drawing.Point(3, 4);
            this.lblSubcontractorOrg.Name = "lblSubcontractorOrg";
            this.lblSubcontractorOrg.Size = new System.Drawing.Size(38, 15);
            this.lblSubcontractorOrg.TabIndex = 47;
            this.lblSubcontractorOrg.Text = "Origin";
            // 
            // dbstbSubcontractorOrg
            // 
            this.dbstbSubcontractorOrg.AffichageIcone = true;
            this.dbstbSubcontractorOrg.AllowDBNull = true;
            this.dbstbSubcontractorOrg.AllowManualBackColor = false;
            this.dbstbSubcontractorOrg.AutoCreation = false;
            this.dbstbSubcontractorOrg.bConfirmeCreation = true;
            this.dbstbSubcontractorOrg.Champ = "SUB_NAM";
            this.dbstbSubcontractorOrg.ChampCle = "SUB_ID";
            this.dbstbSubcontractorOrg.ChampDefaultSort = "SUB_NAM";
            this.dbstbSubcontractorOrg.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipment_Row, "SUB_ORG_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbSubcontractorOrg.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bsShipment_Row, "SUB_ORG_ENABLED", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbSubcontractorOrg.ForbiddenChar = null;
            this.dbstbSubcontractorOrg.GetValRequete = false;
            this.dbstbSubcontractorOrg.HasEmptyRow = false;
            this.dbstbSubcontractorOrg.Location = new System.Drawing.Point(112, 1);
            this.dbstbSubcontractorOrg.MandatoryField = false;
            this.dbstbSubcontractorOrg.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbSubcontractorOrg.MaxLength = 32767;
            this.dbstbSubcontractorOrg.ModeRequete = true;
            this.dbstbSubcontractorOrg.Name = "dbstbSubcontractorOrg";
            this.dbstbSubcontractorOrg.ReadOnly = false;
            this.dbstbSubcontractorOrg.Requete = null;
            this.dbstbSubcontractorOrg.SelectionLength = 0;
            this.dbstbSubcontractorOrg.SelectionStart = 0;
            this.dbstbSubcontractorOrg.SelectProfileAuto = false;
            this.dbstbSubcontractorOrg.Size = new System.Drawing.Size(211, 20);
            this.dbstbSubcontractorOrg.TabIndex = 0;
            this.dbstbSubcontractorOrg.Table = "SUBCONTRACTOR";
            this.dbstbSubcontractorOrg.Titre = "Subcontractor";
            // 
            // lblSubcontractor
            // 
            this.lblSubcontractor.AutoSize = true;
            // 
            // 
            // 
            this.lblSubcontractor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSubcontractor.Location = new System.Drawing.Point(387, 4);
            this.lblSubcontractor.Name = "lblSubcontractor";
            this.lblSubcontractor.Size = new System.Drawing.Size(58, 15);
            this.lblSubcontractor.TabIndex = 45;
            this.lblSubcontractor.Text = "Destination";
            // 
            // lblSHP_NET_WGT_COEFF
            // 
            this.lblSHP_NET_WGT_COEFF.AutoSize = true;
            // 
            // 
            // 
            this.lblSHP_NET_WGT_COEFF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSHP_NET_WGT_COEFF.Location = new System.Drawing.Point(376, 112);
            this.lblSHP_NET_WGT_COEFF.Name = "lblSHP_NET_WGT_COEFF";
            this.lblSHP_NET_WGT_COEFF.Size = new System.Drawing.Size(48, 15);
            this.lblSHP_NET_WGT_COEFF.TabIndex = 41;
            this.lblSHP_NET_WGT_COEFF.Text = "Net weight";
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(376, 85);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(52, 15);
            this.labelX1.TabIndex = 42;
            this.labelX1.Text = "Gross weight";
            // 
            // tbmSHP_NET_WGT_COEFF
            // 
            this.tbmSHP_NET_WGT_COEFF.BackColor = System.Drawing.Color.Transparent;
            this.tbmSHP_NET_WGT_COEFF.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipment_Row, "SHP_NET_WGT_COEFF", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmSHP_NET_WGT_COEFF.Enabled = false;
            this.tbmSHP_NET_WGT_COEFF.Location = new System.Drawing.Point(507, 107);
            this.tbmSHP_NET_WGT_COEFF.Margin = new System.Windows.Forms.Padding(0);
            this.tbmSHP_NET_WGT_COEFF.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmSHP_NET_WGT_COEFF.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmSHP_NET_WGT_COEFF.Name = "tbmSHP_NET_WGT_COEFF";
            this.tbmSHP_NET_WGT_COEFF.ReadOnly = true;
            this.tbmSHP_NET_WGT_COEFF.Size = new System.Drawing.Size(136, 20);
            this.tbmSHP_NET_WGT_COEFF.SP_Type = ValvoNia.Base.Enums.MeasurementType.Weight;
            this.tbmSHP_NET_WGT_COEFF.SP_Type_Int = 1;
            this.tbmSHP_NET_WGT_COEFF.TabIndex = 7;
            this.tbmSHP_NET_WGT_COEFF.TabStop = false;
            this.tbmSHP_NET_WGT_COEFF.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmSHP_NET_WGT_COEFF.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // tbmSHP_GRS_WGT_COEFF
            // 
            this.tbmSHP_GRS_WGT_COEFF.BackColor = System.Drawing.Color.Transparent;
            this.tbmSHP_GRS_WGT_COEFF.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipment_Row, "SHP_GRS_WGT_COEFF", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmSHP_GRS_WGT_COEFF.Enabled = false;
            this.tbmSHP_GRS_WGT_COEFF.Location = new System.Drawing.Point(507, 82);
            this.tbmSHP_GRS_WGT_COEFF.Margin = new System.Windows.Forms.Padding(0);
            this.tbmSHP_GRS_WGT_COEFF.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmSHP_GRS_WGT_COEFF.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmSHP_GRS_WGT_COEFF.Name = "tbmSHP_GRS_WGT_COEFF";
            this.tbmSHP_GRS_WGT_COEFF.ReadOnly = true;
            this.tbmSHP_GRS_WGT_COEFF.Size = new System.Drawing.Size(136, 20);
            this.tbmSHP_GRS_WGT_COEFF.SP_Type = ValvoNia.Base.Enums.MeasurementType.Weight;
            this.tbmSHP_GRS_WGT_COEFF.SP_Type_Int = 1;
            this.tbmSHP_GRS_WGT_COEFF.TabIndex = 5;
            this.tbmSHP_GRS_WGT_COEFF.TabStop = false;
            this.tbmSHP_GRS_WGT_COEFF.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmSHP_GRS_WGT_COEFF.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(460, 60);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(80, 15);
            this.labelX3.TabIndex = 43;
            this.labelX3.Text = "Coefficients";
            // 
            // addressEditor
            // 
            this.addressEditor.DataSource = null;
            this.addressEditor.LinkedAdressIcon = ((System.Drawing.Icon)(resources.GetObject("addressEditor.LinkedAdressIcon")));
            this.addressEditor.Location = new System.Drawing.Point(10, 206);
            this.addressEditor.Name = "addressEditor";
            this.addressEditor.Size = new System.Drawing.Size(967, 366);
            this.addressEditor.TabIndex = 6;
            // 
            // grpSHP_STA
            // 
            this.grpSHP_STA.DataBindings.Add(new System.Windows.Forms.Binding("StatusDate", this.bsShipmentStatus_Row, "SHS_DAT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.grpSHP_STA.DataBindings.Add(new System.Windows.Forms.Binding("SelectedStatus", this.bsShipment_Row, "SHP_STA", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.grpSHP_STA.DataBindings.Add(new System.Windows.Forms.Binding("EmployeeId", this.bsShipmentStatus_Row, "EMP_ID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.grpSHP_STA.DateLabel = "Date";
            this.grpSHP_STA.EmployeeId = null;
            this.grpSHP_STA.IsLocked = false;
            this.grpSHP_STA.Location = new System.Drawing.Point(646, 3);
            this.grpSHP_STA.LockedToolTip = "";
            this.grpSHP_STA.MaximumSize = new System.Drawing.Size(355, 121);
            this.grpSHP_STA.Name = "grpSHP_STA";
            this.grpSHP_STA.SelectedStatus = 0;
            this.grpSHP_STA.Size = new System.Drawing.Size(342, 121);
            this.grpSHP_STA.StatusDate = null;
            this.grpSHP_STA.TabIndex = 7;
            this.grpSHP_STA.Title = "Status";
            // 
            // bsShipmentStatus_Row
            // 
            this.bsShipmentStatus_Row.AllowNew = false;
            this.bsShipmentStatus_Row.DataSource = typeof(NormeLin.Plm.Ship.ShipmentStatus.ShipmentStatus_Row);
            // 
            // tbDatC
            // 
            // 
            // 
            // 
            this.tbDatC.Border.Class = "TextBoxBorder";
            this.tbDatC.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatC.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbDatC.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipment_Row, "DateCreated", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDatC.DisabledBackColor = System.Drawing.Color.White;
            this.tbDatC.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbDatC.FocusHighlightEnabled = true;
            this.tbDatC.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDatC.Location = new System.Drawing.Point(130, 10);
            this.tbDatC.Name = "tbDatC";
            this.tbDatC.ReadOnly = true;
            this.tbDatC.Size = new System.Drawing.Size(209, 20);
            this.tbDatC.TabIndex = 1;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            // 
            // 
            // 
            this.lblAddress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAddress.Location = new System.Drawing.Point(10, 188);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(96, 15);
            this.lblAddress.TabIndex = 34;
            this.lblAddress.Text = "Address";
            // 
            // tbmSHP_NET_WGT
            // 
            this.tbmSHP_NET_WGT.BackColor = System.Drawing.Color.Transparent;
            this.tbmSHP_NET_WGT.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipment_Row, "SHP_NET_WGT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmSHP_NET_WGT.Enabled = false;
            this.tbmSHP_NET_WGT.Location = new System.Drawing.Point(155, 107);
            this.tbmSHP_NET_WGT.Margin = new System.Windows.Forms.Padding(0);
            this.tbmSHP_NET_WGT.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmSHP_NET_WGT.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmSHP_NET_WGT.Name = "tbmSHP_NET_WGT";
            this.tbmSHP_NET_WGT.ReadOnly = true;
            this.tbmSHP_NET_WGT.Size = new System.Drawing.Size(122, 20);
            this.tbmSHP_NET_WGT.SP_Type = ValvoNia.Base.Enums.MeasurementType.Weight;
            this.tbmSHP_NET_WGT.SP_Type_Int = 1;
            this.tbmSHP_NET_WGT.TabIndex = 6;
            this.tbmSHP_NET_WGT.TabStop = false;
            this.tbmSHP_NET_WGT.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmSHP_NET_WGT.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // lblSHP_NET_WGT
            // 
            this.lblSHP_NET_WGT.AutoSize = true;
            // 
            // 
            // 
            this.lblSHP_NET_WGT.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSHP_NET_WGT.Location = new System.Drawing.Point(16, 111);
            this.lblSHP_NET_WGT.Name = "lblSHP_NET_WGT";
            this.lblSHP_NET_WGT.Size = new System.Drawing.Size(48, 15);
            this.lblSHP_NET_WGT.TabIndex = 32;
            this.lblSHP_NET_WGT.Text = "Net weight";
            // 
            // pnlInfo
            // 
            this.pnlInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlInfo.Controls.Add(this.commentControl);
            this.pnlInfo.Controls.Add(this.groupPanel3);
            this.pnlInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(10, 37);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Padding = new System.Windows.Forms.Padding(15);
            this.pnlInfo.Size = new System.Drawing.Size(990, 582);
            this.pnlInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlInfo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlInfo.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlInfo.Style.GradientAngle = 90;
            this.pnlInfo.TabIndex = 37;
            // 
            // commentControl
            // 
            this.commentControl.BackColor = System.Drawing.Color.White;
            this.commentControl.Comment1Caption = "Comment 1 - Common";
            this.commentControl.Comment2Caption = "Comment 2 - Not Printable ";
            this.commentControl.Comment3Caption = "Comment 3 - Internadional Shipping Agent";
            this.commentControl.Comment4Visible = false;
            this.commentControl.DataBindings.Add(new System.Windows.Forms.Binding("Comment3Text", this.bsShipment_Row, "C3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.commentControl.DataBindings.Add(new System.Windows.Forms.Binding("Comment1Text", this.bsShipment_Row, "COMMENT1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.commentControl.DataBindings.Add(new System.Windows.Forms.Binding("Comment2Text", this.bsShipment_Row, "C2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.commentControl.Location = new System.Drawing.Point(13, 18);
            this.commentControl.MinimumSize = new System.Drawing.Size(100, 52);
            this.commentControl.Name = "commentControl";
            this.commentControl.Size = new System.Drawing.Size(735, 97);
            this.commentControl.TabIndex = 1;
            // 
            // groupPanel3
            // 
            this.groupPanel3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel3.Controls.Add(this.labelX13);
            this.groupPanel3.Controls.Add(this.labelX5);
            this.groupPanel3.Controls.Add(this.dbstbUsrM);
            this.groupPanel3.Controls.Add(this.dbstbUsrC);
            this.groupPanel3.Controls.Add(this.labelX14);
            this.groupPanel3.Controls.Add(this.tbDatM);
            this.groupPanel3.Controls.Add(this.labelX12);
            this.groupPanel3.Controls.Add(this.tbDatC);
            this.groupPanel3.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel3.Location = new System.Drawing.Point(13, 121);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(735, 83);
            // 
            // 
            // 
            this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.TabIndex = 2;
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(345, 40);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(75, 23);
            this.labelX13.TabIndex = 48;
            this.labelX13.Text = "Date Modified";
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(345, 7);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(75, 23);
            this.labelX5.TabIndex = 47;
            this.labelX5.Text = "Date Modified";
            // 
            // dbstbUsrM
            // 
            this.dbstbUsrM.AffichageIcone = true;
            this.dbstbUsrM.AllowDBNull = true;
            this.dbstbUsrM.AllowManualBackColor = false;
            this.dbstbUsrM.AutoCreation = false;
            this.dbstbUsrM.bConfirmeCreation = true;
            this.dbstbUsrM.Champ = "mail";
            this.dbstbUsrM.ChampCle = "id";
            this.dbstbUsrM.ChampDefaultSort = null;
            this.dbstbUsrM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipment_Row, "ModifiedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbUsrM.ForbiddenChar = null;
            this.dbstbUsrM.GetValRequete = false;
            this.dbstbUsrM.HasEmptyRow = false;
            this.dbstbUsrM.Location = new System.Drawing.Point(423, 43);
            this.dbstbUsrM.MandatoryField = false;
            this.dbstbUsrM.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbUsrM.MaxLength = 32767;
            this.dbstbUsrM.ModeRequete = false;
            this.dbstbUsrM.Name = "dbstbUsrM";
            this.dbstbUsrM.ReadOnly = true;
            this.dbstbUsrM.Requete = null;
            this.dbstbUsrM.SelectionLength = 0;
            this.dbstbUsrM.SelectionStart = 0;
            this.dbstbUsrM.SelectProfileAuto = false;
            this.dbstbUsrM.Size = new System.Drawing.Size(181, 20);
            this.dbstbUsrM.TabIndex = 4;
            this.dbstbUsrM.Table = "dlusers";
            this.dbstbUsrM.Titre = "dlusers";
            // 
            // dbstbUsrC
            // 
            this.dbstbUsrC.AffichageIcone = true;
            this.dbstbUsrC.AllowDBNull = true;
            this.dbstbUsrC.AllowManualBackColor = false;
            this.dbstbUsrC.AutoCreation = false;
            this.dbstbUsrC.bConfirmeCreation = true;
            this.dbstbUsrC.Champ = "mail";
            this.dbstbUsrC.ChampCle = "id";
            this.dbstbUsrC.ChampDefaultSort = null;
            this.dbstbUsrC.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipment_Row, "CreatedBy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbUsrC.ForbiddenChar = null;
            this.dbstbUsrC.GetValRequete = false;
            this.dbstbUsrC.HasEmptyRow = false;
            this.dbstbUsrC.Location = new System.Drawing.Point(423, 10);
            this.dbstbUsrC.MandatoryField = false;
            this.dbstbUsrC.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbUsrC.MaxLength = 32767;
            this.dbstbUsrC.ModeRequete = false;
            this.dbstbUsrC.Name = "dbstbUsrC";
            this.dbstbUsrC.ReadOnly = true;
            this.dbstbUsrC.Requete = null;
            this.dbstbUsrC.SelectionLength = 0;
            this.dbstbUsrC.SelectionStart = 0;
            this.dbstbUsrC.SelectProfileAuto = false;
            this.dbstbUsrC.Size = new System.Drawing.Size(181, 20);
            this.dbstbUsrC.TabIndex = 2;
            this.dbstbUsrC.Table = "dlusers";
            this.dbstbUsrC.Titre = "dlusers";
            // 
            // labelX14
            // 
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(7, 40);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(121, 23);
            this.labelX14.TabIndex = 43;
            this.labelX14.Text = "Date of modification";
            // 
            // tbDatM
            // 
            // 
            // 
            // 
            this.tbDatM.Border.Class = "TextBoxBorder";
            this.tbDatM.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbDatM.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsShipment_Row, "DateModified", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDatM.DisabledBackColor = System.Drawing.Color.White;
            this.tbDatM.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbDatM.FocusHighlightEnabled = true;
            this.tbDatM.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDatM.Location = new System.Drawing.Point(130, 43);
            this.tbDatM.Name = "tbDatM";
            this.tbDatM.ReadOnly = true;
            this.tbDatM.Size = new System.Drawing.Size(209, 20);
            this.tbDatM.TabIndex = 3;
            // 
            // labelX12
            // 
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(7, 7);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(121, 23);
            this.labelX12.TabIndex = 37;
            this.labelX12.Text = "Date of creation";
            // 
            // tabStripMain
            // 
            this.tabStripMain.AutoSelectAttachedControl = true;
            this.tabStripMain.CanReorderTabs = false;
            this.tabStripMain.CloseButtonVisible = false;
            // 
            // 
            // 
            this.tabStripMain.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tabStripMain.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tabStripMain.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tabStripMain.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tabStripMain.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tabStripMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStripMain.ForeColor = System.Drawing.Color.Black;
            this.tabStripMain.Location = new System.Drawing.Point(10, 10);
            this.tabStripMain.Name = "tabStripMain";
            this.tabStripMain.SelectedTab = this.tiGeneral;
            this.tabStripMain.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabStripMain.Size = new System.Drawing.Size(990, 27);
            this.tabStripMain.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tabStripMain.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabStripMain.TabIndex = 33;
            this.tabStripMain.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineNoNavigationBox;
            this.tabStripMain.Tabs.Add(this.tiGeneral);
            this.tabStripMain.Tabs.Add(this.tiContacts);
            this.tabStripMain.Tabs.Add(this.tiInformations);
            this.tabStripMain.Tabs.Add(this.tiStatus);
            this.tabStripMain.Tabs.Add(this.tiDocuments);
            this.tabStripMain.Tabs.Add(this.tiLessonsLearned);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "&General";
            // 
            // tiContacts
            // 
            this.tiContacts.AttachedControl = this.pnlContacts;
            this.tiContacts.Name = "tiContacts";
            this.tiContacts.Text = "&Contacts";
            // 
            // tiInformations
            // 
            this.tiInformations.AttachedControl = this.pnlInfo;
            this.tiInformations.Name = "tiInformations";
            this.tiInformations.Text = "Informations";
            // 
            // tiStatus
            // 
            this.tiStatus.AttachedControl = this.pnlStatus;
            this.tiStatus.Name = "tiStatus";
            this.tiStatus.Text = "Status";
            // 
            // tiDocuments
            // 
            this.tiDocuments.AttachedControl = this.dlAttachments;
            this.tiDocuments.Name = "tiDocuments";
            this.tiDocuments.Text = "Documents";
            // 
            // tiLessonsLearned
            // 
            this.tiLessonsLearned.AttachedControl = this.pnlLessonsLearned;
            this.tiLessonsLearned.Name = "tiLessonsLearned";
            this.tiLessonsLearned.Text = "Lessons Learned";
            // 
            // bsAddress_Row
            // 
            this.bsAddress_Row.DataSource = typeof(NormeLin.Base.Address.Address_Row);
            // 
            // FormShipment
            // 
            this.HelpId = 114;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "cShippingModeTransportType";
            this.LabelKey2 = "cShippingRoute";
            this.MinimumSize = new System.Drawing.Size(1036, 728);
            this.Name = "FormShipment";
            this.Size = new System.Drawing.Size(1036, 728);
            this.Titre = "Shipment Administration";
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
            ((System.ComponentModel.ISupportInitialize)(this.bsShipment_Row)).EndInit();
            this.gpMain.ResumeLayout(false);
            this.pnlLessonsLearned.ResumeLayout(false);
            this.pnlContacts.ResumeLayout(false);
            this.pnlStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsShipmentStatus_Table)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDateTimeInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSHP_DEP_FCAST)).EndInit();
            this.gpSubcontractor.ResumeLayout(false);
            this.gpSubcontractor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsShipmentStatus_Row)).EndInit();
            this.pnlInfo.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsAddress_Row)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        internal ElnoRa.TexteBoxMesure tbmSHP_NET_WGT;
        internal DevComponents.DotNetBar.LabelX lblSHP_NET_WGT;

    }
}
