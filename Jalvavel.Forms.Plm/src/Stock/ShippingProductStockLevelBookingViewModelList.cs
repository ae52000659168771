/*
 * Holds the shipping stock level booking rows and builds them from stock level records. Each
 * inserted row is given a back-reference to this list. Through it, the row reads IsReadOnly and
 * the list's notification setting.
 */
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock
{
	internal class ShippingProductStockLevelBookingViewModelList : ViewModelObjectList<ShippingProductStockLevelBookingViewModel, IStockLevelDto>
	{
        // ========== PRIVATE FIELDS ==========
        private bool red;

        // ========== PUBLIC PROPERTIES ==========
        public bool IsReadOnly => this.red;

        // ========== CONSTRUCTOR ==========
        public ShippingProductStockLevelBookingViewModelList(bool readOnly = false)
        {
            // The read-only flag is fixed at construction and drives every row's
            // IsReadOnlyProperty.
            this.red = readOnly;
        }

        // ========== INTERNAL METHODS ==========
        protected override void InsertItem(int index, ShippingProductStockLevelBookingViewModel item)
        {
            // The back-reference is set before the base insertion, so the row already follows this
            // list's settings when it is inserted.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        // ========== PRIVATE METHODS ==========
        internal static ShippingProductStockLevelBookingViewModelList ToViewModelObjectList(IEnumerable<IStockLevelDto> dtoList, bool readOnly = false)
        {
            ShippingProductStockLevelBookingViewModelList list = null;
            // A null input returns null, while an empty input returns an empty list.
            if (dtoList is not null)
            {
                list = new ShippingProductStockLevelBookingViewModelList(readOnly);
                // Rows keep the input order; no sorting is applied here.
                foreach (var stockLevel in dtoList)
                {
                    list.Add(new ShippingProductStockLevelBookingViewModel(stockLevel));
                }
            }
            return list;
        }
	}
}
