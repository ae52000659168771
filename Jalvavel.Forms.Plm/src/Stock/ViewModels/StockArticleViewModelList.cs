/*
 * Holds stock article view models built from DTOs, along with a read-only flag that is fixed at
 * construction. Each item inserted is linked back to this list through its ViewModelList property.
 */
using System.Collections.Generic;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
	class StockArticleViewModelList : ViewModelObjectList<StockArticleViewModel, IStockArticleDto>
	{
		private bool isReadOnly;

		public bool IsReadOnly
		{
			get { return this.isReadOnly; }
		}

		public StockArticleViewModelList(bool readOnly = false)
		{
			this.isReadOnly = readOnly;
		}

		protected override void InsertItem(int index, StockArticleViewModel item)
		{
			// Linking happens in InsertItem, so items added through Add are linked as well.
			item.ViewModelList = this;
			base.InsertItem(index, item);
		}

		internal static StockArticleViewModelList ToViewModelObjectList(IEnumerable<IStockArticleDto> dtoList, bool readOnly = false)
		{
			// A null DTO sequence returns null, not an empty list.
			StockArticleViewModelList list = null;
			if (dtoList != null)
			{
				list = new StockArticleViewModelList(readOnly);
				foreach (var dto in dtoList)
				{
					var viewModel = new StockArticleViewModel(dto);
					list.Add(viewModel);
				}
			}
			return list;
		}
	}

}
