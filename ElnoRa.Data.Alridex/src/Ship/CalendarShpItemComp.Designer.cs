using System.Windows.Forms;
namespace ElnoRa.Data.Alridex.Ship
{
    partial class CalendarShpItemComp
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainerMain;
        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Code généré par le Concepteur de composants
        private DevComponents.DotNetBar.TabControlPanel tabItemPanelLayoutCarriage;
        internal ElnoRa.SP_DataGridView dgvCarriage;
        internal DevComponents.DotNetBar.TabItem tiCarriage;
        private DevComponents.DotNetBar.TabControlPanel tabItemPanelLayoutPackage;
        internal ElnoRa.SP_DataGridView dgvPackage;
        internal DevComponents.DotNetBar.TabItem tiPackage;
        private DevComponents.DotNetBar.TabControlPanel tabItemPanelLayoutShipment;
        internal ElnoRa.SP_DataGridView dgvShipment;
        internal DevComponents.DotNetBar.TabControl tabControl1;
        internal DevComponents.DotNetBar.TabItem tiShipment;
        internal ElnoRa.SP_DataGridView dgvComposition;
        internal System.Windows.Forms.BindingSource bsCarriageTable;
        internal System.Windows.Forms.BindingSource bsShipmentTable;
        internal System.Windows.Forms.BindingSource bsPackageTable;
        internal DevComponents.DotNetBar.ContextMenuBar cmbItems;
        internal DevComponents.DotNetBar.ButtonItem biDgvItems;
        internal DevComponents.DotNetBar.ButtonItem biEditRow;
        internal DevComponents.DotNetBar.ButtonItem biCompositionRow;

