/*
 * A concrete manager that adds nothing to FormStockPurchaseRequestDetailsBaseManager, so the
 * columns, loading, editing and saving of the details form all come from that base class.
 */
namespace Jalvavel.Forms.Plm.Stock
 {
  using Jalvavel.Forms.Base;
  using Jalvavel.Forms.Data;
  using Jalvavel.Forms.Plm.Stock;
  using Jalvavel.Forms.Plm.Stock.Contexts;
  using Jalvavel.Forms.Plm.Stock.ViewModels;
  using ZalneBex.Stock;
  using System.Windows.Forms;


  public class FormStockPurchaseRequestDetailsManager : FormStockPurchaseRequestDetailsBaseManager
   {
    #region Constructors
    internal FormStockPurchaseRequestDetailsManager(StockPurchaseRequestContext stockPurchaseRequestContext) : base(stockPurchaseRequestContext)
     {
     }
    #endregion Constructors

   }
 }
