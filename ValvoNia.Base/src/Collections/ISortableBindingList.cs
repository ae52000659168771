/*
 * A binding list with filtered views, processing notifications and formatted-value sorting, plus a
 * StringAlphaNumeric switch and the last added and removed items.
 */
using System.ComponentModel;

namespace ValvoNia.Base.Collections
{
    public interface ISortableBindingList : IBindingList, INotifyProcessing, IFormattedValueSorting, IBindingListView
    {
        bool StringAlphaNumeric { get; set; }

        object RemovedItem { get; }

        object AddedItem { get; }
    }
}
