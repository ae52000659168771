// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.ResourceManager
{
    /// <summary>What a machine knows of its cutting conditions.</summary>
    public interface ICutMachineInfo
    {
        IEntity GetDefaultCondition(IEntity material);
    }
}
