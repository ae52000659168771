// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager and resource model), which no registry serves: only what the CAM wrapper calls.
using Actcut.ResourceModel;

namespace Actcut.ResourceManager
{
    public class ResourceSimpleParameter : IResourceSimpleParameter
    {
        public ResourceSimpleParameter(string key, object value) { Key = key; Value = value; }
        public string Key { get; }
        /// <summary>A user parameter is named by its key.</summary>
        public string Name => Key;
        public object Value { get; set; }
    }
}
