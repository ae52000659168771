namespace Jalvavel.Interfaces.Fenlenix.Job
{
    partial class FormImportOptions
    {
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.BindingSource bsOptions;
        private DevComponents.DotNetBar.Controls.GroupPanel gpGeneral;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbPartsImport;
        internal DevComponents.DotNetBar.LabelX lblPartsImport;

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
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.gpGeneral = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbPartsImport = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblPartsImport = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.gpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 174);
            this.stateBar.Size = new System.Drawing.Size(417, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gpGeneral);
            this.pnlPrincipal.Size = new System.Drawing.Size(417, 174);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // gpGeneral
            // 
            this.gpGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpGeneral.Controls.Add(this.chbPartsImport);
            this.gpGeneral.Controls.Add(this.lblPartsImport);
            this.gpGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpGeneral.Location = new System.Drawing.Point(12, 12);
            this.gpGeneral.Name = "gpGeneral";
            this.gpGeneral.Size = new System.Drawing.Size(386, 148);
            this.gpGeneral.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpGeneral.Style.BackColorGradientAngle = 90;
            this.gpGeneral.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpGeneral.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderBottomWidth = 1;
            this.gpGeneral.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpGeneral.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderLeftWidth = 1;
            this.gpGeneral.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderRightWidth = 1;
            this.gpGeneral.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpGeneral.Style.BorderTopWidth = 1;
            this.gpGeneral.Style.CornerDiameter = 4;
            this.gpGeneral.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpGeneral.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpGeneral.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpGeneral.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpGeneral.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpGeneral.TabIndex = 1;
            this.gpGeneral.Text = "Options";
            // 
            // chbPartsImport
            // 
            this.chbPartsImport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbPartsImport.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "PartsImport", true));
            this.chbPartsImport.Location = new System.Drawing.Point(106, 3);
            this.chbPartsImport.Name = "chbPartsImport";
            this.chbPartsImport.Size = new System.Drawing.Size(15, 23);
            this.chbPartsImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbPartsImport.TabIndex = 1;
            // 
            // lblPartsImport
            // 
            this.lblPartsImport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPartsImport.Location = new System.Drawing.Point(17, 3);
            this.lblPartsImport.Name = "lblPartsImport";
            this.lblPartsImport.Size = new System.Drawing.Size(75, 23);
            this.lblPartsImport.TabIndex = 4;
            this.lblPartsImport.Text = "Parts Creation";
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(417, 216);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.gpGeneral.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
