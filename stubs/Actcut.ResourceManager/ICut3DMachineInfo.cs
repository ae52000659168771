// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Implement.Manager;

namespace Actcut.ResourceManager
{
    /// <summary>What a 3D machine knows of its cutting conditions.</summary>
    public interface ICut3DMachineInfo : ICutMachineInfo
    {
        IEnumerable<IEntity> GetAvailableConditionForMaterialList(IEntity material);
        void Init(IContext context, IEntity machine);
    }
}
