/*
 * Declares a DataGridView column whose cell template must be a SelectStockEditorCell, starting
 * with a new one from the constructor. Its two properties only store the view table and used
 * collection in fields, and the column's own code never reads them.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NormeLin.Plm.OptimizeCuttingView;

namespace Jalvavel.Forms.Plm.Nesting
{
	[ToolboxItem(false)]
	[ComVisible(false)]
    public class SelectStockEditorColumn : DataGridViewColumn
    {
		private OptimizeCuttingViewTable _optimizeCuttingViewTable;

		private NestDorrevikUsedCollection _nestDorrevikUsedCollection;

		public OptimizeCuttingViewTable OptimizeCuttingViewTable
		{
			get
			{
				return _optimizeCuttingViewTable;
			}
			set
			{
				this._optimizeCuttingViewTable = value;
			}
		}
		
		public NestDorrevikUsedCollection NestDorrevikUsedCollection
		{
			get
			{
				return _nestDorrevikUsedCollection;
			}
			set
			{
				_nestDorrevikUsedCollection = value;
			}
		}

        /// <summary>
        /// Passing a new cell to the base constructor makes it the template that the grid clones
        /// for each added row.
        /// </summary>
        public SelectStockEditorColumn()
            : base(new SelectStockEditorCell())
		{
			// Automatic sorting compares the cell values as the grid formats them.
			SortMode = DataGridViewColumnSortMode.Automatic;
		}

		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				// Accepts null, SelectStockEditorCell and any subclass of SelectStockEditorCell;
				// other cell types are rejected.
				if (value != null &&
					!typeof(SelectStockEditorCell).IsAssignableFrom(value.GetType()))
					{
						throw new InvalidCastException("Must be a StockEditorCell");
					}
					base.CellTemplate = value;
			}
		}
	}
}
