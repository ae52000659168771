/*
 * Builds a list of stock movement view models from DTOs, passing a valuation flag to each and
 * recording how many were loaded in InitialItemCount. Each item added goes through InsertItem,
 * which links it back to this list before storing it.
 */
using System.Collections.Generic;
using ValvoNia.Base;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    internal class StockMovementViewModelList : ViewModelObjectList<StockMovementViewModel, IStockMovementDto>
    {
        #region Properties

        private bool _isReadOnly = true;

        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }
        }

        private int? _initialItemCount;

        public int InitialItemCount
        {
            get
            {
                return _initialItemCount.GetValueOrDefault();
            }
            internal set
            {
                _initialItemCount = value;
            }
        }

        #endregion

        #region Constructors

        public StockMovementViewModelList(Function function)
        {
            // Fixed permissions: items can be removed but not added or edited through the list.
            AllowNew = false;
            AllowRemove = true;
            AllowEdit = false;
            _isReadOnly = false;

        }

        protected override void InsertItem(int index, StockMovementViewModel item)
        {
            // Sets the back-reference before the base insert, so the item already knows its list
            // once stored.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        #endregion

        #region Methods

        internal static StockMovementViewModelList ToViewModelObjectList(IEnumerable<IStockMovementDto> dtoList, Function function, bool isValuationEnabled)
        {
            var list = new StockMovementViewModelList(function);
            // A null sequence yields an empty list with InitialItemCount 0.
            if (dtoList != null)
            {
                foreach (var model in dtoList)
                {
                    list.Add(new StockMovementViewModel(isValuationEnabled, model));
                    // The getter turns an unset count into 0, so three DTOs leave the count at 3.
                    list.InitialItemCount++;
                }
            }

            return list;
        }

        #endregion
    }
}
