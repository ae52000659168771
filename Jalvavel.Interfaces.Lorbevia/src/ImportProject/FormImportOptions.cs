/*
 * Options dialog form that binds its data source to the stock ImportOptions type and styles its
 * main panel.
 */
using System.Windows.Forms;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Lorbevia.ImportProject
{
    public class FormImportOptions : FormBaseOptions
    {
        public FormImportOptions()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Lorbevia.ImportStock.ImportOptions);
            this.pnlPrincipal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
                | DevComponents.DotNetBar.eBorderSide.Right))); 

            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder; 
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText; 
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground; 
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2; 
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center; 


            this.stateBar.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.SuspendLayout();

            this.DoubleBuffered = true;
            this.Name = "Options";
            this.ClientSize = new System.Drawing.Size(425, 267);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)this.bsOptions).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
