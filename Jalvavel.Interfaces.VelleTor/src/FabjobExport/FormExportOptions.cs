/*
 * Options dialog with one text box, limited to one character, that is bound through bsOptions to
 * the Separator of an ExportOptions and writes back on each change. FormExportOptionsManager
 * points bsOptions at the live options object.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.VelleTor.FabjobExport
{
    public class FormExportOptions : FormBaseExportOptions
    {
        #region Constructors

        public FormExportOptions()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Designer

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
            this.lblCSVSeparator = new DevComponents.DotNetBar.LabelX();
            this.tbCSVSeparator = new ElnoRa.SPTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 153);
            this.stateBar.Size = new System.Drawing.Size(304, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
            this.pnlPrincipal.Size = new System.Drawing.Size(304, 153);
            // 
            // pnlPrincipal.Style
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // tbCSVSeparator
            // 
            this.tbCSVSeparator.Border.Class = ResourceStrings.LookupString(11766);
            this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCSVSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Separator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCSVSeparator.Location = new System.Drawing.Point(130, 12);
            this.tbCSVSeparator.MaxLength = 1;
            this.tbCSVSeparator.Name = "tbCSVSeparator";
            this.tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
            this.tbCSVSeparator.TabIndex = 3;
            this.tbCSVSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.VelleTor.FabjobExport.ExportOptions);
            // 
            // lblCSVSeparator
            // 
            this.lblCSVSeparator.BackColor = System.Drawing.Color.Transparent;
            this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCSVSeparator.Location = new System.Drawing.Point(24, 13);
            this.lblCSVSeparator.Name = "lblCSVSeparator";
            this.lblCSVSeparator.Size = new System.Drawing.Size(90, 18);
            this.lblCSVSeparator.TabIndex = 2;
            this.lblCSVSeparator.Text = "Séparateur CSV :";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(304, 195);
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer

        #region Components

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public so that the manager can replace its DataSource with the options being edited.
        /// </summary>
        public System.Windows.Forms.BindingSource bsOptions;
        private LabelX lblCSVSeparator;
        internal SPTextBox tbCSVSeparator;

        #endregion Components
    }
}
