// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelManager
{
    /// <summary>What a change of a reference's material asks: the new material, and whether its machinable parts are prepared again.</summary>
    public class ChangeReferenceMaterialData
    {
        public long MaterialId { get; set; }
        public bool DoPreparation { get; set; }
    }
}
