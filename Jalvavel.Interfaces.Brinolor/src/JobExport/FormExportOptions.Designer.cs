using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data.Link;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Brinolor.JobExport
{
    public class FormExportOptions : FormBaseExportOptions
    {
        #region Fields

        private IContainer components;
        public BindingSource bsOptions;
        private SPTextBox tbSection;
        private LabelX lblSection;

        #endregion

        #region Constructor

        public FormExportOptions()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Code générép ar le Concepteur Windows Form

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.lblSection = new DevComponents.DotNetBar.LabelX();
            this.tbSection = new ElnoRa.SPTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 83);
            this.stateBar.Size = new System.Drawing.Size(292, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tbSection);
            this.pnlPrincipal.Controls.Add(this.lblSection);
            this.pnlPrincipal.Size = new System.Drawing.Size(292, 83);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Brinolor.JobExport.ExportOptions);
            // 
            // lblSection
            // 
            this.lblSection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSection.Location = new System.Drawing.Point(21, 31);
            this.lblSection.Name = "lblSection";
            this.lblSection.Size = new System.Drawing.Size(134, 23);
            this.lblSection.TabIndex = 0;
            this.lblSection.Text = "Section :";
            // 
            // tbSection
            // 
            this.tbSection.Border.Class = "TextBoxBorder";
            this.tbSection.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSection.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Section", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbSection.Location = new System.Drawing.Point(161, 34);
            this.tbSection.Name = "tbSection";
            this.tbSection.PreventEnterBeep = true;
            this.tbSection.Size = new System.Drawing.Size(100, 20);
            this.tbSection.TabIndex = 1;
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(292, 125);
            this.HelpId = 202;
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
