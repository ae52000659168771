using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid.Style;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using NormeLin.Plm;

namespace Jalvavel.Forms.Plm.Blueprint
{
    /// <summary>
    /// Formulaire de gestion des transmittals
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormTransmittalManagement : Jalvavel.Forms.Data.FormStandard
    {
        private IContainer components = null;
        private SpDockingExtender dockingExtender;
        private DevComponents.DotNetBar.PanelEx pnlDwgProject;
        private DevComponents.DotNetBar.PanelEx pnlTransmittalList;
        private ImageList imageList30;
        private DevComponents.DotNetBar.ControlContainerItem cciFilterProject;
        internal ElnoRa.Data.DBSearchTextBox dbstbProject;
        internal SP_DataGridView dgvTransmittal;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.LabelItem lbiFilterProject;
        internal BindingSource bsTransmittalTable;
        internal TransmittalStatusSelector tssStatus;
        internal ElnoRa.Data.DBSearchTextBox dbstbContractFilter;
        internal DevComponents.DotNetBar.ItemContainer icFilterContract;
        private DevComponents.DotNetBar.LabelItem lbiFilterContract;
        internal DevComponents.DotNetBar.ControlContainerItem cciFilterContract;
        internal SP_DataGridView dgvTransmittalDetail;
        internal BindingSource bsTransmittalActionTable;
        internal DevComponents.DotNetBar.ButtonItem btnContextTransmittal;
        internal ContextMenuBar cmbTransmittalManager;
        internal ButtonItem btnSendTransmittal;
        internal ButtonItem btnRegenTtl;
        internal ButtonItem btnImportResponse;
        internal LabelItem lblImpResponse;
        internal ItemContainer icFilter;
        internal ItemContainer icTemp;
        internal ButtonItem btnSearch;
        internal ButtonItem btnModif;
        internal ButtonItem btnReport;
        internal ContextMenuBar cmbTransmittalManagerDetail;
        internal ButtonItem btnContextTransmittalAction;

        /// <summary>
        /// Constructeur
        /// </summary>
        public FormTransmittalManagement()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Libération des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être libérées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTransmittalManagement));
            this.dockingExtender = new ElnoRa.SpDockingExtender();
            this.pnlTransmittalList = new DevComponents.DotNetBar.PanelEx();
            this.dgvTransmittal = new ElnoRa.SP_DataGridView();
            this.bsTransmittalTable = new System.Windows.Forms.BindingSource(this.components);
            this.pnlDwgProject = new DevComponents.DotNetBar.PanelEx();
            this.dgvTransmittalDetail = new ElnoRa.SP_DataGridView();
            this.bsTransmittalActionTable = new System.Windows.Forms.BindingSource(this.components);
            this.dbstbProject = new ElnoRa.Data.DBSearchTextBox();
            this.dbstbContractFilter = new ElnoRa.Data.DBSearchTextBox();
            this.cmbTransmittalManager = new DevComponents.DotNetBar.ContextMenuBar();
            this.btnContextTransmittal = new DevComponents.DotNetBar.ButtonItem();
            this.btnSendTransmittal = new DevComponents.DotNetBar.ButtonItem();
            this.btnRegenTtl = new DevComponents.DotNetBar.ButtonItem();
            this.btnModif = new DevComponents.DotNetBar.ButtonItem();
            this.imageList30 = new System.Windows.Forms.ImageList(this.components);
            this.cciFilterProject = new DevComponents.DotNetBar.ControlContainerItem();
            this.icFilter = new DevComponents.DotNetBar.ItemContainer();
            this.icFilterContract = new DevComponents.DotNetBar.ItemContainer();
            this.lbiFilterContract = new DevComponents.DotNetBar.LabelItem();
            this.cciFilterContract = new DevComponents.DotNetBar.ControlContainerItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.lbiFilterProject = new DevComponents.DotNetBar.LabelItem();
            this.tssStatus = new TransmittalStatusSelector();
            this.icTemp = new DevComponents.DotNetBar.ItemContainer();
            this.btnImportResponse = new DevComponents.DotNetBar.ButtonItem();
            this.lblImpResponse = new DevComponents.DotNetBar.LabelItem();
            this.btnSearch = new DevComponents.DotNetBar.ButtonItem();
            this.btnReport = new DevComponents.DotNetBar.ButtonItem();
            this.cmbTransmittalManagerDetail = new DevComponents.DotNetBar.ContextMenuBar();
            this.btnContextTransmittalAction = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlTransmittalList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransmittal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTransmittalTable)).BeginInit();
            this.pnlDwgProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransmittalDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTransmittalActionTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTransmittalManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTransmittalManagerDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // dockingExtender
            // 
            this.dockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.cmbTransmittalManagerDetail);
            this.pnlPrincipal.Controls.Add(this.cmbTransmittalManager);
            this.pnlPrincipal.Controls.Add(this.pnlDwgProject);
            this.pnlPrincipal.Controls.Add(this.pnlTransmittalList);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(1143, 345);
            this.dockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icFilter,
            this.tssStatus,
            this.icTemp,
            this.btnSearch,
            this.btnReport});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dockingExtender.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.lblCle1).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.ecCle1).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // barManager
            // 
            this.barManager.Images = this.imageList30;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
            this.dockingExtender.FormDockingMode = ElnoRa.DockingMode.Dot_net_bar;
            // 
            // pnlTransmittalList
            // 
            this.pnlTransmittalList.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTransmittalList.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlTransmittalList.Controls.Add(this.dgvTransmittal);
            this.pnlTransmittalList.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTransmittalList.Location = new System.Drawing.Point(24, 52);
            this.pnlTransmittalList.Name = "pnlTransmittalList";
            this.pnlTransmittalList.Size = new System.Drawing.Size(761, 277);
            this.dockingExtender.GetSpDockProperties(this.pnlTransmittalList).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.pnlTransmittalList).DefaultWidth = 400;
            this.dockingExtender.GetSpDockProperties(this.pnlTransmittalList).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.pnlTransmittalList).DockSite = System.Windows.Forms.DockStyle.Fill;
            this.dockingExtender.GetSpDockProperties(this.pnlTransmittalList).ImageIndex = 0;
            this.dockingExtender.GetSpDockProperties(this.pnlTransmittalList).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.pnlTransmittalList).Title = "List of Transmittals";
            this.pnlTransmittalList.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTransmittalList.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTransmittalList.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTransmittalList.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTransmittalList.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTransmittalList.Style.GradientAngle = 90;
            this.pnlTransmittalList.TabIndex = 0;
            // 
            // dgvTransmittal
            // 
            this.dgvTransmittal.AllowExpandButtons = false;
            this.dgvTransmittal.AllowUserToAddRows = true;
            this.dgvTransmittal.AllowUserToChangeEditGrid = true;
            this.dgvTransmittal.AllowUserToDeleteRows = true;
            this.dgvTransmittal.AllowUserToResizeColumns = true;
            this.dgvTransmittal.AllowUserToResizeRows = false;
            this.dgvTransmittal.AutoGenerateColumns = false;
            this.dgvTransmittal.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvTransmittal.CanEditGrid = false;
            this.dgvTransmittal.CanShowToolBar = true;
            this.dgvTransmittal.ColumnHeaderVisible = true;
            this.dgvTransmittal.DataMember = "";
            this.dgvTransmittal.DataSource = this.bsTransmittalTable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransmittal.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTransmittal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTransmittal.EditGrid = false;
            this.dgvTransmittal.EnableButtonNewInBar = true;
            this.dgvTransmittal.EnableButtonSupprInBar = true;
            this.dgvTransmittal.EnableWaitAnim = false;
            this.dgvTransmittal.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvTransmittal.Location = new System.Drawing.Point(0, 0);
            this.dgvTransmittal.Margin = new System.Windows.Forms.Padding(4);
            this.dgvTransmittal.MultiSelect = true;
            this.dgvTransmittal.Name = "dgvTransmittal";
            this.dgvTransmittal.RowHeadersVisible = true;
            this.dgvTransmittal.SaveConfig = false;
            this.dgvTransmittal.ShowColumnContextMenu = true;
            this.dgvTransmittal.ShowToolBar = true;
            this.dgvTransmittal.Size = new System.Drawing.Size(761, 277);
            this.dgvTransmittal.SortString = null;
            this.dockingExtender.GetSpDockProperties(this.dgvTransmittal).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dgvTransmittal).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dgvTransmittal).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dgvTransmittal).StateButton = null;
            this.dgvTransmittal.StringAlphaNumeric = true;
            this.dgvTransmittal.SupportFiltering = false;
            this.dgvTransmittal.TabIndex = 0;
            this.dgvTransmittal.VirtualMode = false;
            // 
            // bsTransmittalTable
            // 
            this.bsTransmittalTable.DataSource = typeof(NormeLin.Plm.Transmittal.Transmittal_Table);
            // 
            // pnlDwgProject
            // 
            this.pnlDwgProject.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDwgProject.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDwgProject.Controls.Add(this.dgvTransmittalDetail);
            this.pnlDwgProject.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDwgProject.Location = new System.Drawing.Point(804, 52);
            this.pnlDwgProject.Name = "pnlDwgProject";
            this.pnlDwgProject.Size = new System.Drawing.Size(312, 277);
            this.dockingExtender.GetSpDockProperties(this.pnlDwgProject).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.pnlDwgProject).DefaultWidth = 400;
            this.dockingExtender.GetSpDockProperties(this.pnlDwgProject).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.pnlDwgProject).DockSite = System.Windows.Forms.DockStyle.Right;
            this.dockingExtender.GetSpDockProperties(this.pnlDwgProject).ImageIndex = 0;
            this.dockingExtender.GetSpDockProperties(this.pnlDwgProject).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.pnlDwgProject).Title = "List of actions";
            this.pnlDwgProject.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDwgProject.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDwgProject.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDwgProject.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDwgProject.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDwgProject.Style.GradientAngle = 90;
            this.pnlDwgProject.TabIndex = 7;
            // 
            // dgvTransmittalDetail
            // 
            this.dgvTransmittalDetail.AllowExpandButtons = false;
            this.dgvTransmittalDetail.AllowUserToAddRows = true;
            this.dgvTransmittalDetail.AllowUserToChangeEditGrid = true;
            this.dgvTransmittalDetail.AllowUserToDeleteRows = true;
            this.dgvTransmittalDetail.AllowUserToResizeColumns = true;
            this.dgvTransmittalDetail.AllowUserToResizeRows = false;
            this.dgvTransmittalDetail.AutoGenerateColumns = false;
            this.dgvTransmittalDetail.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvTransmittalDetail.CanEditGrid = true;
            this.dgvTransmittalDetail.CanShowToolBar = true;
            this.dgvTransmittalDetail.ColumnHeaderVisible = true;
            this.dgvTransmittalDetail.DataMember = "";
            this.dgvTransmittalDetail.DataSource = this.bsTransmittalActionTable;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransmittalDetail.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTransmittalDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTransmittalDetail.EditGrid = false;
            this.dgvTransmittalDetail.EnableButtonNewInBar = true;
            this.dgvTransmittalDetail.EnableButtonSupprInBar = true;
            this.dgvTransmittalDetail.EnableWaitAnim = false;
            this.dgvTransmittalDetail.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvTransmittalDetail.Location = new System.Drawing.Point(0, 0);
            this.dgvTransmittalDetail.Margin = new System.Windows.Forms.Padding(4);
            this.dgvTransmittalDetail.MultiSelect = true;
            this.dgvTransmittalDetail.Name = "dgvTransmittalDetail";
            this.dgvTransmittalDetail.RowHeadersVisible = true;
            this.dgvTransmittalDetail.SaveConfig = false;
            this.dgvTransmittalDetail.ShowColumnContextMenu = true;
            this.dgvTransmittalDetail.ShowToolBar = true;
            this.dgvTransmittalDetail.Size = new System.Drawing.Size(312, 277);
            this.dgvTransmittalDetail.SortString = null;
            this.dockingExtender.GetSpDockProperties(this.dgvTransmittalDetail).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dgvTransmittalDetail).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dgvTransmittalDetail).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dgvTransmittalDetail).StateButton = null;
            this.dgvTransmittalDetail.StringAlphaNumeric = true;
            this.dgvTransmittalDetail.SupportFiltering = false;
            this.dgvTransmittalDetail.TabIndex = 0;
            this.dgvTransmittalDetail.VirtualMode = false;
            // 
            // bsTransmittalActionTable
            // 
            this.bsTransmittalActionTable.DataSource = typeof(NormeLin.Plm.TransmittalAction.TransmittalAction_Table);
            // 
            // dbstbProject
            // 
            this.dbstbProject.AffichageIcone = true;
            this.dbstbProject.AllowDBNull = true;
            this.dbstbProject.AllowManualBackColor = false;
            this.dbstbProject.AutoCreation = false;
            this.dbstbProject.bConfirmeCreation = true;
            this.dbstbProject.Champ = "Project_number";
            this.dbstbProject.ChampCle = "Project_id";
            this.dbstbProject.ChampDefaultSort = null;
            this.dbstbProject.ForbiddenChar = null;
            this.dbstbProject.GetValRequete = false;
            this.dbstbProject.HasEmptyRow = false;
            this.dbstbProject.Location = new System.Drawing.Point(105, 27);
            this.dbstbProject.MandatoryField = false;
            this.dbstbProject.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbProject.MaxLength = 32767;
            this.dbstbProject.ModeRequete = false;
            this.dbstbProject.Name = "dbstbProject";
            this.dbstbProject.ReadOnly = false;
            this.dbstbProject.Requete = null;
            this.dbstbProject.SelectionLength = 0;
            this.dbstbProject.SelectionStart = 0;
            this.dbstbProject.SelectProfileAuto = false;
            this.dbstbProject.Size = new System.Drawing.Size(249, 20);
            this.dbstbProject.Table = "Project";
            this.dbstbProject.Titre = "Project number";
            this.dockingExtender.GetSpDockProperties(this.dbstbProject).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dbstbProject).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dbstbProject).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dbstbProject).StateButton = null;
            this.dbstbProject.TabIndex = 14;
            // 
            // dbstbContractFilter
            // 
            this.dbstbContractFilter.AffichageIcone = true;
            this.dbstbContractFilter.AllowDBNull = true;
            this.dbstbContractFilter.AllowManualBackColor = false;
            this.dbstbContractFilter.AutoCreation = false;
            this.dbstbContractFilter.bConfirmeCreation = true;
            this.dbstbContractFilter.Champ = "Contract_name";
            this.dbstbContractFilter.ChampCle = "id_contract";
            this.dbstbContractFilter.ChampDefaultSort = null;
            this.dbstbContractFilter.ForbiddenChar = null;
            this.dbstbContractFilter.GetValRequete = false;
            this.dbstbContractFilter.HasEmptyRow = false;
            this.dbstbContractFilter.Location = new System.Drawing.Point(105, 4);
            this.dbstbContractFilter.MandatoryField = false;
            this.dbstbContractFilter.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbContractFilter.MaxLength = 32767;
            this.dbstbContractFilter.ModeRequete = false;
            this.dbstbContractFilter.Name = "dbstbContractFilter";
            this.dbstbContractFilter.ReadOnly = false;
            this.dbstbContractFilter.Requete = null;
            this.dbstbContractFilter.SelectionLength = 0;
            this.dbstbContractFilter.SelectionStart = 0;
            this.dbstbContractFilter.SelectProfileAuto = false;
            this.dbstbContractFilter.Size = new System.Drawing.Size(249, 20);
            this.dbstbContractFilter.Table = "contract";
            this.dbstbContractFilter.Titre = "Contract name";
            this.dockingExtender.GetSpDockProperties(this.dbstbContractFilter).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dbstbContractFilter).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dbstbContractFilter).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dbstbContractFilter).StateButton = null;
            this.dbstbContractFilter.TabIndex = 14;
            // 
            // cmbTransmittalManager
            // 
            this.cmbTransmittalManager.AntiAlias = true;
            this.cmbTransmittalManager.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbTransmittalManager.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbTransmittalManager.IsMaximized = false;
            this.cmbTransmittalManager.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnContextTransmittal});
            this.cmbTransmittalManager.Location = new System.Drawing.Point(24, 18);
            this.cmbTransmittalManager.Name = "cmbTransmittalManager";
            this.cmbTransmittalManager.Size = new System.Drawing.Size(314, 27);
            this.dockingExtender.GetSpDockProperties(this.cmbTransmittalManager).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.cmbTransmittalManager).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.cmbTransmittalManager).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.cmbTransmittalManager).StateButton = null;
            this.cmbTransmittalManager.Stretch = true;
            this.cmbTransmittalManager.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbTransmittalManager.TabIndex = 1;
            this.cmbTransmittalManager.TabStop = false;
            this.btnContextTransmittal.AutoExpandOnClick = true;
            // 
            // btnContextTransmittal
            // 
            this.btnContextTransmittal.Name = "btnContextTransmittal";
            this.btnContextTransmittal.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSendTransmittal,
            this.btnRegenTtl,
            this.btnModif});
            this.btnContextTransmittal.Text = "List of Transmittals";
            // 
            // btnSendTransmittal
            // 
            this.btnSendTransmittal.BeginGroup = true;
            this.btnSendTransmittal.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSendTransmittal.Icon")));
            this.btnSendTransmittal.Name = "btnSendTransmittal";
            this.btnSendTransmittal.Text = "Send transmittal (.zip)";
            // 
            // btnRegenTtl
            // 
            this.btnRegenTtl.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRegenTtl.Icon")));
            this.btnRegenTtl.Name = "btnRegenTtl";
            this.btnRegenTtl.Text = "Recreate transmittal (.zip)";
            // 
            // btnModif
            // 
            this.btnModif.Name = "btnModif";
            this.btnModif.Text = "Edit";
            // 
            // imageList30
            // 
            this.imageList30.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList30.ImageStream")));
            this.imageList30.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList30.Images.SetKeyName(0, "doc_new.png");
            // 
            // cciFilterProject
            // 
            this.cciFilterProject.AllowItemResize = true;
            this.cciFilterProject.Control = this.dbstbProject;
            this.cciFilterProject.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.cciFilterProject.Name = "cciFilterProject";
            // 
            // icFilter
            // 
            this.icFilter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icFilter.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icFilter.Name = "icFilter";
            this.icFilter.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icFilterContract,
            this.itemContainer1});
            this.icFilter.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icFilter.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // icFilterContract
            // 
            this.icFilterContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icFilterContract.Name = "icFilterContract";
            this.icFilterContract.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lbiFilterContract,
            this.cciFilterContract});
            this.icFilterContract.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icFilterContract.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbiFilterContract
            // 
            this.lbiFilterContract.Name = "lbiFilterContract";
            this.lbiFilterContract.Text = "Contract name";
            this.lbiFilterContract.Width = 100;
            // 
            // cciFilterContract
            // 
            this.cciFilterContract.AllowItemResize = true;
            this.cciFilterContract.Control = this.dbstbContractFilter;
            this.cciFilterContract.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.cciFilterContract.Name = "cciFilterContract";
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lbiFilterProject,
            this.cciFilterProject});
            this.itemContainer1.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbiFilterProject
            // 
            this.lbiFilterProject.Name = "lbiFilterProject";
            this.lbiFilterProject.Text = "Project number";
            this.lbiFilterProject.Width = 100;
            // 
            // tssStatus
            // 
            this.tssStatus.GlobalItem = false;
            this.tssStatus.MultiSelection = false;
            this.tssStatus.Name = "tssStatus";
            this.tssStatus.ReadOnly = false;
            this.tssStatus.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tssStatus.Value = TransmittalStatusFilter.Null;
            // 
            // icTemp
            // 
            this.icTemp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icTemp.BeginGroup = true;
            this.icTemp.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icTemp.Name = "icTemp";
            this.icTemp.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnImportResponse,
            this.lblImpResponse});
            this.icTemp.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icTemp.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnImportResponse
            // 
            this.btnImportResponse.Icon = ((System.Drawing.Icon)(resources.GetObject("btnImportResponse.Icon")));
            this.btnImportResponse.Name = "btnImportResponse";
            // 
            // lblImpResponse
            // 
            this.lblImpResponse.Name = "lblImpResponse";
            this.lblImpResponse.Text = "Response";
            // 
            // btnSearch
            // 
            this.btnSearch.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSearch.Icon")));
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
            this.btnSearch.Text = "Search";
            this.btnSearch.Tooltip = "Search";
            // 
            // btnReport
            // 
            this.btnReport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnReport.Icon")));
            this.btnReport.Name = "btnReport";
            this.btnReport.Text = "Send by e-mail";
            // 
            // cmbTransmittalManagerDetail
            // 
            this.cmbTransmittalManagerDetail.AntiAlias = true;
            this.cmbTransmittalManagerDetail.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbTransmittalManagerDetail.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbTransmittalManagerDetail.IsMaximized = false;
            this.cmbTransmittalManagerDetail.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnContextTransmittalAction});
            this.cmbTransmittalManagerDetail.Location = new System.Drawing.Point(422, 19);
            this.cmbTransmittalManagerDetail.Name = "cmbTransmittalManagerDetail";
            this.cmbTransmittalManagerDetail.Size = new System.Drawing.Size(314, 27);
            this.dockingExtender.GetSpDockProperties(this.cmbTransmittalManagerDetail).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.cmbTransmittalManagerDetail).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.cmbTransmittalManagerDetail).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.cmbTransmittalManagerDetail).StateButton = null;
            this.cmbTransmittalManagerDetail.Stretch = true;
            this.cmbTransmittalManagerDetail.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbTransmittalManagerDetail.TabIndex = 14;
            this.cmbTransmittalManagerDetail.TabStop = false;
            // 
            // btnContextTransmittalAction
            // 
            this.btnContextTransmittalAction.AutoExpandOnClick = true;
            this.btnContextTransmittalAction.Name = "btnContextTransmittalAction";
            this.btnContextTransmittalAction.Text = "List of actions";
            // 
            // FormTransmittalManagement
            // 
            this.dockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormTransmittalManagement";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Landscape;
            this.Titre = "Transmittal manager";
            this.DockingExtender = this.dockingExtender;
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
            this.pnlTransmittalList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransmittal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTransmittalTable)).EndInit();
            this.pnlDwgProject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransmittalDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTransmittalActionTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTransmittalManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTransmittalManagerDetail)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
