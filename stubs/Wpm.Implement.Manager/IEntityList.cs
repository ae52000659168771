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
    }
}
