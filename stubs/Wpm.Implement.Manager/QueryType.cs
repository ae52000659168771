// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Schema.Kernel;

namespace Wpm.Implement.Manager
{
    /// <summary>A list's query: the sorts added to it, first added first applied.</summary>
    public class QueryType : IQueryType, ISort
    {
        internal readonly List<KeyValuePair<string, FieldSortType>> Sorts = new List<KeyValuePair<string, FieldSortType>>();
        public ISort Sort => this;
        public void AddSort(IExtendedField field, FieldSortType sortType) => Sorts.Add(new KeyValuePair<string, FieldSortType>(field.Key, sortType));
    }
}
