// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManager
{
    /// <summary>The workshop documents of tube nestings; the stand-in draws none, so no document is generated.</summary>
    public class ActcutWorkshopDocumentTubeManager : IActcutWorkshopDocumentTubeManager
    {
        public static IActcutWorkshopDocumentTubeManager Create() { return new ActcutWorkshopDocumentTubeManager(); }

        public bool GenerateNestingTubeWorkshopDocument(IContext context, IEntity nestingTube) { return false; }

        public void ExtractNestingWorkshopDocumentAsPdf(IContext context, IEntity nestingTube, string outputPath, string nestingPlan) { }
    }
}
