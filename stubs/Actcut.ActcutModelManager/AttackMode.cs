// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelManager
{
    /// <summary>How the lead-in is laid on the profile.</summary>
    public enum AttackMode
    {
        Estensione
    }
}
