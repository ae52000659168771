// Stand-in for Actcut.TubeModelManagerUI (the CAM engine's tube batch), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Actcut.TubeModelManagerUI
{
    /// <summary>What a tube batch runner runs: its orders and setting.</summary>
    public interface INestingTubeBatchRunnerData
    {
        IList<INestingTubeBatchOrder> Orders { get; }
        NestingTubeBatchSetting Setting { get; }
    }
}
