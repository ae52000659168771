/*
 * Adds no behaviour of its own; it passes the stock order context and totals updater straight to
 * the base manager.
 */
using DlhSoft.Windows.Data;
using ValvoNia.Base;
using NormeLin;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ZalneBex;
using ZalneBex.Plm;
using Jalvavel.Processes.Plm.Stock;

namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockOrderDetailsManager : FormStockOrderDetailsBaseManager
    {
        /// <summary>
        /// Being internal, only code in this assembly can construct it.
        /// </summary>
        internal FormStockOrderDetailsManager(StockOrderContext stockOrderContext, IOrderTotalsUpdate ordertotalsUpdate)
            : base(stockOrderContext, ordertotalsUpdate)
        { }
    }
}
