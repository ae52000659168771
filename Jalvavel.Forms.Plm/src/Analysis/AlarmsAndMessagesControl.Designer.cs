namespace Jalvavel.Forms.Plm.Analysis
{
    partial class AlarmsAndMessagesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bkmSurchage = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.bottomDockSite1 = new DevComponents.DotNetBar.DockSite();
            this.fillDockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dckContainers = new DevComponents.DotNetBar.Bar();
            this.pnlVsSurchage = new DevComponents.DotNetBar.PanelDockContainer();
            this.pnlVsPiece = new DevComponents.DotNetBar.PanelDockContainer();
            this.pnlVsAssocie = new DevComponents.DotNetBar.PanelDockContainer();
            this.pnlHsUtiliseurs = new DevComponents.DotNetBar.PanelDockContainer();
            this.dbcSurchage = new DevComponents.DotNetBar.DockContainerItem();
            this.dbcHsUtiliseurs = new DevComponents.DotNetBar.DockContainerItem();
            this.dbcVsAssocie = new DevComponents.DotNetBar.DockContainerItem();
            this.dbcVsPiece = new DevComponents.DotNetBar.DockContainerItem();
            this.leftDockSite1 = new DevComponents.DotNetBar.DockSite();
            this.rightDockSite1 = new DevComponents.DotNetBar.DockSite();
            this.bottomDockSite2 = new DevComponents.DotNetBar.DockSite();
            this.leftDockSite2 = new DevComponents.DotNetBar.DockSite();
            this.rightDockSite2 = new DevComponents.DotNetBar.DockSite();
            this.topDockSite2 = new DevComponents.DotNetBar.DockSite();
            this.topDockSite1 = new DevComponents.DotNetBar.DockSite();
            this.bkwNbAlrByWs = new ElnoRa.BackgroundWorkerChart();
            this.bkwNbAlrByDay = new ElnoRa.BackgroundWorkerChart();
            this.bkwNbAlrByType = new ElnoRa.BackgroundWorkerChart();
            this.bkwNbHoursAlr = new ElnoRa.BackgroundWorkerChart();
            this.fillDockSite1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dckContainers)).BeginInit();
            this.dckContainers.SuspendLayout();
            this.pnlVsSurchage.SuspendLayout();
            this.pnlVsPiece.SuspendLayout();
            this.pnlVsAssocie.SuspendLayout();
            this.pnlHsUtiliseurs.SuspendLayout();
            this.SuspendLayout();
            // 
            // bkmSurchage
            // 
            this.bkmSurchage.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.bkmSurchage.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.bkmSurchage.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.bkmSurchage.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.bkmSurchage.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.bkmSurchage.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            this.bkmSurchage.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            this.bkmSurchage.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.bkmSurchage.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.bkmSurchage.BottomDockSite = this.bottomDockSite1;
            this.bkmSurchage.EnableFullSizeDock = false;
            this.bkmSurchage.FillDockSite = this.fillDockSite1;
            this.bkmSurchage.LeftDockSite = this.leftDockSite1;
            this.bkmSurchage.LicenseKey = "00000000-0000-0000-0000-000000000000";
            this.bkmSurchage.ParentForm = null;
            this.bkmSurchage.ParentUserControl = this;
            this.bkmSurchage.RightDockSite = this.rightDockSite1;
            this.bkmSurchage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bkmSurchage.ToolbarBottomDockSite = this.bottomDockSite2;
            this.bkmSurchage.ToolbarLeftDockSite = this.leftDockSite2;
            this.bkmSurchage.ToolbarRightDockSite = this.rightDockSite2;
            this.bkmSurchage.ToolbarTopDockSite = this.topDockSite2;
            this.bkmSurchage.TopDockSite = this.topDockSite1;
            // 
            // bottomDockSite1
            // 
            this.bottomDockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.bottomDockSite1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomDockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.bottomDockSite1.Location = new System.Drawing.Point(0, 686);
            this.bottomDockSite1.Name = "bottomDockSite1";
            this.bottomDockSite1.Size = new System.Drawing.Size(1002, 0);
            this.bottomDockSite1.TabIndex = 3;
            this.bottomDockSite1.TabStop = false;
            // 
            // fillDockSite1
            // 
            this.fillDockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.fillDockSite1.Controls.Add(this.dckContainers);
            this.fillDockSite1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fillDockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this.dckContainers, 1002, 686)}, DevComponents.DotNetBar.eOrientation.Horizontal);
            this.fillDockSite1.Location = new System.Drawing.Point(0, 0);
            this.fillDockSite1.Name = "fillDockSite1";
            this.fillDockSite1.Size = new System.Drawing.Size(1002, 686);
            this.fillDockSite1.TabIndex = 8;
            this.fillDockSite1.TabStop = false;
            // 
            // dckContainers
            // 
            this.dckContainers.AccessibleDescription = "DotNetBar Bar (dckContainers)";
            this.dckContainers.AccessibleName = "DotNetBar Bar";
            this.dckContainers.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.dckContainers.AlwaysDisplayDockTab = true;
            this.dckContainers.CanCustomize = false;
            this.dckContainers.CanDockBottom = false;
            this.dckContainers.CanDockDocument = true;
            this.dckContainers.CanDockTop = false;
            this.dckContainers.CanUndock = false;
            this.dckContainers.Controls.Add(this.pnlVsPiece);
            this.dckContainers.Controls.Add(this.pnlVsSurchage);
            this.dckContainers.Controls.Add(this.pnlHsUtiliseurs);
            this.dckContainers.Controls.Add(this.pnlVsAssocie);
            this.dckContainers.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.dckContainers.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dckContainers.IsMaximized = false;
            this.dckContainers.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dbcSurchage,
            this.dbcHsUtiliseurs,
            this.dbcVsAssocie,
            this.dbcVsPiece});
            this.dckContainers.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.dckContainers.Location = new System.Drawing.Point(0, 0);
            this.dckContainers.Name = "dckContainers";
            this.dckContainers.SelectedDockTab = 3;
            this.dckContainers.Size = new System.Drawing.Size(1002, 686);
            this.dckContainers.Stretch = true;
            this.dckContainers.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dckContainers.TabIndex = 0;
            this.dckContainers.TabNavigation = true;
            this.dckContainers.TabStop = false;
            // 
            // pnlVsSurchage
            // 
            this.pnlVsSurchage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlVsSurchage.Controls.Add(this.bkwNbAlrByWs);
            this.pnlVsSurchage.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlVsSurchage.Location = new System.Drawing.Point(3, 28);
            this.pnlVsSurchage.Name = "pnlVsSurchage";
            this.pnlVsSurchage.Size = new System.Drawing.Size(996, 655);
            this.pnlVsSurchage.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlVsSurchage.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlVsSurchage.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlVsSurchage.Style.GradientAngle = 90;
            this.pnlVsSurchage.TabIndex = 0;
            // 
            // pnlVsPiece
            // 
            this.pnlVsPiece.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlVsPiece.Controls.Add(this.bkwNbHoursAlr);
            this.pnlVsPiece.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlVsPiece.Location = new System.Drawing.Point(3, 28);
            this.pnlVsPiece.Name = "pnlVsPiece";
            this.pnlVsPiece.Size = new System.Drawing.Size(996, 655);
            this.pnlVsPiece.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlVsPiece.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlVsPiece.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlVsPiece.Style.GradientAngle = 90;
            this.pnlVsPiece.TabIndex = 30;
            // 
            // pnlVsAssocie
            // 
            this.pnlVsAssocie.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlVsAssocie.Controls.Add(this.bkwNbAlrByType);
            this.pnlVsAssocie.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlVsAssocie.Location = new System.Drawing.Point(3, 28);
            this.pnlVsAssocie.Name = "pnlVsAssocie";
            this.pnlVsAssocie.Size = new System.Drawing.Size(996, 655);
            this.pnlVsAssocie.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlVsAssocie.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlVsAssocie.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlVsAssocie.Style.GradientAngle = 90;
            this.pnlVsAssocie.TabIndex = 16;
            // 
            // pnlHsUtiliseurs
            // 
            this.pnlHsUtiliseurs.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlHsUtiliseurs.Controls.Add(this.bkwNbAlrByDay);
            this.pnlHsUtiliseurs.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlHsUtiliseurs.Location = new System.Drawing.Point(3, 28);
            this.pnlHsUtiliseurs.Name = "pnlHsUtiliseurs";
            this.pnlHsUtiliseurs.Size = new System.Drawing.Size(996, 655);
            this.pnlHsUtiliseurs.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlHsUtiliseurs.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlHsUtiliseurs.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlHsUtiliseurs.Style.GradientAngle = 90;
            this.pnlHsUtiliseurs.TabIndex = 5;
            // 
            // dbcSurchage
            // 
            this.dbcSurchage.CanClose = DevComponents.DotNetBar.eDockContainerClose.No;
            this.dbcSurchage.Control = this.pnlVsSurchage;
            this.dbcSurchage.Name = "dbcSurchage";
            this.dbcSurchage.Text = "Alarmes par postes";
            // 
            // dbcHsUtiliseurs
            // 
            this.dbcHsUtiliseurs.CanClose = DevComponents.DotNetBar.eDockContainerClose.No;
            this.dbcHsUtiliseurs.Control = this.pnlHsUtiliseurs;
            this.dbcHsUtiliseurs.Name = "dbcHsUtiliseurs";
            this.dbcHsUtiliseurs.Text = "Alarmes par jour";
            // 
            // dbcVsAssocie
            // 
            this.dbcVsAssocie.Control = this.pnlVsAssocie;
            this.dbcVsAssocie.Name = "dbcVsAssocie";
            this.dbcVsAssocie.Text = "Alarmes par type";
            // 
            // dbcVsPiece
            // 
            this.dbcVsPiece.Control = this.pnlVsPiece;
            this.dbcVsPiece.Name = "dbcVsPiece";
            this.dbcVsPiece.Text = "Heures d'alarme";
            // 
            // leftDockSite1
            // 
            this.leftDockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.leftDockSite1.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.leftDockSite1.Location = new System.Drawing.Point(0, 0);
            this.leftDockSite1.Name = "leftDockSite1";
            this.leftDockSite1.Size = new System.Drawing.Size(0, 686);
            this.leftDockSite1.TabIndex = 0;
            this.leftDockSite1.TabStop = false;
            // 
            // rightDockSite1
            // 
            this.rightDockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.rightDockSite1.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.rightDockSite1.Location = new System.Drawing.Point(1002, 0);
            this.rightDockSite1.Name = "rightDockSite1";
            this.rightDockSite1.Size = new System.Drawing.Size(0, 686);
            this.rightDockSite1.TabIndex = 1;
            this.rightDockSite1.TabStop = false;
            // 
            // topDockSite1
            // 
            this.topDockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.topDockSite1.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.topDockSite1.Location = new System.Drawing.Point(0, 0);
            this.topDockSite1.Name = "topDockSite1";
            this.topDockSite1.Size = new System.Drawing.Size(1002, 0);
            this.topDockSite1.TabIndex = 2;
            this.topDockSite1.TabStop = false;
            // 
            // leftDockSite2
            // 
            this.leftDockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.leftDockSite2.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDockSite2.Location = new System.Drawing.Point(0, 0);
            this.leftDockSite2.Name = "leftDockSite2";
            this.leftDockSite2.Size = new System.Drawing.Size(0, 686);
            this.leftDockSite2.TabIndex = 4;
            this.leftDockSite2.TabStop = false;
            // 
            // rightDockSite2
            // 
            this.rightDockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.rightDockSite2.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDockSite2.Location = new System.Drawing.Point(1002, 0);
            this.rightDockSite2.Name = "rightDockSite2";
            this.rightDockSite2.Size = new System.Drawing.Size(0, 686);
            this.rightDockSite2.TabIndex = 5;
            this.rightDockSite2.TabStop = false;
            // 
            // topDockSite2
            // 
            this.topDockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.topDockSite2.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDockSite2.Location = new System.Drawing.Point(0, 0);
            this.topDockSite2.Name = "topDockSite2";
            this.topDockSite2.Size = new System.Drawing.Size(1002, 0);
            this.topDockSite2.TabIndex = 6;
            this.topDockSite2.TabStop = false;
            // 
            // bottomDockSite2
            // 
            this.bottomDockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.bottomDockSite2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomDockSite2.Location = new System.Drawing.Point(0, 686);
            this.bottomDockSite2.Name = "bottomDockSite2";
            this.bottomDockSite2.Size = new System.Drawing.Size(1002, 0);
            this.bottomDockSite2.TabIndex = 7;
            this.bottomDockSite2.TabStop = false;
            // 
            // bkwNbAlrByWs
            // 
            this.bkwNbAlrByWs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bkwNbAlrByWs.Location = new System.Drawing.Point(0, 0);
            this.bkwNbAlrByWs.MinimumSize = new System.Drawing.Size(200, 150);
            this.bkwNbAlrByWs.Name = "bkwNbAlrByWs";
            this.bkwNbAlrByWs.ShowbarDateMenu = false;
            this.bkwNbAlrByWs.ShowLabelOption = false;
            this.bkwNbAlrByWs.ShowSeriesButton = false;
            this.bkwNbAlrByWs.Size = new System.Drawing.Size(996, 655);
            this.bkwNbAlrByWs.TabIndex = 0;
            // 
            // bkwNbAlrByDay
            // 
            this.bkwNbAlrByDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bkwNbAlrByDay.Location = new System.Drawing.Point(0, 0);
            this.bkwNbAlrByDay.MinimumSize = new System.Drawing.Size(200, 150);
            this.bkwNbAlrByDay.Name = "bkwNbAlrByDay";
            this.bkwNbAlrByDay.ShowbarDateMenu = false;
            this.bkwNbAlrByDay.ShowLabelOption = false;
            this.bkwNbAlrByDay.ShowSeriesButton = false;
            this.bkwNbAlrByDay.Size = new System.Drawing.Size(996, 655);
            this.bkwNbAlrByDay.TabIndex = 1;
            // 
            // bkwNbAlrByType
            // 
            this.bkwNbAlrByType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bkwNbAlrByType.Location = new System.Drawing.Point(0, 0);
            this.bkwNbAlrByType.MinimumSize = new System.Drawing.Size(200, 150);
            this.bkwNbAlrByType.Name = "bkwNbAlrByType";
            this.bkwNbAlrByType.ShowbarDateMenu = false;
            this.bkwNbAlrByType.ShowLabelOption = false;
            this.bkwNbAlrByType.ShowSeriesButton = false;
            this.bkwNbAlrByType.Size = new System.Drawing.Size(996, 655);
            this.bkwNbAlrByType.TabIndex = 1;
            // 
            // bkwNbHoursAlr
            // 
            this.bkwNbHoursAlr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bkwNbHoursAlr.Location = new System.Drawing.Point(0, 0);
            this.bkwNbHoursAlr.MinimumSize = new System.Drawing.Size(200, 150);
            this.bkwNbHoursAlr.Name = "bkwNbHoursAlr";
            this.bkwNbHoursAlr.ShowbarDateMenu = false;
            this.bkwNbHoursAlr.ShowLabelOption = false;
            this.bkwNbHoursAlr.ShowSeriesButton = false;
            this.bkwNbHoursAlr.Size = new System.Drawing.Size(996, 655);
            this.bkwNbHoursAlr.TabIndex = 1;
            // 
            // AlarmsAndMessagesControl
            // 
            this.Controls.Add(this.fillDockSite1);
            this.Controls.Add(this.rightDockSite1);
            this.Controls.Add(this.leftDockSite1);
            this.Controls.Add(this.topDockSite1);
            this.Controls.Add(this.bottomDockSite1);
            this.Controls.Add(this.leftDockSite2);
            this.Controls.Add(this.rightDockSite2);
            this.Controls.Add(this.topDockSite2);
            this.Controls.Add(this.bottomDockSite2);
            this.Name = "AlarmsAndMessagesControl";
            this.Size = new System.Drawing.Size(1002, 686);
            this.fillDockSite1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dckContainers)).EndInit();
            this.dckContainers.ResumeLayout(false);
            this.pnlVsSurchage.ResumeLayout(false);
            this.pnlVsPiece.ResumeLayout(false);
            this.pnlVsAssocie.ResumeLayout(false);
            this.pnlHsUtiliseurs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        #region Fields

        private DevComponents.DotNetBar.DotNetBarManager bkmSurchage;
        private DevComponents.DotNetBar.DockSite bottomDockSite1;
        private DevComponents.DotNetBar.DockSite rightDockSite1;
        private DevComponents.DotNetBar.DockSite leftDockSite1;
        private DevComponents.DotNetBar.DockSite topDockSite1;
        private DevComponents.DotNetBar.DockSite rightDockSite2;
        private DevComponents.DotNetBar.DockSite leftDockSite2;
        private DevComponents.DotNetBar.DockSite topDockSite2;
        private DevComponents.DotNetBar.DockSite bottomDockSite2;
        private DevComponents.DotNetBar.DockSite fillDockSite1;
        private DevComponents.DotNetBar.Bar dckContainers;
        private DevComponents.DotNetBar.PanelDockContainer pnlVsSurchage;
        private DevComponents.DotNetBar.DockContainerItem dbcSurchage;
        private DevComponents.DotNetBar.PanelDockContainer pnlHsUtiliseurs;
        private DevComponents.DotNetBar.DockContainerItem dbcHsUtiliseurs;
        private DevComponents.DotNetBar.PanelDockContainer pnlVsAssocie;
        private DevComponents.DotNetBar.PanelDockContainer pnlVsPiece;
        private ElnoRa.BackgroundWorkerChart bkwNbAlrByWs;
        private ElnoRa.BackgroundWorkerChart bkwNbAlrByDay;
        private ElnoRa.BackgroundWorkerChart bkwNbAlrByType;
        private ElnoRa.BackgroundWorkerChart bkwNbHoursAlr;

        #endregion Fields

        private DevComponents.DotNetBar.DockContainerItem dbcVsAssocie;
        private DevComponents.DotNetBar.DockContainerItem dbcVsPiece;
    }
}
