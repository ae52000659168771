using ElnoRa;
using ElnoRa.Data.Cad;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    public partial class FormImportOptions : FormBaseImportOptions
    {
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.upImportUnit = new ElnoRa.UnitPicker();
            this.pnlOptions = new DevComponents.DotNetBar.PanelEx();
            this.dstvGlobalOptionsControl = new DstvGlobalOptionsControl();
            this.pnlDstv = new DevComponents.DotNetBar.PanelEx();
            this.dstvOptionsControl = new ElnoRa.Data.Cad.DstvOptionsControl();
            this.ts = new DevComponents.DotNetBar.TabStrip();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiCategories = new DevComponents.DotNetBar.TabItem(this.components);
            this.tipDrilling = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlDrilling = new DevComponents.DotNetBar.PanelEx();
            this.dstvDrillingControl = new Jalvavel.Interfaces.Plm.Dstv.Import.DstvDrillingOptionsControl();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlOptions.SuspendLayout();
            this.pnlDstv.SuspendLayout();
            this.pnlDrilling.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 484);
            this.stateBar.Size = new System.Drawing.Size(592, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlDrilling);
            this.pnlPrincipal.Controls.Add(this.pnlDstv);
            this.pnlPrincipal.Controls.Add(this.pnlOptions);
            this.pnlPrincipal.Controls.Add(this.ts);
            this.pnlPrincipal.Size = new System.Drawing.Size(592, 484);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // upImportUnit
            // 
            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_Unite", this.bsOptions, "ImportUnit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.SP_UniteObject = (int)ValvoNia.Base.Enums.Unite.Metrique;
            this.upImportUnit.Location = new System.Drawing.Point(335, 13);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.upImportUnit.TabIndex = 0;
            // 
            // pnlOptions
            // 
            this.pnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.pnlOptions.Controls.Add(this.dstvGlobalOptionsControl);
            this.pnlOptions.Controls.Add(this.upImportUnit);
            this.pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(0, 27);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(592, 457);
            this.pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOptions.Style.GradientAngle = 90;
            this.pnlOptions.TabIndex = 1;
            // 
            // dstvGlobalOptionsControl
            // 
            this.dstvGlobalOptionsControl.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.dstvGlobalOptionsControl.DstvOptions = null;
            this.dstvGlobalOptionsControl.IsTransparent = true;
            this.dstvGlobalOptionsControl.Location = new System.Drawing.Point(3, 39);
            this.dstvGlobalOptionsControl.Name = "dstvGlobalOptionsControl";
            this.dstvGlobalOptionsControl.Size = new System.Drawing.Size(582, 415);
            this.dstvGlobalOptionsControl.TabIndex = 0;
            // 
            // pnlDstv
            // 
            this.pnlDstv.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDstv.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.pnlDstv.Controls.Add(this.dstvOptionsControl);
            this.pnlDstv.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDstv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDstv.Location = new System.Drawing.Point(0, 27);
            this.pnlDstv.Name = "pnlDstv";
            this.pnlDstv.Size = new System.Drawing.Size(592, 354);
            this.pnlDstv.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDstv.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDstv.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDstv.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDstv.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDstv.Style.GradientAngle = 90;
            this.pnlDstv.TabIndex = 0;
            // 
            // dstvOptionsControl
            // 
            this.dstvOptionsControl.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.dstvOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dstvOptionsControl.IsTransparent = true;
            this.dstvOptionsControl.Location = new System.Drawing.Point(0, 0);
            this.dstvOptionsControl.MinimumSize = new System.Drawing.Size(270, 70);
            this.dstvOptionsControl.Name = "dstvOptionsControl";
            this.dstvOptionsControl.Size = new System.Drawing.Size(592, 354);
            this.dstvOptionsControl.TabIndex = 5;
            // 
            // ts
            // 
            this.ts.AutoSelectAttachedControl = true;
            this.ts.CanReorderTabs = false;
            this.ts.CloseButtonVisible = false;
            this.ts.Dock = System.Windows.Forms.DockStyle.Top;
            this.ts.ForeColor = System.Drawing.Color.Black;
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.SelectedTab = this.tiOptions;
            this.ts.SelectedTabFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.ts.Size = new System.Drawing.Size(592, 27);
            this.ts.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.ts.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.ts.TabIndex = 9;
            this.ts.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.ts.Tabs.Add(this.tiOptions);
            this.ts.Tabs.Add(this.tiCategories);
            this.ts.Tabs.Add(this.tipDrilling);
            this.ts.Text = "TabStrip1";
            // 
            // tiOptions
            // 
            this.tiOptions.AttachedControl = this.pnlOptions;
            this.tiOptions.Name = "tiOptions";
            this.tiOptions.Text = "Options";
            // 
            // tiCategories
            // 
            this.tiCategories.AttachedControl = this.pnlDstv;
            this.tiCategories.Name = "tiCategories";
            this.tiCategories.Text = "Catégories";
            // 
            // tipDrilling
            // 
            this.tipDrilling.AttachedControl = this.pnlDrilling;
            this.tipDrilling.Name = "tipDrilling";
            this.tipDrilling.Text = "Forage";
            // 
            // pnlDrilling
            // 
            this.pnlDrilling.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDrilling.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.pnlDrilling.Controls.Add(this.dstvDrillingControl);
            this.pnlDrilling.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDrilling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDrilling.Location = new System.Drawing.Point(0, 27);
            this.pnlDrilling.Name = "pnlDrilling";
            this.pnlDrilling.Size = new System.Drawing.Size(592, 354);
            this.pnlDrilling.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDrilling.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDrilling.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDrilling.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDrilling.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDrilling.Style.GradientAngle = 90;
            this.pnlDrilling.TabIndex = 10;
            // 
            // dstvDrillingControl
            // 
            this.dstvDrillingControl.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.dstvDrillingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dstvDrillingControl.DrillingMappingRules = null;
            this.dstvDrillingControl.Location = new System.Drawing.Point(0, 0);
            this.dstvDrillingControl.Name = "dstvDrillingControl";
            this.dstvDrillingControl.Size = new System.Drawing.Size(592, 354);
            this.dstvDrillingControl.TabIndex = 0;
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(592, 526);
            this.HelpId = 157;
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlOptions.ResumeLayout(false);
            this.pnlDstv.ResumeLayout(false);
            this.pnlDrilling.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal System.Windows.Forms.BindingSource bsOptions;
        internal UnitPicker upImportUnit;
        private DevComponents.DotNetBar.PanelEx pnlDstv;
        private DevComponents.DotNetBar.PanelEx pnlOptions;
        internal DevComponents.DotNetBar.TabItem tiCategories;
        internal DstvOptionsControl dstvOptionsControl;
        internal DevComponents.DotNetBar.TabStrip ts;
        internal DevComponents.DotNetBar.TabItem tiOptions;
        internal DstvGlobalOptionsControl dstvGlobalOptionsControl;
        private DevComponents.DotNetBar.PanelEx pnlDrilling;
        private DevComponents.DotNetBar.TabItem tipDrilling;
        internal DstvDrillingOptionsControl dstvDrillingControl;
    }
}
