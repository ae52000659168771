/*
 * Holds the detail rows of one price enquiry as a bindable list of view models. The constructor
 * turns the optional function permissions into the add, remove and edit flags. User-added rows get
 * the next free index and the enquiry id. Removing a row renumbers the rows after it.
 * ToViewModelObjectList builds the list from DTOs and counts them as the initial items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ValvoNia.Base;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// View model for <see cref="PriceEnquiryDetailDto"/> object list
    /// </summary>
    internal class PriceEnquiryDetailViewModelList : ViewModelObjectList<PriceEnquiryDetailViewModel, IPriceEnquiryDetailDto>
    {
        private readonly bool _isReadOnly;
        private readonly int _priceEnquiryId = -1;
        private int? _initialItemCount;

        public bool IsReadOnly => _isReadOnly;

        public int InitialItemCount
        {
            get => _initialItemCount ?? 0;
            internal set => _initialItemCount = value;
        }

        public PriceEnquiryDetailViewModelList(int priceEnquiryId, ValvoNia.Base.Function function)
            : base()
        {
            _priceEnquiryId = priceEnquiryId;
            AllowNew = function?.bCreation ?? true;
            AllowRemove = function?.bDelete ?? true;
            AllowEdit = function?.bModification ?? true;
            // The list is read-only if any one of the three permissions is missing; a null
            // function grants all three.
            _isReadOnly = !AllowEdit || !AllowNew || !AllowRemove;
        }

        /// <inheritdoc/>
        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            // Records the row count only once, just before the first user-added row, unless the
            // factory already set it.
            if (_initialItemCount == null)
                _initialItemCount = Count;

            e.NewObject = NewViewModel();
            base.OnAddingNew(e);
        }

        private PriceEnquiryDetailViewModel NewViewModel()
        {
            var newVm = new PriceEnquiryDetailViewModel();
            var newIndex = 1;

            if (Count > 0)
            {
                // Gaps are not reused: with indices 1, 2 and 5 the new row gets 6.
                newIndex = this.Max(det => det.Index) + 1;
            }

            newVm.PriceEnquiryId = _priceEnquiryId;
            newVm.Index = newIndex;

            return newVm;
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, PriceEnquiryDetailViewModel item)
        {
            // Gives each row a back-reference to the list that owns it.
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <inheritdoc/>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);

            // With indices 1, 2 and 3, removing the row at position 1 (index 2) moves index 3 down
            // to 2. A row keeps its index if it is in progress or if another row already holds the
            // lower value.
            for (int i = index; i < Count; ++i)
            {
                var vm = this[i];

                if (vm != null && !vm.IsInProgress())
                {
                    var newNumber = vm.Index - 1;

                    if (this.FirstOrDefault(v => v.Index == newNumber) == null)
                        vm.Index = newNumber;
                }
            }
        }

        internal static PriceEnquiryDetailViewModelList ToViewModelObjectList(int priceEnquiryId, IEnumerable<IPriceEnquiryDetailDto> dtoList, Function function)
        {
            var viewModelObjList = new PriceEnquiryDetailViewModelList(priceEnquiryId, function);

            if (dtoList != null)
            {
                foreach (var api in dtoList)
                {
                    viewModelObjList.Add(new PriceEnquiryDetailViewModel(api));
                    // Starts from 0, because the unset count reads as 0, and adds one per DTO.
                    viewModelObjList.InitialItemCount++;
                }
            }

            return viewModelObjList;
        }
    }
}
