// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.ResourceManager
{
    /// <summary>A 3D machine's technology parameters; the stand-in's machines hold none, so every value is unset (null).</summary>
    public class Cut3DMachineResource : ICut3DMachineResource
    {
        public object GetParameterValue(string parameterKey, IEntity material, IEntity product) { return null; }

        public object GetParameterValue(string parameterKey, IEntity material, IEntity product, IEntity startPoint, IEntity endPoint) { return null; }
    }
}
