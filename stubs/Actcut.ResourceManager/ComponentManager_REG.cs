// Stand-in for Actcut.ResourceManager (the CAM engine's machines and resources, 4.x), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ResourceManager
{
    /// <summary>The engine's install keys: INSTALLPATH is the folder under ProgramData its installs keep their classes in
    /// (the 4.0.2 wrapper (135) reads its licence classes from ProgramData\INSTALLPATH\&lt;install&gt;\AACLASS\Kernel).</summary>
    public static class ComponentManager_REG
    {
        // chosen: no part gives the engine's folder name.
        public const string INSTALLPATH = "Solrozo";
    }
}
