// Stand-in for Actcut.TubeModelManagerUI (the CAM engine's tube batch manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManagerUI
{
    public interface INestingTubeBatchOrder
    {
        IEntity SectionEntity { get; }
        IList<IEntity> References { get; }
        IList<IEntity> BarTubes { get; }
        IEntity AddBatchToProduceReference(IEntity reference, IEntity machine, IEntity workshop);
        object AddBatchBarTube(IEntity barTube);
        void InitReference();
    }
}
