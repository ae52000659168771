/*
 * Holds booking entry view models with a read-only flag fixed at construction, and gives each
 * inserted item a back-reference to the list.
 */
using DevComponents.DotNetBar.Validator;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
	internal class StockLevelsBookingsViewModelList : ViewModelObjectList<StockLevelsBookingsViewModel, IBookingDto>
	{
		private bool red;

        // ========== PUBLIC PROPERTIES ==========
        public bool IsReadOnly => this.red;

        // ========== CONSTRUCTOR ==========
        public StockLevelsBookingsViewModelList(bool readOnly = false)
        {
            this.red = readOnly;
        }

        // ========== INTERNAL METHODS ==========
        protected override void InsertItem(int index, StockLevelsBookingsViewModel item)
        {
            // Setting the reference before insertion lets the item read IsReadOnly and the
            // notification setting at once.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }
    }
}
