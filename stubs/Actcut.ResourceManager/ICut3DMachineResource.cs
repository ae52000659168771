// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.ResourceManager
{
    public interface ICut3DMachineResource
    {
        object GetParameterValue(string parameterKey, IEntity material, IEntity product);
        object GetParameterValue(string parameterKey, IEntity material, IEntity product, IEntity startPoint, IEntity endPoint);
    }
}
