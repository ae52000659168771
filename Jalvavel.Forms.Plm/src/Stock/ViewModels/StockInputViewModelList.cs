/*
 * Builds a list of stock input view models from stock movement DTOs, each created with the
 * caller's valuation flag. Every item passed to InsertItem is pointed back at this list, and the
 * list's read-only flag is fixed at construction.
 */
using System.Collections.Generic;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;


namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    internal class StockInputViewModelList : ViewModelObjectList<StockInputViewModel, IStockMovementDto>
    {
        public bool IsReadOnly { get; }

        public StockInputViewModelList(bool readOnly = false)
        {
            IsReadOnly = readOnly;
        }

        protected override void InsertItem(int index, StockInputViewModel item)
        {
            // Set before the base insert, so the item already refers to this list once it is
            // stored.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        internal static StockInputViewModelList ToViewModelObjectList(
            IEnumerable<IStockMovementDto> dtoList,
            bool isValuationEnabled,
            bool readOnly = false)
        {
            // A null DTO sequence returns null, not an empty list.
            StockInputViewModelList viewModelObjectList = null;
            if (dtoList != null)
            {
                viewModelObjectList = new StockInputViewModelList(readOnly);
                foreach (var dtoObject in dtoList)
                {
                    viewModelObjectList.Add(new StockInputViewModel(isValuationEnabled,dtoObject));
                }
            }
            return viewModelObjectList;
        }
    }
}
