/*
 * Holds price-response view models with a read-only flag fixed at construction and exposed through
 * IsReadOnly. SelectAll and UnselectAll skip items marked IsClearedDetail. ToViewModelObjectList
 * takes existing view models rather than DTOs and adds the given instances to a new list.
 */
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock
{
    class PriceResponseViewModelList : Jalvavel.Processes.Api.Model.ViewModels.ViewModelObjectList<PriceResponseViewModel, ZalneBex.Stock.IPriceResponseDto>
    {
        private readonly bool readOnly;
        public bool IsReadOnly
        {
            get { return readOnly; }
        }

        public PriceResponseViewModelList(bool readOnly = false)
        {
            this.readOnly = readOnly;
        }

        public void InvertAll()
        {
            foreach (var item in this)
            {
                item.InvertSelection();
            }
        }

        public void SelectAll()
        {
            foreach (var item in this)
            {
                // Items with IsClearedDetail keep their current selection.
                if (!item.IsClearedDetail)
                    item.Selected = true;
            }
        }

        public void UnselectAll()
        {
            foreach (var item in this)
            {
                if (!item.IsClearedDetail)
                    item.Selected = false;
            }
        }

        protected override void InsertItem(int index, PriceResponseViewModel item)
        {
            // The back-reference is set on every insertion so the item can reach this list.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        internal static PriceResponseViewModelList ToViewModelObjectList(
            IEnumerable<PriceResponseViewModel> dtoList, bool readOnly = false)
        {
            PriceResponseViewModelList results = null;

            // A null source yields null rather than an empty list; an empty source yields an empty
            // list.
            if (dtoList != null)
            {
                results = new PriceResponseViewModelList(readOnly);
                foreach (PriceResponseViewModel item in dtoList)
                {
                    results.Add(item);
                }
            }

            return results;
        }

    }
}
