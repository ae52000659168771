/*
 * Builds and holds country rows, each inserted row receiving this list as its ViewModelList so it
 * can read IsReadOnly and RaiseListChangedEvents.
 */
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock
{
    internal class CountryViewModelList : ViewModelObjectList<CountryViewModel,ICountryDto>
    {
        public bool IsReadOnly { get; } = false;

        public CountryViewModelList(bool readOnly = false)
        {
            IsReadOnly = readOnly;
        }

        /// <summary>
        /// The back-reference is set before the base insert so the row is linked as soon as it is
        /// in the list.
        /// </summary>
        protected override void InsertItem(int index, CountryViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Null input gives null, and an empty sequence gives an empty list. Rows follow
        /// enumeration order. A null element throws from the CountryViewModel constructor, and the
        /// using block disposes the enumerator even then.
        /// </summary>
        internal static CountryViewModelList ToViewModelObjectList(IEnumerable<ICountryDto> dtoList, bool readOnly = false)
        {
            CountryViewModelList list = null;
            if (dtoList?.GetEnumerator() is { } enumerator)
            {
                using (enumerator)
                {
                    list = new CountryViewModelList(readOnly);
                    while (enumerator.MoveNext())
                    {
                        var dto = enumerator.Current;
                        list.Add(new CountryViewModel(dto));
                    }
                }
            }
            return list;
        }
    }
}
