// Stand-in for DevComponents.Instrumentation.GenericCollection<T> of the DevComponents gauge library
// (not served by any registry): the items of a gauge (its items, scales, pointers, sections, labels).
using System.Collections.ObjectModel;

namespace DevComponents.Instrumentation
{
    public class GenericCollection<T> : Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (T item in items)
                Add(item);
        }
    }
}
