// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.ResourceManager
{
    public interface IMachineManager
    {
        ICutMachine GetCutMachine(IContext context, long machineId);
        ICut3DMachine GetCut3DMachine(IContext context, long machineId);
    }
}
