// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelManager
{
    /// <summary>Which side of the profile is the material to keep.</summary>
    public enum MaterialType
    {
        DaFormare
    }
}
