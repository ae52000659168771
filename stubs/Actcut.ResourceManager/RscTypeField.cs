// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ResourceManager
{
    /// <summary>The resource's type fields (the name 040's tube resource editor reads).</summary>
    public static class RscTypeField
    {
        public const string QUALITYSET_ID = "QUALITY_SET_ID";
    }
}
