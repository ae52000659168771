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
				// Accepts null and SelectStockEditorCell; because the check is IsAssignableFrom on
				// the supplied type, a base type such as DataGridViewCell would also pass while a
				// subclass of SelectStockEditorCell would be rejected.
				if (value != null &&
					!value.GetType().IsAssignableFrom(typeof(SelectStockEditorCell)))
					{
						throw new InvalidCastException("Must be a StockEditorCell");
					}
					base.CellTemplate = value;
			}
		}
	}
}
