namespace Jalvavel.Forms
{
    partial class FormAbout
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
            this.lblModuleName = new DevComponents.DotNetBar.LabelX();
            this.lblModuleVersion = new DevComponents.DotNetBar.LabelX();
            this.lblProtectUserName = new DevComponents.DotNetBar.LabelX();
            this.tbDll = new ElnoRa.SPTextBox();
            this.lblProtectSerialNumber = new DevComponents.DotNetBar.LabelX();
            this.lblLink = new DevComponents.DotNetBar.LabelX();
            this.lblBeta = new DevComponents.DotNetBar.LabelX();
            this.lblTech = new DevComponents.DotNetBar.LabelX();
            this.panelMain = new DevComponents.DotNetBar.PanelEx();
            this.panelSummary = new DevComponents.DotNetBar.PanelEx();
            this.gif_box = new ElnoRa.GifBox();
            this.panelModules = new DevComponents.DotNetBar.PanelEx();
            this.treeModules = new ElnoRa.SpTreeView();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.barModules = new DevComponents.DotNetBar.Bar();
            this.btnAppData = new DevComponents.DotNetBar.ButtonItem();
            this.tabstrip = new DevComponents.DotNetBar.TabStrip();
            this.tab_summary = new DevComponents.DotNetBar.TabItem(this.components);
            this.tab_dll = new DevComponents.DotNetBar.TabItem(this.components);
            this.tab_modules = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelMain.SuspendLayout();
            this.panelSummary.SuspendLayout();
            this.panelModules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeModules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barModules)).BeginInit();
            this.SuspendLayout();
            // 
            // lblModuleName
            // 
            this.lblModuleName.BackColor = System.Drawing.Color.Transparent;
            this.lblModuleName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblModuleName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModuleName.Location = new System.Drawing.Point(3, 3);
            this.lblModuleName.Name = "lblModuleName";
            this.lblModuleName.Size = new System.Drawing.Size(270, 45);
            this.lblModuleName.TabIndex = 0;
            this.lblModuleName.Text = "Module";
            this.lblModuleName.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblModuleVersion
            // 
            this.lblModuleVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblModuleVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblModuleVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModuleVersion.Location = new System.Drawing.Point(3, 42);
            this.lblModuleVersion.Name = "lblModuleVersion";
            this.lblModuleVersion.Size = new System.Drawing.Size(270, 23);
            this.lblModuleVersion.TabIndex = 1;
            this.lblModuleVersion.Text = "Version";
            this.lblModuleVersion.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblProtectUserName
            // 
            this.lblProtectUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblProtectUserName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProtectUserName.Location = new System.Drawing.Point(3, 100);
            this.lblProtectUserName.Name = "lblProtectUserName";
            this.lblProtectUserName.Size = new System.Drawing.Size(270, 23);
            this.lblProtectUserName.TabIndex = 2;
            this.lblProtectUserName.Text = "User";
            this.lblProtectUserName.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // tbDll
            // 
            this.tbDll.AcceptsReturn = true;
            this.tbDll.Border.Class = "TextBoxBorder";
            this.tbDll.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDll.DisabledBackColor = System.Drawing.Color.White;
            this.tbDll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDll.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbDll.FocusHighlightEnabled = true;
            this.tbDll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDll.Location = new System.Drawing.Point(0, 27);
            this.tbDll.Multiline = true;
            this.tbDll.Name = "tbDll";
            this.tbDll.ReadOnly = true;
            this.tbDll.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDll.Size = new System.Drawing.Size(720, 299);
            this.tbDll.TabIndex = 3;
            this.tbDll.WatermarkColor = System.Drawing.Color.White;
            // 
            // lblProtectSerialNumber
            // 
            this.lblProtectSerialNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblProtectSerialNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProtectSerialNumber.Location = new System.Drawing.Point(3, 122);
            this.lblProtectSerialNumber.Name = "lblProtectSerialNumber";
            this.lblProtectSerialNumber.Size = new System.Drawing.Size(270, 20);
            this.lblProtectSerialNumber.TabIndex = 4;
            this.lblProtectSerialNumber.Text = "Serial number";
            this.lblProtectSerialNumber.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblLink
            // 
            this.lblLink.BackColor = System.Drawing.Color.Transparent;
            this.lblLink.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLink.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLink.Location = new System.Drawing.Point(265, 264);
            this.lblLink.Name = "lblLink";
            this.lblLink.Size = new System.Drawing.Size(165, 23);
            this.lblLink.TabIndex = 5;
            this.lblLink.Text = "<a>www.software.example</a>";
            this.lblLink.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.gif_box_MarkupLinkClick);
            // 
            // lblBeta
            // 
            this.lblBeta.BackColor = System.Drawing.Color.Transparent;
            this.lblBeta.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBeta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBeta.ForeColor = System.Drawing.Color.White;
            this.lblBeta.Location = new System.Drawing.Point(3, 68);
            this.lblBeta.MinimumSize = new System.Drawing.Size(223, 20);
            this.lblBeta.Name = "lblBeta";
            this.lblBeta.Size = new System.Drawing.Size(270, 20);
            this.lblBeta.TabIndex = 10;
            this.lblBeta.Text = "BETA {0}";
            this.lblBeta.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblTech
            // 
            this.lblTech.BackColor = System.Drawing.Color.Transparent;
            this.lblTech.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTech.Location = new System.Drawing.Point(627, 268);
            this.lblTech.Name = "lblTech";
            this.lblTech.Size = new System.Drawing.Size(85, 23);
            this.lblTech.TabIndex = 11;
            this.lblTech.Text = "TECH";
            this.lblTech.TextAlignment = System.Drawing.StringAlignment.Center;
            this.lblTech.Visible = false;
            // 
            // panelMain
            // 
            this.panelMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelMain.Controls.Add(this.panelSummary);
            this.panelMain.Controls.Add(this.panelModules);
            this.panelMain.Controls.Add(this.tbDll);
            this.panelMain.Controls.Add(this.tabstrip);
            this.panelMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(720, 326);
            this.panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelMain.Style.BackColor1.Alpha = ((byte)(0));
            this.panelMain.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelMain.Style.BackColor2.Alpha = ((byte)(0));
            this.panelMain.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            this.panelMain.TabIndex = 12;
            this.panelMain.Text = "";
            // 
            // panelSummary
            // 
            this.panelSummary.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelSummary.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelSummary.Controls.Add(this.gif_box);
            this.panelSummary.Controls.Add(this.lblModuleName);
            this.panelSummary.Controls.Add(this.lblProtectSerialNumber);
            this.panelSummary.Controls.Add(this.lblTech);
            this.panelSummary.Controls.Add(this.lblProtectUserName);
            this.panelSummary.Controls.Add(this.lblLink);
            this.panelSummary.Controls.Add(this.lblModuleVersion);
            this.panelSummary.Controls.Add(this.lblBeta);
            this.panelSummary.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSummary.Location = new System.Drawing.Point(0, 27);
            this.panelSummary.Name = "panelSummary";
            this.panelSummary.Size = new System.Drawing.Size(720, 299);
            this.panelSummary.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelSummary.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelSummary.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelSummary.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelSummary.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelSummary.Style.GradientAngle = 90;
            this.panelSummary.TabIndex = 0;
            // 
            // gif_box
            // 
            this.gif_box.Image = ((System.Drawing.Image)(resources.GetObject("gif_box.Image")));
            this.gif_box.Location = new System.Drawing.Point(279, 20);
            this.gif_box.Name = "gif_box";
            this.gif_box.Size = new System.Drawing.Size(433, 229);
            this.gif_box.TabIndex = 12;
            // 
            // panelModules
            // 
            this.panelModules.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelModules.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelModules.Controls.Add(this.treeModules);
            this.panelModules.Controls.Add(this.barModules);
            this.panelModules.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelModules.Location = new System.Drawing.Point(0, 27);
            this.panelModules.Name = "panelModules";
            this.panelModules.Size = new System.Drawing.Size(720, 299);
            this.panelModules.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelModules.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelModules.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelModules.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelModules.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelModules.Style.GradientAngle = 90;
            this.panelModules.TabIndex = 6;
            // 
            // treeModules
            // 
            this.treeModules.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeModules.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.treeModules.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.treeModules.BackgroundStyle.Class = "TreeBorderKey";
            this.treeModules.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeModules.DragDropEnabled = false;
            this.treeModules.DragDropNodeCopyEnabled = false;
            this.treeModules.EnableMassageOverlay = false;
            this.treeModules.EnableWaitAnim = false;
            this.treeModules.ExpandLineColor = System.Drawing.Color.Black;
            this.treeModules.ExpandNodeOnDoubleClick = true;
            this.treeModules.ExpandWidth = 0;
            this.treeModules.GridLinesColor = System.Drawing.Color.Silver;
            this.treeModules.GridRowLines = true;
            this.treeModules.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
            this.treeModules.Location = new System.Drawing.Point(0, 0);
            this.treeModules.Menu = null;
            this.treeModules.MessageOverlay = "";
            this.treeModules.MultiNodeDragCountVisible = false;
            this.treeModules.MultiNodeDragDropAllowed = false;
            this.treeModules.Name = "treeModules";
            this.treeModules.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.treeModules.NodesConnector = this.nodeConnector1;
            this.treeModules.NodeStyle = this.elementStyle1;
            this.treeModules.PathSeparator = ";";
            this.treeModules.Size = new System.Drawing.Size(720, 271);
            this.treeModules.Styles.Add(this.elementStyle1);
            this.treeModules.SuspendExpandChanging = false;
            this.treeModules.TabIndex = 5;
            this.treeModules.UnfocusedSelectedNodeTextcolor = null;
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // barModules
            // 
            this.barModules.AntiAlias = true;
            this.barModules.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.barModules.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barModules.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.barModules.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.barModules.IsMaximized = false;
            this.barModules.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAppData});
            this.barModules.Location = new System.Drawing.Point(0, 271);
            this.barModules.Name = "barModules";
            this.barModules.RoundCorners = false;
            this.barModules.Size = new System.Drawing.Size(720, 28);
            this.barModules.Stretch = true;
            this.barModules.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barModules.TabIndex = 6;
            this.barModules.TabStop = false;
            this.barModules.Text = "barModules";
            // 
            // btnAppData
            // 
            this.btnAppData.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnAppData.Name = "btnAppData";
            this.btnAppData.Text = "AppData";
            this.btnAppData.Click += new System.EventHandler(this.btnAppData_Click);
            // 
            // tabstrip
            // 
            this.tabstrip.AutoSelectAttachedControl = true;
            this.tabstrip.CanReorderTabs = true;
            this.tabstrip.CloseButtonVisible = true;
            this.tabstrip.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tabstrip.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tabstrip.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(220)))), ((int)(((byte)(226))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(189)))), ((int)(((byte)(199))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(217)))), ((int)(((byte)(223))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235))))), 1F)});
            this.tabstrip.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tabstrip.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247))))), 1F)});
            this.tabstrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabstrip.ForeColor = System.Drawing.Color.Black;
            this.tabstrip.Location = new System.Drawing.Point(0, 0);
            this.tabstrip.Name = "tabstrip";
            this.tabstrip.SelectedTab = this.tab_summary;
            this.tabstrip.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabstrip.Size = new System.Drawing.Size(720, 27);
            this.tabstrip.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tabstrip.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabstrip.TabIndex = 4;
            this.tabstrip.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultiLineNoNavigationBox;
            this.tabstrip.Tabs.Add(this.tab_summary);
            this.tabstrip.Tabs.Add(this.tab_dll);
            this.tabstrip.Tabs.Add(this.tab_modules);
            // 
            // tab_summary
            // 
            this.tab_summary.AttachedControl = this.panelSummary;
            this.tab_summary.Icon = ((System.Drawing.Icon)(resources.GetObject("tab_summary.Icon")));
            this.tab_summary.Name = "tab_summary";
            this.tab_summary.Text = "";
            // 
            // tab_dll
            // 
            this.tab_dll.AttachedControl = this.tbDll;
            this.tab_dll.Name = "tab_dll";
            this.tab_dll.Text = "Versions";
            // 
            // tab_modules
            // 
            this.tab_modules.AttachedControl = this.panelModules;
            this.tab_modules.Name = "tab_modules";
            this.tab_modules.Text = "Modules";
            // 
            // FormAbout
            // 
            this.ClientSize = new System.Drawing.Size(720, 326);
            this.Controls.Add(this.panelMain);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormAbout";
            this.ShowInTaskbar = false;
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAbout_KeyDown);
            this.panelMain.ResumeLayout(false);
            this.panelSummary.ResumeLayout(false);
            this.panelModules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeModules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barModules)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal ElnoRa.SPTextBox tbDll;
        internal DevComponents.DotNetBar.LabelX lblProtectUserName;
        internal DevComponents.DotNetBar.LabelX lblProtectSerialNumber;
        internal DevComponents.DotNetBar.LabelX lblModuleName;
        internal DevComponents.DotNetBar.LabelX lblModuleVersion;
        private DevComponents.DotNetBar.LabelX lblLink;
        private DevComponents.DotNetBar.LabelX lblBeta;
        private DevComponents.DotNetBar.LabelX lblTech;
        private DevComponents.DotNetBar.PanelEx panelMain;
        private DevComponents.DotNetBar.TabStrip tabstrip;
        private DevComponents.DotNetBar.TabItem tab_dll;
        private DevComponents.DotNetBar.TabItem tab_modules;
        private ElnoRa.SpTreeView treeModules;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.PanelEx panelModules;
        private DevComponents.DotNetBar.Bar barModules;
        private DevComponents.DotNetBar.ButtonItem btnAppData;
        private ElnoRa.GifBox gif_box;
        private DevComponents.DotNetBar.TabItem tab_summary;
        private DevComponents.DotNetBar.PanelEx panelSummary;
    }
}
