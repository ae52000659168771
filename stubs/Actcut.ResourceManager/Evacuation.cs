// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager and resource model), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ResourceManager
{
    /// <summary>A machine's evacuation: its trap doors, as set.</summary>
    public class Evacuation : IRscEvacuation
    {
        public EvacuationTrap EvacuationTrap { get; } = new EvacuationTrap();
    }
}
