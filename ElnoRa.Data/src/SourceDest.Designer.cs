namespace ElnoRa.Data
{
    partial class SourceDest
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourceDest));
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.sptable = new SpTableLayoutPanel();
            this.lvSource2 = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.barSource = new DevComponents.DotNetBar.Bar();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.btnCreateSource = new DevComponents.DotNetBar.ButtonItem();
            this.pnlSource2 = new DevComponents.DotNetBar.Bar();
            this.labelItem4 = new DevComponents.DotNetBar.LabelItem();
            this.btnCreateSource2 = new DevComponents.DotNetBar.ButtonItem();
            this.lvSource = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.barDest = new DevComponents.DotNetBar.Bar();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.btnCreateDest = new DevComponents.DotNetBar.ButtonItem();
            this.lvDest = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.btnAddRemove = new BtnAddRemove();
            this.pnlMain.SuspendLayout();
            this.sptable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barDest)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.sptable);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(591, 312);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.Alpha = ((byte)(0));
            this.pnlMain.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.pnlMain.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlMain.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 0;
            // 
            // sptable
            // 
            this.sptable.ColumnCount = 4;
            this.sptable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.sptable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.sptable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.sptable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.sptable.Controls.Add(this.lvSource2, 0, 1);
            this.sptable.Controls.Add(this.barSource, 0, 0);
            this.sptable.Controls.Add(this.pnlSource2, 1, 0);
            this.sptable.Controls.Add(this.lvSource, 0, 1);
            this.sptable.Controls.Add(this.barDest, 3, 0);
            this.sptable.Controls.Add(this.lvDest, 3, 1);
            this.sptable.Controls.Add(this.btnAddRemove, 2, 1);
            this.sptable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptable.Location = new System.Drawing.Point(0, 0);
            this.sptable.Margin = new System.Windows.Forms.Padding(0);
            this.sptable.Name = "sptable";
            this.sptable.RowCount = 2;
            this.sptable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.sptable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.sptable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.sptable.Size = new System.Drawing.Size(591, 312);
            this.sptable.TabIndex = 0;
            // 
            // lvSource2
            // 
            this.lvSource2.AllowDrop = true;
            this.lvSource2.BackColor = System.Drawing.Color.White;
            this.lvSource2.Border.Class = "ListViewBorder";
            this.lvSource2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvSource2.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvSource2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSource2.ForeColor = System.Drawing.Color.Black;
            this.lvSource2.HideSelection = false;
            this.lvSource2.Location = new System.Drawing.Point(132, 25);
            this.lvSource2.Margin = new System.Windows.Forms.Padding(0);
            this.lvSource2.Name = "lvSource2";
            this.lvSource2.Size = new System.Drawing.Size(132, 287);
            this.lvSource2.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvSource2.TabIndex = 16;
            this.lvSource2.UseCompatibleStateImageBehavior = false;
            this.lvSource2.View = System.Windows.Forms.View.Tile;
            // 
            // barSource
            // 
            this.barSource.BackColor = System.Drawing.Color.Transparent;
            this.barSource.CanAutoHide = false;
            this.barSource.CanReorderTabs = false;
            this.barSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.barSource.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barSource.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barSource.IsMaximized = false;
            this.barSource.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem2,
            this.btnCreateSource});
            this.barSource.Location = new System.Drawing.Point(0, 0);
            this.barSource.Margin = new System.Windows.Forms.Padding(0);
            this.barSource.Name = "barSource";
            this.barSource.RoundCorners = false;
            this.barSource.Size = new System.Drawing.Size(132, 27);
            this.barSource.Stretch = true;
            this.barSource.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barSource.TabIndex = 12;
            this.barSource.TabStop = false;
            // 
            // labelItem2
            // 
            this.labelItem2.Name = "labelItem2";
            // 
            // btnCreateSource
            // 
            this.btnCreateSource.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCreateSource.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCreateSource.Icon")));
            this.btnCreateSource.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCreateSource.Name = "btnCreateSource";
            this.btnCreateSource.Visible = false;
            // 
            // pnlSource2
            // 
            this.pnlSource2.BackColor = System.Drawing.Color.Transparent;
            this.pnlSource2.CanAutoHide = false;
            this.pnlSource2.CanReorderTabs = false;
            this.pnlSource2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSource2.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.pnlSource2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.pnlSource2.IsMaximized = false;
            this.pnlSource2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem4,
            this.btnCreateSource2});
            this.pnlSource2.Location = new System.Drawing.Point(132, 0);
            this.pnlSource2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSource2.Name = "pnlSource2";
            this.pnlSource2.RoundCorners = false;
            this.pnlSource2.Size = new System.Drawing.Size(132, 27);
            this.pnlSource2.Stretch = true;
            this.pnlSource2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlSource2.TabIndex = 15;
            this.pnlSource2.TabStop = false;
            // 
            // labelItem4
            // 
            this.labelItem4.Name = "labelItem4";
            // 
            // btnCreateSource2
            // 
            this.btnCreateSource2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCreateSource2.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCreateSource2.Icon")));
            this.btnCreateSource2.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCreateSource2.Name = "btnCreateSource2";
            this.btnCreateSource2.Visible = false;
            // 
            // lvSource
            // 
            this.lvSource.AllowDrop = true;
            this.lvSource.BackColor = System.Drawing.Color.White;
            this.lvSource.Border.Class = "ListViewBorder";
            this.lvSource.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvSource.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSource.ForeColor = System.Drawing.Color.Black;
            this.lvSource.HideSelection = false;
            this.lvSource.Location = new System.Drawing.Point(0, 25);
            this.lvSource.Margin = new System.Windows.Forms.Padding(0);
            this.lvSource.Name = "lvSource";
            this.lvSource.Size = new System.Drawing.Size(132, 287);
            this.lvSource.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvSource.TabIndex = 1;
            this.lvSource.UseCompatibleStateImageBehavior = false;
            this.lvSource.View = System.Windows.Forms.View.Tile;
            // 
            // barDest
            // 
            this.barDest.BackColor = System.Drawing.Color.Transparent;
            this.barDest.CanAutoHide = false;
            this.barDest.CanReorderTabs = false;
            this.barDest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.barDest.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barDest.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barDest.IsMaximized = false;
            this.barDest.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.btnCreateDest});
            this.barDest.Location = new System.Drawing.Point(324, 0);
            this.barDest.Margin = new System.Windows.Forms.Padding(0);
            this.barDest.Name = "barDest";
            this.barDest.RoundCorners = false;
            this.barDest.Size = new System.Drawing.Size(267, 27);
            this.barDest.Stretch = true;
            this.barDest.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barDest.TabIndex = 12;
            this.barDest.TabStop = false;
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            // 
            // btnCreateDest
            // 
            this.btnCreateDest.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCreateDest.Name = "btnCreateDest";
            this.btnCreateDest.Visible = false;
            // 
            // lvDest
            // 
            this.lvDest.AllowDrop = true;
            this.lvDest.BackColor = System.Drawing.Color.White;
            this.lvDest.Border.Class = "ListViewBorder";
            this.lvDest.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvDest.DisabledBackColor = System.Drawing.Color.Empty;
            this.lvDest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDest.ForeColor = System.Drawing.Color.Black;
            this.lvDest.HideSelection = false;
            this.lvDest.Location = new System.Drawing.Point(324, 25);
            this.lvDest.Margin = new System.Windows.Forms.Padding(0);
            this.lvDest.Name = "lvDest";
            this.lvDest.Size = new System.Drawing.Size(267, 287);
            this.lvDest.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvDest.TabIndex = 2;
            this.lvDest.UseCompatibleStateImageBehavior = false;
            this.lvDest.View = System.Windows.Forms.View.Tile;
            this.lvDest.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ListViewEx_lvSelectedItemDrag);
            this.lvDest.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListViewItemdragdrop);
            this.lvDest.DragOver += new System.Windows.Forms.DragEventHandler(this.lvSelected_DragOver);
            this.lvDest.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LvDest_KeyDown);
            // 
            // btnAddRemove
            // 
            this.btnAddRemove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAddRemove.Location = new System.Drawing.Point(267, 28);
            this.btnAddRemove.Name = "btnAddRemove";
            this.btnAddRemove.Size = new System.Drawing.Size(54, 281);
            this.btnAddRemove.TabIndex = 14;
            this.btnAddRemove.ButtonAddClick += new BtnAddRemove.ButtonAddClickEventHandler(this.Btn_AddClick);
            this.btnAddRemove.ButtonRemoveClick += new BtnAddRemove.ButtonRemoveClicEventHandler(this.Btn_RemoveClick);
            // 
            // SourceDest
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(150, 300);
            this.Name = "SourceDest";
            this.Size = new System.Drawing.Size(591, 312);
            this.pnlMain.ResumeLayout(false);
            this.sptable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barDest)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.PanelEx pnlMain;
        private SpTableLayoutPanel sptable;
        private DevComponents.DotNetBar.Controls.ListViewEx lvSource;
        private DevComponents.DotNetBar.Controls.ListViewEx lvDest;
        private DevComponents.DotNetBar.Bar barSource;
        private DevComponents.DotNetBar.Bar barDest;
        private DevComponents.DotNetBar.ButtonItem btnCreateSource;
        private BtnAddRemove btnAddRemove;
        private DevComponents.DotNetBar.Bar pnlSource2;
        private DevComponents.DotNetBar.ButtonItem btnCreateSource2;
        private DevComponents.DotNetBar.Controls.ListViewEx lvSource2;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.LabelItem labelItem4;
        private DevComponents.DotNetBar.ButtonItem btnCreateDest;
    }
}
