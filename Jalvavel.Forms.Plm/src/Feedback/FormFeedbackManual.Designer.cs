using ElnoRa;
using ElnoRa.Data;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.ComponentModel;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Feedback {
    [DesignTimeVisible(false)]
    public partial class FormFeedbackManual : FormStandard {
        internal SuperTabControlPanel stcpFbkManPart;
        internal SuperTabControlPanel stcpFbkManNesting;
        internal SuperTabControl stcGeneral;
        internal SuperTabItem stiFbkManPart;
        internal SuperTabItem stiFbkManNesting;
        internal PanelEx pnlFbkManEdit;
        internal BindingSource bsViewFeedbackManPartTable;
        internal SP_DataGridView dgvFbkManPart;
        internal PanelEx pnlFbkManPartFilter;
        private LabelX lblFabJobPart;
        private LabelX lblProjectPart;
        private LabelX lblWorkcenterPart;
        internal DBSearchTextBox dbstbFabJobPart;
        internal DBSearchTextBox dbstbProjectPart;
        internal DBSearchTextBox dbstbWsPart;
        internal LabelX lblActWsPart;
        internal DBSearchTextBox dbstbActWs;
        internal DBSearchTextBox dbstbTracking;
        internal LabelX lblQtyPart;
        internal LabelX lblDurationPart;
        internal LabelX lblDteFinPart;
        internal ButtonX btnDispatch;
        internal SpIntegerInput iiQty;
        internal ElnoRa.Data.DateTimeEditControl dtecDteFin;
        internal BindingSource bsViewFeedbackManNestingTable;
        internal PanelEx pnlFbkManNestingFilter;
        private LabelX lblFabJobNesting;
        private LabelX lblNestingNesting;
        private LabelX lblWorkcenterNesting;
        internal DBSearchTextBox dbstbFabJobNesting;
        internal DBSearchTextBox dbstbNestingNesting;
        internal DBSearchTextBox dbstbWsNesting;
        internal SP_DataGridView dgvFbkManNesting;
        internal SuperTabControlPanel stcpFbkManBundle;
        internal SuperTabItem stiFbkManBundle;
        internal SP_DataGridView dgvFbkManBundle;
        internal PanelEx pnlFbkManNestingBundle;
        private LabelX lblFabJobBundle;
        private LabelX lblNestingBundle;
        private LabelX lblWorkcenterBundle;
        internal DBSearchTextBox dbstbFabJobBundle;
        internal DBSearchTextBox dbstbNestingBundle;
        internal DBSearchTextBox dbstbWsBundle;
        internal BindingSource bsViewFeedbackManBundleTable;
        internal LabelX lblEmployee;
        internal DBSearchTextBox dbstbEmployee;
        internal ButtonX btnClearFilterPart;
        internal ButtonX btnClearFilterNesting;
        internal ButtonX btnClearFilterBundle;
        internal SPTextBox txtFournisseur;
        internal SPTextBox txtCoulee;
        internal LabelX lblFournisseur;
        internal LabelX lblCoulee;
        private System.ComponentModel.IContainer components;
        internal ButtonItem btnActualiser;
        internal LongTimeSpanEdit tsiDuration;
        internal DBSearchTextBox dbstbSubContractorPart;
        internal DBSearchTextBox dbstbSubContractorNesting;
        internal LabelX lblSubContractorNesting;
        internal ButtonItem btnImport;
        internal LabelX lblSubContractPart;

        public FormFeedbackManual() {
            Name = "FormFeedbackManual";
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            var dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFeedbackManual));
            var dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.stcGeneral = new DevComponents.DotNetBar.SuperTabControl();
            this.stcpFbkManPart = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.dgvFbkManPart = new ElnoRa.SP_DataGridView();
            this.bsViewFeedbackManPartTable = new System.Windows.Forms.BindingSource(this.components);
            this.pnlFbkManPartFilter = new DevComponents.DotNetBar.PanelEx();
            this.dbstbSubContractorPart = new ElnoRa.Data.DBSearchTextBox();
            this.lblSubContractPart = new DevComponents.DotNetBar.LabelX();
            this.btnClearFilterPart = new DevComponents.DotNetBar.ButtonX();
            this.lblFabJobPart = new DevComponents.DotNetBar.LabelX();
            this.lblProjectPart = new DevComponents.DotNetBar.LabelX();
            this.lblWorkcenterPart = new DevComponents.DotNetBar.LabelX();
            this.dbstbFabJobPart = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbProjectPart = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbWsPart = new ElnoRa.Data.DBSearchTextBox();
            this.stiFbkManPart = new DevComponents.DotNetBar.SuperTabItem();
            this.stcpFbkManNesting = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.dgvFbkManNesting = new ElnoRa.SP_DataGridView();
            this.bsViewFeedbackManNestingTable = new System.Windows.Forms.BindingSource(this.components);
            this.pnlFbkManNestingFilter = new DevComponents.DotNetBar.PanelEx();
            this.dbstbSubContractorNesting = new ElnoRa.Data.DBSearchTextBox();
            this.lblSubContractorNesting = new DevComponents.DotNetBar.LabelX();
            this.btnClearFilterNesting = new DevComponents.DotNetBar.ButtonX();
            this.lblFabJobNesting = new DevComponents.DotNetBar.LabelX();
            this.lblNestingNesting = new DevComponents.DotNetBar.LabelX();
            this.lblWorkcenterNesting = new DevComponents.DotNetBar.LabelX();
            this.dbstbFabJobNesting = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbNestingNesting = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbWsNesting = new ElnoRa.Data.DBSearchTextBox();
            this.stiFbkManNesting = new DevComponents.DotNetBar.SuperTabItem();
            this.stcpFbkManBundle = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.dgvFbkManBundle = new ElnoRa.SP_DataGridView();
            this.bsViewFeedbackManBundleTable = new System.Windows.Forms.BindingSource(this.components);
            this.pnlFbkManNestingBundle = new DevComponents.DotNetBar.PanelEx();
            this.btnClearFilterBundle = new DevComponents.DotNetBar.ButtonX();
            this.lblFabJobBundle = new DevComponents.DotNetBar.LabelX();
            this.lblNestingBundle = new DevComponents.DotNetBar.LabelX();
            this.lblWorkcenterBundle = new DevComponents.DotNetBar.LabelX();
            this.dbstbFabJobBundle = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbNestingBundle = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbWsBundle = new ElnoRa.Data.DBSearchTextBox();
            this.stiFbkManBundle = new DevComponents.DotNetBar.SuperTabItem();
            this.pnlFbkManEdit = new DevComponents.DotNetBar.PanelEx();
            this.tsiDuration = new ElnoRa.LongTimeSpanEdit();
            this.txtFournisseur = new ElnoRa.SPTextBox();
            this.txtCoulee = new ElnoRa.SPTextBox();
            this.lblEmployee = new DevComponents.DotNetBar.LabelX();
            this.dbstbEmployee = new ElnoRa.Data.DBSearchTextBox();
            this.btnDispatch = new DevComponents.DotNetBar.ButtonX();
            this.lblQtyPart = new DevComponents.DotNetBar.LabelX();
            this.iiQty = new ElnoRa.SpIntegerInput();
            this.lblDurationPart = new DevComponents.DotNetBar.LabelX();
            this.dtecDteFin = new ElnoRa.Data.DateTimeEditControl();
            this.lblDteFinPart = new DevComponents.DotNetBar.LabelX();
            this.lblFournisseur = new DevComponents.DotNetBar.LabelX();
            this.lblCoulee = new DevComponents.DotNetBar.LabelX();
            this.lblActWsPart = new DevComponents.DotNetBar.LabelX();
            this.dbstbActWs = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbTracking = new ElnoRa.Data.DBSearchTextBox();
            this.btnActualiser = new DevComponents.DotNetBar.ButtonItem();
            this.btnImport = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stcGeneral)).BeginInit();
            this.stcGeneral.SuspendLayout();
            this.stcpFbkManPart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFbkManPart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsViewFeedbackManPartTable)).BeginInit();
            this.pnlFbkManPartFilter.SuspendLayout();
            this.stcpFbkManNesting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFbkManNesting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsViewFeedbackManNestingTable)).BeginInit();
            this.pnlFbkManNestingFilter.SuspendLayout();
            this.stcpFbkManBundle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFbkManBundle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsViewFeedbackManBundleTable)).BeginInit();
            this.pnlFbkManNestingBundle.SuspendLayout();
            this.pnlFbkManEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtecDteFin)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1283, 43);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(1283, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.AutoScroll = false;
            this.pnlPrincipal.Controls.Add(this.stcGeneral);
            this.pnlPrincipal.Controls.Add(this.pnlFbkManEdit);
            this.pnlPrincipal.Size = new System.Drawing.Size(1283, 418);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "WHERE";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnActualiser,
            this.btnImport});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "CodeObjectLaunch";
            this.ecCle0.ChampCle = "VIEW_CD_ObjectLaunch_.CleObjectLaunch";
            this.ecCle0.Table = "VIEW_CD_ObjectLaunch";
            this.ecCle0.Titre = "WHERE";
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1283, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 491);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1283, 0);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 491);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1283, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 491);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1283, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 491);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 491);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 491);
            this.dockSiteBottom.Size = new System.Drawing.Size(1283, 0);
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1283, 0);
            // 
            // stcGeneral
            // 
            this.stcGeneral.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            // 
            // 
            // 
            this.stcGeneral.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.stcGeneral.ControlBox.MenuBox.Name = "";
            this.stcGeneral.ControlBox.Name = "";
            this.stcGeneral.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stcGeneral.ControlBox.MenuBox,
            this.stcGeneral.ControlBox.CloseBox});
            this.stcGeneral.Controls.Add(this.stcpFbkManPart);
            this.stcGeneral.Controls.Add(this.stcpFbkManNesting);
            this.stcGeneral.Controls.Add(this.stcpFbkManBundle);
            this.stcGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcGeneral.ForeColor = System.Drawing.Color.Black;
            this.stcGeneral.Location = new System.Drawing.Point(1, 1);
            this.stcGeneral.Name = "stcGeneral";
            this.stcGeneral.ReorderTabsEnabled = false;
            this.stcGeneral.SelectedTabFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold);
            this.stcGeneral.SelectedTabIndex = 0;
            this.stcGeneral.Size = new System.Drawing.Size(1281, 304);
            this.stcGeneral.TabFont = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stcGeneral.TabIndex = 3;
            this.stcGeneral.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiFbkManPart,
            this.stiFbkManNesting,
            this.stiFbkManBundle});
            // 
            // stcpFbkManPart
            // 
            this.stcpFbkManPart.AutoScroll = true;
            this.stcpFbkManPart.Controls.Add(this.dgvFbkManPart);
            this.stcpFbkManPart.Controls.Add(this.pnlFbkManPartFilter);
            this.stcpFbkManPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpFbkManPart.Location = new System.Drawing.Point(0, 25);
            this.stcpFbkManPart.Name = "stcpFbkManPart";
            this.stcpFbkManPart.Size = new System.Drawing.Size(1281, 279);
            this.stcpFbkManPart.TabIndex = 1;
            this.stcpFbkManPart.TabItem = this.stiFbkManPart;
            // 
            // dgvFbkManPart
            // 
            this.dgvFbkManPart.AllowExpandButtons = false;
            this.dgvFbkManPart.AllowUserToAddRows = false;
            this.dgvFbkManPart.AllowUserToChangeEditGrid = true;
            this.dgvFbkManPart.AllowUserToDeleteRows = false;
            this.dgvFbkManPart.AllowUserToResizeColumns = true;
            this.dgvFbkManPart.AllowUserToResizeRows = true;
            this.dgvFbkManPart.AutoGenerateColumns = false;
            this.dgvFbkManPart.BackgroundColor = System.Drawing.Color.White;
            this.dgvFbkManPart.CanEditGrid = true;
            this.dgvFbkManPart.CanShowToolBar = true;
            this.dgvFbkManPart.ColumnHeadersHeight = 18;
            this.dgvFbkManPart.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFbkManPart.ColumnHeaderVisible = true;
            this.dgvFbkManPart.DataMember = "";
            this.dgvFbkManPart.DataSource = this.bsViewFeedbackManPartTable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFbkManPart.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFbkManPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFbkManPart.EditGrid = false;
            this.dgvFbkManPart.EnableButtonNewInBar = true;
            this.dgvFbkManPart.EnableButtonSupprInBar = true;
            this.dgvFbkManPart.EnableWaitAnim = false;
            this.dgvFbkManPart.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvFbkManPart.Location = new System.Drawing.Point(0, 30);
            this.dgvFbkManPart.ManualConfigMode = false;
            this.dgvFbkManPart.Margin = new System.Windows.Forms.Padding(4);
            this.dgvFbkManPart.MultiSelect = true;
            this.dgvFbkManPart.Name = "dgvFbkManPart";
            this.dgvFbkManPart.OverridedParent = null;
            this.dgvFbkManPart.RowHeadersVisible = true;
            this.dgvFbkManPart.SaveConfig = true;
            this.dgvFbkManPart.ShowColumnContextMenu = true;
            this.dgvFbkManPart.ShowToolBar = false;
            this.dgvFbkManPart.Size = new System.Drawing.Size(1281, 249);
            this.dgvFbkManPart.SortString = null;
            this.dgvFbkManPart.StringAlphaNumeric = true;
            this.dgvFbkManPart.SupportFiltering = true;
            this.dgvFbkManPart.SupportMove = false;
            this.dgvFbkManPart.TabIndex = 1;
            this.dgvFbkManPart.TradContext = 0;
            this.dgvFbkManPart.VirtualMode = false;
            // 
            // pnlFbkManPartFilter
            // 
            this.pnlFbkManPartFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFbkManPartFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlFbkManPartFilter.Controls.Add(this.dbstbSubContractorPart);
            this.pnlFbkManPartFilter.Controls.Add(this.lblSubContractPart);
            this.pnlFbkManPartFilter.Controls.Add(this.btnClearFilterPart);
            this.pnlFbkManPartFilter.Controls.Add(this.lblFabJobPart);
            this.pnlFbkManPartFilter.Controls.Add(this.lblProjectPart);
            this.pnlFbkManPartFilter.Controls.Add(this.lblWorkcenterPart);
            this.pnlFbkManPartFilter.Controls.Add(this.dbstbFabJobPart);
            this.pnlFbkManPartFilter.Controls.Add(this.dbstbProjectPart);
            this.pnlFbkManPartFilter.Controls.Add(this.dbstbWsPart);
            this.pnlFbkManPartFilter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFbkManPartFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFbkManPartFilter.Location = new System.Drawing.Point(0, 0);
            this.pnlFbkManPartFilter.Name = "pnlFbkManPartFilter";
            this.pnlFbkManPartFilter.Size = new System.Drawing.Size(1281, 30);
            this.pnlFbkManPartFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFbkManPartFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFbkManPartFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFbkManPartFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFbkManPartFilter.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlFbkManPartFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFbkManPartFilter.Style.GradientAngle = 90;
            this.pnlFbkManPartFilter.TabIndex = 2;
            // 
            // dbstbSubContractorPart
            // 
            this.dbstbSubContractorPart.AffichageIcone = true;
            this.dbstbSubContractorPart.AllowDBNull = true;
            this.dbstbSubContractorPart.AllowManualBackColor = false;
            this.dbstbSubContractorPart.AutoCreation = false;
            this.dbstbSubContractorPart.bConfirmeCreation = true;
            this.dbstbSubContractorPart.Champ = "CodeWorkCenter";
            this.dbstbSubContractorPart.ChampCle = "CleWorkCenter";
            this.dbstbSubContractorPart.ChampDefaultSort = null;
            this.dbstbSubContractorPart.ForbiddenChar = null;
            this.dbstbSubContractorPart.GetValRequete = false;
            this.dbstbSubContractorPart.HasEmptyRow = true;
            this.dbstbSubContractorPart.Location = new System.Drawing.Point(999, 5);
            this.dbstbSubContractorPart.MandatoryField = false;
            this.dbstbSubContractorPart.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbSubContractorPart.MaxLength = 32767;
            this.dbstbSubContractorPart.ModeRequete = true;
            this.dbstbSubContractorPart.Name = "dbstbSubContractorPart";
            this.dbstbSubContractorPart.ReadOnly = false;
            this.dbstbSubContractorPart.Requete = null;
            this.dbstbSubContractorPart.SelectionLength = 0;
            this.dbstbSubContractorPart.SelectionStart = 0;
            this.dbstbSubContractorPart.SelectProfileAuto = false;
            this.dbstbSubContractorPart.Size = new System.Drawing.Size(206, 20);
            this.dbstbSubContractorPart.TabIndex = 7;
            this.dbstbSubContractorPart.Table = "WorkCenter";
            this.dbstbSubContractorPart.Titre = "SubContractor";
            // 
            // lblSubContractPart
            // 
            this.lblSubContractPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSubContractPart.Location = new System.Drawing.Point(893, 6);
            this.lblSubContractPart.Name = "lblSubContractPart";
            this.lblSubContractPart.Size = new System.Drawing.Size(103, 18);
            this.lblSubContractPart.TabIndex = 6;
            this.lblSubContractPart.Text = "SubContractor";
            // 
            // btnClearFilterPart
            // 
            this.btnClearFilterPart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClearFilterPart.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClearFilterPart.Image = ((System.Drawing.Image)(resources.GetObject("btnClearFilterPart.Image")));
            this.btnClearFilterPart.Location = new System.Drawing.Point(1235, 1);
            this.btnClearFilterPart.Margin = new System.Windows.Forms.Padding(2);
            this.btnClearFilterPart.Name = "btnClearFilterPart";
            this.btnClearFilterPart.Size = new System.Drawing.Size(28, 28);
            this.btnClearFilterPart.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnClearFilterPart.TabIndex = 3;
            // 
            // lblFabJobPart
            // 
            this.lblFabJobPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFabJobPart.Location = new System.Drawing.Point(302, 7);
            this.lblFabJobPart.Name = "lblFabJobPart";
            this.lblFabJobPart.Size = new System.Drawing.Size(66, 16);
            this.lblFabJobPart.TabIndex = 5;
            this.lblFabJobPart.Text = "FabJob";
            // 
            // lblProjectPart
            // 
            this.lblProjectPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProjectPart.Location = new System.Drawing.Point(595, 7);
            this.lblProjectPart.Name = "lblProjectPart";
            this.lblProjectPart.Size = new System.Drawing.Size(66, 16);
            this.lblProjectPart.TabIndex = 4;
            this.lblProjectPart.Text = "Project";
            // 
            // lblWorkcenterPart
            // 
            this.lblWorkcenterPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWorkcenterPart.Location = new System.Drawing.Point(8, 7);
            this.lblWorkcenterPart.Name = "lblWorkcenterPart";
            this.lblWorkcenterPart.Size = new System.Drawing.Size(97, 16);
            this.lblWorkcenterPart.TabIndex = 3;
            this.lblWorkcenterPart.Text = "Workcenter";
            // 
            // dbstbFabJobPart
            // 
            this.dbstbFabJobPart.AffichageIcone = true;
            this.dbstbFabJobPart.AllowDBNull = true;
            this.dbstbFabJobPart.AllowManualBackColor = false;
            this.dbstbFabJobPart.AutoCreation = false;
            this.dbstbFabJobPart.bConfirmeCreation = true;
            this.dbstbFabJobPart.Champ = "CodeFabJob";
            this.dbstbFabJobPart.ChampCle = "CleFabJob";
            this.dbstbFabJobPart.ChampDefaultSort = null;
            this.dbstbFabJobPart.ForbiddenChar = null;
            this.dbstbFabJobPart.GetValRequete = false;
            this.dbstbFabJobPart.HasEmptyRow = true;
            this.dbstbFabJobPart.Location = new System.Drawing.Point(372, 5);
            this.dbstbFabJobPart.MandatoryField = false;
            this.dbstbFabJobPart.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbFabJobPart.MaxLength = 32767;
            this.dbstbFabJobPart.ModeRequete = true;
            this.dbstbFabJobPart.Name = "dbstbFabJobPart";
            this.dbstbFabJobPart.ReadOnly = false;
            this.dbstbFabJobPart.Requete = null;
            this.dbstbFabJobPart.SelectionLength = 0;
            this.dbstbFabJobPart.SelectionStart = 0;
            this.dbstbFabJobPart.SelectProfileAuto = false;
            this.dbstbFabJobPart.Size = new System.Drawing.Size(206, 20);
            this.dbstbFabJobPart.TabIndex = 1;
            this.dbstbFabJobPart.Table = "FabJob";
            this.dbstbFabJobPart.Titre = "FabJob";
            // 
            // dbstbProjectPart
            // 
            this.dbstbProjectPart.AffichageIcone = true;
            this.dbstbProjectPart.AllowDBNull = true;
            this.dbstbProjectPart.AllowManualBackColor = false;
            this.dbstbProjectPart.AutoCreation = false;
            this.dbstbProjectPart.bConfirmeCreation = true;
            this.dbstbProjectPart.Champ = "NumProject";
            this.dbstbProjectPart.ChampCle = "CleProject";
            this.dbstbProjectPart.ChampDefaultSort = null;
            this.dbstbProjectPart.ForbiddenChar = null;
            this.dbstbProjectPart.GetValRequete = false;
            this.dbstbProjectPart.HasEmptyRow = true;
            this.dbstbProjectPart.Location = new System.Drawing.Point(666, 5);
            this.dbstbProjectPart.MandatoryField = false;
            this.dbstbProjectPart.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbProjectPart.MaxLength = 32767;
            this.dbstbProjectPart.ModeRequete = true;
            this.dbstbProjectPart.Name = "dbstbProjectPart";
            this.dbstbProjectPart.ReadOnly = false;
            this.dbstbProjectPart.Requete = null;
            this.dbstbProjectPart.SelectionLength = 0;
            this.dbstbProjectPart.SelectionStart = 0;
            this.dbstbProjectPart.SelectProfileAuto = false;
            this.dbstbProjectPart.Size = new System.Drawing.Size(206, 20);
            this.dbstbProjectPart.TabIndex = 2;
            this.dbstbProjectPart.Table = "Project";
            this.dbstbProjectPart.Titre = "Project";
            // 
            // dbstbWsPart
            // 
            this.dbstbWsPart.AffichageIcone = true;
            this.dbstbWsPart.AllowDBNull = true;
            this.dbstbWsPart.AllowManualBackColor = false;
            this.dbstbWsPart.AutoCreation = false;
            this.dbstbWsPart.bConfirmeCreation = true;
            this.dbstbWsPart.Champ = "CodeWorkCenter";
            this.dbstbWsPart.ChampCle = "CleWorkCenter";
            this.dbstbWsPart.ChampDefaultSort = null;
            this.dbstbWsPart.ForbiddenChar = null;
            this.dbstbWsPart.GetValRequete = false;
            this.dbstbWsPart.HasEmptyRow = true;
            this.dbstbWsPart.Location = new System.Drawing.Point(108, 5);
            this.dbstbWsPart.MandatoryField = false;
            this.dbstbWsPart.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbWsPart.MaxLength = 32767;
            this.dbstbWsPart.ModeRequete = true;
            this.dbstbWsPart.Name = "dbstbWsPart";
            this.dbstbWsPart.ReadOnly = false;
            this.dbstbWsPart.Requete = null;
            this.dbstbWsPart.SelectionLength = 0;
            this.dbstbWsPart.SelectionStart = 0;
            this.dbstbWsPart.SelectProfileAuto = false;
            this.dbstbWsPart.Size = new System.Drawing.Size(184, 20);
            this.dbstbWsPart.TabIndex = 0;
            this.dbstbWsPart.Table = "Ws";
            this.dbstbWsPart.Titre = "Workcenter";
            // 
            // stiFbkManPart
            // 
            this.stiFbkManPart.AttachedControl = this.stcpFbkManPart;
            this.stiFbkManPart.GlobalItem = false;
            this.stiFbkManPart.Name = "stiFbkManPart";
            this.stiFbkManPart.Text = "Category";
            // 
            // stcpFbkManNesting
            // 
            this.stcpFbkManNesting.Controls.Add(this.dgvFbkManNesting);
            this.stcpFbkManNesting.Controls.Add(this.pnlFbkManNestingFilter);
            this.stcpFbkManNesting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpFbkManNesting.Location = new System.Drawing.Point(0, 25);
            this.stcpFbkManNesting.Name = "stcpFbkManNesting";
            this.stcpFbkManNesting.Size = new System.Drawing.Size(1281, 279);
            this.stcpFbkManNesting.TabIndex = 0;
            this.stcpFbkManNesting.TabItem = this.stiFbkManNesting;
            // 
            // dgvFbkManNesting
            // 
            this.dgvFbkManNesting.AllowExpandButtons = false;
            this.dgvFbkManNesting.AllowUserToAddRows = false;
            this.dgvFbkManNesting.AllowUserToChangeEditGrid = true;
            this.dgvFbkManNesting.AllowUserToDeleteRows = false;
            this.dgvFbkManNesting.AllowUserToResizeColumns = true;
            this.dgvFbkManNesting.AllowUserToResizeRows = true;
            this.dgvFbkManNesting.AutoGenerateColumns = false;
            this.dgvFbkManNesting.BackgroundColor = System.Drawing.Color.White;
            this.dgvFbkManNesting.CanEditGrid = true;
            this.dgvFbkManNesting.CanShowToolBar = true;
            this.dgvFbkManNesting.ColumnHeadersHeight = 18;
            this.dgvFbkManNesting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFbkManNesting.ColumnHeaderVisible = true;
            this.dgvFbkManNesting.DataMember = "";
            this.dgvFbkManNesting.DataSource = this.bsViewFeedbackManNestingTable;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFbkManNesting.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFbkManNesting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFbkManNesting.EditGrid = false;
            this.dgvFbkManNesting.EnableButtonNewInBar = true;
            this.dgvFbkManNesting.EnableButtonSupprInBar = true;
            this.dgvFbkManNesting.EnableWaitAnim = false;
            this.dgvFbkManNesting.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvFbkManNesting.Location = new System.Drawing.Point(0, 30);
            this.dgvFbkManNesting.ManualConfigMode = false;
            this.dgvFbkManNesting.Margin = new System.Windows.Forms.Padding(4);
            this.dgvFbkManNesting.MultiSelect = true;
            this.dgvFbkManNesting.Name = "dgvFbkManNesting";
            this.dgvFbkManNesting.OverridedParent = null;
            this.dgvFbkManNesting.RowHeadersVisible = true;
            this.dgvFbkManNesting.SaveConfig = true;
            this.dgvFbkManNesting.ShowColumnContextMenu = true;
            this.dgvFbkManNesting.ShowToolBar = false;
            this.dgvFbkManNesting.Size = new System.Drawing.Size(1281, 249);
            this.dgvFbkManNesting.SortString = null;
            this.dgvFbkManNesting.StringAlphaNumeric = true;
            this.dgvFbkManNesting.SupportFiltering = true;
            this.dgvFbkManNesting.SupportMove = false;
            this.dgvFbkManNesting.TabIndex = 5;
            this.dgvFbkManNesting.TradContext = 0;
            this.dgvFbkManNesting.VirtualMode = false;
            // 
            // pnlFbkManNestingFilter
            // 
            this.pnlFbkManNestingFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFbkManNestingFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlFbkManNestingFilter.Controls.Add(this.dbstbSubContractorNesting);
            this.pnlFbkManNestingFilter.Controls.Add(this.lblSubContractorNesting);
            this.pnlFbkManNestingFilter.Controls.Add(this.btnClearFilterNesting);
            this.pnlFbkManNestingFilter.Controls.Add(this.lblFabJobNesting);
            this.pnlFbkManNestingFilter.Controls.Add(this.lblNestingNesting);
            this.pnlFbkManNestingFilter.Controls.Add(this.lblWorkcenterNesting);
            this.pnlFbkManNestingFilter.Controls.Add(this.dbstbFabJobNesting);
            this.pnlFbkManNestingFilter.Controls.Add(this.dbstbNestingNesting);
            this.pnlFbkManNestingFilter.Controls.Add(this.dbstbWsNesting);
            this.pnlFbkManNestingFilter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFbkManNestingFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFbkManNestingFilter.Location = new System.Drawing.Point(0, 0);
            this.pnlFbkManNestingFilter.Name = "pnlFbkManNestingFilter";
            this.pnlFbkManNestingFilter.Size = new System.Drawing.Size(1281, 30);
            this.pnlFbkManNestingFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFbkManNestingFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFbkManNestingFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFbkManNestingFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFbkManNestingFilter.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlFbkManNestingFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFbkManNestingFilter.Style.GradientAngle = 90;
            this.pnlFbkManNestingFilter.TabIndex = 3;
            // 
            // dbstbSubContractorNesting
            // 
            this.dbstbSubContractorNesting.AffichageIcone = true;
            this.dbstbSubContractorNesting.AllowDBNull = true;
            this.dbstbSubContractorNesting.AllowManualBackColor = false;
            this.dbstbSubContractorNesting.AutoCreation = false;
            this.dbstbSubContractorNesting.bConfirmeCreation = true;
            this.dbstbSubContractorNesting.Champ = "CodeWorkCenter";
            this.dbstbSubContractorNesting.ChampCle = "CleWorkCenter";
            this.dbstbSubContractorNesting.ChampDefaultSort = null;
            this.dbstbSubContractorNesting.ForbiddenChar = null;
            this.dbstbSubContractorNesting.GetValRequete = false;
            this.dbstbSubContractorNesting.HasEmptyRow = true;
            this.dbstbSubContractorNesting.Location = new System.Drawing.Point(993, 5);
            this.dbstbSubContractorNesting.MandatoryField = false;
            this.dbstbSubContractorNesting.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbSubContractorNesting.MaxLength = 32767;
            this.dbstbSubContractorNesting.ModeRequete = true;
            this.dbstbSubContractorNesting.Name = "dbstbSubContractorNesting";
            this.dbstbSubContractorNesting.ReadOnly = false;
            this.dbstbSubContractorNesting.Requete = null;
            this.dbstbSubContractorNesting.SelectionLength = 0;
            this.dbstbSubContractorNesting.SelectionStart = 0;
            this.dbstbSubContractorNesting.SelectProfileAuto = false;
            this.dbstbSubContractorNesting.Size = new System.Drawing.Size(206, 20);
            this.dbstbSubContractorNesting.TabIndex = 9;
            this.dbstbSubContractorNesting.Table = "WorkCenter";
            this.dbstbSubContractorNesting.Titre = "SubContractor";
            // 
            // lblSubContractorNesting
            // 
            this.lblSubContractorNesting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSubContractorNesting.Location = new System.Drawing.Point(887, 6);
            this.lblSubContractorNesting.Name = "lblSubContractorNesting";
            this.lblSubContractorNesting.Size = new System.Drawing.Size(103, 18);
            this.lblSubContractorNesting.TabIndex = 8;
            this.lblSubContractorNesting.Text = "SubContractor";
            // 
            // btnClearFilterNesting
            // 
            this.btnClearFilterNesting.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClearFilterNesting.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClearFilterNesting.Image = ((System.Drawing.Image)(resources.GetObject("btnClearFilterNesting.Image")));
            this.btnClearFilterNesting.Location = new System.Drawing.Point(1228, 1);
            this.btnClearFilterNesting.Margin = new System.Windows.Forms.Padding(2);
            this.btnClearFilterNesting.Name = "btnClearFilterNesting";
            this.btnClearFilterNesting.Size = new System.Drawing.Size(28, 28);
            this.btnClearFilterNesting.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnClearFilterNesting.TabIndex = 6;
            // 
            // lblFabJobNesting
            // 
            this.lblFabJobNesting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFabJobNesting.Location = new System.Drawing.Point(302, 7);
            this.lblFabJobNesting.Name = "lblFabJobNesting";
            this.lblFabJobNesting.Size = new System.Drawing.Size(66, 16);
            this.lblFabJobNesting.TabIndex = 5;
            this.lblFabJobNesting.Text = "FabJob";
            // 
            // lblNestingNesting
            // 
            this.lblNestingNesting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNestingNesting.Location = new System.Drawing.Point(595, 7);
            this.lblNestingNesting.Name = "lblNestingNesting";
            this.lblNestingNesting.Size = new System.Drawing.Size(59, 16);
            this.lblNestingNesting.TabIndex = 4;
            this.lblNestingNesting.Text = "Nesting";
            // 
            // lblWorkcenterNesting
            // 
            this.lblWorkcenterNesting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWorkcenterNesting.Location = new System.Drawing.Point(8, 7);
            this.lblWorkcenterNesting.Name = "lblWorkcenterNesting";
            this.lblWorkcenterNesting.Size = new System.Drawing.Size(88, 16);
            this.lblWorkcenterNesting.TabIndex = 3;
            this.lblWorkcenterNesting.Text = "Workcenter";
            // 
            // dbstbFabJobNesting
            // 
            this.dbstbFabJobNesting.AffichageIcone = true;
            this.dbstbFabJobNesting.AllowDBNull = true;
            this.dbstbFabJobNesting.AllowManualBackColor = false;
            this.dbstbFabJobNesting.AutoCreation = false;
            this.dbstbFabJobNesting.bConfirmeCreation = true;
            this.dbstbFabJobNesting.Champ = "CodeFabJob";
            this.dbstbFabJobNesting.ChampCle = "CleFabJob";
            this.dbstbFabJobNesting.ChampDefaultSort = null;
            this.dbstbFabJobNesting.ForbiddenChar = null;
            this.dbstbFabJobNesting.GetValRequete = false;
            this.dbstbFabJobNesting.HasEmptyRow = true;
            this.dbstbFabJobNesting.Location = new System.Drawing.Point(372, 5);
            this.dbstbFabJobNesting.MandatoryField = false;
            this.dbstbFabJobNesting.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbFabJobNesting.MaxLength = 32767;
            this.dbstbFabJobNesting.ModeRequete = true;
            this.dbstbFabJobNesting.Name = "dbstbFabJobNesting";
            this.dbstbFabJobNesting.ReadOnly = false;
            this.dbstbFabJobNesting.Requete = null;
            this.dbstbFabJobNesting.SelectionLength = 0;
            this.dbstbFabJobNesting.SelectionStart = 0;
            this.dbstbFabJobNesting.SelectProfileAuto = false;
            this.dbstbFabJobNesting.Size = new System.Drawing.Size(206, 20);
            this.dbstbFabJobNesting.TabIndex = 2;
            this.dbstbFabJobNesting.Table = "FabJob";
            this.dbstbFabJobNesting.Titre = "FabJob";
            // 
            // dbstbNestingNesting
            // 
            this.dbstbNestingNesting.AffichageIcone = true;
            this.dbstbNestingNesting.AllowDBNull = true;
            this.dbstbNestingNesting.AllowManualBackColor = false;
            this.dbstbNestingNesting.AutoCreation = false;
            this.dbstbNestingNesting.bConfirmeCreation = true;
            this.dbstbNestingNesting.Champ = "CodeNesting";
            this.dbstbNestingNesting.ChampCle = "CleNesting";
            this.dbstbNestingNesting.ChampDefaultSort = null;
            this.dbstbNestingNesting.ForbiddenChar = null;
            this.dbstbNestingNesting.GetValRequete = false;
            this.dbstbNestingNesting.HasEmptyRow = true;
            this.dbstbNestingNesting.Location = new System.Drawing.Point(666, 5);
            this.dbstbNestingNesting.MandatoryField = false;
            this.dbstbNestingNesting.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbNestingNesting.MaxLength = 32767;
            this.dbstbNestingNesting.ModeRequete = true;
            this.dbstbNestingNesting.Name = "dbstbNestingNesting";
            this.dbstbNestingNesting.ReadOnly = false;
            this.dbstbNestingNesting.Requete = null;
            this.dbstbNestingNesting.SelectionLength = 0;
            this.dbstbNestingNesting.SelectionStart = 0;
            this.dbstbNestingNesting.SelectProfileAuto = false;
            this.dbstbNestingNesting.Size = new System.Drawing.Size(199, 20);
            this.dbstbNestingNesting.TabIndex = 1;
            this.dbstbNestingNesting.Table = "VIEW_CA_Nesting";
            this.dbstbNestingNesting.Titre = "Nesting";
            // 
            // dbstbWsNesting
            // 
            this.dbstbWsNesting.AffichageIcone = true;
            this.dbstbWsNesting.AllowDBNull = true;
            this.dbstbWsNesting.AllowManualBackColor = false;
            this.dbstbWsNesting.AutoCreation = false;
            this.dbstbWsNesting.bConfirmeCreation = true;
            this.dbstbWsNesting.Champ = "CodeWorkCenter";
            this.dbstbWsNesting.ChampCle = "CleWorkCenter";
            this.dbstbWsNesting.ChampDefaultSort = null;
            this.dbstbWsNesting.ForbiddenChar = null;
            this.dbstbWsNesting.GetValRequete = false;
            this.dbstbWsNesting.HasEmptyRow = true;
            this.dbstbWsNesting.Location = new System.Drawing.Point(101, 5);
            this.dbstbWsNesting.MandatoryField = false;
            this.dbstbWsNesting.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbWsNesting.MaxLength = 32767;
            this.dbstbWsNesting.ModeRequete = true;
            this.dbstbWsNesting.Name = "dbstbWsNesting";
            this.dbstbWsNesting.ReadOnly = false;
            this.dbstbWsNesting.Requete = null;
            this.dbstbWsNesting.SelectionLength = 0;
            this.dbstbWsNesting.SelectionStart = 0;
            this.dbstbWsNesting.SelectProfileAuto = false;
            this.dbstbWsNesting.Size = new System.Drawing.Size(184, 20);
            this.dbstbWsNesting.TabIndex = 0;
            this.dbstbWsNesting.Table = "Ws";
            this.dbstbWsNesting.Titre = "Workcenter";
            // 
            // stiFbkManNesting
            // 
            this.stiFbkManNesting.AttachedControl = this.stcpFbkManNesting;
            this.stiFbkManNesting.GlobalItem = false;
            this.stiFbkManNesting.Name = "stiFbkManNesting";
            this.stiFbkManNesting.Text = "Nesting";
            // 
            // stcpFbkManBundle
            // 
            this.stcpFbkManBundle.Controls.Add(this.dgvFbkManBundle);
            this.stcpFbkManBundle.Controls.Add(this.pnlFbkManNestingBundle);
            this.stcpFbkManBundle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpFbkManBundle.Location = new System.Drawing.Point(0, 25);
            this.stcpFbkManBundle.Name = "stcpFbkManBundle";
            this.stcpFbkManBundle.Size = new System.Drawing.Size(1281, 279);
            this.stcpFbkManBundle.TabIndex = 0;
            this.stcpFbkManBundle.TabItem = this.stiFbkManBundle;
            // 
            // dgvFbkManBundle
            // 
            this.dgvFbkManBundle.AllowExpandButtons = false;
            this.dgvFbkManBundle.AllowUserToAddRows = false;
            this.dgvFbkManBundle.AllowUserToChangeEditGrid = true;
            this.dgvFbkManBundle.AllowUserToDeleteRows = false;
            this.dgvFbkManBundle.AllowUserToResizeColumns = true;
            this.dgvFbkManBundle.AllowUserToResizeRows = true;
            this.dgvFbkManBundle.AutoGenerateColumns = false;
            this.dgvFbkManBundle.BackgroundColor = System.Drawing.Color.White;
            this.dgvFbkManBundle.CanEditGrid = true;
            this.dgvFbkManBundle.CanShowToolBar = true;
            this.dgvFbkManBundle.ColumnHeadersHeight = 18;
            this.dgvFbkManBundle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFbkManBundle.ColumnHeaderVisible = true;
            this.dgvFbkManBundle.DataMember = "";
            this.dgvFbkManBundle.DataSource = this.bsViewFeedbackManBundleTable;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFbkManBundle.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFbkManBundle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFbkManBundle.EditGrid = false;
            this.dgvFbkManBundle.EnableButtonNewInBar = true;
            this.dgvFbkManBundle.EnableButtonSupprInBar = true;
            this.dgvFbkManBundle.EnableWaitAnim = false;
            this.dgvFbkManBundle.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvFbkManBundle.Location = new System.Drawing.Point(0, 30);
            this.dgvFbkManBundle.ManualConfigMode = false;
            this.dgvFbkManBundle.Margin = new System.Windows.Forms.Padding(4);
            this.dgvFbkManBundle.MultiSelect = true;
            this.dgvFbkManBundle.Name = "dgvFbkManBundle";
            this.dgvFbkManBundle.OverridedParent = null;
            this.dgvFbkManBundle.RowHeadersVisible = true;
            this.dgvFbkManBundle.SaveConfig = true;
            this.dgvFbkManBundle.ShowColumnContextMenu = true;
            this.dgvFbkManBundle.ShowToolBar = false;
            this.dgvFbkManBundle.Size = new System.Drawing.Size(1281, 249);
            this.dgvFbkManBundle.SortString = null;
            this.dgvFbkManBundle.StringAlphaNumeric = true;
            this.dgvFbkManBundle.SupportFiltering = true;
            this.dgvFbkManBundle.SupportMove = false;
            this.dgvFbkManBundle.TabIndex = 6;
            this.dgvFbkManBundle.TradContext = 0;
            this.dgvFbkManBundle.VirtualMode = false;
            // 
            // pnlFbkManNestingBundle
            // 
            this.pnlFbkManNestingBundle.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFbkManNestingBundle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlFbkManNestingBundle.Controls.Add(this.btnClearFilterBundle);
            this.pnlFbkManNestingBundle.Controls.Add(this.lblFabJobBundle);
            this.pnlFbkManNestingBundle.Controls.Add(this.lblNestingBundle);
            this.pnlFbkManNestingBundle.Controls.Add(this.lblWorkcenterBundle);
            this.pnlFbkManNestingBundle.Controls.Add(this.dbstbFabJobBundle);
            this.pnlFbkManNestingBundle.Controls.Add(this.dbstbNestingBundle);
            this.pnlFbkManNestingBundle.Controls.Add(this.dbstbWsBundle);
            this.pnlFbkManNestingBundle.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFbkManNestingBundle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFbkManNestingBundle.Location = new System.Drawing.Point(0, 0);
            this.pnlFbkManNestingBundle.Name = "pnlFbkManNestingBundle";
            this.pnlFbkManNestingBundle.Size = new System.Drawing.Size(1281, 30);
            this.pnlFbkManNestingBundle.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFbkManNestingBundle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFbkManNestingBundle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFbkManNestingBundle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFbkManNestingBundle.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlFbkManNestingBundle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFbkManNestingBundle.Style.GradientAngle = 90;
            this.pnlFbkManNestingBundle.TabIndex = 7;
            // 
            // btnClearFilterBundle
            // 
            this.btnClearFilterBundle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClearFilterBundle.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClearFilterBundle.Image = ((System.Drawing.Image)(resources.GetObject("btnClearFilterBundle.Image")));
            this.btnClearFilterBundle.Location = new System.Drawing.Point(896, 1);
            this.btnClearFilterBundle.Margin = new System.Windows.Forms.Padding(2);
            this.btnClearFilterBundle.Name = "btnClearFilterBundle";
            this.btnClearFilterBundle.Size = new System.Drawing.Size(28, 28);
            this.btnClearFilterBundle.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnClearFilterBundle.TabIndex = 6;
            // 
            // lblFabJobBundle
            // 
            this.lblFabJobBundle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFabJobBundle.Location = new System.Drawing.Point(302, 7);
            this.lblFabJobBundle.Name = "lblFabJobBundle";
            this.lblFabJobBundle.Size = new System.Drawing.Size(66, 16);
            this.lblFabJobBundle.TabIndex = 5;
            this.lblFabJobBundle.Text = "FabJob";
            // 
            // lblNestingBundle
            // 
            this.lblNestingBundle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNestingBundle.Location = new System.Drawing.Point(595, 7);
            this.lblNestingBundle.Name = "lblNestingBundle";
            this.lblNestingBundle.Size = new System.Drawing.Size(59, 16);
            this.lblNestingBundle.TabIndex = 4;
            this.lblNestingBundle.Text = "Nesting";
            // 
            // lblWorkcenterBundle
            // 
            this.lblWorkcenterBundle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWorkcenterBundle.Location = new System.Drawing.Point(8, 7);
            this.lblWorkcenterBundle.Name = "lblWorkcenterBundle";
            this.lblWorkcenterBundle.Size = new System.Drawing.Size(90, 16);
            this.lblWorkcenterBundle.TabIndex = 3;
            this.lblWorkcenterBundle.Text = "Workcenter";
            // 
            // dbstbFabJobBundle
            // 
            this.dbstbFabJobBundle.AffichageIcone = true;
            this.dbstbFabJobBundle.AllowDBNull = true;
            this.dbstbFabJobBundle.AllowManualBackColor = false;
            this.dbstbFabJobBundle.AutoCreation = false;
            this.dbstbFabJobBundle.bConfirmeCreation = true;
            this.dbstbFabJobBundle.Champ = "CodeFabJob";
            this.dbstbFabJobBundle.ChampCle = "CleFabJob";
            this.dbstbFabJobBundle.ChampDefaultSort = null;
            this.dbstbFabJobBundle.ForbiddenChar = null;
            this.dbstbFabJobBundle.GetValRequete = false;
            this.dbstbFabJobBundle.HasEmptyRow = true;
            this.dbstbFabJobBundle.Location = new System.Drawing.Point(372, 5);
            this.dbstbFabJobBundle.MandatoryField = false;
            this.dbstbFabJobBundle.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbFabJobBundle.MaxLength = 32767;
            this.dbstbFabJobBundle.ModeRequete = true;
            this.dbstbFabJobBundle.Name = "dbstbFabJobBundle";
            this.dbstbFabJobBundle.ReadOnly = false;
            this.dbstbFabJobBundle.Requete = null;
            this.dbstbFabJobBundle.SelectionLength = 0;
            this.dbstbFabJobBundle.SelectionStart = 0;
            this.dbstbFabJobBundle.SelectProfileAuto = false;
            this.dbstbFabJobBundle.Size = new System.Drawing.Size(206, 20);
            this.dbstbFabJobBundle.TabIndex = 2;
            this.dbstbFabJobBundle.Table = "FabJob";
            this.dbstbFabJobBundle.Titre = "FabJob";
            // 
            // dbstbNestingBundle
            // 
            this.dbstbNestingBundle.AffichageIcone = true;
            this.dbstbNestingBundle.AllowDBNull = true;
            this.dbstbNestingBundle.AllowManualBackColor = false;
            this.dbstbNestingBundle.AutoCreation = false;
            this.dbstbNestingBundle.bConfirmeCreation = true;
            this.dbstbNestingBundle.Champ = "CodeNesting";
            this.dbstbNestingBundle.ChampCle = "CleNesting";
            this.dbstbNestingBundle.ChampDefaultSort = null;
            this.dbstbNestingBundle.ForbiddenChar = null;
            this.dbstbNestingBundle.GetValRequete = false;
            this.dbstbNestingBundle.HasEmptyRow = true;
            this.dbstbNestingBundle.Location = new System.Drawing.Point(666, 5);
            this.dbstbNestingBundle.MandatoryField = false;
            this.dbstbNestingBundle.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbNestingBundle.MaxLength = 32767;
            this.dbstbNestingBundle.ModeRequete = true;
            this.dbstbNestingBundle.Name = "dbstbNestingBundle";
            this.dbstbNestingBundle.ReadOnly = false;
            this.dbstbNestingBundle.Requete = null;
            this.dbstbNestingBundle.SelectionLength = 0;
            this.dbstbNestingBundle.SelectionStart = 0;
            this.dbstbNestingBundle.SelectProfileAuto = false;
            this.dbstbNestingBundle.Size = new System.Drawing.Size(199, 20);
            this.dbstbNestingBundle.TabIndex = 1;
            this.dbstbNestingBundle.Table = "VIEW_CA_Nesting";
            this.dbstbNestingBundle.Titre = "Nesting";
            // 
            // dbstbWsBundle
            // 
            this.dbstbWsBundle.AffichageIcone = true;
            this.dbstbWsBundle.AllowDBNull = true;
            this.dbstbWsBundle.AllowManualBackColor = false;
            this.dbstbWsBundle.AutoCreation = false;
            this.dbstbWsBundle.bConfirmeCreation = true;
            this.dbstbWsBundle.Champ = "CodeWorkCenter";
            this.dbstbWsBundle.ChampCle = "CleWorkCenter";
            this.dbstbWsBundle.ChampDefaultSort = null;
            this.dbstbWsBundle.ForbiddenChar = null;
            this.dbstbWsBundle.GetValRequete = false;
            this.dbstbWsBundle.HasEmptyRow = true;
            this.dbstbWsBundle.Location = new System.Drawing.Point(101, 5);
            this.dbstbWsBundle.MandatoryField = false;
            this.dbstbWsBundle.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbWsBundle.MaxLength = 32767;
            this.dbstbWsBundle.ModeRequete = true;
            this.dbstbWsBundle.Name = "dbstbWsBundle";
            this.dbstbWsBundle.ReadOnly = false;
            this.dbstbWsBundle.Requete = null;
            this.dbstbWsBundle.SelectionLength = 0;
            this.dbstbWsBundle.SelectionStart = 0;
            this.dbstbWsBundle.SelectProfileAuto = false;
            this.dbstbWsBundle.Size = new System.Drawing.Size(184, 20);
            this.dbstbWsBundle.TabIndex = 0;
            this.dbstbWsBundle.Table = "Ws";
            this.dbstbWsBundle.Titre = "Workcenter";
            // 
            // stiFbkManBundle
            // 
            this.stiFbkManBundle.AttachedControl = this.stcpFbkManBundle;
            this.stiFbkManBundle.GlobalItem = false;
            this.stiFbkManBundle.Name = "stiFbkManBundle";
            this.stiFbkManBundle.Text = "Bundle";
            // 
            // pnlFbkManEdit
            // 
            this.pnlFbkManEdit.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFbkManEdit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlFbkManEdit.Controls.Add(this.tsiDuration);
            this.pnlFbkManEdit.Controls.Add(this.txtFournisseur);
            this.pnlFbkManEdit.Controls.Add(this.txtCoulee);
            this.pnlFbkManEdit.Controls.Add(this.lblEmployee);
            this.pnlFbkManEdit.Controls.Add(this.dbstbEmployee);
            this.pnlFbkManEdit.Controls.Add(this.btnDispatch);
            this.pnlFbkManEdit.Controls.Add(this.lblQtyPart);
            this.pnlFbkManEdit.Controls.Add(this.iiQty);
            this.pnlFbkManEdit.Controls.Add(this.lblDurationPart);
            this.pnlFbkManEdit.Controls.Add(this.dtecDteFin);
            this.pnlFbkManEdit.Controls.Add(this.lblDteFinPart);
            this.pnlFbkManEdit.Controls.Add(this.lblFournisseur);
            this.pnlFbkManEdit.Controls.Add(this.lblCoulee);
            this.pnlFbkManEdit.Controls.Add(this.lblActWsPart);
            this.pnlFbkManEdit.Controls.Add(this.dbstbActWs);
            this.pnlFbkManEdit.Controls.Add(this.dbstbTracking);
            this.pnlFbkManEdit.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFbkManEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFbkManEdit.Location = new System.Drawing.Point(1, 305);
            this.pnlFbkManEdit.Name = "pnlFbkManEdit";
            this.pnlFbkManEdit.Size = new System.Drawing.Size(1281, 112);
            this.pnlFbkManEdit.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFbkManEdit.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFbkManEdit.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFbkManEdit.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFbkManEdit.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlFbkManEdit.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFbkManEdit.Style.GradientAngle = 90;
            this.pnlFbkManEdit.TabIndex = 0;
            // 
            // tsiDuration
            // 
            // 
            // 
            // 
            this.tsiDuration.Border.Class = "TextBoxBorder";
            this.tsiDuration.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tsiDuration.DisabledBackColor = System.Drawing.Color.White;
            this.tsiDuration.EditSecond = true;
            this.tsiDuration.ErrorInvalid = false;
            this.tsiDuration.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tsiDuration.FocusHighlightEnabled = true;
            this.tsiDuration.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsiDuration.InputChar = '_';
            this.tsiDuration.Location = new System.Drawing.Point(444, 43);
            this.tsiDuration.MaxLength = 10;
            this.tsiDuration.Name = "tsiDuration";
            this.tsiDuration.PreventEnterBeep = true;
            this.tsiDuration.Size = new System.Drawing.Size(200, 20);
            this.tsiDuration.TabIndex = 33;
            this.tsiDuration.ValueType = ElnoRa.ValueType.TimeSpan;
            // 
            // txtFournisseur
            // 
            // 
            // 
            // 
            this.txtFournisseur.Border.Class = "TextBoxBorder";
            this.txtFournisseur.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFournisseur.DisabledBackColor = System.Drawing.Color.White;
            this.txtFournisseur.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.txtFournisseur.FocusHighlightEnabled = true;
            this.txtFournisseur.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFournisseur.Location = new System.Drawing.Point(847, 45);
            this.txtFournisseur.MaxLength = 0;
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.Size = new System.Drawing.Size(184, 20);
            this.txtFournisseur.TabIndex = 32;
            // 
            // txtCoulee
            // 
            // 
            // 
            // 
            this.txtCoulee.Border.Class = "TextBoxBorder";
            this.txtCoulee.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCoulee.DisabledBackColor = System.Drawing.Color.White;
            this.txtCoulee.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.txtCoulee.FocusHighlightEnabled = true;
            this.txtCoulee.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCoulee.Location = new System.Drawing.Point(847, 14);
            this.txtCoulee.MaxLength = 0;
            this.txtCoulee.Name = "txtCoulee";
            this.txtCoulee.Size = new System.Drawing.Size(184, 20);
            this.txtCoulee.TabIndex = 30;
            // 
            // dbstbTracking
            // 
            this.dbstbTracking.AffichageIcone = true;
            this.dbstbTracking.AllowDBNull = true;
            this.dbstbTracking.AutoCreation = true;
            this.dbstbTracking.Champ = "TrackingCoulee";
            this.dbstbTracking.ChampCle = "CleTrackingCoulee";
            this.dbstbTracking.Location = this.txtCoulee.Location;
            this.dbstbTracking.MaxLength = 60;
            this.dbstbTracking.ModeRequete = true;
            this.dbstbTracking.Size = this.txtCoulee.Size;
            this.dbstbTracking.Table = "Sn";
            this.dbstbTracking.Titre = "Coulée";
            // 
            // lblEmployee
            // 
            this.lblEmployee.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEmployee.Location = new System.Drawing.Point(8, 76);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(66, 16);
            this.lblEmployee.TabIndex = 22;
            this.lblEmployee.Text = "Employee";
            // 
            // dbstbEmployee
            // 
            this.dbstbEmployee.AffichageIcone = true;
            this.dbstbEmployee.AllowDBNull = true;
            this.dbstbEmployee.AllowManualBackColor = false;
            this.dbstbEmployee.AutoCreation = false;
            this.dbstbEmployee.bConfirmeCreation = true;
            this.dbstbEmployee.Champ = "NameEmployee";
            this.dbstbEmployee.ChampCle = "CleEmployee";
            this.dbstbEmployee.ChampDefaultSort = null;
            this.dbstbEmployee.ForbiddenChar = null;
            this.dbstbEmployee.GetValRequete = false;
            this.dbstbEmployee.HasEmptyRow = true;
            this.dbstbEmployee.Location = new System.Drawing.Point(79, 74);
            this.dbstbEmployee.MandatoryField = false;
            this.dbstbEmployee.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbEmployee.MaxLength = 32767;
            this.dbstbEmployee.ModeRequete = true;
            this.dbstbEmployee.Name = "dbstbEmployee";
            this.dbstbEmployee.ReadOnly = false;
            this.dbstbEmployee.Requete = null;
            this.dbstbEmployee.SelectionLength = 0;
            this.dbstbEmployee.SelectionStart = 0;
            this.dbstbEmployee.SelectProfileAuto = false;
            this.dbstbEmployee.Size = new System.Drawing.Size(206, 20);
            this.dbstbEmployee.TabIndex = 23;
            this.dbstbEmployee.Table = "Employee";
            this.dbstbEmployee.Titre = "Employee";
            // 
            // btnDispatch
            // 
            this.btnDispatch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDispatch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDispatch.Location = new System.Drawing.Point(444, 74);
            this.btnDispatch.Name = "btnDispatch";
            this.btnDispatch.Size = new System.Drawing.Size(200, 23);
            this.btnDispatch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnDispatch.TabIndex = 28;
            this.btnDispatch.Text = "Dispatching";
            // 
            // lblQtyPart
            // 
            this.lblQtyPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQtyPart.Location = new System.Drawing.Point(372, 16);
            this.lblQtyPart.Name = "lblQtyPart";
            this.lblQtyPart.Size = new System.Drawing.Size(66, 16);
            this.lblQtyPart.TabIndex = 24;
            this.lblQtyPart.Text = "Quantity";
            // 
            // iiQty
            // 
            // 
            // 
            // 
            this.iiQty.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiQty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.iiQty.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQty.Location = new System.Drawing.Point(444, 14);
            this.iiQty.LockUpdateCheckedObject = true;
            this.iiQty.MaxValue = 0;
            this.iiQty.MinimumSize = new System.Drawing.Size(0, 27);
            this.iiQty.MinValue = 0;
            this.iiQty.Name = "iiQty";
            this.iiQty.ShowUpDown = true;
            this.iiQty.Size = new System.Drawing.Size(200, 27);
            this.iiQty.TabIndex = 25;
            // 
            // lblDurationPart
            // 
            this.lblDurationPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDurationPart.Location = new System.Drawing.Point(372, 45);
            this.lblDurationPart.Name = "lblDurationPart";
            this.lblDurationPart.Size = new System.Drawing.Size(66, 16);
            this.lblDurationPart.TabIndex = 26;
            this.lblDurationPart.Text = "Duration";
            // 
            // dtecDteFin
            // 
            // 
            // 
            // 
            this.dtecDteFin.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtecDteFin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.dtecDteFin.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dtecDteFin.ButtonDropDown.Visible = true;
            this.dtecDteFin.CurrentValue = "01/01/2018 00:00";
            this.dtecDteFin.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtecDteFin.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.dtecDteFin.EditWordWrap = false;
            this.dtecDteFin.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.dtecDteFin.IsPopupCalendarOpen = false;
            this.dtecDteFin.Location = new System.Drawing.Point(79, 44);
            this.dtecDteFin.MinimumSize = new System.Drawing.Size(0, 27);
            // 
            // 
            // 
            this.dtecDteFin.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtecDteFin.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dtecDteFin.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            this.dtecDteFin.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dtecDteFin.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dtecDteFin.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dtecDteFin.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dtecDteFin.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dtecDteFin.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dtecDteFin.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtecDteFin.MonthCalendar.DayClickAutoClosePopup = false;
            this.dtecDteFin.MonthCalendar.DisplayMonth = new System.DateTime(2012, 3, 1, 0, 0, 0, 0);
            this.dtecDteFin.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            this.dtecDteFin.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dtecDteFin.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dtecDteFin.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dtecDteFin.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dtecDteFin.MonthCalendar.TodayButtonVisible = true;
            this.dtecDteFin.Name = "dateTimeEditControl1";
            this.dtecDteFin.Size = new System.Drawing.Size(206, 27);
            this.dtecDteFin.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dtecDteFin.TabIndex = 21;
            // 
            // lblDteFinPart
            // 
            this.lblDteFinPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDteFinPart.Location = new System.Drawing.Point(8, 45);
            this.lblDteFinPart.Name = "lblDteFinPart";
            this.lblDteFinPart.Size = new System.Drawing.Size(66, 16);
            this.lblDteFinPart.TabIndex = 20;
            this.lblDteFinPart.Text = "Date fin";
            // 
            // lblFournisseur
            // 
            this.lblFournisseur.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFournisseur.Location = new System.Drawing.Point(775, 44);
            this.lblFournisseur.Name = "lblFournisseur";
            this.lblFournisseur.Size = new System.Drawing.Size(66, 16);
            this.lblFournisseur.TabIndex = 31;
            this.lblFournisseur.Text = "Supplier";
            // 
            // lblCoulee
            // 
            this.lblCoulee.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCoulee.Location = new System.Drawing.Point(775, 16);
            this.lblCoulee.Name = "lblCoulee";
            this.lblCoulee.Size = new System.Drawing.Size(66, 16);
            this.lblCoulee.TabIndex = 29;
            this.lblCoulee.Text = "Pouring";
            // 
            // lblActWsPart
            // 
            this.lblActWsPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActWsPart.Location = new System.Drawing.Point(8, 16);
            this.lblActWsPart.Name = "lblActWsPart";
            this.lblActWsPart.Size = new System.Drawing.Size(66, 16);
            this.lblActWsPart.TabIndex = 18;
            this.lblActWsPart.Text = "Workcenter";
            // 
            // dbstbActWs
            // 
            this.dbstbActWs.AffichageIcone = true;
            this.dbstbActWs.AllowDBNull = true;
            this.dbstbActWs.AllowManualBackColor = false;
            this.dbstbActWs.AutoCreation = false;
            this.dbstbActWs.bConfirmeCreation = true;
            this.dbstbActWs.Champ = "CodeWorkCenter";
            this.dbstbActWs.ChampCle = "CleWorkCenter";
            this.dbstbActWs.ChampDefaultSort = null;
            this.dbstbActWs.ForbiddenChar = null;
            this.dbstbActWs.GetValRequete = false;
            this.dbstbActWs.HasEmptyRow = true;
            this.dbstbActWs.Location = new System.Drawing.Point(79, 14);
            this.dbstbActWs.MandatoryField = false;
            this.dbstbActWs.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbActWs.MaxLength = 32767;
            this.dbstbActWs.ModeRequete = true;
            this.dbstbActWs.Name = "dbstbActWs";
            this.dbstbActWs.ReadOnly = false;
            this.dbstbActWs.Requete = null;
            this.dbstbActWs.SelectionLength = 0;
            this.dbstbActWs.SelectionStart = 0;
            this.dbstbActWs.SelectProfileAuto = false;
            this.dbstbActWs.Size = new System.Drawing.Size(206, 20);
            this.dbstbActWs.TabIndex = 19;
            this.dbstbActWs.Table = "Ws";
            this.dbstbActWs.Titre = "Workcenter";
            // 
            // btnActualiser
            // 
            this.btnActualiser.Category = "Action";
            this.btnActualiser.GlobalItem = false;
            this.btnActualiser.Icon = ((System.Drawing.Icon)(resources.GetObject("btnActualiser.Icon")));
            this.btnActualiser.Name = "btnActualiser";
            this.btnActualiser.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnActualiser.Text = "Update";
            this.btnActualiser.Tooltip = "Update";
            // 
            // btnImport
            // 
            this.btnImport.AutoExpandOnClick = true;
            this.btnImport.BeginGroup = true;
            this.btnImport.Category = "Action";
            this.btnImport.GlobalItem = false;
            this.btnImport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnImport.Icon")));
            this.btnImport.Name = "btnImport";
            this.btnImport.Text = "Import";
            this.btnImport.Tooltip = "Import";
            // 
            // mdiFeedbackManual
            // 
            this.ActiveKey2 = false;

            this.HelpId = 123;
            this.LabelKey1 = "WHERE";
            this.Name = "mdiFeedbackManual";
            this.Size = new System.Drawing.Size(1283, 491);
            this.Titre = "Manual Feedback";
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
            ((System.ComponentModel.ISupportInitialize)(this.stcGeneral)).EndInit();
            this.stcGeneral.ResumeLayout(false);
            this.stcpFbkManPart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFbkManPart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsViewFeedbackManPartTable)).EndInit();
            this.pnlFbkManPartFilter.ResumeLayout(false);
            this.stcpFbkManNesting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFbkManNesting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsViewFeedbackManNestingTable)).EndInit();
            this.pnlFbkManNestingFilter.ResumeLayout(false);
            this.stcpFbkManBundle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFbkManBundle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsViewFeedbackManBundleTable)).EndInit();
            this.pnlFbkManNestingBundle.ResumeLayout(false);
            this.pnlFbkManEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtecDteFin)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
