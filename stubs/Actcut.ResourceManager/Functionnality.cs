// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager and resource model), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Actcut.ResourceModel;

namespace Actcut.ResourceManager
{
    public class Functionnality : IFunctionnality
    {
        public Functionnality(string key) { Key = key; }
        public string Key { get; }
        internal readonly List<IResourceSimpleParameter> Parameters = new List<IResourceSimpleParameter>();
        public IEnumerable<IResourceSimpleParameter> ResourceSimpleParameterList => Parameters;
    }
}
