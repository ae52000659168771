/*
 * Merges one stock article into another. Every reference is pointed at the new article, and then
 * the old article row is deleted. OnRun validates its arguments and loads both stock article rows.
 * From the old row's STA_ID it builds three lock requests, for purchase requests, orders and price
 * enquiries, and takes them through one LockRequeteManager. Only when SetLock succeeds does it run
 * the replacement and the deletion on the same transaction's connection and commit them together.
 * Progress is reported as -1 at the start and 100 after the commit, and a refused lock raises
 * InvalidOperationException without touching the database.
 */
using ValvoNia.Base;
using System;
using NormeLin.Base.StockArticle;
using NormeLin.Base.Order;
using NormeLin.Base.PriceEnquiry;
using NormeLin.Base.PurchaseRequest;
using NormeLin.Base.Lock;
using NormeLin;
using Jalvavel.Processes.Base.ReplaceProcess;

namespace Jalvavel.Processes.Plm.ReplaceProcess
{
    public class ReplaceStockArticleProcess : ApplicationProcess<ReplaceArgs, ReplaceResult>, IReplaceStockArticleProcess
    {


        public override string Name
        {
            get
            {
                return "ReplaceStockArticleProcess";
            }
        }

        public override string Text
        {
            get
            {
                return "Replace a Stock Article";
            }
        }

        public ReplaceStockArticleProcess()
        {
            // TradStatus is fixed to false for every instance, before any run.
            TradStatus = false;
        }



        protected override void OnRun(RunParam<ReplaceArgs, ReplaceResult> param)
        {
            if (param == null)
            {
                throw new ArgumentNullException("ReplaceStockArticleParam");
            }

            if (param.Args == null)
            {
                throw new ArgumentNullException("ReplaceSolutionsArgs");
            }

            // Merging an article into itself is refused up front, so the delete below can never
            // remove the article that is being kept.
            if (param.Args.OldId == param.Args.NewId)
            {
                throw new ArgumentNullException("OldId cannot be equal to newId.");
            }

            // The result is created empty and nothing in this method fills it.
            param.Result = new ReplaceResult();

            OnProgressChanged(-1, "", null);

            StockArticle_Row oldStockArticleRow = StockArticle_Factory.GetById(param.Args.OldId).GetFirst();
            StockArticle_Row newStockArticleRow = StockArticle_Factory.GetById(param.Args.NewId).GetFirst();

            
            // All three lock requests are keyed by the old article's STA_ID and owned by this
            // process's Name, so the documents that point at the article being removed are the
            // ones locked.
            LockRequete lock1 = new NormeLin.Base.Lock.LockRequete("PurchaseRequest", NormeLin.Base.PurchaseRequest.PurchaseRequest_Factory.GetLockRequestFromStaId((ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldStockArticleRow.STA_ID, 0))), Name);
            LockRequete lock2 = new NormeLin.Base.Lock.LockRequete("Order", NormeLin.Base.Order.Order_Factory.GetLockRequestFromStaId((ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldStockArticleRow.STA_ID, 0))), Name); 
            LockRequete lock3 = new NormeLin.Base.Lock.LockRequete("PriceEnquiry", NormeLin.Base.PriceEnquiry.PriceEnquiry_Factory.GetLockRequestFromStaId((ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldStockArticleRow.STA_ID, 0))), Name);


            // The requests are handed over in the order purchase request, price enquiry, order,
            // and SetLock below grants or refuses them as one unit.
            using (NormeLin.Base.Lock.LockRequeteManager lockRequeteManager = new NormeLin.Base.Lock.LockRequeteManager(lock1, lock3, lock2))
            {

                if (lockRequeteManager.SetLock())
                {
                    using (var connManager = new DbTransactionManager<ConnectionMsSql>(NormeLin.ConnexionManager.PlmMain))
                    {
                        // This call and DeleteById go through connManager.Connection, as in the
                        // painting replacement.
                        connManager.Connection.ReplaceItemByAnother("STOCKARTICLE", (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldStockArticleRow.STA_ID, 0)), (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newStockArticleRow.STA_ID, 0)));
                        // The old article is deleted only after its references have been moved, on
                        // the same connection. This keeps both steps inside the one transaction.
                        NormeLin.Base.StockArticle.StockArticle_Factory.DeleteById((ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldStockArticleRow.STA_ID, 0)), connManager.Connection);
                        // Commit is reached only when both the replacement and the deletion
                        // returned without throwing.
                        connManager.Commit();
                        OnProgressChanged(100, "", null);
                    }
                }
                else
                {
                    // A refused lock stops the run here with no database changes made.
                    throw new InvalidOperationException("Lock permission denied.");
                }

            }
        }


    }
}
