/*
 * Export options dialog built on FormBaseExportOptions. Two check boxes are bound through
 * bsOptions to the CanChooseFileName and RenameProfile properties of ExportOptions, and
 * FormExportOptionsManager supplies the live options object.
 */
namespace Jalvavel.Interfaces.Dalsanix.NestingExport {
    using Jalvavel.Forms.Data.Link;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Jalvavel.Resources;
    using DevComponents.DotNetBar;
    using ValvoNia.Base;
    using System.Drawing;
    using DevComponents.DotNetBar.Controls;
    using Jalvavel.Forms;
    
    
    public class FormExportOptions : FormBaseExportOptions {
        
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Public so that the manager can replace the design-time type with the actual
        /// ExportOptions instance.
        /// </summary>
        public System.Windows.Forms.BindingSource bsOptions;
        
        private DevComponents.DotNetBar.Controls.CheckBoxX chbChooseFileName;
        
        private DevComponents.DotNetBar.Controls.CheckBoxX chbRenameProfile;
        
        private DevComponents.DotNetBar.LabelX labelX1;
        
        public FormExportOptions() {
            this.InitializeComponent();
        }
        
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((this.components != null)) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The file name check box writes back on every change (OnPropertyChanged), while the
        /// profile check box uses the default update mode, so its value reaches the options only
        /// when the control validates.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.chbChooseFileName = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.chbRenameProfile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            // 
            // 
            // 
            this.stateBar.BackgroundStyle.Class = "TabControlPanel";
            this.stateBar.BackgroundStyle.CornerDiameter = 6;
            this.stateBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.stateBar.BackgroundStyle.PaddingBottom = 1;
            this.stateBar.BackgroundStyle.PaddingLeft = 1;
            this.stateBar.BackgroundStyle.PaddingRight = 1;
            this.stateBar.BackgroundStyle.PaddingTop = 2;
            this.stateBar.Location = new System.Drawing.Point(0, 84);
            this.stateBar.Size = new System.Drawing.Size(354, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.chbChooseFileName);
            this.pnlPrincipal.Controls.Add(this.chbRenameProfile);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            // 
            // 
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlPrincipal.Style.BorderBottomWidth = 1;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlPrincipal.Style.BorderLeftWidth = 1;
            this.pnlPrincipal.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlPrincipal.Style.BorderRightWidth = 1;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
                        | DevComponents.DotNetBar.eBorderSide.Top))));
            this.pnlPrincipal.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlPrincipal.Style.BorderTopWidth = 1;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Size = new System.Drawing.Size(354, 84);
            // 
            // chbChooseFileName
            // 
            this.chbChooseFileName.AutoSize = true;
            // 
            // 
            // 
            this.chbChooseFileName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbChooseFileName.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "CanChooseFileName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbChooseFileName.Location = new System.Drawing.Point(164, 12);
            this.chbChooseFileName.Name = "chbChooseFileName";
            this.chbChooseFileName.Size = new System.Drawing.Size(143, 23);
            this.chbChooseFileName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbChooseFileName.TabIndex = 0;
            this.chbChooseFileName.Text = "Choisir le Nom de Fichier";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Dalsanix.NestingExport.ExportOptions);
            // 
            // chbRenameProfile
            // 
            this.chbRenameProfile.AutoSize = true;
            // 
            // 
            // 
            this.chbRenameProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbRenameProfile.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "RenameProfile", true));
            this.chbRenameProfile.Location = new System.Drawing.Point(164, 41);
            this.chbRenameProfile.Name = "chbRenameProfile";
            this.chbRenameProfile.Size = new System.Drawing.Size(143, 23);
            this.chbRenameProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbRenameProfile.TabIndex = 1;
            this.chbRenameProfile.Text = "Renommage Auto. Profils";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(12, 41);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(132, 23);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "Paramètres Nom Fichier";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(354, 126);
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
