/*
 * Shows a grid cell as a donut-style circular progress indicator, drawn in a lemon tint on a
 * transparent background, with all setup done in the constructor.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using ValvoNia.Base;
using ElnoRa;

namespace Jalvavel.Forms.Data
{
  internal class BusyIndicatorColumn : GridCircularProgressEditControl
  {
    public BusyIndicatorColumn()
    {
      this.ProgressBarType = eCircularProgressType.Donut;
      this.BackColor = Color.Transparent;
      this.ProgressColor = ValvoNia.Base.Constants.ColorStyle.Sp2025.LemonLight;
    }
  }
}