        //Required by the Windows Form Designer
        //Do Not remove
        //You can modify it using the Windows Form Designer.  
        //Do not modify it using the code editor.
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabItemPanelLayoutCarriage = new DevComponents.DotNetBar.TabControlPanel();
            this.dgvCarriage = new ElnoRa.SP_DataGridView();
            this.bsCarriageTable = new System.Windows.Forms.BindingSource(this.components);
            this.cmbItems = new DevComponents.DotNetBar.ContextMenuBar();
            this.biDgvItems = new DevComponents.DotNetBar.ButtonItem();
            this.biEditRow = new DevComponents.DotNetBar.ButtonItem();
            this.biCompositionRow = new DevComponents.DotNetBar.ButtonItem();
            this.dgvShipment = new ElnoRa.SP_DataGridView();
            this.bsShipmentTable = new System.Windows.Forms.BindingSource(this.components);
            this.tiCarriage = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItemPanelLayoutPackage = new DevComponents.DotNetBar.TabControlPanel();
            this.dgvPackage = new ElnoRa.SP_DataGridView();
            this.bsPackageTable = new System.Windows.Forms.BindingSource(this.components);
            this.tiPackage = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItemPanelLayoutShipment = new DevComponents.DotNetBar.TabControlPanel();
            this.tiShipment = new DevComponents.DotNetBar.TabItem(this.components);
            this.dgvComposition = new ElnoRa.SP_DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabItemPanelLayoutCarriage.SuspendLayout();
            this.tabItemPanelLayoutPackage.SuspendLayout();
            this.tabItemPanelLayoutShipment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShipment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsShipmentTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCarriage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriageTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPackage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPackageTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComposition)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainerMain.AllowDrop = true;
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.tabControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.dgvComposition);
            this.splitContainerMain.Size = new System.Drawing.Size(368, 402);
            this.splitContainerMain.SplitterDistance = 273;
            this.splitContainerMain.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.AllowDrop = true;
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabItemPanelLayoutCarriage);
            this.tabControl1.Controls.Add(this.tabItemPanelLayoutPackage);
            this.tabControl1.Controls.Add(this.tabItemPanelLayoutShipment);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ForeColor = System.Drawing.Color.Black;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(368, 273);
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2010BackstageBlue;
            this.tabControl1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Right;
            this.tabControl1.TabIndex = 1;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.SingleLine;
            this.tabControl1.Tabs.Add(this.tiCarriage);
            this.tabControl1.Tabs.Add(this.tiShipment);
            this.tabControl1.Tabs.Add(this.tiPackage);
            this.tabControl1.Text = "tabControl1";
            // 
            // tabItemPanelLayoutCarriage
            // 
            this.tabItemPanelLayoutCarriage.AllowDrop = true;
            this.tabItemPanelLayoutCarriage.Controls.Add(this.cmbItems);
            this.tabItemPanelLayoutCarriage.Controls.Add(this.dgvCarriage);
            this.tabItemPanelLayoutCarriage.DisabledBackColor = System.Drawing.Color.Empty;
            this.tabItemPanelLayoutCarriage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabItemPanelLayoutCarriage.Location = new System.Drawing.Point(0, 0);
            this.tabItemPanelLayoutCarriage.Name = "tabItemPanelLayoutCarriage";
            this.tabItemPanelLayoutCarriage.Padding = new System.Windows.Forms.Padding(1);
            this.tabItemPanelLayoutCarriage.Size = new System.Drawing.Size(368, 246);
            // 
            // 
            // 
            this.tabItemPanelLayoutCarriage.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabItemPanelLayoutCarriage.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabItemPanelLayoutCarriage.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tabItemPanelLayoutCarriage.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabItemPanelLayoutCarriage.Style.GradientAngle = -90;
            this.tabItemPanelLayoutCarriage.TabIndex = 1;
            this.tabItemPanelLayoutCarriage.TabItem = this.tiCarriage;
            // 
            // dgvCarriage
            // 
            this.dgvCarriage.AllowDrop = true;
            this.dgvCarriage.AllowExpandButtons = false;
            this.dgvCarriage.AllowUserToAddRows = false;
            this.dgvCarriage.AllowUserToChangeEditGrid = true;
            this.dgvCarriage.AllowUserToDeleteRows = false;
            this.dgvCarriage.AllowUserToResizeColumns = true;
            this.dgvCarriage.AllowUserToResizeRows = false;
            this.dgvCarriage.AutoGenerateColumns = false;
            this.dgvCarriage.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvCarriage.CanEditGrid = false;
            this.dgvCarriage.CanShowToolBar = true;
            this.dgvCarriage.ColumnHeaderVisible = true;
            this.cmbItems.SetContextMenuEx(this.dgvCarriage, this.biDgvItems);
            this.dgvCarriage.DataMember = "";
            this.dgvCarriage.DataSource = this.bsCarriageTable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCarriage.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCarriage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCarriage.EditGrid = false;
            this.dgvCarriage.EnableButtonNewInBar = true;
            this.dgvCarriage.EnableButtonSupprInBar = true;
            this.dgvCarriage.EnableWaitAnim = false;
            this.dgvCarriage.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvCarriage.Location = new System.Drawing.Point(1, 1);
            this.dgvCarriage.ManualConfigMode = false;
            this.dgvCarriage.Margin = new System.Windows.Forms.Padding(4);
            this.dgvCarriage.MultiSelect = true;
            this.dgvCarriage.Name = "dgvCarriage";
            this.dgvCarriage.OverridedParent = null;
            this.dgvCarriage.RowHeadersVisible = true;
            this.dgvCarriage.SaveConfig = true;
            this.dgvCarriage.ShowColumnContextMenu = true;
            this.dgvCarriage.ShowToolBar = false;
            this.dgvCarriage.Size = new System.Drawing.Size(366, 244);
            this.dgvCarriage.SortString = null;
            this.dgvCarriage.StringAlphaNumeric = true;
            this.dgvCarriage.SupportFiltering = false;
            this.dgvCarriage.SupportMove = false;
            this.dgvCarriage.TabIndex = 1;
            this.dgvCarriage.TradContext = 0;
            this.dgvCarriage.VirtualMode = false;
            // 
            // bsCarriageTable
            // 
            this.bsCarriageTable.DataSource = typeof(NormeLin.Plm.Ship.Carriage.Carriage_Table);
            // 
            // cmbItems
            // 
            this.cmbItems.AntiAlias = true;
            this.cmbItems.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbItems.Location = new System.Drawing.Point(112, 110);
            this.cmbItems.Name = "cmbItems";
            this.cmbItems.Size = new System.Drawing.Size(104, 27);
            this.cmbItems.Stretch = true;
            this.cmbItems.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbItems.TabIndex = 3;
            this.cmbItems.TabStop = false;
            this.cmbItems.Text = "cmbOptions";
            this.cmbItems.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biDgvItems});
            this.cmbItems.IsMaximized = false;
            // 
            // mnuOptions
            // 
            this.biDgvItems.AutoExpandOnClick = true;
            this.biDgvItems.Name = "mnuOptions";
            this.biDgvItems.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biEditRow,
            this.biCompositionRow});
            this.biDgvItems.Text = "biDgvItems";
            // 
            // biEditRow
            // 
            this.biEditRow.Name = "biEditRow";
            this.biEditRow.Text = "biEditRow";
            // 
            // biCompositionRow
            // 
            this.biCompositionRow.Name = "biCompositionRow";
            this.biCompositionRow.Text = "biCompositionRow";
            // 
            // dgvShipment
            // 
            this.dgvShipment.AllowDrop = true;
            this.dgvShipment.AllowExpandButtons = false;
            this.dgvShipment.AllowUserToAddRows = false;
            this.dgvShipment.AllowUserToChangeEditGrid = true;
            this.dgvShipment.AllowUserToDeleteRows = false;
            this.dgvShipment.AllowUserToResizeColumns = true;
            this.dgvShipment.AllowUserToResizeRows = false;
            this.dgvShipment.AutoGenerateColumns = false;
            this.dgvShipment.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvShipment.CanEditGrid = false;
            this.dgvShipment.CanShowToolBar = true;
            this.dgvShipment.ColumnHeaderVisible = true;
            this.cmbItems.SetContextMenuEx(this.dgvShipment, this.biDgvItems);
            this.dgvShipment.DataMember = "";
            this.dgvShipment.DataSource = this.bsShipmentTable;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvShipment.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvShipment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvShipment.EditGrid = false;
            this.dgvShipment.EnableButtonNewInBar = true;
            this.dgvShipment.EnableButtonSupprInBar = true;
            this.dgvShipment.EnableWaitAnim = false;
            this.dgvShipment.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvShipment.Location = new System.Drawing.Point(1, 1);
            this.dgvShipment.ManualConfigMode = false;
            this.dgvShipment.Margin = new System.Windows.Forms.Padding(4);
            this.dgvShipment.MultiSelect = true;
            this.dgvShipment.Name = "dgvShipment";
            this.dgvShipment.OverridedParent = null;
            this.dgvShipment.RowHeadersVisible = true;
            this.dgvShipment.SaveConfig = true;
            this.dgvShipment.ShowColumnContextMenu = true;
            this.dgvShipment.ShowToolBar = false;
            this.dgvShipment.Size = new System.Drawing.Size(366, 244);
            this.dgvShipment.SortString = null;
            this.dgvShipment.StringAlphaNumeric = true;
            this.dgvShipment.SupportFiltering = false;
            this.dgvShipment.SupportMove = false;
            this.dgvShipment.TabIndex = 1;
            this.dgvShipment.TradContext = 0;
            this.dgvShipment.VirtualMode = false;
            // 
            // bsShipmentTable
            // 
            this.bsShipmentTable.AllowNew = false;
            this.bsShipmentTable.DataSource = typeof(NormeLin.Plm.Ship.Shipment.Shipment_Table);
            // 
            // tiCarriage
            // 
            this.tiCarriage.AttachedControl = this.tabItemPanelLayoutCarriage;
            this.tiCarriage.Name = "tiCarriage";
            this.tiCarriage.Text = "tiConteneur";
            // 
            // tabItemPanelLayoutPackage
            // 
            this.tabItemPanelLayoutPackage.Controls.Add(this.dgvPackage);
            this.tabItemPanelLayoutPackage.DisabledBackColor = System.Drawing.Color.Empty;
            this.tabItemPanelLayoutPackage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabItemPanelLayoutPackage.Location = new System.Drawing.Point(0, 0);
            this.tabItemPanelLayoutPackage.Name = "tabItemPanelLayoutPackage";
            this.tabItemPanelLayoutPackage.Padding = new System.Windows.Forms.Padding(1);
            this.tabItemPanelLayoutPackage.Size = new System.Drawing.Size(368, 246);
            // 
            // 
            // 
            this.tabItemPanelLayoutPackage.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabItemPanelLayoutPackage.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabItemPanelLayoutPackage.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tabItemPanelLayoutPackage.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabItemPanelLayoutPackage.Style.GradientAngle = -90;
            this.tabItemPanelLayoutPackage.TabIndex = 9;
            this.tabItemPanelLayoutPackage.TabItem = this.tiPackage;
            // 
            // dgvPackage
            // 
            this.dgvPackage.AllowDrop = true;
            this.dgvPackage.AllowExpandButtons = false;
            this.dgvPackage.AllowUserToAddRows = false;
            this.dgvPackage.AllowUserToChangeEditGrid = true;
            this.dgvPackage.AllowUserToDeleteRows = false;
            this.dgvPackage.AllowUserToResizeColumns = true;
            this.dgvPackage.AllowUserToResizeRows = false;
            this.dgvPackage.AutoGenerateColumns = false;
            this.dgvPackage.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvPackage.CanEditGrid = false;
            this.dgvPackage.CanShowToolBar = true;
            this.dgvPackage.ColumnHeaderVisible = true;
            this.cmbItems.SetContextMenuEx(this.dgvPackage, this.biDgvItems);
            this.dgvPackage.DataMember = "";
            this.dgvPackage.DataSource = this.bsPackageTable;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPackage.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPackage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPackage.EditGrid = false;
            this.dgvPackage.EnableButtonNewInBar = true;
            this.dgvPackage.EnableButtonSupprInBar = true;
            this.dgvPackage.EnableWaitAnim = false;
            this.dgvPackage.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvPackage.Location = new System.Drawing.Point(1, 1);
            this.dgvPackage.ManualConfigMode = false;
            this.dgvPackage.Margin = new System.Windows.Forms.Padding(4);
            this.dgvPackage.MultiSelect = true;
            this.dgvPackage.Name = "dgvPackage";
            this.dgvPackage.OverridedParent = null;
            this.dgvPackage.RowHeadersVisible = true;
            this.dgvPackage.SaveConfig = true;
            this.dgvPackage.ShowColumnContextMenu = true;
            this.dgvPackage.ShowToolBar = false;
            this.dgvPackage.Size = new System.Drawing.Size(366, 244);
            this.dgvPackage.SortString = null;
            this.dgvPackage.StringAlphaNumeric = true;
            this.dgvPackage.SupportFiltering = false;
            this.dgvPackage.SupportMove = false;
            this.dgvPackage.TabIndex = 1;
            this.dgvPackage.TradContext = 0;
            this.dgvPackage.VirtualMode = false;
            // 
            // bsPackageTable
            // 
            this.bsPackageTable.AllowNew = false;
            this.bsPackageTable.DataSource = typeof(NormeLin.Plm.Ship.Package.Package_Table);
            // 
            // tiPackage
            // 
            this.tiPackage.AttachedControl = this.tabItemPanelLayoutPackage;
            this.tiPackage.Name = "tiPackage";
            this.tiPackage.Text = "tiPackage";
            // 
            // tabItemPanelLayoutShipment
            // 
            this.tabItemPanelLayoutShipment.Controls.Add(this.dgvShipment);
            this.tabItemPanelLayoutShipment.DisabledBackColor = System.Drawing.Color.Empty;
            this.tabItemPanelLayoutShipment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabItemPanelLayoutShipment.Location = new System.Drawing.Point(0, 0);
            this.tabItemPanelLayoutShipment.Name = "tabItemPanelLayoutShipment";
            this.tabItemPanelLayoutShipment.Padding = new System.Windows.Forms.Padding(1);
            this.tabItemPanelLayoutShipment.Size = new System.Drawing.Size(368, 246);
            // 
            // 
            // 
            this.tabItemPanelLayoutShipment.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabItemPanelLayoutShipment.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabItemPanelLayoutShipment.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tabItemPanelLayoutShipment.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabItemPanelLayoutShipment.Style.GradientAngle = -90;
            this.tabItemPanelLayoutShipment.TabIndex = 5;
            this.tabItemPanelLayoutShipment.TabItem = this.tiShipment;
            // 
            // tiShipment
            // 
            this.tiShipment.AttachedControl = this.tabItemPanelLayoutShipment;
            this.tiShipment.Name = "tiShipment";
            this.tiShipment.Text = "tiShipment";
            // 
            // dgvComposition
            // 
            this.dgvComposition.AllowExpandButtons = false;
            this.dgvComposition.AllowUserToAddRows = false;
            this.dgvComposition.AllowUserToChangeEditGrid = false;
            this.dgvComposition.AllowUserToDeleteRows = false;
            this.dgvComposition.AllowUserToResizeColumns = true;
            this.dgvComposition.AllowUserToResizeRows = false;
            this.dgvComposition.AutoGenerateColumns = false;
            this.dgvComposition.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvComposition.CanEditGrid = false;
            this.dgvComposition.CanShowToolBar = true;
            this.dgvComposition.ColumnHeaderVisible = true;
            this.dgvComposition.DataMember = "";
            this.dgvComposition.DataSource = null;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvComposition.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvComposition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvComposition.EditGrid = false;
            this.dgvComposition.EnableButtonNewInBar = true;
            this.dgvComposition.EnableButtonSupprInBar = true;
            this.dgvComposition.EnableWaitAnim = false;
            this.dgvComposition.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvComposition.Location = new System.Drawing.Point(0, 0);
            this.dgvComposition.ManualConfigMode = false;
            this.dgvComposition.Margin = new System.Windows.Forms.Padding(4);
            this.dgvComposition.MultiSelect = true;
            this.dgvComposition.Name = "dgvComposition";
            this.dgvComposition.OverridedParent = null;
            this.dgvComposition.RowHeadersVisible = true;
            this.dgvComposition.SaveConfig = true;
            this.dgvComposition.ShowColumnContextMenu = true;
            this.dgvComposition.ShowToolBar = false;
            this.dgvComposition.Size = new System.Drawing.Size(368, 125);
            this.dgvComposition.SortString = null;
            this.dgvComposition.StringAlphaNumeric = true;
            this.dgvComposition.SupportFiltering = false;
            this.dgvComposition.SupportMove = false;
            this.dgvComposition.TabIndex = 2;
            this.dgvComposition.TradContext = 0;
            this.dgvComposition.VirtualMode = false;
            // 
            // CalendarShpItemComp
            // 
            this.AllowDrop = true;
            this.Controls.Add(this.splitContainerMain);
            this.Name = "CalendarShpItemComp";
            this.Size = new System.Drawing.Size(368, 402);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabItemPanelLayoutCarriage.ResumeLayout(false);
            this.tabItemPanelLayoutPackage.ResumeLayout(false);
            this.tabItemPanelLayoutShipment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShipment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsShipmentTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCarriage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCarriageTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPackageTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComposition)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
