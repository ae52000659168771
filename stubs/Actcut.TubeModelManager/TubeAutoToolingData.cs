// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeModelManager
{
    /// <summary>How the tube tooling runs.</summary>
    public class TubeAutoToolingData
    {
        public bool Force { get; set; }
        // Whether the tooling marks the tubes as well (the 4.0.1 (123) and 4.0.2 (135) wrappers set it); held.
        public bool MakeAutoMarking { get; set; }
    }
}
