/*
 * Options form whose binding source is typed to ImportOptions, with the inherited main panel drawn
 * with a single-line border.
 */
using DevComponents.DotNetBar;
using Jalvavel.Forms;
using System.Drawing;

namespace Jalvavel.Interfaces.Lorbevia.ImportStock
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
      this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right;
      this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlPrincipal.Style.GradientAngle = 90;
      ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
      this.SuspendLayout();
      // 
      // bsOptions
      // 
      this.bsOptions.DataSource = typeof(ImportOptions);
      // 
      // pnlPrincipal
      // 
      this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      // 
      // stateBar
      // 
      this.Controls.SetChildIndex(this.stateBar, 0);
      // 
      // FormImportOptions
      // 
      this.DoubleBuffered = true;
      this.ClientSize = new System.Drawing.Size(425, 267);
      this.Controls.SetChildIndex(this.pnlPrincipal, 0);
      this.Name = "FormImportOptions";
      ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
