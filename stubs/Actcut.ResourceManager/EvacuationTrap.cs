// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager and resource model), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Actcut.ResourceManager
{
    public class EvacuationTrap
    {
        public List<ITrap> TrapList { get; } = new List<ITrap>();
    }
}
