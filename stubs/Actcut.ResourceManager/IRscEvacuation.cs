// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager and resource model), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ResourceManager
{
    /// <summary>A machine's evacuation as the 4.1.3 wrapper (042) reads it: its trap doors.</summary>
    public interface IRscEvacuation
    {
        EvacuationTrap EvacuationTrap { get; }
    }
}
