// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelManager
{
    /// <summary>The lead-in/lead-out of a profile: the lead-in type as tens, the lead-out type as units.</summary>
    public enum AttackType
    {
        None = 0
    }
}
