// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager and resource model), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ResourceModel
{
    public interface IResourceSimpleParameter
    {
        string Key { get; }
        string Name { get; }
        object Value { get; set; }
    }
}
