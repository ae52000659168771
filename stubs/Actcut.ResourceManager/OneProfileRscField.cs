// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ResourceManager
{
    /// <summary>A profile resource's fields (the name 040's tube resource editor reads).</summary>
    public static class OneProfileRscField
    {
        public const string THICKNESS = "THICKNESS";
    }
}
