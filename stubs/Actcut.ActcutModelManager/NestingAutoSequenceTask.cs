// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.ActcutModelManager
{
    /// <summary>The sequencing of one nesting, as the nesting manager builds it to run.</summary>
    public class NestingAutoSequenceTask : ITask
    {
        public NestingAutoSequenceTask(IEntity nestingEntity) { NestingEntity = nestingEntity; }
        public IEntity NestingEntity { get; }
        public bool Done { get; set; }
    }
}
