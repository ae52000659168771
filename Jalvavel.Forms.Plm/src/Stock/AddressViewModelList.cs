/*
 * Builds and holds address rows, and carries a read-only flag that each row can reach through its
 * ViewModelList back-reference.
 */
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock
{
    internal class AddressViewModelList : ViewModelObjectList<AddressViewModel, IAddressDto>
    {
        public bool IsReadOnly { get; } = false;

        public AddressViewModelList(bool readOnly = false)
        {
            IsReadOnly = readOnly;
        }

        /// <summary>
        /// Every inserted row gets this list as its ViewModelList before the base insert, and the
        /// row's RaisePropertyChanged relies on that link to honour RaiseListChangedEvents.
        /// </summary>
        protected override void InsertItem(int index, AddressViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// A null dtoList returns null, not an empty list, while an empty sequence returns an empty
        /// list. Rows keep the enumeration order, so three DTOs give three rows in the same order.
        /// A null element makes the AddressViewModel constructor throw and abandons the build, and
        /// the using block still disposes the enumerator.
        /// </summary>
        internal static AddressViewModelList ToViewModelObjectList(IEnumerable<IAddressDto> dtoList, bool readOnly = false)
        {
            AddressViewModelList list = null;
            if (dtoList?.GetEnumerator() is { } enumerator)
            {
                using (enumerator)
                {
                    list = new AddressViewModelList(readOnly);
                    while (enumerator.MoveNext())
                    {
                        var dto = enumerator.Current;
                        list.Add(new AddressViewModel(dto));
                    }
                }
            }
            return list;
        }
    }
}
