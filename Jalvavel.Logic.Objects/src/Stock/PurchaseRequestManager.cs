/*
 * Gathers two pending batches: purchase request saves to update, kept in
 * PurchaseRequestSaveKeyList and keyed by Id, and status saves to create. The constructor starts
 * both empty so callers can add items at once.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("")]
    public class PurchaseRequestManager : IPurchaseRequestManager
    {
        public IPurchaseRequestSaveKeyList PurchaseRequestToUpdateList { get; set; }
        public List<IPurchaseRequestStatusSave> PurchaseRequestStatusToCreateList { get; set; }

        public PurchaseRequestManager()
            : base()
        {
            this.PurchaseRequestToUpdateList = new PurchaseRequestSaveKeyList();
            this.PurchaseRequestStatusToCreateList = new List<IPurchaseRequestStatusSave>();
        }
    }
}
