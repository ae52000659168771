/*
 * Sets up an import-options dialog on top of a base options form. It has one tab whose panel holds
 * a length-unit picker and a "Force Numbers" checkbox. Both controls bind through bsOptions and
 * write back on each property change.
 */
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Tekla.Import
{
    public class FormImportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
    {
        private System.ComponentModel.IContainer components;
        
        internal DevComponents.DotNetBar.TabStrip ts;
        internal DevComponents.DotNetBar.TabItem tiOptions;
        internal DevComponents.DotNetBar.PanelEx pnlOptions;
        private DevComponents.DotNetBar.Controls.GroupPanel ps;
        internal ElnoRa.UnitPicker upImportUnit;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxForceNumbers;
        /// <summary>
        /// Typed to TeklaCam3DImportOptions at design time; FormImportOptionsManager later replaces
        /// DataSource with the live options.Import object.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;

        public FormImportOptions()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing) 
        {
            if (disposing)
            {
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.ts = new DevComponents.DotNetBar.TabStrip();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlOptions = new DevComponents.DotNetBar.PanelEx();
            this.ps = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbxForceNumbers = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.upImportUnit = new ElnoRa.UnitPicker();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.ps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlOptions);
            this.pnlPrincipal.Controls.Add(this.ts);
            this.pnlPrincipal.Size = new System.Drawing.Size(420, 346);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 346);
            this.stateBar.Size = new System.Drawing.Size(420, 42);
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
            this.ts.Size = new System.Drawing.Size(420, 27);
            this.ts.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.ts.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.ts.TabIndex = 12;
            this.ts.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.ts.Tabs.Add(this.tiOptions);
            this.ts.Text = "&Options";
            this.ts.SelectedTab = this.tiOptions;
            this.ts.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // tiOptions
            // 
            this.tiOptions.AttachedControl = this.pnlOptions;
            this.tiOptions.Name = "tiOptions";
            this.tiOptions.Text = "Options";
            // 
            // pnlOptions
            // 
            this.pnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlOptions.Controls.Add(this.ps);
            this.pnlOptions.Controls.Add(this.upImportUnit);
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOptions.Location = new System.Drawing.Point(0, 27);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(420, 319);
            this.pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOptions.Style.GradientAngle = 90;
            this.pnlOptions.TabIndex = 33;
            // 
            // ps
            // 
            this.ps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ps.CanvasColor = System.Drawing.SystemColors.Control;
            this.ps.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ps.Controls.Add(this.cbxForceNumbers);
            this.ps.DisabledBackColor = System.Drawing.Color.Empty;
            this.ps.Location = new System.Drawing.Point(4, 32);
            this.ps.Name = "ps";
            this.ps.Size = new System.Drawing.Size(416, 287);
            // 
            // 
            // 
            this.ps.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.ps.Style.BackColorGradientAngle = 90;
            this.ps.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ps.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ps.Style.BorderBottomWidth = 1;
            this.ps.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ps.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ps.Style.BorderLeftWidth = 1;
            this.ps.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ps.Style.BorderRightWidth = 1;
            this.ps.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.ps.Style.BorderTopWidth = 1;
            this.ps.Style.CornerDiameter = 4;
            this.ps.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.ps.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.ps.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ps.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.ps.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ps.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ps.TabIndex = 16;
            this.ps.Text = "Options";
            // 
            // cbxForceNumbers
            // 
            this.cbxForceNumbers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxForceNumbers.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ForceNumbers", true, DataSourceUpdateMode.OnPropertyChanged));
            this.cbxForceNumbers.Location = new System.Drawing.Point(5, 33);
            this.cbxForceNumbers.Name = "cbxForceNumbers";
            this.cbxForceNumbers.Size = new System.Drawing.Size(232, 23);
            this.cbxForceNumbers.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbxForceNumbers.TabIndex = 1;
            this.cbxForceNumbers.Text = "Force Numbers";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ValvoNia.Cad.Tekla.Import.TeklaCam3DImportOptions);
            // 
            // upImportUnit
            // 
            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_UniteObject", this.bsOptions, "Unite", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new System.Drawing.Point(167, 6);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
            this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.upImportUnit.SP_UniteObject = (int)ValvoNia.Base.Enums.Unite.Metrique;
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.TabIndex = 15;
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(420, 388);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlOptions.ResumeLayout(false);
            this.ps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
