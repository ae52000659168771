// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager and resource model), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Actcut.ResourceModel;

namespace Actcut.ResourceManager
{
    /// <summary>A resource model's functionalities by key; the user's parameters go under "Unknown", which every model has.</summary>
    public class FunctionnalityList : IBaseList<IFunctionnality>
    {
        private readonly Dictionary<string, Functionnality> items = new Dictionary<string, Functionnality> { { "Unknown", new Functionnality("Unknown") } };
        public IFunctionnality TryGetValue(string key) => items.TryGetValue(key, out var f) ? f : null;
    }
}
