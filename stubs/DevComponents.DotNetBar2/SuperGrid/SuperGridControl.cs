// Stand-in for DevComponents.DotNetBar.SuperGrid.SuperGridControl of the DevComponents DotNetBar control library
// (not served by any registry): a grid control; its rows and columns stand in its primary grid panel. The stand-in
// draws no cells, so it never lays out merged cells and never raises GetCellRanges itself.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class SuperGridControl : Control
    {
        public GridPanel PrimaryGrid { get; } = new GridPanel();

        public FilterExprColors FilterExprColors { get; } = new FilterExprColors();

        public string LicenseKey { get; set; }

        public event EventHandler<GridGetCellRangesEventArgs> GetCellRanges;
    }
}
