// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Wpm.Implement.Manager
{
    /// <summary>A query on the model's entities; Fill reads the entities that match it at that moment.</summary>
    public class EntityList : IEntityList
    {
        private readonly Func<IEnumerable<IEntity>> query;
        private List<IEntity> items = new List<IEntity>();

        public EntityList(Func<IEnumerable<IEntity>> query)
        {
            this.query = query;
        }

        public int Count => items.Count;
        public IEntity this[int index] => items[index];

        public IQueryType QueryType { get; } = new QueryType();

        /// <summary>Reads the matching entities, in the order of the sorts added to the query (by field value, as text or number).</summary>
        public void Fill(bool bExcludeObsoletes)
        {
            IEnumerable<IEntity> result = query();
            foreach (var sort in ((QueryType)QueryType).Sorts.AsEnumerable().Reverse())
            {
                Func<IEntity, object> key = e => { var v = e.GetFieldValue(sort.Key); return v is IComparable ? v : Convert.ToString(v); };
                result = sort.Value == Wpm.Schema.Kernel.FieldSortType.Desc ? result.OrderByDescending(key) : result.OrderBy(key);
            }
            items = result.ToList();
        }

        public void Fill() => Fill(false);

        public void Add(IEntity entity) => items.Add(entity);

        public bool Remove(IEntity entity) => items.Remove(entity);

        public IEnumerator<IEntity> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
