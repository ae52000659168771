/*
 * Options dialog for the feedback import: a bordered panel above a state bar, with a binding
 * source typed to ImportOptions until an instance is supplied.
 */
using DevComponents.DotNetBar;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Jalvavel.Interfaces.Telvabex.FeedbackImport
{
    public class FormImportOptions : FormBaseImportOptions
    {
        private IContainer components = null;

        /// <summary>
        /// Public so FormImportOptionsManager can swap in the live options object.
        /// </summary>
        public BindingSource bsOptions;

        public FormImportOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.bsOptions = new BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)this.stateBar).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bsOptions).BeginInit();
            base.SuspendLayout();
            this.stateBar.Location = new Point(0, 71);
            this.stateBar.Size = new Size(301, 42);
            this.pnlPrincipal.Size = new Size(301, 71);
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Top | eBorderSide.Right;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.bsOptions.DataSource = typeof(ImportOptions);
            base.ClientSize = new Size(301, 113);
            base.Name = "FormScriptOptions";
            base.ShowInTaskbar = false;
            base.Controls.SetChildIndex(base.stateBar, 0);
            base.Controls.SetChildIndex(base.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)this.stateBar).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bsOptions).EndInit();
            base.ResumeLayout(false);
        }
    }
}
