// Stand-in for DevComponents.DotNetBar.SuperGrid.SuperGridControl of the DevComponents DotNetBar control library
// (not served by any registry): a grid control; its rows and columns stand in its primary grid panel. The stand-in
// draws no cells, so it never lays out merged cells and never raises GetCellRanges itself.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class SuperGridControl : Control
    {
        public SuperGridControl()
        {
            PrimaryGrid.SuperGrid = this;
        }

        public GridPanel PrimaryGrid { get; } = new GridPanel();

        /// <summary>Raised before a click on a check box changes a tick; the handler may cancel it. The stand-in draws no
        /// check boxes, so no click reaches it.</summary>
        public event EventHandler<GridBeforeCheckEventArgs> BeforeCheck;

        /// <summary>Raised after an element's tick changed.</summary>
        public event EventHandler<GridAfterCheckEventArgs> AfterCheck;

        internal void DoAfterCheck(GridElement item)
        {
            AfterCheck?.Invoke(this, new GridAfterCheckEventArgs((item as GridContainer)?.GridPanel, item));
        }

        public FilterExprColors FilterExprColors { get; } = new FilterExprColors();

        public string LicenseKey { get; set; }

        public event EventHandler<GridGetCellRangesEventArgs> GetCellRanges;

        /// <summary>Raised on a click on a cell. The stand-in draws no cells, so no click reaches it.</summary>
        public event EventHandler<GridCellClickEventArgs> CellClick;

        public event EventHandler<GridCellEventArgs> CellMouseEnter;

        public event EventHandler<GridCellEventArgs> CellMouseLeave;

        public event EventHandler<GridColumnHeaderDoubleClickEventArgs> ColumnHeaderDoubleClick;

        /// <summary>Raised after a column was moved to another display position.</summary>
        public event EventHandler<GridColumnEventArgs> ColumnMoved;
    }
}
