/*
 * Holds purchase request view models and gives each item inserted through InsertItem a
 * back-reference via its ViewModelList property. ToViewModelObjectList wraps each DTO of a
 * sequence in a new PurchaseRequestViewModel and adds it, so every item gets that link. IsReadOnly
 * is fixed when the list is built.
 */
namespace Jalvavel.Forms.Plm.Stock.ViewModels
{
    using ZalneBex.Stock;
    using Jalvavel.Processes.Api.Model.ViewModels;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// PurchaseRequest Viewmodel List
    /// </summary>
    internal class PurchaseRequestViewModelList : ViewModelObjectList<PurchaseRequestViewModel, IPurchaseRequestDto>
    {
        /// <summary>
        /// Set only by the constructor, and it has no setter.
        /// </summary>
        public bool IsReadOnly { get; }

        /// <summary>
        /// Field names. Within this class only ClearMandatoryFields uses it.
        /// </summary>
        internal List<string> mandatoryFields = new List<string>();

        public PurchaseRequestViewModelList(bool readOnly = false)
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
        protected override void InsertItem(int index, PurchaseRequestViewModel item)
        {
            // The link is set before the base insert, so the item already refers to this list once
            // it is in the collection.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Convert from IPurchaseRequestDto List to PurchaseRequestViewModelList
        /// </summary>
        /// <param name="purchaseRequestsDtoList"></param>
        /// <param name="readOnly"></param>
        /// <returns></returns>
        internal static PurchaseRequestViewModelList ToViewModelObjectList(IEnumerable<IPurchaseRequestDto> purchaseRequestsDtoList, bool readOnly = false)
        {
            PurchaseRequestViewModelList collection = null;
            // A null input returns null, not an empty list. An empty sequence gives an empty list
            // with the given readOnly flag.
            if (purchaseRequestsDtoList != null)
            {
                collection = new PurchaseRequestViewModelList(readOnly);
                foreach (IPurchaseRequestDto dto in purchaseRequestsDtoList)
                {
                    // Add passes through the overridden InsertItem, which sets each item's
                    // ViewModelList.
                    collection.Add(new PurchaseRequestViewModel(dto));
                }
            }
            return collection;
        }
    }
}
