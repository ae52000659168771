/*
 * Holds StockInternalMovementsViewModel items and carries a read-only flag that is fixed at
 * construction and defaults to false.
 */
namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    using ZalneBex.Stock;
    using Jalvavel.Processes.Api.Model.ViewModels;

    /// <summary>
    /// Liste de ViewModel pour les parties stock.
    /// </summary>
    internal class StockInternalMovementsViewModelList : ViewModelObjectList<StockInternalMovementsViewModel, IStockInternalMovementDto>
    {
        private readonly bool isReadOnly;

        public bool IsReadOnly => this.isReadOnly;

        public StockInternalMovementsViewModelList(bool readOnly = false)
        {
            this.isReadOnly = readOnly;
        }

        /// <summary>
        /// Each item gets this list as its ViewModelList before the base insertion runs, so the
        /// item is already linked when it is added.
        /// </summary>
        protected override void InsertItem(int index, StockInternalMovementsViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }
    }
}
