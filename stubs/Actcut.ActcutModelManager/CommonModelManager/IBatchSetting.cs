// Stand-in for Actcut.CommonModelManager (the CAM engine's batch runner, in the model manager's assembly), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.CommonModelManager
{
    /// <summary>How a batch runs (the form the 4.1.2 wrapper names it by).</summary>
    public interface IBatchSetting
    {
        BatchStep StepStop { get; set; }
        int NestingTime { get; set; }
    }
}
