// Stand-in for Actcut.TubeModelManagerUI (the CAM engine's tube batch manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Actcut.TubeModelManagerUI
{
    /// <summary>What a tube batch runner runs: its orders and setting.</summary>
    public class NestingTubeBatchRunnerData : INestingTubeBatchRunnerData
    {
        public static NestingTubeBatchRunnerData Create(int ownerId, IList<INestingTubeBatchOrder> orders, NestingTubeBatchSetting setting)
        {
            return new NestingTubeBatchRunnerData { Orders = orders ?? new List<INestingTubeBatchOrder>(), Setting = setting };
        }
        /// <summary>The 4.1.2 wrapper's (178) form.</summary>
        public static NestingTubeBatchRunnerData Create(Actcut.ActcutModelHelper.CamObjectType objectType, IList<INestingTubeBatchOrder> orders, INestingTubeBatchSetting setting)
            => Create((int)objectType, orders, setting as NestingTubeBatchSetting);

        public IList<INestingTubeBatchOrder> Orders { get; private set; }
        public NestingTubeBatchSetting Setting { get; private set; }
    }
}
