/*
 * Configures the designer layout of the import options form: panel styling, a 425 by 267 client
 * area, and an options binding source typed to ImportStock's ImportOptions.
 */
using ElnoRa;
using Jalvavel.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Lorbevia.JobImport
{
    public class FormImportOptions : FormBaseOptions
    {
        public FormImportOptions()
        {
            InitializeComponent();
        }


        private void InitializeComponent()
        {
            ((ISupportInitialize)bsOptions).BeginInit();
            ((ISupportInitialize)stateBar).BeginInit();
            SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemPressedBackground;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemSelectedText;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top)
                        | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemPressedBackground2;
            // 
            // bsOptions
            // 
            bsOptions.DataSource = typeof(Jalvavel.Interfaces.Lorbevia.ImportStock.ImportOptions);
            // 
            // FormImportOptions
            // 
            ClientSize = new System.Drawing.Size(425, 267);
            DoubleBuffered = true;
            Name = "FormImportOptions";
            Controls.SetChildIndex(stateBar, 0);
            Controls.SetChildIndex(pnlPrincipal, 0);
            ((ISupportInitialize)bsOptions).EndInit();
            ((ISupportInitialize)stateBar).EndInit();
            ResumeLayout(false);
        }



    }
}
