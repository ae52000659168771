// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.NestingManager
{
    /// <summary>A nesting: its entity of the model.</summary>
    public class Nesting : INesting
    {
        public Nesting(IEntity nestingEntity) { NestingEntity = nestingEntity; }
        public IEntity NestingEntity { get; }
    }
}
