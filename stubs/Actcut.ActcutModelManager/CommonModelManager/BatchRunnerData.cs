// Stand-in for Actcut.CommonModelManager (the CAM engine's batch runner, in the model manager's assembly), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Actcut.ActcutModelHelper;

namespace Actcut.CommonModelManager
{
    /// <summary>What a batch runner runs: its orders and setting.</summary>
    public class BatchRunnerData : IBatchRunnerData
    {
        public static BatchRunnerData Create(CamObjectType objectType, IList<IBatchOrder> orders, IBatchSetting setting)
        {
            return new BatchRunnerData { ObjectType = objectType, Orders = orders ?? new List<IBatchOrder>(), Setting = setting };
        }

        public CamObjectType ObjectType { get; private set; }
        public IList<IBatchOrder> Orders { get; private set; }
        public IBatchSetting Setting { get; private set; }
    }
}
