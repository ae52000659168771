using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Welder
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormWelderManagement : Jalvavel.Forms.Data.FormStandard
    {
        private System.ComponentModel.IContainer components;
        internal ElnoRa.SpDockingExtender spDockingExtender;
        internal System.Windows.Forms.ImageList ilBarManager;
        internal System.Windows.Forms.ImageList ilEmployeeWorkstationCompany;
        private DevComponents.DotNetBar.PanelEx pnlEmployeeList;
        internal ElnoRa.SpTreeView tvEmployee;
        internal DevComponents.AdvTree.Node SpNode;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.Node node2;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        internal DevComponents.DotNetBar.ContextMenuBar cmbEmployeeList;
        internal DevComponents.DotNetBar.ButtonItem cmEmployeeListSpNode;
        internal DevComponents.DotNetBar.ButtonItem btnEmployeeListAddEmployee;
        internal DevComponents.DotNetBar.ButtonItem cmEmployeeListEmployeeNode;
        internal DevComponents.DotNetBar.ButtonItem btnEmployeeListOpenEmployee;
        internal DevComponents.DotNetBar.ButtonItem btnShowEmployeeList;
        private DevComponents.DotNetBar.PanelEx pnlApprovals;
        internal DevComponents.DotNetBar.TabStrip tsEdit;
        internal DevComponents.DotNetBar.TabItem tiEditApproval;
        internal ElnoRa.SP_DataGridView dgvApprovals;
        internal System.Windows.Forms.BindingSource bsWelderApproval;
        internal DevComponents.DotNetBar.ButtonItem btnRefresh;
        internal DevComponents.DotNetBar.ContextMenuBar cmbApproval;
        internal DevComponents.DotNetBar.ButtonItem btnCmbApproval;
        private DevComponents.DotNetBar.ButtonItem btnAddPravailleur;
        internal DevComponents.AdvTree.ColumnHeader columnHeader1;
        internal DevComponents.AdvTree.ColumnHeader columnHeader2;

        public FormWelderManagement()
        {
            InitializeComponent();

            ((BaseItem)this.btnAddPravailleur).Visible = false; //Not yet implemanted
            tvEmployee.ScaleColumns();
        }

        #region Vieux code
        private void btnAddPravailleur_Click(object sender, System.EventArgs e)
        {
        }

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWelderManagement));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.spDockingExtender = new ElnoRa.SpDockingExtender();
            this.pnlEmployeeList = new DevComponents.DotNetBar.PanelEx();
            this.tvEmployee = new ElnoRa.SpTreeView();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.ilEmployeeWorkstationCompany = new System.Windows.Forms.ImageList(this.components);
            this.SpNode = new DevComponents.AdvTree.Node();
            this.node1 = new DevComponents.AdvTree.Node();
            this.node2 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.btnShowEmployeeList = new DevComponents.DotNetBar.ButtonItem();
            this.cmbEmployeeList = new DevComponents.DotNetBar.ContextMenuBar();
            this.cmEmployeeListSpNode = new DevComponents.DotNetBar.ButtonItem();
            this.btnEmployeeListAddEmployee = new DevComponents.DotNetBar.ButtonItem();
            this.cmEmployeeListEmployeeNode = new DevComponents.DotNetBar.ButtonItem();
            this.btnEmployeeListOpenEmployee = new DevComponents.DotNetBar.ButtonItem();
            this.pnlApprovals = new DevComponents.DotNetBar.PanelEx();
            this.dgvApprovals = new ElnoRa.SP_DataGridView();
            this.bsWelderApproval = new System.Windows.Forms.BindingSource(this.components);
            this.tsEdit = new DevComponents.DotNetBar.TabStrip();
            this.tiEditApproval = new DevComponents.DotNetBar.TabItem(this.components);
            this.cmbApproval = new DevComponents.DotNetBar.ContextMenuBar();
            this.btnCmbApproval = new DevComponents.DotNetBar.ButtonItem();
            this.ilBarManager = new System.Windows.Forms.ImageList(this.components);
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddPravailleur = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlEmployeeList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvEmployee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEmployeeList)).BeginInit();
            this.pnlApprovals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvApprovals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWelderApproval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbApproval)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.cmbApproval);
            this.pnlPrincipal.Controls.Add(this.pnlApprovals);
            this.pnlPrincipal.Controls.Add(this.cmbEmployeeList);
            this.pnlPrincipal.Controls.Add(this.pnlEmployeeList);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 41);
            this.pnlPrincipal.Size = new System.Drawing.Size(881, 347);
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            this.lblCle0.Text = "";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnShowEmployeeList,
            this.btnRefresh,
            this.btnAddPravailleur});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).StateButton = null;
            // 
            // ecCle1
            // 
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).StateButton = null;
            // 
            // dockSiteTop
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // barManager
            // 
            this.barManager.Images = this.ilBarManager;
            // 
            // toolBarDockSiteLeft
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "";
            this.ecCle0.ChampCle = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
            this.ecCle0.Table = "";
            // 
            // spDockingExtender
            // 
            this.spDockingExtender.FormDockingMode = ElnoRa.DockingMode.None;
            // 
            // pnlEmployeeList
            // 
            this.pnlEmployeeList.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlEmployeeList.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlEmployeeList.Controls.Add(this.tvEmployee);
            this.pnlEmployeeList.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlEmployeeList.Location = new System.Drawing.Point(23, 24);
            this.pnlEmployeeList.Name = "";
            this.pnlEmployeeList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlEmployeeList.Size = new System.Drawing.Size(235, 93);
            this.spDockingExtender.GetSpDockProperties(this.pnlEmployeeList).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlEmployeeList).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlEmployeeList).DockSite = System.Windows.Forms.DockStyle.Left;
            this.spDockingExtender.GetSpDockProperties(this.pnlEmployeeList).ImageIndex = 1;
            this.spDockingExtender.GetSpDockProperties(this.pnlEmployeeList).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.spDockingExtender.GetSpDockProperties(this.pnlEmployeeList).ShareMode = ElnoRa.AutoDocShareMode.ShareNone;
            this.spDockingExtender.GetSpDockProperties(this.pnlEmployeeList).StateButton = this.btnShowEmployeeList;
            this.spDockingExtender.GetSpDockProperties(this.pnlEmployeeList).Title = "";
            this.pnlEmployeeList.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlEmployeeList.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlEmployeeList.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlEmployeeList.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlEmployeeList.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlEmployeeList.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlEmployeeList.Style.GradientAngle = 90;
            this.pnlEmployeeList.TabIndex = 11;
            this.pnlEmployeeList.Text = "";
            // 
            // tvEmployee
            // 
            this.tvEmployee.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvEmployee.BackColor = System.Drawing.SystemColors.Window;
            this.tvEmployee.BackgroundStyle.Class = "";
            this.tvEmployee.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvEmployee.Columns.Add(this.columnHeader1);
            this.tvEmployee.Columns.Add(this.columnHeader2);
            this.tvEmployee.ColumnsVisible = false;
            this.tvEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvEmployee.DragDropNodeCopyEnabled = false;
            this.tvEmployee.ImageList = this.ilEmployeeWorkstationCompany;
            this.tvEmployee.LicenseKey = "";
            this.tvEmployee.Location = new System.Drawing.Point(1, 1);
            this.tvEmployee.MultiSelect = true;
            this.tvEmployee.Name = "";
            this.tvEmployee.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.SpNode});
            this.tvEmployee.NodesConnector = this.nodeConnector1;
            this.tvEmployee.NodeStyle = this.elementStyle1;
            this.tvEmployee.PathSeparator = "";
            this.tvEmployee.Size = new System.Drawing.Size(233, 91);
            this.spDockingExtender.GetSpDockProperties(this.tvEmployee).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tvEmployee).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tvEmployee).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tvEmployee).StateButton = null;
            this.tvEmployee.Styles.Add(this.elementStyle1);
            this.tvEmployee.TabIndex = 0;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Editable = false;
            this.columnHeader1.Name = "";
            this.columnHeader1.SortingEnabled = false;
            this.columnHeader1.Width.Absolute = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Editable = false;
            this.columnHeader2.Name = "";
            this.columnHeader2.SortingEnabled = false;
            this.columnHeader2.Width.Absolute = 30;
            // 
            // ilEmployeeWorkstationCompany
            // 
            this.ilEmployeeWorkstationCompany.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("")));
            this.ilEmployeeWorkstationCompany.TransparentColor = System.Drawing.Color.Transparent;
            this.ilEmployeeWorkstationCompany.Images.SetKeyName(0, "");
            this.ilEmployeeWorkstationCompany.Images.SetKeyName(1, "");
            this.ilEmployeeWorkstationCompany.Images.SetKeyName(2, "");
            this.ilEmployeeWorkstationCompany.Images.SetKeyName(3, "");
            // 
            // SpNode
            // 
            this.SpNode.Expanded = true;
            this.SpNode.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.SpNode.Name = "";
            this.SpNode.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1,
            this.node2});
            // 
            // node1
            // 
            this.node1.ImageIndex = 2;
            this.node1.Name = "";
            this.node1.Text = "";
            // 
            // node2
            // 
            this.node2.Expanded = true;
            this.node2.ImageIndex = 2;
            this.node2.Name = "";
            this.node2.Text = "";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // btnShowEmployeeList
            // 
            this.btnShowEmployeeList.Category = "";
            this.btnShowEmployeeList.Checked = true;
            this.btnShowEmployeeList.Icon = ((System.Drawing.Icon)(resources.GetObject("")));
            this.btnShowEmployeeList.Name = "";
            this.btnShowEmployeeList.Text = "";
            // 
            // cmbEmployeeList
            // 
            this.cmbEmployeeList.AntiAlias = true;
            this.cmbEmployeeList.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbEmployeeList.Font = new System.Drawing.Font("", 9F);
            this.cmbEmployeeList.IsMaximized = false;
            this.cmbEmployeeList.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmEmployeeListSpNode,
            this.cmEmployeeListEmployeeNode});
            this.cmbEmployeeList.Location = new System.Drawing.Point(23, 137);
            this.cmbEmployeeList.Name = "";
            this.cmbEmployeeList.Size = new System.Drawing.Size(233, 25);
            this.spDockingExtender.GetSpDockProperties(this.cmbEmployeeList).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.cmbEmployeeList).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.cmbEmployeeList).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.cmbEmployeeList).StateButton = null;
            this.cmbEmployeeList.Stretch = true;
            this.cmbEmployeeList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbEmployeeList.TabIndex = 14;
            this.cmbEmployeeList.TabStop = false;
            // 
            // cmEmployeeListSpNode
            // 
            this.cmEmployeeListSpNode.AutoExpandOnClick = true;
            this.cmEmployeeListSpNode.Name = "";
            this.cmEmployeeListSpNode.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnEmployeeListAddEmployee});
            this.cmEmployeeListSpNode.Text = "";
            // 
            // btnEmployeeListAddEmployee
            // 
            this.btnEmployeeListAddEmployee.Name = "";
            this.btnEmployeeListAddEmployee.Text = "";
            // 
            // cmEmployeeListEmployeeNode
            // 
            this.cmEmployeeListEmployeeNode.AutoExpandOnClick = true;
            this.cmEmployeeListEmployeeNode.Name = "";
            this.cmEmployeeListEmployeeNode.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnEmployeeListOpenEmployee});
            this.cmEmployeeListEmployeeNode.Text = "";
            // 
            // btnEmployeeListOpenEmployee
            // 
            this.btnEmployeeListOpenEmployee.Name = "";
            this.btnEmployeeListOpenEmployee.Text = "";
            // 
            // pnlApprovals
            // 
            this.pnlApprovals.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlApprovals.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlApprovals.Controls.Add(this.dgvApprovals);
            this.pnlApprovals.Controls.Add(this.tsEdit);
            this.pnlApprovals.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlApprovals.Location = new System.Drawing.Point(325, 25);
            this.pnlApprovals.Name = "";
            this.pnlApprovals.Size = new System.Drawing.Size(486, 277);
            this.spDockingExtender.GetSpDockProperties(this.pnlApprovals).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlApprovals).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlApprovals).DockSite = System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender.GetSpDockProperties(this.pnlApprovals).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlApprovals).ShareMode = ElnoRa.AutoDocShareMode.ShareTab;
            this.spDockingExtender.GetSpDockProperties(this.pnlApprovals).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlApprovals).Title = "";
            this.pnlApprovals.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlApprovals.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlApprovals.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlApprovals.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlApprovals.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlApprovals.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlApprovals.Style.GradientAngle = 90;
            this.pnlApprovals.TabIndex = 15;
            // 
            // dgvApprovals
            // 
            this.dgvApprovals.AllowExpandButtons = false;
            this.dgvApprovals.AllowUserToAddRows = false;
            this.dgvApprovals.AllowUserToChangeEditGrid = true;
            this.dgvApprovals.AllowUserToDeleteRows = true;
            this.dgvApprovals.AllowUserToResizeColumns = true;
            this.dgvApprovals.AllowUserToResizeRows = false;
            this.dgvApprovals.AutoGenerateColumns = false;
            this.dgvApprovals.BackgroundColor = System.Drawing.Color.White;
            this.dgvApprovals.CanEditGrid = false;
            this.dgvApprovals.CanShowToolBar = true;
            this.dgvApprovals.ColumnHeaderVisible = true;
            this.dgvApprovals.DataMember = "";
            this.dgvApprovals.DataSource = this.bsWelderApproval;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvApprovals.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvApprovals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvApprovals.EditGrid = false;
            this.dgvApprovals.EnableButtonNewInBar = true;
            this.dgvApprovals.EnableButtonSupprInBar = true;
            this.dgvApprovals.EnableWaitAnim = false;
            this.dgvApprovals.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvApprovals.Location = new System.Drawing.Point(0, 0);
            this.dgvApprovals.Margin = new System.Windows.Forms.Padding(4);
            this.dgvApprovals.MultiSelect = true;
            this.dgvApprovals.Name = "";
            this.dgvApprovals.RowHeadersVisible = true;
            this.dgvApprovals.SaveConfig = true;
            this.dgvApprovals.ShowColumnContextMenu = true;
            this.dgvApprovals.ShowToolBar = false;
            this.dgvApprovals.Size = new System.Drawing.Size(486, 255);
            this.dgvApprovals.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvApprovals).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvApprovals).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvApprovals).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvApprovals).StateButton = null;
            this.dgvApprovals.SupportFiltering = false;
            this.dgvApprovals.TabIndex = 7;
            this.dgvApprovals.VirtualMode = false;
            // 
            // bsWelderApproval
            // 
            this.bsWelderApproval.DataSource = typeof(NormeLin.Plm.WelderApproval.WelderApproval_Table);
            // 
            // tsEdit
            // 
            this.tsEdit.AutoSelectAttachedControl = true;
            this.tsEdit.CanReorderTabs = false;
            this.tsEdit.CloseButtonVisible = false;
            this.tsEdit.Cursor = System.Windows.Forms.Cursors.Default;
            this.tsEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsEdit.Location = new System.Drawing.Point(0, 255);
            this.tsEdit.Name = "";
            this.tsEdit.SelectedTab = this.tiEditApproval;
            this.tsEdit.SelectedTabFont = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsEdit.Size = new System.Drawing.Size(486, 22);
            this.spDockingExtender.GetSpDockProperties(this.tsEdit).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsEdit).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsEdit).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsEdit).StateButton = null;
            this.tsEdit.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tsEdit.TabIndex = 6;
            this.tsEdit.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineNoNavigationBox;
            this.tsEdit.Tabs.Add(this.tiEditApproval);
            this.tsEdit.Text = "";
            this.tsEdit.Visible = false;
            // 
            // tiEditApproval
            // 
            this.tiEditApproval.AttachedControl = this.dgvApprovals;
            this.tiEditApproval.Name = "";
            this.tiEditApproval.Text = "";
            // 
            // cmbApproval
            // 
            this.cmbApproval.AntiAlias = true;
            this.cmbApproval.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbApproval.Font = new System.Drawing.Font("", 9F);
            this.cmbApproval.IsMaximized = false;
            this.cmbApproval.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCmbApproval});
            this.cmbApproval.Location = new System.Drawing.Point(24, 168);
            this.cmbApproval.Name = "";
            this.cmbApproval.Size = new System.Drawing.Size(101, 25);
            this.spDockingExtender.GetSpDockProperties(this.cmbApproval).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.cmbApproval).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.cmbApproval).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.cmbApproval).StateButton = null;
            this.cmbApproval.Stretch = true;
            this.cmbApproval.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbApproval.TabIndex = 19;
            this.cmbApproval.TabStop = false;
            // 
            // btnCmbApproval
            // 
            this.btnCmbApproval.AutoExpandOnClick = true;
            this.btnCmbApproval.BeginGroup = true;
            this.btnCmbApproval.Name = "";
            this.btnCmbApproval.Text = "";
            // 
            // ilBarManager
            // 
            this.ilBarManager.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("")));
            this.ilBarManager.TransparentColor = System.Drawing.Color.Transparent;
            this.ilBarManager.Images.SetKeyName(0, "");
            this.ilBarManager.Images.SetKeyName(1, "");
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("")));
            this.btnRefresh.Name = "";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "";
            this.btnRefresh.Tooltip = "";
            // 
            // btnAddPravailleur
            // 
            this.btnAddPravailleur.Icon = ((System.Drawing.Icon)(resources.GetObject("")));
            this.btnAddPravailleur.Name = "";
            this.btnAddPravailleur.Text = "";
            this.btnAddPravailleur.Click += new System.EventHandler(this.btnAddPravailleur_Click);
            // 
            // FormWelderManagement
            // 
            this.ActiveKey2 = false;
            this.DockingExtender = this.spDockingExtender;
            this.HelpId = 190;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("")));
            this.LabelKey1 = "";
            this.Name = "";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Masque;
            this.spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "";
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
            this.pnlEmployeeList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvEmployee)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEmployeeList)).EndInit();
            this.pnlApprovals.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvApprovals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWelderApproval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbApproval)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
