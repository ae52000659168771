// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.NestingManager
{
    /// <summary>A nesting of the model: its entity.</summary>
    public interface INesting
    {
        IEntity NestingEntity { get; }
    }
}
