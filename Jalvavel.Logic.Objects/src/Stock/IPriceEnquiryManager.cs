/*
 * Gathers one batch of price enquiry changes: enquiries to create, update or delete, suppliers per
 * enquiry, stock articles to create, detail lines, and the purchase request lines, headers and
 * statuses changed with them.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPriceEnquiryManager : ILogicObject
    {
        IPriceEnquirySaveKeyList PriceEnquiryToCreateKeyList { get; set; }
        IPriceEnquirySaveKeyList PriceEnquiryToUpdateKeyList { get; set; }
        /// <summary>
        /// Id sets collapse duplicates: adding id 7 twice leaves one entry.
        /// </summary>
        HashSet<int> PriceEnquiryToDeleteList { get; set; }
        bool SaveSupplier { get; set; }
        /// <summary>
        /// Each key maps to a value tuple; the indexer returns a copy, so assigning a new list
        /// means storing a whole new tuple, while adding to the existing lists in place works.
        /// </summary>
        Dictionary<int, (List<IPriceEnquirySupplier> PriceEnquirySuppliers, HashSet<int> PriceEnquirySuppliersIdToDelete)> PriceEnquirySuppliers { get; set; }
        IStockArticleKeyList StockArticleToCreateKeyList { get; set; }
        HashSet<int> UsedStockArticleIdList { get; set; }
        List<IPriceEnquiryDetailSave> PriceEnquiryDetailToCreateList { get; set; }
        IPriceEnquiryDetailSaveKeyList PriceEnquiryDetailToUpdateKeyList { get; set; }
        HashSet<int> PriceEnquiryDetailToDeleteList { get; set; }
        List<IPurchaseRequestDetailSave> PurchaseRequestDetailToUpdateList { get; set; }
        HashSet<int> PurchaseRequestDetailIdToDelete { get; set; }
        List<IPurchaseRequestSave> PurchaseRequestToUpdateList { get; set; }
        List<IPurchaseRequestStatusSave> PurchaseRequestStatusToCreateList { get; set; }
    }
}
