/*
 * Dialog whose one text box, labelled as a PDF file name prefix, is bound to the Section property
 * of ImportOptions through bsOptions and updates it on every keystroke.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Brinolor.FeedbackImport
{
    public class FormImportOptions : FormBaseImportOptions
    {
        private IContainer components = null;
        private ElnoRa.SPTextBox tbSection;
        /// <summary>
        /// Public so the options manager can replace the design-time type with a live ImportOptions
        /// instance.
        /// </summary>
        public BindingSource bsOptions;
        private LabelX lblSection;
        public FormImportOptions() => InitializeComponent();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblSection = new LabelX();
            this.bsOptions = new BindingSource(this.components);
            this.tbSection = new ElnoRa.SPTextBox();
            ((ISupportInitialize)this.stateBar).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)this.bsOptions).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 71);
            this.stateBar.Size = new System.Drawing.Size(301, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblSection
            // 
            this.lblSection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSection.Location = new System.Drawing.Point(30, 24);
            this.lblSection.Name = "lblSection";
            this.lblSection.Size = new System.Drawing.Size(134, 23);
            this.lblSection.TabIndex = 2;
            this.lblSection.Text = "Prefisso nome file PDF";
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // tbSection
            // 
            this.tbSection.Border.Class = "TextBoxBorder";
            this.tbSection.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSection.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Section", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbSection.Location = new System.Drawing.Point(170, 27);
            this.tbSection.Name = "tbSection";
            this.tbSection.PreventEnterBeep = true;
            this.tbSection.Size = new System.Drawing.Size(100, 20);
            this.tbSection.TabIndex = 3;
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(301, 113);
            this.Name = "FormImportOptions";
            this.pnlPrincipal.Controls.Add(this.tbSection);
            this.pnlPrincipal.Controls.Add(this.lblSection);
            this.pnlPrincipal.Size = new System.Drawing.Size(301, 71);
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize)this.stateBar).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize)this.bsOptions).EndInit();
            this.ResumeLayout(false);

        }
    }
}
