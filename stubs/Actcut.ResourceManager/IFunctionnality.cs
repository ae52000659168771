// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager and resource model), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Actcut.ResourceModel
{
    /// <summary>A functionality of a machine resource and the simple parameters it groups.</summary>
    public interface IFunctionnality
    {
        string Key { get; }
        IEnumerable<IResourceSimpleParameter> ResourceSimpleParameterList { get; }
    }
}
