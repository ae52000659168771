// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeModelManager
{
    /// <summary>The entity type of the model's reference tubes.</summary>
    public static class KindOfTubeNesting
    {
        public static readonly string Name = ActcutReferenceTubeManager.TubeEntityType;
    }
}
