// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ResourceManager
{
    /// <summary>A machine's resource, as the 4.1.2 R1 resource editor (178) holds a cut machine's resource; it asks nothing of it.</summary>
    public interface IMachine
    {
    }
}
