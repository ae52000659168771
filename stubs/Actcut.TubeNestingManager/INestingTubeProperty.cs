// Stand-in for Actcut.TubeNestingManager (the CAM engine's tube nesting manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.TubeNestingManager
{
    public interface INestingTubeProperty
    {
        IEntity ConditionEntity { get; }
    }
}
