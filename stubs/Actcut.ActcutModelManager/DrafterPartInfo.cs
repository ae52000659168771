// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelManager
{
    /// <summary>The size of the open part's drawing.</summary>
    public class DrafterPartInfo
    {
        public double Width { get; set; }
        public double Length { get; set; }
    }
}
