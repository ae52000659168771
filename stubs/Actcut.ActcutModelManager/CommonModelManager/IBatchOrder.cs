// Stand-in for Actcut.CommonModelManager (the CAM engine's batch runner, in the model manager's assembly), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Actcut.ActcutModelHelper;
using Wpm.Implement.Manager;

namespace Actcut.CommonModelManager
{
    /// <summary>One order of a batch: the material, machine and condition it runs on, the parts to produce and the sheet formats.</summary>
    public interface IBatchOrder
    {
        CamObjectType ObjectType { get; }
        IEntity Material { get; }
        IEntity Machine { get; }
        IEntity Condition { get; }
        IList<IEntity> References { get; }
        IList<IBatchFormat> Formats { get; }
        void AddBatchToProduceReference(IEntity reference, IEntity machine, IEntity condition);
        IBatchFormat AddBatchFormat(IEntity format);
    }
}
