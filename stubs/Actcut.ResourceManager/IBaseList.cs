// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager and resource model), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ResourceModel
{
    public interface IBaseList<T>
    {
        T TryGetValue(string key);
    }
}
