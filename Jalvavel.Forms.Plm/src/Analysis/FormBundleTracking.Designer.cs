namespace Jalvavel.Forms.Plm.Analysis
{
	partial class FormBundleTracking
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		internal ElnoRa.SpDockingExtender spDockingExtender;
		internal System.Windows.Forms.ImageList ilDock;
		internal DevComponents.DotNetBar.PanelEx pnlMain;
		private DevComponents.DotNetBar.PanelEx pnlFilter;
		internal ElnoRa.SP_DataGridView dgvContractFilter;
		internal ElnoRa.SP_DataGridView dgvProjectFilter;
		internal DevComponents.DotNetBar.TabStrip tsFilter;
		internal DevComponents.DotNetBar.TabItem tiAnyFilter;
		internal DevComponents.DotNetBar.TabItem tiProjectFilter;
		internal DevComponents.DotNetBar.TabItem tiToolingFilter;
		internal DevComponents.DotNetBar.TabItem tiContractFilter;
		internal ElnoRa.SP_DataGridView dgvBundleTracking;
		internal ElnoRa.Data.ButtonLevel btnLevelFilter;
		internal ElnoRa.Data.ButtonLevel btnLevelBundleTracking;
		private DevComponents.DotNetBar.ButtonItem btnLevelTooling;
		private DevComponents.DotNetBar.ButtonItem btnLevelProject;
		internal System.Windows.Forms.BindingSource bsContract;
		internal System.Windows.Forms.BindingSource bsProject;
		internal System.Windows.Forms.BindingSource bsBundleTracking;
		internal ElnoRa.Data.Alridex.Analysis.BundleTrackingFilterSelector BundleTrackingFilterSelector;
		internal DevComponents.DotNetBar.ButtonItem btnRefresh;
		internal DevComponents.DotNetBar.ButtonItem btnShowTree;
		internal ElnoRa.SP_DataGridView dgvItems;
		internal System.Windows.Forms.BindingSource bsBundleTrackingItems;
		internal ElnoRa.Data.SpTabStrip spTabStrip1;
		internal ElnoRa.Data.ButtonLevel btnLevelItems;
		internal System.Windows.Forms.BindingSource bsTooling;
		internal ElnoRa.SP_DataGridView dgvToolingFilter;
		internal ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector projectMgrStateFilterSelector;

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBundleTracking));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.spDockingExtender = new ElnoRa.SpDockingExtender();
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.dgvBundleTracking = new ElnoRa.SP_DataGridView();
            this.bsBundleTracking = new System.Windows.Forms.BindingSource(this.components);
            this.dgvItems = new ElnoRa.SP_DataGridView();
            this.bsBundleTrackingItems = new System.Windows.Forms.BindingSource(this.components);
            this.pnlFilter = new DevComponents.DotNetBar.PanelEx();
            this.dgvContractFilter = new ElnoRa.SP_DataGridView();
            this.bsContract = new System.Windows.Forms.BindingSource(this.components);
            this.dgvProjectFilter = new ElnoRa.SP_DataGridView();
            this.bsProject = new System.Windows.Forms.BindingSource(this.components);
            this.tsFilter = new DevComponents.DotNetBar.TabStrip();
            this.tiAnyFilter = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiProjectFilter = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiToolingFilter = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiContractFilter = new DevComponents.DotNetBar.TabItem(this.components);
            this.spTabStrip1 = new ElnoRa.Data.SpTabStrip();
            this.btnLevelFilter = new ElnoRa.Data.ButtonLevel();
            this.btnLevelBundleTracking = new ElnoRa.Data.ButtonLevel();
            this.btnLevelItems = new ElnoRa.Data.ButtonLevel();
            this.btnLevelTooling = new DevComponents.DotNetBar.ButtonItem();
            this.btnLevelProject = new DevComponents.DotNetBar.ButtonItem();
            this.btnShowTree = new DevComponents.DotNetBar.ButtonItem();
            this.ilDock = new System.Windows.Forms.ImageList(this.components);
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.BundleTrackingFilterSelector = new ElnoRa.Data.Alridex.Analysis.BundleTrackingFilterSelector();
            this.projectMgrStateFilterSelector = new ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelector();
            this.bsTooling = new System.Windows.Forms.BindingSource(this.components);
            this.dgvToolingFilter = new ElnoRa.SP_DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBundleTracking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBundleTracking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBundleTrackingItems)).BeginInit();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContractFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProjectFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTooling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvToolingFilter)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(1125, 41);
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(1125, 30);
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
            this.pnlPrincipal.Controls.Add(this.pnlMain);
            this.pnlPrincipal.Size = new System.Drawing.Size(1125, 617);
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "FormBundleTracking";
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).StateButton = null;
            // 
            // pnlPrincipal
            // 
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
            // ecCle1
            // 
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).StateButton = null;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(1125, 0);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 688);
            this.dockSiteBottom.Size = new System.Drawing.Size(1125, 0);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 688);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(1125, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 688);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // barManager
            // 
            this.barManager.Images = this.ilDock;
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 688);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(1125, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 688);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(1125, 0);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 688);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1125, 0);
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
            this.spDockingExtender.FormDockingMode = ElnoRa.DockingMode.AutoDockingWithoutPersistency;
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.pnlMain.Controls.Add(this.dgvBundleTracking);
            this.pnlMain.Controls.Add(this.dgvItems);
            this.pnlMain.Controls.Add(this.pnlFilter);
            this.pnlMain.Controls.Add(this.spTabStrip1);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Location = new System.Drawing.Point(144, 83);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(948, 352);
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).DockSite = System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).StateButton = null;
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 26;
            // 
            // dgvBundleTracking
            // 
            this.dgvBundleTracking.AllowExpandButtons = false;
            this.dgvBundleTracking.AllowUserToAddRows = false;
            this.dgvBundleTracking.AllowUserToChangeEditGrid = true;
            this.dgvBundleTracking.AllowUserToDeleteRows = true;
            this.dgvBundleTracking.AllowUserToResizeColumns = true;
            this.dgvBundleTracking.AllowUserToResizeRows = false;
            this.dgvBundleTracking.AutoGenerateColumns = false;
            this.dgvBundleTracking.BackgroundColor = System.Drawing.Color.White;
            this.dgvBundleTracking.CanEditGrid = false;
            this.dgvBundleTracking.CanShowToolBar = true;
            this.dgvBundleTracking.ColumnHeaderVisible = true;
            this.dgvBundleTracking.DataMember = "";
            this.dgvBundleTracking.DataSource = this.bsBundleTracking;
            this.dgvBundleTracking.ForcedFirstColumn = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBundleTracking.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvBundleTracking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBundleTracking.EditGrid = false;
            this.dgvBundleTracking.EnableButtonNewInBar = true;
            this.dgvBundleTracking.EnableButtonSupprInBar = true;
            this.dgvBundleTracking.EnableWaitAnim = false;
            this.dgvBundleTracking.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvBundleTracking.Location = new System.Drawing.Point(0, 33);
            this.dgvBundleTracking.Margin = new System.Windows.Forms.Padding(4);
            this.dgvBundleTracking.MultiSelect = true;
            this.dgvBundleTracking.Name = "dgvBundleTracking";
            this.dgvBundleTracking.RowHeadersVisible = true;
            this.dgvBundleTracking.SaveConfig = true;
            this.dgvBundleTracking.ShowColumnContextMenu = true;
            this.dgvBundleTracking.ShowToolBar = false;
            this.dgvBundleTracking.Size = new System.Drawing.Size(948, 319);
            this.dgvBundleTracking.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvBundleTracking).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvBundleTracking).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvBundleTracking).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvBundleTracking).StateButton = null;
            this.dgvBundleTracking.SupportFiltering = false;
            this.dgvBundleTracking.TabIndex = 3;
            this.dgvBundleTracking.VirtualMode = false;
            // 
            // bsBundleTracking
            // 
            this.bsBundleTracking.DataSource = typeof(NormeLin.Plm.Analysis.BundleTracking.BundleTracking_Table);
            // 
            // dgvItems
            // 
            this.dgvItems.AllowExpandButtons = true;
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToChangeEditGrid = true;
            this.dgvItems.AllowUserToDeleteRows = true;
            this.dgvItems.AllowUserToResizeColumns = true;
            this.dgvItems.AllowUserToResizeRows = false;
            this.dgvItems.AutoGenerateColumns = false;
            this.dgvItems.BackgroundColor = System.Drawing.Color.White;
            this.dgvItems.CanEditGrid = false;
            this.dgvItems.CanShowToolBar = true;
            this.dgvItems.ColumnHeaderVisible = true;
            this.dgvItems.DataMember = "";
            this.dgvItems.DataSource = this.bsBundleTrackingItems;
            this.dgvItems.ForcedFirstColumn = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvItems.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItems.EditGrid = false;
            this.dgvItems.EnableButtonNewInBar = true;
            this.dgvItems.EnableButtonSupprInBar = true;
            this.dgvItems.EnableWaitAnim = false;
            this.dgvItems.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvItems.Location = new System.Drawing.Point(0, 33);
            this.dgvItems.Margin = new System.Windows.Forms.Padding(4);
            this.dgvItems.MultiSelect = true;
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.RowHeadersVisible = true;
            this.dgvItems.SaveConfig = true;
            this.dgvItems.ShowColumnContextMenu = true;
            this.dgvItems.ShowToolBar = false;
            this.dgvItems.Size = new System.Drawing.Size(948, 319);
            this.dgvItems.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvItems).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvItems).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvItems).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvItems).StateButton = null;
            this.dgvItems.SupportFiltering = false;
            this.dgvItems.TabIndex = 4;
            this.dgvItems.VirtualMode = false;
            // 
            // bsBundleTrackingItems
            // 
            this.bsBundleTrackingItems.DataSource = typeof(NormeLin.Plm.Analysis.BundleTracking.BundleTracking_Table);
            // 
            // pnlFilter
            // 
            this.pnlFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.pnlFilter.Controls.Add(this.dgvToolingFilter);
            this.pnlFilter.Controls.Add(this.dgvContractFilter);
            this.pnlFilter.Controls.Add(this.dgvProjectFilter);
            this.pnlFilter.Controls.Add(this.tsFilter);
            this.pnlFilter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilter.Location = new System.Drawing.Point(0, 33);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(948, 319);
            this.spDockingExtender.GetSpDockProperties(this.pnlFilter).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlFilter).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlFilter).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlFilter).StateButton = null;
            this.pnlFilter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFilter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlFilter.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlFilter.Style.GradientAngle = 90;
            this.pnlFilter.TabIndex = 1;
            // 
            // dgvContractFilter
            // 
            this.dgvContractFilter.AllowExpandButtons = false;
            this.dgvContractFilter.AllowUserToAddRows = false;
            this.dgvContractFilter.AllowUserToChangeEditGrid = true;
            this.dgvContractFilter.AllowUserToDeleteRows = false;
            this.dgvContractFilter.AllowUserToResizeColumns = true;
            this.dgvContractFilter.AllowUserToResizeRows = false;
            this.dgvContractFilter.AutoGenerateColumns = false;
            this.dgvContractFilter.BackgroundColor = System.Drawing.Color.White;
            this.dgvContractFilter.CanEditGrid = false;
            this.dgvContractFilter.CanShowToolBar = true;
            this.dgvContractFilter.ColumnHeaderVisible = true;
            this.dgvContractFilter.DataMember = "";
            this.dgvContractFilter.DataSource = this.bsContract;
            this.dgvContractFilter.ForcedFirstColumn = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvContractFilter.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvContractFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvContractFilter.EditGrid = false;
            this.dgvContractFilter.EnableButtonNewInBar = true;
            this.dgvContractFilter.EnableButtonSupprInBar = true;
            this.dgvContractFilter.EnableWaitAnim = false;
            this.dgvContractFilter.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvContractFilter.Location = new System.Drawing.Point(0, 0);
            this.dgvContractFilter.Margin = new System.Windows.Forms.Padding(4);
            this.dgvContractFilter.MultiSelect = true;
            this.dgvContractFilter.Name = "dgvContractFilter";
            this.dgvContractFilter.RowHeadersVisible = true;
            this.dgvContractFilter.SaveConfig = true;
            this.dgvContractFilter.ShowColumnContextMenu = true;
            this.dgvContractFilter.ShowToolBar = false;
            this.dgvContractFilter.Size = new System.Drawing.Size(948, 296);
            this.dgvContractFilter.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvContractFilter).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvContractFilter).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvContractFilter).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvContractFilter).StateButton = null;
            this.dgvContractFilter.SupportFiltering = false;
            this.dgvContractFilter.TabIndex = 2;
            this.dgvContractFilter.VirtualMode = false;
            // 
            // bsContract
            // 
            this.bsContract.DataSource = typeof(NormeLin.Base.Contract.Contract_Table);
            // 
            // dgvProjectFilter
            // 
            this.dgvProjectFilter.AllowExpandButtons = false;
            this.dgvProjectFilter.AllowUserToAddRows = false;
            this.dgvProjectFilter.AllowUserToChangeEditGrid = true;
            this.dgvProjectFilter.AllowUserToDeleteRows = false;
            this.dgvProjectFilter.AllowUserToResizeColumns = true;
            this.dgvProjectFilter.AllowUserToResizeRows = false;
            this.dgvProjectFilter.AutoGenerateColumns = false;
            this.dgvProjectFilter.BackgroundColor = System.Drawing.Color.White;
            this.dgvProjectFilter.CanEditGrid = false;
            this.dgvProjectFilter.CanShowToolBar = true;
            this.dgvProjectFilter.ColumnHeaderVisible = true;
            this.dgvProjectFilter.DataMember = "";
            this.dgvProjectFilter.DataSource = this.bsProject;
            this.dgvProjectFilter.ForcedFirstColumn = true;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProjectFilter.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvProjectFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProjectFilter.EditGrid = false;
            this.dgvProjectFilter.EnableButtonNewInBar = true;
            this.dgvProjectFilter.EnableButtonSupprInBar = true;
            this.dgvProjectFilter.EnableWaitAnim = false;
            this.dgvProjectFilter.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvProjectFilter.Location = new System.Drawing.Point(0, 0);
            this.dgvProjectFilter.Margin = new System.Windows.Forms.Padding(4);
            this.dgvProjectFilter.MultiSelect = true;
            this.dgvProjectFilter.Name = "dgvProjectFilter";
            this.dgvProjectFilter.RowHeadersVisible = true;
            this.dgvProjectFilter.SaveConfig = true;
            this.dgvProjectFilter.ShowColumnContextMenu = true;
            this.dgvProjectFilter.ShowToolBar = false;
            this.dgvProjectFilter.Size = new System.Drawing.Size(948, 296);
            this.dgvProjectFilter.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvProjectFilter).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvProjectFilter).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvProjectFilter).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvProjectFilter).StateButton = null;
            this.dgvProjectFilter.SupportFiltering = false;
            this.dgvProjectFilter.TabIndex = 0;
            this.dgvProjectFilter.VirtualMode = false;
            // 
            // bsProject
            // 
            this.bsProject.DataSource = typeof(NormeLin.Base.Project.Project_Table);
            // 
            // tsFilter
            // 
            this.tsFilter.AutoSelectAttachedControl = true;
            this.tsFilter.CanReorderTabs = false;
            this.tsFilter.CloseButtonVisible = true;
            this.tsFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsFilter.Location = new System.Drawing.Point(0, 296);
            this.tsFilter.Margin = new System.Windows.Forms.Padding(0);
            this.tsFilter.Name = "tsFilter";
            this.tsFilter.SelectedTab = this.tiAnyFilter;
            this.tsFilter.Size = new System.Drawing.Size(948, 23);
            this.spDockingExtender.GetSpDockProperties(this.tsFilter).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsFilter).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsFilter).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsFilter).StateButton = null;
            this.tsFilter.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tsFilter.TabIndex = 0;
            this.tsFilter.Tabs.Add(this.tiAnyFilter);
            this.tsFilter.Tabs.Add(this.tiToolingFilter);
            this.tsFilter.Tabs.Add(this.tiProjectFilter);
            this.tsFilter.Tabs.Add(this.tiContractFilter);
            // 
            // tiAnyFilter
            // 
            this.tiAnyFilter.Name = "tiAnyFilter";
            this.tiAnyFilter.Text = "Any";
            // 
            // tiProjectFilter
            // 
            this.tiProjectFilter.AttachedControl = this.dgvProjectFilter;
            this.tiProjectFilter.Name = "tiProjectFilter";
            this.tiProjectFilter.Text = "Project";
            // 
            // tiToolingFilter
            // 
            this.tiToolingFilter.AttachedControl = this.dgvToolingFilter;
            this.tiToolingFilter.Name = "tiToolingFilter";
            this.tiToolingFilter.Text = "Tooling";
            // 
            // tiContractFilter
            // 
            this.tiContractFilter.AttachedControl = this.dgvContractFilter;
            this.tiContractFilter.Name = "tiContractFilter";
            this.tiContractFilter.Text = "RMD";
            // 
            // spTabStrip1
            // 
            this.spTabStrip1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.spTabStrip1.AutoHideAnimationTime = 800;
            this.spTabStrip1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.spTabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.spTabStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.spTabStrip1.IsMaximized = false;
            this.spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnLevelFilter,
            this.btnLevelBundleTracking,
            this.btnLevelItems,
            this.btnLevelTooling,
            this.btnLevelProject});
            this.spTabStrip1.Location = new System.Drawing.Point(0, 0);
            this.spTabStrip1.Margin = new System.Windows.Forms.Padding(0);
            this.spTabStrip1.Name = "spTabStrip1";
            this.spTabStrip1.RoundCorners = false;
            this.spTabStrip1.SelectedTab = this.btnLevelBundleTracking;
            this.spTabStrip1.Size = new System.Drawing.Size(948, 33);
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).StateButton = null;
            this.spTabStrip1.Stretch = true;
            this.spTabStrip1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.spTabStrip1.TabIndex = 0;
            this.spTabStrip1.TabStop = false;
            this.spTabStrip1.Text = "spTabStrip1";
            // 
            // btnLevelFilter
            // 
            this.btnLevelFilter.AttachedControl = this.pnlFilter;
            this.btnLevelFilter.BeginGroup = true;
            this.btnLevelFilter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelFilter.LevelText = "Any";
            this.btnLevelFilter.Name = "btnLevelFilter";
            this.btnLevelFilter.SelectedElement = "";
            this.btnLevelFilter.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnLevelFilter.SelectedGUID = "";
            this.btnLevelFilter.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF1);
            this.btnLevelFilter.Stretch = true;
            // 
            // btnLevelBundleTracking
            // 
            this.btnLevelBundleTracking.AttachedControl = this.dgvBundleTracking;
            this.btnLevelBundleTracking.BeginGroup = true;
            this.btnLevelBundleTracking.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelBundleTracking.Checked = true;
            this.btnLevelBundleTracking.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsBundleTracking, "IsVisible", true));
            this.btnLevelBundleTracking.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelBundleTracking.Icon")));
            this.btnLevelBundleTracking.LevelText = "Bundle tracking";
            this.btnLevelBundleTracking.Name = "btnLevelBundleTracking";
            this.btnLevelBundleTracking.SelectedElement = "";
            this.btnLevelBundleTracking.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnLevelBundleTracking.SelectedGUID = "";
            this.btnLevelBundleTracking.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            this.btnLevelBundleTracking.Stretch = true;
            // 
            // btnLevelItems
            // 
            this.btnLevelItems.AttachedControl = this.dgvItems;
            this.btnLevelItems.BeginGroup = true;
            this.btnLevelItems.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelItems.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelItems.Icon")));
            this.btnLevelItems.LevelText = "Items";
            this.btnLevelItems.Name = "btnLevelItems";
            this.btnLevelItems.SelectedElement = "";
            this.btnLevelItems.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnLevelItems.SelectedGUID = "";
            this.btnLevelItems.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF3);
            this.btnLevelItems.Stretch = true;
            // 
            // btnLevelTooling
            // 
            this.btnLevelTooling.BeginGroup = true;
            this.btnLevelTooling.Image = global::Jalvavel.Forms.Plm.Properties.Resources.ProjectGroup_16x16;
            this.btnLevelTooling.Name = "btnLevelTooling";
            this.btnLevelTooling.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left));
            this.btnLevelTooling.Tag = "LblControl";
            this.btnLevelTooling.Text = "Project";
            this.btnLevelTooling.Tooltip = "Project";
            // 
            // btnLevelProject
            // 
            this.btnLevelProject.Image = global::Jalvavel.Forms.Plm.Properties.Resources.tool2;
            this.btnLevelProject.Name = "btnLevelProject";
            this.btnLevelProject.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right));
            this.btnLevelProject.Tag = "LblControl";
            this.btnLevelProject.Text = "Tooling";
            this.btnLevelProject.Tooltip = "Tooling";
            // 
            // btnShowTree
            // 
            this.btnShowTree.BeginGroup = true;
            this.btnShowTree.Category = "Filter";
            this.btnShowTree.Checked = true;
            this.btnShowTree.GlobalItem = false;
            this.btnShowTree.Icon = global::Jalvavel.Forms.Plm.Properties.Resources.Valider1616;
            this.btnShowTree.Name = "btnShowTree";
            this.btnShowTree.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F8);
            this.btnShowTree.Text = "Show tree";
            this.btnShowTree.Tooltip = "Show tree";
            // 
            // ilDock
            // 
            this.ilDock.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilDock.ImageStream")));
            this.ilDock.TransparentColor = System.Drawing.Color.Transparent;
            this.ilDock.Images.SetKeyName(0, "ApparenceAspectMask.bmp");
            this.ilDock.Images.SetKeyName(1, "ApparenceLockUnlock.bmp");
            this.ilDock.Images.SetKeyName(2, "ApparenceTransparent.bmp");
            this.ilDock.Images.SetKeyName(3, "DispatchAll.bmp");
            this.ilDock.Images.SetKeyName(4, "DispatchConfig.bmp");
            this.ilDock.Images.SetKeyName(5, "Feed_icon_alert[1].gif");
            // 
            // btnRefresh
            // 
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Category = "Refresh";
            this.btnRefresh.GlobalItem = false;
            this.btnRefresh.Icon = global::Jalvavel.Forms.Plm.Properties.Resources.Actualiser;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Tooltip = "Refresh";
            // 
            // BundleTrackingFilterSelector
            // 
            this.BundleTrackingFilterSelector.GlobalItem = false;
            this.BundleTrackingFilterSelector.Name = "BundleTrackingFilterSelector";
            this.BundleTrackingFilterSelector.Value = ElnoRa.Data.Alridex.Analysis.BundleTrackingFilter.None;
            // 
            // projectMgrStateFilterSelector
            // 
            this.projectMgrStateFilterSelector.GlobalItem = false;
            this.projectMgrStateFilterSelector.Name = "projectMgrStateFilterSelector";
            this.projectMgrStateFilterSelector.Value = ValvoNia.Base.Enums.DrawingStatus.AllStatus; 
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnShowTree,
            this.BundleTrackingFilterSelector,
            this.projectMgrStateFilterSelector,
            this.btnRefresh});
            // 
            // bsTooling
            // 
            this.bsTooling.DataSource = typeof(NormeLin.Base.Tooling.Tooling_Table);
            // 
            // dgvToolingFilter
            // 
            this.dgvToolingFilter.AllowExpandButtons = false;
            this.dgvToolingFilter.AllowUserToAddRows = false;
            this.dgvToolingFilter.AllowUserToChangeEditGrid = true;
            this.dgvToolingFilter.AllowUserToDeleteRows = false;
            this.dgvToolingFilter.AllowUserToResizeColumns = true;
            this.dgvToolingFilter.AllowUserToResizeRows = false;
            this.dgvToolingFilter.AutoGenerateColumns = false;
            this.dgvToolingFilter.BackgroundColor = System.Drawing.Color.White;
            this.dgvToolingFilter.CanEditGrid = false;
            this.dgvToolingFilter.CanShowToolBar = true;
            this.dgvToolingFilter.ColumnHeaderVisible = true;
            this.dgvToolingFilter.DataMember = "";
            this.dgvToolingFilter.DataSource = this.bsTooling;
            this.dgvToolingFilter.ForcedFirstColumn = true;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvToolingFilter.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgvToolingFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvToolingFilter.EditGrid = false;
            this.dgvToolingFilter.EnableButtonNewInBar = true;
            this.dgvToolingFilter.EnableButtonSupprInBar = true;
            this.dgvToolingFilter.EnableWaitAnim = false;
            this.dgvToolingFilter.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvToolingFilter.Location = new System.Drawing.Point(0, 0);
            this.dgvToolingFilter.Margin = new System.Windows.Forms.Padding(4);
            this.dgvToolingFilter.MultiSelect = true;
            this.dgvToolingFilter.Name = "dgvToolingFilter";
            this.dgvToolingFilter.RowHeadersVisible = true;
            this.dgvToolingFilter.SaveConfig = true;
            this.dgvToolingFilter.ShowColumnContextMenu = true;
            this.dgvToolingFilter.ShowToolBar = false;
            this.dgvToolingFilter.Size = new System.Drawing.Size(948, 296);
            this.dgvToolingFilter.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvToolingFilter).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvToolingFilter).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvToolingFilter).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvToolingFilter).StateButton = null;
            this.dgvToolingFilter.SupportFiltering = false;
            this.dgvToolingFilter.TabIndex = 3;
            this.dgvToolingFilter.VirtualMode = false;
            // 
            // FormBundleTracking
            // 
            this.ActiveKey2 = false;
            this.DockingExtender = this.spDockingExtender;
            this.HelpId = 223;
            this.Icon = global::Jalvavel.Forms.Plm.Properties.Resources.BI;
            this.LabelKey1 = "FormBundleTracking";
            this.Name = "FormBundleTracking";
            this.Size = new System.Drawing.Size(1125, 688);
            this.spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Bundle tracking";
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
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBundleTracking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBundleTracking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBundleTrackingItems)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvContractFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProjectFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTooling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvToolingFilter)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
