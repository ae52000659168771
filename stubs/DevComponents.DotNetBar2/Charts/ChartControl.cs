// Stand-in for DevComponents.DotNetBar.Charts.ChartControl of the DevComponents DotNetBar chart library
// (not served by any registry): the control that shows a panel of charts; the charts
// are a renderer's work, so the control shows an empty white surface.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Charts
{
    public class ChartControl : Control
    {
        public ChartControl()
        {
            ChartPanel = new ChartPanel { ChartControl = this };
            BackColor = System.Drawing.Color.White;
        }

        public ChartPanel ChartPanel { get; }
    }
}
