// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeModelManager
{
    /// <summary>Where a long engine run reports its progress (the stand-in reports none).</summary>
    public class ProgressWorkerMessage
    {
    }
}
