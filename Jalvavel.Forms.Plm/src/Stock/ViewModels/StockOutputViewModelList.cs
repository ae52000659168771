/*
 * Holds output view models built from stock movement records, with a read-only flag fixed when the
 * list is created. Each item put in through InsertItem gets this list as its owner before it is
 * stored.
 */
using System.Collections.Generic;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
	internal class StockOutputViewModelList : ViewModelObjectList<StockOutputViewModel, IStockMovementDto>
	{
		#region Methods

		protected override void InsertItem(int index, StockOutputViewModel item)
		{
			// Sets the owner before the base insert, so the item already points back to this list
			// once it is stored.
			item.ViewModelList = this;
			base.InsertItem(index, item);
		}

		/// <summary>
		/// Returns null rather than an empty list when the input is null; an empty input gives an
		/// empty list. Every item gets the same valuation flag.
		/// </summary>
		internal static StockOutputViewModelList ToViewModelObjectList(IEnumerable<IStockMovementDto> dtoList,
			bool isValuationEnabled,
			bool readOnly = false)
		{
			StockOutputViewModelList list = null;
			if (dtoList != null)
			{
				list = new StockOutputViewModelList(readOnly);
				foreach (var dto in dtoList)
				{
					list.Add(new StockOutputViewModel(isValuationEnabled, dto));
				}
			}

			return list;
		}

		#endregion

		#region Constructors

		public StockOutputViewModelList(bool readOnly = false)
		{
			this.isReadOnly = readOnly;
		}

		#endregion

		#region Fields

		private readonly bool isReadOnly;

		#endregion

		#region Properties

		public bool IsReadOnly => isReadOnly;

		#endregion
	}
}
