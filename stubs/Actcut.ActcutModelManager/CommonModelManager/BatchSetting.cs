// Stand-in for Actcut.CommonModelManager (the CAM engine's batch runner, in the model manager's assembly), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.CommonModelManager
{
    /// <summary>How a batch runs: the step it stops after and the time each nesting may take.</summary>
    public class BatchSetting : IBatchSetting
    {
        public static BatchSetting Create() { return new BatchSetting(); }
        public BatchStep StepStop { get; set; }
        public int NestingTime { get; set; }
    }
}
