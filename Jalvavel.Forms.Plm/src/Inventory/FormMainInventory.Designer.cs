namespace Jalvavel.Forms.Plm.Inventory
{
    using ElnoRa;
    using ElnoRa.Data;
    using ElnoRa.Data.Alridex.Inventory;
    using Jalvavel.Forms.Plm.Ship;

    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormMainInventory : Jalvavel.Forms.Data.FormStandard
    {
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.PanelEx pnlMain;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private ElnoRa.Data.SpTabStrip spTabStrip1;
        internal SP_DataGridView dgvInventory;
        internal SP_DataGridView dgvInput;
        internal DevComponents.DotNetBar.TabStrip tsComposition;
        internal DevComponents.DotNetBar.TabItem tiPlace;
        internal DevComponents.DotNetBar.TabItem tiFamily;
        internal DevComponents.DotNetBar.TabItem tiProduct;
        internal DevComponents.DotNetBar.ButtonItem btnLevelDown;
        internal DevComponents.DotNetBar.ButtonItem btnLevelUp;
        internal SpDockingExtender spDockingExtender;
        internal ElnoRa.Data.ButtonLevel btnLevelInventory;
        internal ElnoRa.Data.ButtonLevel btnLevelComposition;
        internal ElnoRa.Data.ButtonLevel btnLevelInput;
        internal SourceDest sdProduct;
        internal SourceDest sdFamily;
        internal SourceDest sdLocation;

        internal DevComponents.DotNetBar.PanelEx pnlTree;
        internal DbTvShipExplorer shipExplorer;
        internal DevComponents.DotNetBar.ButtonItem btnShowTree;
        internal InventoryViewSelector inventoryViewSelector;
        private DevComponents.DotNetBar.ButtonItem btnShowContainers;
        private DevComponents.DotNetBar.ButtonItem btnShowInventoryDetails;
        private DevComponents.DotNetBar.ButtonItem btnShowInputDetails;
        internal System.ComponentModel.BackgroundWorker bgwStateString;
        internal System.ComponentModel.BackgroundWorker bgwTreeSelection;

        public FormMainInventory()
        {
            this.InitializeComponent();
        }

        private void tsBtnTools_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary> Clean up any resources being used. </summary>
        /// <param name="disposing"> true if managed resources should be disposed; 
        /// otherwise, false. </param>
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

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMainInventory));
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.dgvInventory = new ElnoRa.SP_DataGridView();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.sdProduct = new ElnoRa.Data.SourceDest();
            this.sdFamily = new ElnoRa.Data.SourceDest();
            this.sdLocation = new ElnoRa.Data.SourceDest();
            this.tsComposition = new DevComponents.DotNetBar.TabStrip();
            this.tiPlace = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiFamily = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiProduct = new DevComponents.DotNetBar.TabItem(this.components);
            this.dgvInput = new ElnoRa.SP_DataGridView();
            this.spTabStrip1 = new ElnoRa.Data.SpTabStrip();
            this.btnLevelInventory = new ElnoRa.Data.ButtonLevel();
            this.btnLevelComposition = new ElnoRa.Data.ButtonLevel();
            this.btnLevelInput = new ElnoRa.Data.ButtonLevel();
            this.btnLevelDown = new DevComponents.DotNetBar.ButtonItem();
            this.btnLevelUp = new DevComponents.DotNetBar.ButtonItem();
            this.bgwStateString = new System.ComponentModel.BackgroundWorker();
            this.bgwTreeSelection = new System.ComponentModel.BackgroundWorker();
            this.spDockingExtender = new ElnoRa.SpDockingExtender();
            this.pnlTree = new DevComponents.DotNetBar.PanelEx();
            this.shipExplorer = new Jalvavel.Forms.Plm.Ship.DbTvShipExplorer();
            this.btnShowTree = new DevComponents.DotNetBar.ButtonItem();
            this.inventoryViewSelector = new ElnoRa.Data.Alridex.Inventory.InventoryViewSelector();
            this.btnShowContainers = new DevComponents.DotNetBar.ButtonItem();
            this.btnShowInventoryDetails = new DevComponents.DotNetBar.ButtonItem();
            this.btnShowInputDetails = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventory)).BeginInit();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).BeginInit();
            this.pnlTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(916, 41);
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(916, 30);
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlTree);
            this.pnlPrincipal.Controls.Add(this.pnlMain);
            this.pnlPrincipal.Size = new System.Drawing.Size(916, 576);
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnShowTree,
            this.inventoryViewSelector,
            this.btnShowContainers,
            this.btnShowInventoryDetails,
            this.btnShowInputDetails});
            this.tsBtnTools.Click += new System.EventHandler(this.tsBtnTools_Click);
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
            this.dockSiteTop.Size = new System.Drawing.Size(916, 0);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 647);
            this.dockSiteBottom.Size = new System.Drawing.Size(916, 0);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 647);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(916, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 647);
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 647);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(916, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 647);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(916, 0);
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 647);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(916, 0);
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
            this.ecCle0.Table = "wipincomplement";
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlMain.Controls.Add(this.dgvInventory);
            this.pnlMain.Controls.Add(this.panelEx3);
            this.pnlMain.Controls.Add(this.dgvInput);
            this.pnlMain.Controls.Add(this.spTabStrip1);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Location = new System.Drawing.Point(157, 6);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(735, 370);
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).DockSite = System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlMain).StateButton = null;
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 2;
            // 
            // dgvInventory
            // 
            this.dgvInventory.AllowExpandButtons = false;
            this.dgvInventory.AllowUserToAddRows = false;
            this.dgvInventory.AllowUserToChangeEditGrid = true;
            this.dgvInventory.AllowUserToDeleteRows = false;
            this.dgvInventory.AllowUserToResizeColumns = true;
            this.dgvInventory.AllowUserToResizeRows = false;
            this.dgvInventory.AutoGenerateColumns = false;
            this.dgvInventory.BackgroundColor = System.Drawing.Color.White;
            this.dgvInventory.CanEditGrid = false;
            this.dgvInventory.CanShowToolBar = true;
            this.dgvInventory.ColumnHeaderVisible = true;
            this.dgvInventory.DataMember = "";
            this.dgvInventory.DataSource = null;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInventory.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInventory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvInventory.EditGrid = false;
            this.dgvInventory.EnableButtonNewInBar = true;
            this.dgvInventory.EnableButtonSupprInBar = true;
            this.dgvInventory.EnableWaitAnim = false;
            this.dgvInventory.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvInventory.Location = new System.Drawing.Point(0, 33);
            this.dgvInventory.Margin = new System.Windows.Forms.Padding(4);
            this.dgvInventory.MultiSelect = true;
            this.dgvInventory.Name = "dgvInventory";
            this.dgvInventory.RowHeadersVisible = true;
            this.dgvInventory.SaveConfig = true;
            this.dgvInventory.ShowColumnContextMenu = true;
            this.dgvInventory.ShowToolBar = false;
            this.dgvInventory.Size = new System.Drawing.Size(735, 337);
            this.dgvInventory.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvInventory).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvInventory).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvInventory).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvInventory).StateButton = null;
            this.dgvInventory.SupportFiltering = false;
            this.dgvInventory.TabIndex = 5;
            this.dgvInventory.VirtualMode = false;
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelEx3.Controls.Add(this.sdProduct);
            this.panelEx3.Controls.Add(this.sdFamily);
            this.panelEx3.Controls.Add(this.sdLocation);
            this.panelEx3.Controls.Add(this.tsComposition);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 33);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(735, 337);
            this.spDockingExtender.GetSpDockProperties(this.panelEx3).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.panelEx3).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.panelEx3).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.panelEx3).StateButton = null;
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 0;
            // 
            // sdProduct
            // 
            this.sdProduct.BackColor = System.Drawing.Color.Transparent;
            this.sdProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sdProduct.Location = new System.Drawing.Point(0, 0);
            this.sdProduct.Margin = new System.Windows.Forms.Padding(0);
            this.sdProduct.MinimumSize = new System.Drawing.Size(150, 300);
            this.sdProduct.Name = "sdProduct";
            this.sdProduct.Size = new System.Drawing.Size(735, 314);
            this.spDockingExtender.GetSpDockProperties(this.sdProduct).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.sdProduct).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.sdProduct).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.sdProduct).StateButton = null;
            this.sdProduct.TabIndex = 3;
            // 
            // sdFamily
            // 
            this.sdFamily.BackColor = System.Drawing.Color.Transparent;
            this.sdFamily.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sdFamily.Location = new System.Drawing.Point(0, 0);
            this.sdFamily.Margin = new System.Windows.Forms.Padding(0);
            this.sdFamily.MinimumSize = new System.Drawing.Size(150, 300);
            this.sdFamily.Name = "sdFamily";
            this.sdFamily.Size = new System.Drawing.Size(735, 314);
            this.spDockingExtender.GetSpDockProperties(this.sdFamily).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.sdFamily).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.sdFamily).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.sdFamily).StateButton = null;
            this.sdFamily.TabIndex = 2;
            // 
            // sdLocation
            // 
            this.sdLocation.BackColor = System.Drawing.Color.Transparent;
            this.sdLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sdLocation.Location = new System.Drawing.Point(0, 0);
            this.sdLocation.Margin = new System.Windows.Forms.Padding(0);
            this.sdLocation.MinimumSize = new System.Drawing.Size(150, 300);
            this.sdLocation.Name = "sdLocation";
            this.sdLocation.Size = new System.Drawing.Size(735, 314);
            this.spDockingExtender.GetSpDockProperties(this.sdLocation).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.sdLocation).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.sdLocation).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.sdLocation).StateButton = null;
            this.sdLocation.TabIndex = 1;
            // 
            // tsComposition
            // 
            this.tsComposition.AutoSelectAttachedControl = true;
            this.tsComposition.CanReorderTabs = false;
            this.tsComposition.CloseButtonVisible = true;
            this.tsComposition.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsComposition.Location = new System.Drawing.Point(0, 314);
            this.tsComposition.Name = "tsComposition";
            this.tsComposition.SelectedTab = this.tiPlace;
            this.tsComposition.Size = new System.Drawing.Size(735, 23);
            this.spDockingExtender.GetSpDockProperties(this.tsComposition).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsComposition).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsComposition).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsComposition).StateButton = null;
            this.tsComposition.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tsComposition.TabIndex = 0;
            this.tsComposition.Tabs.Add(this.tiPlace);
            this.tsComposition.Tabs.Add(this.tiFamily);
            this.tsComposition.Tabs.Add(this.tiProduct);
            // 
            // tiPlace
            // 
            this.tiPlace.AttachedControl = this.sdLocation;
            this.tiPlace.Name = "tiPlace";
            this.tiPlace.Text = "Entrepôts";
            // 
            // tiFamily
            // 
            this.tiFamily.AttachedControl = this.sdFamily;
            this.tiFamily.Name = "tiFamily";
            this.tiFamily.Text = "Familles";
            // 
            // tiProduct
            // 
            this.tiProduct.AttachedControl = this.sdProduct;
            this.tiProduct.Name = "tiProduct";
            this.tiProduct.Text = "Produits";
            // 
            // dgvInput
            // 
            this.dgvInput.AllowExpandButtons = false;
            this.dgvInput.AllowUserToAddRows = false;
            this.dgvInput.AllowUserToChangeEditGrid = true;
            this.dgvInput.AllowUserToDeleteRows = false;
            this.dgvInput.AllowUserToResizeColumns = true;
            this.dgvInput.AllowUserToResizeRows = false;
            this.dgvInput.AutoGenerateColumns = false;
            this.dgvInput.BackgroundColor = System.Drawing.Color.White;
            this.dgvInput.CanEditGrid = false;
            this.dgvInput.CanShowToolBar = true;
            this.dgvInput.ColumnHeaderVisible = true;
            this.dgvInput.DataMember = "";
            this.dgvInput.DataSource = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInput.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvInput.EditGrid = false;
            this.dgvInput.EnableButtonNewInBar = true;
            this.dgvInput.EnableButtonSupprInBar = true;
            this.dgvInput.EnableWaitAnim = false;
            this.dgvInput.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvInput.Location = new System.Drawing.Point(0, 33);
            this.dgvInput.Margin = new System.Windows.Forms.Padding(4);
            this.dgvInput.MultiSelect = true;
            this.dgvInput.Name = "dgvInput";
            this.dgvInput.RowHeadersVisible = true;
            this.dgvInput.SaveConfig = true;
            this.dgvInput.ShowColumnContextMenu = true;
            this.dgvInput.ShowToolBar = false;
            this.dgvInput.Size = new System.Drawing.Size(735, 337);
            this.dgvInput.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvInput).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvInput).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvInput).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvInput).StateButton = null;
            this.dgvInput.SupportFiltering = false;
            this.dgvInput.TabIndex = 4;
            this.dgvInput.VirtualMode = false;
            // 
            // spTabStrip1
            // 
            this.spTabStrip1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.spTabStrip1.AutoHideAnimationTime = 800;
            this.spTabStrip1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.spTabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.spTabStrip1.Font = new System.Drawing.Font("Calibri", 9F);
            this.spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnLevelInventory,
            this.btnLevelComposition,
            this.btnLevelInput,
            this.btnLevelDown,
            this.btnLevelUp});
            this.spTabStrip1.Location = new System.Drawing.Point(0, 0);
            this.spTabStrip1.Name = "spTabStrip1";
            this.spTabStrip1.RoundCorners = false;
            this.spTabStrip1.SelectedTab = this.btnLevelInventory;
            this.spTabStrip1.Size = new System.Drawing.Size(735, 33);
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.spTabStrip1).StateButton = null;
            this.spTabStrip1.Stretch = true;
            this.spTabStrip1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.spTabStrip1.TabIndex = 1;
            this.spTabStrip1.TabStop = false;
            this.spTabStrip1.Text = "spTabStrip1";
            // 
            // btnLevelInventory
            // 
            this.btnLevelInventory.AttachedControl = this.dgvInventory;
            this.btnLevelInventory.BeginGroup = true;
            this.btnLevelInventory.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelInventory.Checked = true;
            this.btnLevelInventory.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelInventory.Icon")));
            this.btnLevelInventory.LevelText = "Réceptions";
            this.btnLevelInventory.Name = "btnLevelInventory";
            this.btnLevelInventory.SelectedElement = "";
            this.btnLevelInventory.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnLevelInventory.SelectedGUID = "";
            this.btnLevelInventory.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF2);
            this.btnLevelInventory.Stretch = true;
            this.btnLevelInventory.Tag = "supr";
            // 
            // btnLevelComposition
            // 
            this.btnLevelComposition.AttachedControl = this.panelEx3;
            this.btnLevelComposition.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelComposition.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelComposition.Icon")));
            this.btnLevelComposition.LevelText = "Détail de la réception sélectionnée";
            this.btnLevelComposition.Name = "btnLevelComposition";
            this.btnLevelComposition.SelectedElement = "";
            this.btnLevelComposition.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnLevelComposition.SelectedGUID = "";
            this.btnLevelComposition.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF3);
            this.btnLevelComposition.Stretch = true;
            this.btnLevelComposition.Tag = "supr";
            // 
            // btnLevelInput
            // 
            this.btnLevelInput.AttachedControl = this.dgvInput;
            this.btnLevelInput.BeginGroup = true;
            this.btnLevelInput.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLevelInput.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLevelInput.Icon")));
            this.btnLevelInput.LevelText = "Détail des articles reçus";
            this.btnLevelInput.Name = "btnLevelInput";
            this.btnLevelInput.SelectedElement = "";
            this.btnLevelInput.SelectedElementColor = System.Drawing.Color.Blue;
            this.btnLevelInput.SelectedGUID = "";
            this.btnLevelInput.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF4);
            this.btnLevelInput.Stretch = true;
            this.btnLevelInput.Tag = "supr";
            // 
            // btnLevelDown
            // 
            this.btnLevelDown.BeginGroup = true;
            this.btnLevelDown.Image = ((System.Drawing.Image)(resources.GetObject("btnLevelDown.Image")));
            this.btnLevelDown.Name = "btnLevelDown";
            this.btnLevelDown.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left));
            this.btnLevelDown.Tag = "supr";
            this.btnLevelDown.Text = "Descendre d\'un niveau les regroupements de résultats";
            this.btnLevelDown.Tooltip = "Descendre d\'un niveau les regroupements de résultats";
            // 
            // btnLevelUp
            // 
            this.btnLevelUp.Image = ((System.Drawing.Image)(resources.GetObject("btnLevelUp.Image")));
            this.btnLevelUp.Name = "btnLevelUp";
            this.btnLevelUp.Shortcuts.Add((DevComponents.DotNetBar.eShortcut)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right));
            this.btnLevelUp.Tag = "supr";
            this.btnLevelUp.Text = "Monter d\'un niveau les regroupements de résultats";
            this.btnLevelUp.Tooltip = "Monter d\'un niveau les regroupements de résultats";
            // 
            // bgwStateString
            // 
            this.bgwStateString.WorkerSupportsCancellation = true;
            // 
            // bgwTreeSelection
            // 
            this.bgwTreeSelection.WorkerSupportsCancellation = true;
            // 
            // spDockingExtender
            // 
            this.spDockingExtender.FormDockingMode = ElnoRa.DockingMode.UsingMargins;
            // 
            // pnlTree
            // 
            this.pnlTree.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTree.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.pnlTree.Controls.Add(this.shipExplorer);
            this.pnlTree.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTree.Location = new System.Drawing.Point(9, 45);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(145, 191);
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).DockSite = System.Windows.Forms.DockStyle.Left;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).ImageIndex = 3;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).ShareMode = ElnoRa.AutoDocShareMode.Shared;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).StateButton = this.btnShowTree;
            this.spDockingExtender.GetSpDockProperties(this.pnlTree).Title = "Livraison en cours";
            this.pnlTree.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTree.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlTree.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlTree.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTree.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlTree.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.pnlTree.Style.GradientAngle = 90;
            this.pnlTree.TabIndex = 6;
            this.pnlTree.Text = "Livraison en cours";
            // 
            // shipExplorer
            // 
            this.shipExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shipExplorer.Location = new System.Drawing.Point(0, 0);
            this.shipExplorer.Name = "shipExplorer";
            this.shipExplorer.ShowCarriageNodes = false;
            this.shipExplorer.Size = new System.Drawing.Size(145, 191);
            this.spDockingExtender.GetSpDockProperties(this.shipExplorer).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.shipExplorer).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.shipExplorer).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.shipExplorer).StateButton = null;
            this.shipExplorer.TabIndex = 0;
            // 
            // btnShowTree
            // 
            this.btnShowTree.BeginGroup = true;
            this.btnShowTree.Category = "View";
            this.btnShowTree.Checked = true;
            this.btnShowTree.GlobalItem = false;
            this.btnShowTree.Icon = ((System.Drawing.Icon)(resources.GetObject("btnShowTree.Icon")));
            this.btnShowTree.Name = "btnShowTree";
            this.btnShowTree.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F8);
            this.btnShowTree.Text = "Livraison en cours";
            this.btnShowTree.Tooltip = "Livraison en cours";
            // 
            // inventoryViewSelector
            // 
            this.inventoryViewSelector.GlobalItem = false;
            this.inventoryViewSelector.Name = "inventoryViewSelector";
            this.inventoryViewSelector.Value = ElnoRa.Data.Alridex.Inventory.InventoryView.Any;
            // 
            // btnShowContainers
            // 
            this.btnShowContainers.BeginGroup = true;
            this.btnShowContainers.Category = "View";
            this.btnShowContainers.GlobalItem = false;
            this.btnShowContainers.Icon = ((System.Drawing.Icon)(resources.GetObject("btnShowContainers.Icon")));
            this.btnShowContainers.Name = "btnShowContainers";
            this.btnShowContainers.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.btnShowContainers.Text = "Afficher les conditionnements";
            this.btnShowContainers.Tooltip = "Afficher les conditionnements";
            // 
            // btnShowInventoryDetails
            // 
            this.btnShowInventoryDetails.BeginGroup = true;
            this.btnShowInventoryDetails.Category = "View";
            this.btnShowInventoryDetails.GlobalItem = false;
            this.btnShowInventoryDetails.Icon = ((System.Drawing.Icon)(resources.GetObject("btnShowInventoryDetails.Icon")));
            this.btnShowInventoryDetails.Name = "btnShowInventoryDetails";
            this.btnShowInventoryDetails.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
            this.btnShowInventoryDetails.Text = "Afficher les détails de réception sélectionnée";
            this.btnShowInventoryDetails.Tooltip = "Afficher les détails de réception sélectionnée";
            // 
            // btnShowInputDetails
            // 
            this.btnShowInputDetails.Category = "View";
            this.btnShowInputDetails.GlobalItem = false;
            this.btnShowInputDetails.Icon = ((System.Drawing.Icon)(resources.GetObject("btnShowInputDetails.Icon")));
            this.btnShowInputDetails.Name = "btnShowInputDetails";
            this.btnShowInputDetails.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlE);
            this.btnShowInputDetails.Text = "Afficher les détails des articles reçus";
            this.btnShowInputDetails.Tooltip = "Afficher les détails des articles reçus";
            // 
            // FormMainInventory
            // 
            this.ActiveKey2 = false;
            this.DockingExtender = this.spDockingExtender;
            this.Name = "FormMainInventory";
            this.Size = new System.Drawing.Size(916, 647);
            this.spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Réceptions";
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInventory)).EndInit();
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spTabStrip1)).EndInit();
            this.pnlTree.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
