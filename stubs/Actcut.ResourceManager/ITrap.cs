// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager and resource model), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ResourceManager
{
    /// <summary>An evacuation trap door of a machine.</summary>
    public interface ITrap
    {
        long Number { get; }
        string Name { get; }
        double Position { get; }
        double LengthTrap { get; }
        double WidthTrap { get; }
    }
}
