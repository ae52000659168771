/*
 * Gathers the pending changes of one price enquiry save: enquiries to create, update or delete,
 * supplier lists with supplier ids to delete, new and used stock articles, detail lines, and
 * purchase request details, requests and statuses. The class declares no constructor, so every
 * collection property is null until a caller assigns it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Jalvavel.Logic.Objects.Base;
namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// An empty display string makes the debugger show a blank value for this object rather than
    /// its type name.
    /// </summary>
    [DebuggerDisplay("")]
    public class PriceEnquiryManager : IPriceEnquiryManager, ILogicObject
    {
        public IPriceEnquirySaveKeyList PriceEnquiryToCreateKeyList { get; set; }

        public IPriceEnquirySaveKeyList PriceEnquiryToUpdateKeyList { get; set; }

        public HashSet<int> PriceEnquiryToDeleteList { get; set; }

        public bool SaveSupplier { get; set; }
        /// <summary>
        /// For each int key, a tuple of the suppliers to save and the supplier ids to delete; the
        /// named elements let callers write .PriceEnquirySuppliers and
        /// .PriceEnquirySuppliersIdToDelete.
        /// </summary>
        public Dictionary<int, (List<IPriceEnquirySupplier> PriceEnquirySuppliers, HashSet<Int32> PriceEnquirySuppliersIdToDelete)> PriceEnquirySuppliers { get; set; }


        public IStockArticleKeyList StockArticleToCreateKeyList { get; set; }

        public HashSet<Int32> UsedStockArticleIdList { get; set; }


        /// <summary>
        /// New details sit in a plain List, not keyed by Id, while updated details use the Id-keyed
        /// PriceEnquiryDetailSaveKeyList.
        /// </summary>
        public List<IPriceEnquiryDetailSave> PriceEnquiryDetailToCreateList { get; set; }

        public IPriceEnquiryDetailSaveKeyList PriceEnquiryDetailToUpdateKeyList { get; set; }

        public HashSet<int> PriceEnquiryDetailToDeleteList { get; set; }


        public List<IPurchaseRequestDetailSave> PurchaseRequestDetailToUpdateList { get; set; }

        public HashSet<Int32> PurchaseRequestDetailIdToDelete { get; set; }
        
        public List<IPurchaseRequestSave> PurchaseRequestToUpdateList { get; set; }

        public List<IPurchaseRequestStatusSave> PurchaseRequestStatusToCreateList { get; set; }
    }
}
