using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Solvivan.JobImport
{
    public partial class FormImportOptions : FormBaseImportOptions
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.BindingSource bsOptions;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkPartWoDSTV;
        private DevComponents.DotNetBar.PanelEx pnlDstv;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        internal ElnoRa.Data.Cad.DstvOptionsControl dstvOptionsControl1;
        internal DevComponents.DotNetBar.TabStrip ts;
        internal DevComponents.DotNetBar.TabItem tiOptions;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkDeleteExistingMEF;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkIncreaseProjectQty;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkIgnoreCNCPart;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbOptimizeShape;

        public FormImportOptions()
        {
            InitializeComponent();
        }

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.pnlDstv = new DevComponents.DotNetBar.PanelEx();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.chkIgnoreCNCPart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbOptimizeShape = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkIncreaseProjectQty = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ts = new DevComponents.DotNetBar.TabStrip();
            this.dstvOptionsControl1 = new ElnoRa.Data.Cad.DstvOptionsControl();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.chkDeleteExistingMEF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkPartWoDSTV = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.pnlDstv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDstv
            // 
            this.pnlDstv.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDstv.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.pnlDstv.Controls.Add(this.chkDeleteExistingMEF);
            this.pnlDstv.Controls.Add(this.chkPartWoDSTV);
            this.pnlDstv.Controls.Add(this.chkIgnoreCNCPart);
            this.pnlDstv.Controls.Add(this.cbOptimizeShape);
            this.pnlDstv.Controls.Add(this.chkIncreaseProjectQty);
            this.pnlDstv.Controls.Add(this.dstvOptionsControl1);
            this.pnlDstv.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDstv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDstv.Location = new System.Drawing.Point(0, 27);
            this.pnlDstv.Name = "pnlDstv";
            this.pnlDstv.Size = new System.Drawing.Size(497, 419);
            this.pnlDstv.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDstv.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDstv.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDstv.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDstv.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDstv.Style.GradientAngle = 90;
            this.pnlDstv.TabIndex = 0;
            // 
            // chkIgnoreCNCPart
            // 
            this.chkIgnoreCNCPart.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "IgnoreCNCParts", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkIgnoreCNCPart.Location = new System.Drawing.Point(276, 43);
            this.chkIgnoreCNCPart.Name = "chkIgnoreCNCPart";
            this.chkIgnoreCNCPart.Size = new System.Drawing.Size(191, 23);
            this.chkIgnoreCNCPart.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.chkIgnoreCNCPart.TabIndex = 4;
            this.chkIgnoreCNCPart.Text = "IgnoreCNCPart";
            this.chkIgnoreCNCPart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbOptimizeShape
            // 
            this.cbOptimizeShape.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "OptimizeShape", true));
            this.cbOptimizeShape.Location = new System.Drawing.Point(276, 72);
            this.cbOptimizeShape.Name = "cbOptimizeShape";
            this.cbOptimizeShape.Size = new System.Drawing.Size(191, 23);
            this.cbOptimizeShape.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.cbOptimizeShape.TabIndex = 5;
            this.cbOptimizeShape.Text = "OptmizeShape";
            this.cbOptimizeShape.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chkIncreaseProjectQty
            // 
            this.chkIncreaseProjectQty.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "IncreaseProjectQty", true));
            this.chkIncreaseProjectQty.Location = new System.Drawing.Point(14, 46);
            this.chkIncreaseProjectQty.Name = "chkIncreaseProjectQty";
            this.chkIncreaseProjectQty.Size = new System.Drawing.Size(262, 23);
            this.chkIncreaseProjectQty.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.chkIncreaseProjectQty.TabIndex = 2;
            this.chkIncreaseProjectQty.Text = "IncreaseProjectQuantityWithQuantityOfMarkedPart";
            this.chkIncreaseProjectQty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ts
            // 
            this.ts.CloseButtonVisible = false;
            this.ts.Dock = System.Windows.Forms.DockStyle.Top;
            this.ts.ForeColor = System.Drawing.Color.Black;
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.SelectedTab = this.tiOptions;
            this.ts.Size = new System.Drawing.Size(497, 27);
            this.ts.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005;
            this.ts.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.ts.TabIndex = 4;
            this.ts.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.ts.Tabs.Add(this.tiOptions);
            // 
            // dstvOptionsControl1
            // 
            this.dstvOptionsControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dstvOptionsControl1.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.dstvOptionsControl1.IsTransparent = true;
            this.dstvOptionsControl1.Location = new System.Drawing.Point(0, 101);
            this.dstvOptionsControl1.MinimumSize = new System.Drawing.Size(270, 70);
            this.dstvOptionsControl1.Name = "dstvOptionsControl1";
            this.dstvOptionsControl1.Size = new System.Drawing.Size(497, 361);
            this.dstvOptionsControl1.TabIndex = 3;
            // 
            // tiOptions
            // 
            this.tiOptions.AttachedControl = this.pnlDstv;
            this.tiOptions.Name = "tiOptions";
            this.tiOptions.Text = "Options";
            // 
            // chkDeleteExistingMEF
            // 
            this.chkDeleteExistingMEF.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "DeleteExistingMEF", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkDeleteExistingMEF.Location = new System.Drawing.Point(276, 17);
            this.chkDeleteExistingMEF.Name = "chkDeleteExistingMEF";
            this.chkDeleteExistingMEF.Size = new System.Drawing.Size(191, 23);
            this.chkDeleteExistingMEF.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.chkDeleteExistingMEF.TabIndex = 1;
            this.chkDeleteExistingMEF.Text = "DeleteExistingMark";
            this.chkDeleteExistingMEF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chkPartWoDSTV
            // 
            this.chkPartWoDSTV.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ImportFilesWithoutDSTV", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkPartWoDSTV.Location = new System.Drawing.Point(14, 17);
            this.chkPartWoDSTV.Name = "chkPartWoDSTV";
            this.chkPartWoDSTV.Size = new System.Drawing.Size(228, 23);
            this.chkPartWoDSTV.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.chkPartWoDSTV.TabIndex = 0;
            this.chkPartWoDSTV.Text = "ImportFilesWithoutDSTV";
            this.chkPartWoDSTV.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // FormImportOptions
            // 
            this.AcceptButton = null;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ClientSize = new System.Drawing.Size(497, 488);
            this.HelpId = 201;
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            this.stateBar.Location = new System.Drawing.Point(0, 446);
            this.stateBar.Size = new System.Drawing.Size(497, 42);
            this.ts.AutoSelectAttachedControl = true;
            this.ts.CanReorderTabs = false;
            this.pnlPrincipal.Controls.Add(this.pnlDstv);
            this.pnlPrincipal.Controls.Add(this.ts);
            this.pnlPrincipal.Size = new System.Drawing.Size(497, 446);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.pnlDstv.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
