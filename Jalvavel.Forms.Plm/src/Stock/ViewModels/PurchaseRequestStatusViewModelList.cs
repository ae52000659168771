/*
 * Holds purchase request status view models and gives each inserted item a back-reference to this
 * list. Through that link each item reads IsReadOnly and RaiseListChangedEvents.
 * ToViewModelObjectList wraps each DTO of a sequence and adds it, so every item gets the link.
 */
namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    using ZalneBex.Stock;
    using Jalvavel.Processes.Api.Model.ViewModels;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// PurchaseRequest status Viewmodel List
    /// </summary>
    internal class PurchaseRequestStatusViewModelList : ViewModelObjectList<PurchaseRequestStatusViewModel, IPurchaseRequestStatusDto>
    {
        /// <summary>
        /// Fixed at construction and read by each item's IsReadOnlyProperty.
        /// </summary>
        public bool IsReadOnly { get; }

        /// <summary>
        /// Field names. Within this class only ClearMandatoryFields uses it.
        /// </summary>
        internal List<string> mandatoryFields = new List<string>();

        public PurchaseRequestStatusViewModelList(bool readOnly = false)
        {
            this.IsReadOnly = readOnly;
        }

        /// <summary>
        /// Remove mandatory fields
        /// </summary>
        public void ClearMandatoryFields()
        {
            mandatoryFields.Clear();
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, PurchaseRequestStatusViewModel item)
        {
            // The link is set before the base insert, so the item already refers to this list once
            // it is in the collection.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Covert from IPurchaseRequestStatusDto List to PurchaseRequestStatusViewModelList
        /// </summary>
        /// <param name="purchaseRequestStatusesDtoList"></param>
        /// <param name="readOnly"></param>
        /// <returns></returns>
        internal static PurchaseRequestStatusViewModelList ToViewModelObjectList(IEnumerable<IPurchaseRequestStatusDto> purchaseRequestStatusesDtoList, bool readOnly = false)
        {
            PurchaseRequestStatusViewModelList collection = null;
            // A null input returns null, not an empty list. An empty sequence returns an empty
            // list carrying the given readOnly flag.
            if (purchaseRequestStatusesDtoList != null)
            {
                collection = new PurchaseRequestStatusViewModelList(readOnly);
                foreach (IPurchaseRequestStatusDto dto in purchaseRequestStatusesDtoList)
                {
                    // Add reaches the overridden InsertItem, which links the item. A null element
                    // makes the view model constructor throw ArgumentNullException.
                    collection.Add(new PurchaseRequestStatusViewModel(dto));
                }
            }
            return collection;
        }
    }
}
