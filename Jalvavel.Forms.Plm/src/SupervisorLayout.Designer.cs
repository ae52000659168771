namespace Jalvavel.Forms.Plm {
    
    
    public class SupervisorLayout : ValvoNia.UI.SpUserControl {
        
        private System.ComponentModel.IContainer components;
        
        private DevComponents.DotNetBar.DockSite dockSite1;
        
        private DevComponents.DotNetBar.DockSite dockSite2;
        
        private DevComponents.DotNetBar.DockSite dockSite3;
        
        private DevComponents.DotNetBar.DockSite dockSite4;
        
        private DevComponents.DotNetBar.DockSite dockSite5;
        
        private DevComponents.DotNetBar.DockSite dockSite6;
        
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer1;
        
        private DevComponents.DotNetBar.Bar bar1;
        
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer3;
        
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer2;
        
        public DevComponents.DotNetBar.PanelEx pnlLayoutParent;
        
        public DevComponents.DotNetBar.PanelEx pnlProductionWorkflowParent;
        
        public DevComponents.DotNetBar.PanelEx pnlEntityParent;
        
        public DevComponents.DotNetBar.PanelEx pnlProcessParent;
        
        internal DevComponents.DotNetBar.Bar barLayout;
        
        public DevComponents.DotNetBar.DotNetBarManager dotNetBarManagerSupervisorLayout;
        
        public DevComponents.DotNetBar.DockContainerItem dciLayout;
        
        public DevComponents.DotNetBar.DockSite dockSiteLayout;
        
        public DevComponents.DotNetBar.PanelDockContainer pndcLayout;
        
        internal DevComponents.DotNetBar.Bar barPreview;
        
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer4;
        
        public DevComponents.DotNetBar.PanelEx pnlPreviewControlParent;
        
        public DevComponents.DotNetBar.DockContainerItem dciProcess;
        
        public DevComponents.DotNetBar.DockContainerItem dciEntity;
        
        public DevComponents.DotNetBar.DockContainerItem dciWorkflow;
        
        public DevComponents.DotNetBar.DockContainerItem dciPreview;
        
        public DevComponents.DotNetBar.DockSite dockSitePreview;
        
        public DevComponents.DotNetBar.DockSite dockSiteEntityProcessWs;
        
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer5;
        
        public DevComponents.DotNetBar.PanelEx pnlWsInfoParent;
        
        public DevComponents.DotNetBar.DockContainerItem dciWsInfo;
        
        public SupervisorLayout() {
            this.InitializeComponent();
            this.dotNetBarManagerSupervisorLayout.Bars[this.barLayout.Name].AlwaysDisplayDockTab = false;
            this.dotNetBarManagerSupervisorLayout.Bars[this.barLayout.Name].TabNavigation = false;
            this.dotNetBarManagerSupervisorLayout.Bars[this.barLayout.Name].DockTabVisible = false;
            this.dotNetBarManagerSupervisorLayout.IncludeDockDocumentsInDefinition = true;
        }
        
        public void ApplyConfig() {
            this.dotNetBarManagerSupervisorLayout.Bars[this.barLayout.Name].AlwaysDisplayDockTab = false;
            this.dotNetBarManagerSupervisorLayout.Bars[this.barLayout.Name].TabNavigation = false;
            this.dotNetBarManagerSupervisorLayout.Bars[this.barLayout.Name].DockTabVisible = false;
        }
        
        public int SelectedDockTab {
            get {
                return this.bar1.SelectedDockTab;
            }
            set {
                if ((this.bar1.SelectedDockTab != value)) {
                    this.bar1.SelectedDockTab = value;
                }
            }
        }
        
        protected override void Dispose(bool disposing) {
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.dotNetBarManagerSupervisorLayout = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.dockSitePreview = new DevComponents.DotNetBar.DockSite();
            this.barPreview = new DevComponents.DotNetBar.Bar();
            this.panelDockContainer4 = new DevComponents.DotNetBar.PanelDockContainer();
            this.pnlPreviewControlParent = new DevComponents.DotNetBar.PanelEx();
            this.dciPreview = new DevComponents.DotNetBar.DockContainerItem();
            this.dockSiteLayout = new DevComponents.DotNetBar.DockSite();
            this.barLayout = new DevComponents.DotNetBar.Bar();
            this.pndcLayout = new DevComponents.DotNetBar.PanelDockContainer();
            this.pnlLayoutParent = new DevComponents.DotNetBar.PanelEx();
            this.dciLayout = new DevComponents.DotNetBar.DockContainerItem();
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSiteEntityProcessWs = new DevComponents.DotNetBar.DockSite();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.panelDockContainer5 = new DevComponents.DotNetBar.PanelDockContainer();
            this.pnlWsInfoParent = new DevComponents.DotNetBar.PanelEx();
            this.panelDockContainer2 = new DevComponents.DotNetBar.PanelDockContainer();
            this.pnlProductionWorkflowParent = new DevComponents.DotNetBar.PanelEx();
            this.panelDockContainer3 = new DevComponents.DotNetBar.PanelDockContainer();
            this.pnlProcessParent = new DevComponents.DotNetBar.PanelEx();
            this.panelDockContainer1 = new DevComponents.DotNetBar.PanelDockContainer();
            this.pnlEntityParent = new DevComponents.DotNetBar.PanelEx();
            this.dciWsInfo = new DevComponents.DotNetBar.DockContainerItem();
            this.dciEntity = new DevComponents.DotNetBar.DockContainerItem();
            this.dciProcess = new DevComponents.DotNetBar.DockContainerItem();
            this.dciWorkflow = new DevComponents.DotNetBar.DockContainerItem();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.dockSitePreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barPreview)).BeginInit();
            this.barPreview.SuspendLayout();
            this.panelDockContainer4.SuspendLayout();
            this.dockSiteLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barLayout)).BeginInit();
            this.barLayout.SuspendLayout();
            this.pndcLayout.SuspendLayout();
            this.dockSiteEntityProcessWs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.bar1.SuspendLayout();
            this.panelDockContainer5.SuspendLayout();
            this.panelDockContainer2.SuspendLayout();
            this.panelDockContainer3.SuspendLayout();
            this.panelDockContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dotNetBarManagerSupervisorLayout
            // 
            this.dotNetBarManagerSupervisorLayout.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.dotNetBarManagerSupervisorLayout.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.dotNetBarManagerSupervisorLayout.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.dotNetBarManagerSupervisorLayout.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.dotNetBarManagerSupervisorLayout.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.dotNetBarManagerSupervisorLayout.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            this.dotNetBarManagerSupervisorLayout.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            this.dotNetBarManagerSupervisorLayout.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.dotNetBarManagerSupervisorLayout.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.dotNetBarManagerSupervisorLayout.BottomDockSite = this.dockSitePreview;
            this.dotNetBarManagerSupervisorLayout.EnableFullSizeDock = false;
            this.dotNetBarManagerSupervisorLayout.FillDockSite = this.dockSiteLayout;
            this.dotNetBarManagerSupervisorLayout.LeftDockSite = this.dockSite1;
            this.dotNetBarManagerSupervisorLayout.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.dotNetBarManagerSupervisorLayout.ParentForm = null;
            this.dotNetBarManagerSupervisorLayout.ParentUserControl = this;
            this.dotNetBarManagerSupervisorLayout.RightDockSite = this.dockSiteEntityProcessWs;
            this.dotNetBarManagerSupervisorLayout.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dotNetBarManagerSupervisorLayout.ToolbarBottomDockSite = this.dockSite5;
            this.dotNetBarManagerSupervisorLayout.ToolbarLeftDockSite = this.dockSite4;
            this.dotNetBarManagerSupervisorLayout.ToolbarRightDockSite = this.dockSite6;
            this.dotNetBarManagerSupervisorLayout.ToolbarTopDockSite = this.dockSite2;
            this.dotNetBarManagerSupervisorLayout.TopDockSite = this.dockSite3;
            // 
            // dockSitePreview
            // 
            this.dockSitePreview.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSitePreview.Controls.Add(this.barPreview);
            this.dockSitePreview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSitePreview.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
                        new DevComponents.DotNetBar.DocumentBarContainer(this.barPreview, 1011, 197)}, DevComponents.DotNetBar.eOrientation.Vertical);
            this.dockSitePreview.Location = new System.Drawing.Point(0, 434);
            this.dockSitePreview.Name = "dockSitePreview";
            this.dockSitePreview.Size = new System.Drawing.Size(1011, 200);
            this.dockSitePreview.TabIndex = 3;
            this.dockSitePreview.TabStop = false;
            // 
            // barPreview
            // 
            this.barPreview.AccessibleDescription = "DotNetBar Bar (barLayout)";
            this.barPreview.AccessibleName = "DotNetBar Bar";
            this.barPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.barPreview.AutoSyncBarCaption = true;
            this.barPreview.CanUndock = false;
            this.barPreview.CloseSingleTab = true;
            this.barPreview.Controls.Add(this.panelDockContainer4);
            this.barPreview.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barPreview.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            this.barPreview.IsMaximized = false;
            this.barPreview.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dciPreview});
            this.barPreview.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.barPreview.Location = new System.Drawing.Point(0, 3);
            this.barPreview.Name = "barPreview";
            this.barPreview.Size = new System.Drawing.Size(1011, 197);
            this.barPreview.Stretch = true;
            this.barPreview.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barPreview.TabIndex = 0;
            this.barPreview.TabStop = false;
            this.barPreview.Text = "Preview";
            // 
            // panelDockContainer4
            // 
            this.panelDockContainer4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelDockContainer4.Controls.Add(this.pnlPreviewControlParent);
            this.panelDockContainer4.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainer4.Location = new System.Drawing.Point(3, 23);
            this.panelDockContainer4.Name = "panelDockContainer4";
            this.panelDockContainer4.Size = new System.Drawing.Size(1005, 171);
            // 
            // 
            // 
            this.panelDockContainer4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainer4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainer4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainer4.Style.GradientAngle = 90;
            this.panelDockContainer4.TabIndex = 0;
            // 
            // pnlPreviewControlParent
            // 
            this.pnlPreviewControlParent.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPreviewControlParent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlPreviewControlParent.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPreviewControlParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPreviewControlParent.Location = new System.Drawing.Point(0, 0);
            this.pnlPreviewControlParent.Name = "pnlPreviewControlParent";
            this.pnlPreviewControlParent.Size = new System.Drawing.Size(1005, 171);
            // 
            // 
            // 
            this.pnlPreviewControlParent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPreviewControlParent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPreviewControlParent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPreviewControlParent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPreviewControlParent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPreviewControlParent.Style.GradientAngle = 90;
            this.pnlPreviewControlParent.TabIndex = 0;
            // 
            // dciPreview
            // 
            this.dciPreview.Control = this.panelDockContainer4;
            this.dciPreview.Name = "dciPreview";
            this.dciPreview.Text = "Preview";
            // 
            // dockSiteLayout
            // 
            this.dockSiteLayout.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSiteLayout.Controls.Add(this.barLayout);
            this.dockSiteLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockSiteLayout.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
                        new DevComponents.DotNetBar.DocumentBarContainer(this.barLayout, 711, 434)}, DevComponents.DotNetBar.eOrientation.Horizontal);
            this.dockSiteLayout.Location = new System.Drawing.Point(0, 0);
            this.dockSiteLayout.Name = "dockSiteLayout";
            this.dockSiteLayout.Size = new System.Drawing.Size(711, 434);
            this.dockSiteLayout.TabIndex = 8;
            this.dockSiteLayout.TabStop = false;
            // 
            // barLayout
            // 
            this.barLayout.AccessibleDescription = "DotNetBar Bar (barLayout)";
            this.barLayout.AccessibleName = "DotNetBar Bar";
            this.barLayout.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.barLayout.AlwaysDisplayDockTab = true;
            this.barLayout.CanCustomize = false;
            this.barLayout.CanDockBottom = false;
            this.barLayout.CanDockDocument = true;
            this.barLayout.CanDockLeft = false;
            this.barLayout.CanDockRight = false;
            this.barLayout.CanDockTop = false;
            this.barLayout.CanHide = true;
            this.barLayout.CanUndock = false;
            this.barLayout.Controls.Add(this.pndcLayout);
            this.barLayout.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.barLayout.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barLayout.IsMaximized = false;
            this.barLayout.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dciLayout});
            this.barLayout.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.barLayout.Location = new System.Drawing.Point(0, 0);
            this.barLayout.Name = "barLayout";
            this.barLayout.SelectedDockTab = 0;
            this.barLayout.Size = new System.Drawing.Size(711, 434);
            this.barLayout.Stretch = true;
            this.barLayout.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barLayout.TabIndex = 0;
            this.barLayout.TabNavigation = true;
            this.barLayout.TabStop = false;
            // 
            // pndcLayout
            // 
            this.pndcLayout.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pndcLayout.Controls.Add(this.pnlLayoutParent);
            this.pndcLayout.DisabledBackColor = System.Drawing.Color.Empty;
            this.pndcLayout.Location = new System.Drawing.Point(3, 28);
            this.pndcLayout.Name = "pndcLayout";
            this.pndcLayout.Size = new System.Drawing.Size(705, 403);
            // 
            // 
            // 
            this.pndcLayout.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pndcLayout.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pndcLayout.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pndcLayout.Style.GradientAngle = 90;
            this.pndcLayout.TabIndex = 0;
            // 
            // pnlLayoutParent
            // 
            this.pnlLayoutParent.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlLayoutParent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlLayoutParent.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlLayoutParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLayoutParent.Location = new System.Drawing.Point(0, 0);
            this.pnlLayoutParent.Name = "pnlLayoutParent";
            this.pnlLayoutParent.Size = new System.Drawing.Size(705, 403);
            // 
            // 
            // 
            this.pnlLayoutParent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLayoutParent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlLayoutParent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlLayoutParent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLayoutParent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLayoutParent.Style.GradientAngle = 90;
            this.pnlLayoutParent.TabIndex = 0;
            // 
            // dciLayout
            // 
            this.dciLayout.CanClose = DevComponents.DotNetBar.eDockContainerClose.No;
            this.dciLayout.Control = this.pndcLayout;
            this.dciLayout.Name = "dciLayout";
            // 
            // dockSite1
            // 
            this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite1.Location = new System.Drawing.Point(0, 0);
            this.dockSite1.Name = "dockSite1";
            this.dockSite1.Size = new System.Drawing.Size(0, 434);
            this.dockSite1.TabIndex = 0;
            this.dockSite1.TabStop = false;
            // 
            // dockSiteEntityProcessWs
            // 
            this.dockSiteEntityProcessWs.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSiteEntityProcessWs.Controls.Add(this.bar1);
            this.dockSiteEntityProcessWs.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSiteEntityProcessWs.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
                        new DevComponents.DotNetBar.DocumentBarContainer(this.bar1, 297, 434)}, DevComponents.DotNetBar.eOrientation.Horizontal);
            this.dockSiteEntityProcessWs.Location = new System.Drawing.Point(711, 0);
            this.dockSiteEntityProcessWs.Name = "dockSiteEntityProcessWs";
            this.dockSiteEntityProcessWs.Size = new System.Drawing.Size(300, 434);
            this.dockSiteEntityProcessWs.TabIndex = 1;
            this.dockSiteEntityProcessWs.TabStop = false;
            // 
            // bar1
            // 
            this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
            this.bar1.AccessibleName = "DotNetBar Bar";
            this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.bar1.AutoSyncBarCaption = true;
            this.bar1.CanUndock = false;
            this.bar1.CloseSingleTab = true;
            this.bar1.Controls.Add(this.panelDockContainer5);
            this.bar1.Controls.Add(this.panelDockContainer2);
            this.bar1.Controls.Add(this.panelDockContainer3);
            this.bar1.Controls.Add(this.panelDockContainer1);
            this.bar1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bar1.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dciWsInfo,
            this.dciEntity,
            this.dciProcess,
            this.dciWorkflow});
            this.bar1.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.bar1.Location = new System.Drawing.Point(3, 0);
            this.bar1.Name = "bar1";
            this.bar1.SelectedDockTab = 0;
            this.bar1.Size = new System.Drawing.Size(297, 434);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 1;
            this.bar1.TabStop = false;
            this.bar1.Text = "ws";
            // 
            // panelDockContainer5
            // 
            this.panelDockContainer5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelDockContainer5.Controls.Add(this.pnlWsInfoParent);
            this.panelDockContainer5.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainer5.Location = new System.Drawing.Point(3, 23);
            this.panelDockContainer5.Name = "panelDockContainer5";
            this.panelDockContainer5.Size = new System.Drawing.Size(291, 383);
            // 
            // 
            // 
            this.panelDockContainer5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainer5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainer5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainer5.Style.GradientAngle = 90;
            this.panelDockContainer5.TabIndex = 14;
            // 
            // pnlWsInfoParent
            // 
            this.pnlWsInfoParent.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlWsInfoParent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlWsInfoParent.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlWsInfoParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWsInfoParent.Location = new System.Drawing.Point(0, 0);
            this.pnlWsInfoParent.Name = "pnlWsInfoParent";
            this.pnlWsInfoParent.Size = new System.Drawing.Size(291, 383);
            // 
            // 
            // 
            this.pnlWsInfoParent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlWsInfoParent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlWsInfoParent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlWsInfoParent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlWsInfoParent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlWsInfoParent.Style.GradientAngle = 90;
            this.pnlWsInfoParent.TabIndex = 4;
            // 
            // panelDockContainer2
            // 
            this.panelDockContainer2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelDockContainer2.Controls.Add(this.pnlProductionWorkflowParent);
            this.panelDockContainer2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainer2.Location = new System.Drawing.Point(3, 23);
            this.panelDockContainer2.Name = "panelDockContainer2";
            this.panelDockContainer2.Size = new System.Drawing.Size(291, 383);
            // 
            // 
            // 
            this.panelDockContainer2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainer2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainer2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainer2.Style.GradientAngle = 90;
            this.panelDockContainer2.TabIndex = 0;
            // 
            // pnlProductionWorkflowParent
            // 
            this.pnlProductionWorkflowParent.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlProductionWorkflowParent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlProductionWorkflowParent.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlProductionWorkflowParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProductionWorkflowParent.Location = new System.Drawing.Point(0, 0);
            this.pnlProductionWorkflowParent.Name = "pnlProductionWorkflowParent";
            this.pnlProductionWorkflowParent.Size = new System.Drawing.Size(291, 383);
            // 
            // 
            // 
            this.pnlProductionWorkflowParent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlProductionWorkflowParent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlProductionWorkflowParent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlProductionWorkflowParent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlProductionWorkflowParent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlProductionWorkflowParent.Style.GradientAngle = 90;
            this.pnlProductionWorkflowParent.TabIndex = 4;
            // 
            // panelDockContainer3
            // 
            this.panelDockContainer3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelDockContainer3.Controls.Add(this.pnlProcessParent);
            this.panelDockContainer3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainer3.Location = new System.Drawing.Point(3, 23);
            this.panelDockContainer3.Name = "panelDockContainer3";
            this.panelDockContainer3.Size = new System.Drawing.Size(291, 383);
            // 
            // 
            // 
            this.panelDockContainer3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainer3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainer3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainer3.Style.GradientAngle = 90;
            this.panelDockContainer3.TabIndex = 0;
            // 
            // pnlProcessParent
            // 
            this.pnlProcessParent.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlProcessParent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlProcessParent.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlProcessParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProcessParent.Location = new System.Drawing.Point(0, 0);
            this.pnlProcessParent.Name = "pnlProcessParent";
            this.pnlProcessParent.Size = new System.Drawing.Size(291, 383);
            // 
            // 
            // 
            this.pnlProcessParent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlProcessParent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlProcessParent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlProcessParent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlProcessParent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlProcessParent.Style.GradientAngle = 90;
            this.pnlProcessParent.TabIndex = 4;
            // 
            // panelDockContainer1
            // 
            this.panelDockContainer1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelDockContainer1.Controls.Add(this.pnlEntityParent);
            this.panelDockContainer1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainer1.Location = new System.Drawing.Point(3, 23);
            this.panelDockContainer1.Name = "panelDockContainer1";
            this.panelDockContainer1.Size = new System.Drawing.Size(291, 383);
            // 
            // 
            // 
            this.panelDockContainer1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainer1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainer1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainer1.Style.GradientAngle = 90;
            this.panelDockContainer1.TabIndex = 0;
            // 
            // pnlEntityParent
            // 
            this.pnlEntityParent.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlEntityParent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlEntityParent.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlEntityParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEntityParent.Location = new System.Drawing.Point(0, 0);
            this.pnlEntityParent.Name = "pnlEntityParent";
            this.pnlEntityParent.Size = new System.Drawing.Size(291, 383);
            // 
            // 
            // 
            this.pnlEntityParent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlEntityParent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlEntityParent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlEntityParent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlEntityParent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlEntityParent.Style.GradientAngle = 90;
            this.pnlEntityParent.TabIndex = 4;
            // 
            // dciWsInfo
            // 
            this.dciWsInfo.Control = this.panelDockContainer5;
            this.dciWsInfo.Name = "dciWsInfo";
            this.dciWsInfo.Text = "ws";
            // 
            // dciEntity
            // 
            this.dciEntity.Control = this.panelDockContainer1;
            this.dciEntity.Name = "dciEntity";
            this.dciEntity.Text = "Projects";
            // 
            // dciProcess
            // 
            this.dciProcess.Control = this.panelDockContainer3;
            this.dciProcess.Name = "dciProcess";
            this.dciProcess.Text = "Processes";
            // 
            // dciWorkflow
            // 
            this.dciWorkflow.Control = this.panelDockContainer2;
            this.dciWorkflow.Name = "dciWorkflow";
            this.dciWorkflow.Text = "Production Workflow";
            // 
            // dockSite5
            // 
            this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite5.Location = new System.Drawing.Point(0, 634);
            this.dockSite5.Name = "dockSite5";
            this.dockSite5.Size = new System.Drawing.Size(1011, 0);
            this.dockSite5.TabIndex = 7;
            this.dockSite5.TabStop = false;
            // 
            // dockSite4
            // 
            this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite4.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite4.Location = new System.Drawing.Point(0, 0);
            this.dockSite4.Name = "dockSite4";
            this.dockSite4.Size = new System.Drawing.Size(0, 634);
            this.dockSite4.TabIndex = 4;
            this.dockSite4.TabStop = false;
            // 
            // dockSite6
            // 
            this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite6.Location = new System.Drawing.Point(1011, 0);
            this.dockSite6.Name = "dockSite6";
            this.dockSite6.Size = new System.Drawing.Size(0, 634);
            this.dockSite6.TabIndex = 5;
            this.dockSite6.TabStop = false;
            // 
            // dockSite2
            // 
            this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite2.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite2.Location = new System.Drawing.Point(0, 0);
            this.dockSite2.Name = "dockSite2";
            this.dockSite2.Size = new System.Drawing.Size(1011, 0);
            this.dockSite2.TabIndex = 6;
            this.dockSite2.TabStop = false;
            // 
            // dockSite3
            // 
            this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite3.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite3.Location = new System.Drawing.Point(0, 0);
            this.dockSite3.Name = "dockSite3";
            this.dockSite3.Size = new System.Drawing.Size(1011, 0);
            this.dockSite3.TabIndex = 2;
            this.dockSite3.TabStop = false;
            // 
            // SupervisorLayout
            // 
            this.Controls.Add(this.dockSiteLayout);
            this.Controls.Add(this.dockSiteEntityProcessWs);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSitePreview);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite5);
            this.Name = "SupervisorLayout";
            this.Size = new System.Drawing.Size(1011, 634);
            this.dockSitePreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barPreview)).EndInit();
            this.barPreview.ResumeLayout(false);
            this.panelDockContainer4.ResumeLayout(false);
            this.dockSiteLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barLayout)).EndInit();
            this.barLayout.ResumeLayout(false);
            this.pndcLayout.ResumeLayout(false);
            this.dockSiteEntityProcessWs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.bar1.ResumeLayout(false);
            this.panelDockContainer5.ResumeLayout(false);
            this.panelDockContainer2.ResumeLayout(false);
            this.panelDockContainer3.ResumeLayout(false);
            this.panelDockContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
