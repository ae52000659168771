/*
 * Holds supplier view models for one enquiry, with a read-only flag fixed at construction. Each
 * inserted item consults this flag through its back-reference. The bulk selection methods skip any
 * item whose Selected is read-only, so on a read-only list they change nothing.
 * ToViewModelObjectList wraps each DTO in a new view model.
 */
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock
{
    class PriceEnquirySupplierViewModelList : ViewModelObjectList<PriceEnquirySupplierViewModel, IPriceEnquirySupplierDto>
    {
        private readonly bool readOnly;
        public bool IsReadOnly
        {
            get { return readOnly; }
        }

        public PriceEnquirySupplierViewModelList(bool readOnly = false)
        {
            this.readOnly = readOnly;
        }

        public void InvertAll()
        {
            foreach (var item in this)
            {
                // The check goes through the item, so it covers both the list's read-only flag and
                // the item's own rule.
                if (!item.IsReadOnlyProperty("Selected"))
                    item.InvertSelection();
            }
        }

        public void SelectAll()
        {
            foreach (var item in this)
            {
                if (!item.IsReadOnlyProperty("Selected"))
                    item.Selected = true;
            }
        }

        public void UnselectAll()
        {
            foreach (var item in this)
            {
                if (!item.IsReadOnlyProperty("Selected"))
                    item.Selected = false;
            }
        }


        protected override void InsertItem(int index, PriceEnquirySupplierViewModel item)
        {
            // The item's read-only checks and notification suppression follow this list once the
            // back-reference is set.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        internal static PriceEnquirySupplierViewModelList ToViewModelObjectList(
            IEnumerable<IPriceEnquirySupplierDto> dtoList, bool readOnly = false)
        {
            PriceEnquirySupplierViewModelList results = null;

            // A null source yields null rather than an empty list; an empty source yields an empty
            // list.
            if (dtoList != null)
            {
                results = new PriceEnquirySupplierViewModelList(readOnly);
                foreach (IPriceEnquirySupplierDto item in dtoList)
                {
                    results.Add(new PriceEnquirySupplierViewModel(item));
                }
            }

            return results;
        }
    }
}
