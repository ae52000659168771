// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManager
{
    public interface IActcutWorkshopDocumentTubeManager
    {
        bool GenerateNestingTubeWorkshopDocument(IContext context, IEntity nestingTube);
        void ExtractNestingWorkshopDocumentAsPdf(IContext context, IEntity nestingTube, string outputPath, string nestingPlan);
    }
}
