/*
 * Builds and holds enum value rows, each inserted row receiving this list as its ViewModelList.
 */
using ZalneBex.Base;
using Jalvavel.Processes.Api.Model.ViewModels;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock
{
    internal class EnumValueViewModelList : ViewModelObjectList<EnumValueViewModel, IEnumValueDto>
    {
        /// <summary>
        /// The true initializer never survives construction, because the constructor assigns
        /// readOnly, which defaults to false; new EnumValueViewModelList() is therefore not
        /// read-only.
        /// </summary>
        public bool IsReadOnly { get; } = true;

        public EnumValueViewModelList(bool readOnly = false)
        {
            IsReadOnly = readOnly;
        }

        protected override void InsertItem(int index, EnumValueViewModel item)
        {
            item.ViewModelList = this;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Null input gives null, and an empty sequence gives an empty list. Rows follow
        /// enumeration order. A null element throws from the row constructor, with the enumerator
        /// still disposed.
        /// </summary>
        internal static EnumValueViewModelList ToViewModelObjectList(IEnumerable<IEnumValueDto> dtoList, bool readOnly = false)
        {
            EnumValueViewModelList list = null;
            if (dtoList?.GetEnumerator() is { } enumerator)
            {
                using (enumerator)
                {
                    list = new EnumValueViewModelList(readOnly);
                    while (enumerator.MoveNext())
                    {
                        var dto = enumerator.Current;
                        list.Add(new EnumValueViewModel(dto));
                    }
                }
            }
            return list;
        }
    }
}
