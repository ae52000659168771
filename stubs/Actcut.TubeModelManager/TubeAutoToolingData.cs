// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeModelManager
{
    /// <summary>How the tube tooling runs.</summary>
    public class TubeAutoToolingData
    {
        public bool Force { get; set; }
    }
}
