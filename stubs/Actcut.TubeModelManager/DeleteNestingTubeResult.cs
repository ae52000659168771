// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManager
{
    /// <summary>What a tube nesting deletion leaves behind: the references it produced and the bars it cut.</summary>
    public class DeleteNestingTubeResult
    {
        public IList<IEntity> ToProduceReferenceTubeEntityList { get; } = new List<IEntity>();
        public IList<IEntity> BarEntityList { get; } = new List<IEntity>();
    }
}
