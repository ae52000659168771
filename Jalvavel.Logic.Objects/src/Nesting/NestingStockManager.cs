/*
 * Holds ten sets of integer keys, one key list and one list of detail objects that group records
 * by order, order detail, order detail project, purchase request and price enquiry. The class does
 * no work itself: each property reads or replaces one backing field, so callers fill the
 * collections and other code reads them. It declares no constructor or field initializers, so
 * every collection starts as null and must be assigned before Add, Contains or enumeration is used
 * on it.
 */
using Jalvavel.Logic.Objects.Stock;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Nesting
{
    [DebuggerDisplay("")]
    public class NestingStockManager : INestingStockManager, ILogicObject
    {
        /// <summary>
        /// As a HashSet, adding an order id that is already present leaves the set unchanged, so
        /// each order appears at most once however often it is added.
        /// </summary>
        private HashSet<int> _OrderToSetProductionChangeList;
        /// <summary>
        /// Reduced, increased and deleted details are kept in three separate sets, and nothing in
        /// this class stops the same detail id from sitting in more than one of them.
        /// </summary>
        private HashSet<int> _OrderDetailToSetProductionReducedList;
        private HashSet<int> _OrderDetailToSetProductionIncreasedList;
        private HashSet<int> _OrderDetailToSetProductionDeletedList;
        private HashSet<int> _OrderDetailProjectToDeleteList;

        private HashSet<int> _PurchaseRequestToSetProductionChangeList;
        private HashSet<int> _PurchaseRequestToReleaseFromNestingList;
        /// <summary>
        /// Unlike the neighbouring fields this uses its own key-list type, so how it treats
        /// duplicates is set by that type, not by HashSet rules.
        /// </summary>
        private IPurchaseRequestDetailSaveKeyList _PurchaseRequestDetailToUpdateKeyList;

        private HashSet<int> _PriceEnquiryToSetProductionChangeList;
        private HashSet<int> _PriceEnquiryDetailToSetProductionChangedList;
        private HashSet<int> _PriceEnquiryDetailToSetProductionDeletedList;
        /// <summary>
        /// A List of detail objects rather than ids: it keeps insertion order and accepts the same
        /// entry twice, unlike the HashSet fields.
        /// </summary>
        private List<IPriceEnquiryDetail> _PriceEnquiryDetailToUpdateList;

        /// <summary>
        /// The getter returns the stored set itself, not a copy, so adding to the returned set
        /// changes this manager's state. The setter replaces the reference without a check and also
        /// accepts null. Every other property in the class follows the same pattern.
        /// </summary>
        public HashSet<int> OrderToSetProductionChangeList
        {
            get
            {
                return this._OrderToSetProductionChangeList;
            }
            set
            {
                this._OrderToSetProductionChangeList = value;
            }
        }

        public HashSet<int> OrderDetailToSetProductionReducedList
        {
            get
            {
                return this._OrderDetailToSetProductionReducedList;
            }
            set
            {
                this._OrderDetailToSetProductionReducedList = value;
            }
        }

        public HashSet<int> OrderDetailToSetProductionIncreasedList
        {
            get
            {
                return this._OrderDetailToSetProductionIncreasedList;
            }
            set
            {
                this._OrderDetailToSetProductionIncreasedList = value;
            }
        }

        public HashSet<int> OrderDetailToSetProductionDeletedList
        {
            get
            {
                return this._OrderDetailToSetProductionDeletedList;
            }
            set
            {
                this._OrderDetailToSetProductionDeletedList = value;
            }
        }

        public HashSet<int> OrderDetailProjectToDeleteList
        {
            get
            {
                return this._OrderDetailProjectToDeleteList;
            }
            set
            {
                this._OrderDetailProjectToDeleteList = value;
            }
        }

        public HashSet<int> PurchaseRequestToSetProductionChangeList
        {
            get
            {
                return this._PurchaseRequestToSetProductionChangeList;
            }
            set
            {
                this._PurchaseRequestToSetProductionChangeList = value;
            }
        }

        public HashSet<int> PurchaseRequestToReleaseFromNestingList
        {
            get
            {
                return this._PurchaseRequestToReleaseFromNestingList;
            }
            set
            {
                this._PurchaseRequestToReleaseFromNestingList = value;
            }
        }

        public IPurchaseRequestDetailSaveKeyList PurchaseRequestDetailToUpdateKeyList
        {
            get
            {
                return this._PurchaseRequestDetailToUpdateKeyList;
            }
            set
            {
                this._PurchaseRequestDetailToUpdateKeyList = value;
            }
        }

        public HashSet<int> PriceEnquiryToSetProductionChangeList
        {
            get
            {
                return this._PriceEnquiryToSetProductionChangeList;
            }
            set
            {
                this._PriceEnquiryToSetProductionChangeList = value;
            }
        }

        public HashSet<int> PriceEnquiryDetailToSetProductionChangedList
        {
            get
            {
                return this._PriceEnquiryDetailToSetProductionChangedList;
            }
            set
            {
                this._PriceEnquiryDetailToSetProductionChangedList = value;
            }
        }

        public HashSet<int> PriceEnquiryDetailToSetProductionDeletedList
        {
            get
            {
                return this._PriceEnquiryDetailToSetProductionDeletedList;
            }
            set
            {
                this._PriceEnquiryDetailToSetProductionDeletedList = value;
            }
        }

        /// <summary>
        /// Items added through this getter go straight into the manager's own list, because the
        /// List reference is handed out as it is.
        /// </summary>
        public List<IPriceEnquiryDetail> PriceEnquiryDetailToUpdateList
        {
            get
            {
                return this._PriceEnquiryDetailToUpdateList;
            }
            set
            {
                this._PriceEnquiryDetailToUpdateList = value;
            }
        }
    }
}
