// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Wpm.Implement.Manager
{
    public interface IEntityList : IEnumerable<IEntity>
    {
        int Count { get; }
        IEntity this[int index] { get; }
        IQueryType QueryType { get; }
        void Fill(bool bExcludeObsoletes);
        void Fill();
        /// <summary>The 4.1.1 tube manager's (040) merge of two lists and drop of entries (the read list only, not the model).</summary>
        void Add(IEntity entity);
        bool Remove(IEntity entity);
    }
}
