/*
 * Collects pending stock updates: identifier sets for orders, order details, purchase requests and
 * price enquiries grouped by the production change to apply, a keyed list of purchase-request
 * details to update and a list of price-enquiry details to update.
 */
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Nesting
{
    /// <summary>
    /// Stock Manager
    /// </summary>
    public interface INestingStockManager : ILogicObject
    {
        /// <summary>
        /// Each HashSet holds an identifier once, so queuing the same order or detail twice has no
        /// extra effect.
        /// </summary>
        HashSet<int> OrderToSetProductionChangeList { get; set; }
        HashSet<int> OrderDetailToSetProductionReducedList { get; set; }
        HashSet<int> OrderDetailToSetProductionIncreasedList { get; set; }
        HashSet<int> OrderDetailToSetProductionDeletedList { get; set; }
        HashSet<int> OrderDetailProjectToDeleteList { get; set; }

        HashSet<int> PurchaseRequestToSetProductionChangeList { get; set; }
        HashSet<int> PurchaseRequestToReleaseFromNestingList { get; set; }
        IPurchaseRequestDetailSaveKeyList PurchaseRequestDetailToUpdateKeyList { get; set; }

        HashSet<int> PriceEnquiryToSetProductionChangeList { get; set; }
        HashSet<int> PriceEnquiryDetailToSetProductionChangedList { get; set; }
        HashSet<int> PriceEnquiryDetailToSetProductionDeletedList { get; set; }
        /// <summary>
        /// Unlike the sets, a List can hold the same detail object more than once.
        /// </summary>
        List<IPriceEnquiryDetail> PriceEnquiryDetailToUpdateList { get; set; }
    }
}
