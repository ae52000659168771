namespace Jalvavel.Interfaces.Garvevan.Sap.FeedbackExport
{
    partial class FormExportOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.stcpMain = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.tbDivision = new ElnoRa.SPTextBox();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.btnPlaceHolder = new DevComponents.DotNetBar.ButtonX();
            this.btnTank = new DevComponents.DotNetBar.ButtonX();
            this.stiOdpMainOptionsPanel = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.sapConnectionOptionsControl = new Jalvavel.Interfaces.Garvevan.Sap.Controls.SapConnectionOptionsControl();
            this.stiSapConnectionOtionsPanel = new DevComponents.DotNetBar.SuperTabItem();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.stcpMain.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.superTabControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 330);
            this.stateBar.Size = new System.Drawing.Size(524, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.superTabControl1);
            this.pnlPrincipal.Size = new System.Drawing.Size(524, 330);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // superTabControl1
            // 
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.Controls.Add(this.stcpMain);
            this.superTabControl1.Controls.Add(this.superTabControlPanel2);
            this.superTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControl1.Location = new System.Drawing.Point(0, 0);
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.superTabControl1.SelectedTabIndex = 1;
            this.superTabControl1.Size = new System.Drawing.Size(524, 330);
            this.superTabControl1.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTabControl1.TabIndex = 0;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiOdpMainOptionsPanel,
            this.stiSapConnectionOtionsPanel});
            this.superTabControl1.Text = "superTabControl1";
            // 
            // stcpMain
            // 
            this.stcpMain.Controls.Add(this.pnlMain);
            this.stcpMain.Controls.Add(this.btnPlaceHolder);
            this.stcpMain.Controls.Add(this.btnTank);
            this.stcpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpMain.Location = new System.Drawing.Point(0, 25);
            this.stcpMain.Name = "stcpMain";
            this.stcpMain.Size = new System.Drawing.Size(524, 305);
            this.stcpMain.TabIndex = 1;
            this.stcpMain.TabItem = this.stiOdpMainOptionsPanel;
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.pnlMain.Controls.Add(this.tbDivision);
            this.pnlMain.Controls.Add(this.labelX1);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(524, 305);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.TabIndex = 0;
            // 
            // tbDivision
            // 
            this.tbDivision.Border.Class = "TextBoxBorder";
            this.tbDivision.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.tbDivision.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Division", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDivision.Location = new System.Drawing.Point(83, 16);
            this.tbDivision.Name = "tbDivision";
            this.tbDivision.PreventEnterBeep = true;
            this.tbDivision.Size = new System.Drawing.Size(100, 20);
            this.tbDivision.TabIndex = 3;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Garvevan.Sap.FeedbackExport.ExportOptions);
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX1.Location = new System.Drawing.Point(12, 14);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(64, 23);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "Division";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // btnPlaceHolder
            // 
            this.btnPlaceHolder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPlaceHolder.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnPlaceHolder.Location = new System.Drawing.Point(474, 225);
            this.btnPlaceHolder.Name = "btnPlaceHolder";
            this.btnPlaceHolder.Size = new System.Drawing.Size(0, 23);
            this.btnPlaceHolder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPlaceHolder.TabIndex = 15;
            // 
            // btnTank
            // 
            this.btnTank.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTank.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnTank.Location = new System.Drawing.Point(474, 260);
            this.btnTank.Name = "btnTank";
            this.btnTank.Size = new System.Drawing.Size(0, 23);
            this.btnTank.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTank.TabIndex = 16;
            // 
            // stiOdpMainOptionsPanel
            // 
            this.stiOdpMainOptionsPanel.AttachedControl = this.stcpMain;
            this.stiOdpMainOptionsPanel.GlobalItem = false;
            this.stiOdpMainOptionsPanel.Name = "stiOdpMainOptionsPanel";
            this.stiOdpMainOptionsPanel.Text = "SAP-BO-Client";
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.sapConnectionOptionsControl);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(524, 305);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.stiSapConnectionOtionsPanel;
            // 
            // sapConnectionOptionsControl
            // 
            this.sapConnectionOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sapConnectionOptionsControl.Location = new System.Drawing.Point(0, 0);
            this.sapConnectionOptionsControl.Name = "sapConnectionOptionsControl";
            this.sapConnectionOptionsControl.Options = null;
            this.sapConnectionOptionsControl.Size = new System.Drawing.Size(524, 305);
            this.sapConnectionOptionsControl.TabIndex = 0;
            // 
            // stiSapConnectionOtionsPanel
            // 
            this.stiSapConnectionOtionsPanel.AttachedControl = this.superTabControlPanel2;
            this.stiSapConnectionOtionsPanel.GlobalItem = false;
            this.stiSapConnectionOtionsPanel.Name = "stiSapConnectionOtionsPanel";
            this.stiSapConnectionOtionsPanel.Text = "Sap Connection Options";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(524, 372);
            this.Name = "FormExportOptions";
            this.Text = "heihei";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.stcpMain.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.superTabControlPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.SuperTabControl superTabControl1;
        internal DevComponents.DotNetBar.SuperTabItem stiOdpMainOptionsPanel;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        internal DevComponents.DotNetBar.SuperTabItem stiSapConnectionOtionsPanel;
        internal Jalvavel.Interfaces.Garvevan.Sap.Controls.SapConnectionOptionsControl sapConnectionOptionsControl;
        internal DevComponents.DotNetBar.SuperTabControlPanel stcpMain;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal DevComponents.DotNetBar.PanelEx pnlMain;
        private ElnoRa.SPTextBox tbDivision;
        private DevComponents.DotNetBar.LabelX labelX1;
        internal DevComponents.DotNetBar.ButtonX btnPlaceHolder;
        internal DevComponents.DotNetBar.ButtonX btnTank;
    }

}
