// Stand-in for Actcut.CommonModelManager (the CAM engine's batch runner, in the model manager's assembly), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Actcut.ActcutModelHelper;

namespace Actcut.CommonModelManager
{
    /// <summary>What a batch runner runs (the form the 4.1.2 wrapper names it by).</summary>
    public interface IBatchRunnerData
    {
        CamObjectType ObjectType { get; }
        IList<IBatchOrder> Orders { get; }
        IBatchSetting Setting { get; }
    }
}
