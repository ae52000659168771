/*
 * Expandable parents expose their child rows, untyped as an IBindingList and, in the generic form,
 * as a SortableBindingList of child objects.
 */
using System.ComponentModel;

namespace ValvoNia.Base.Collections
{
    public interface IExpandParentObject : IExpandObject
    {
        IBindingList ChildRowBindingList { get; }
    }

    public interface IExpandParentObject<T> : IExpandParentObject where T : IExpandChildObject
    {
        SortableBindingList<T> ChildRows { get; }
    }
}
