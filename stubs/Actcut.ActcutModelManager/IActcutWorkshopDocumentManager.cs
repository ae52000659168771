// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Implement.Manager;

namespace Actcut.ActcutModelManager
{
    public interface IActcutWorkshopDocumentManager
    {
        void GenerateNestingWorkshopDocument(IContext context, IEnumerable<IEntity> nestingEntities);
        bool ExtractNestingWorkshopDocumentAsPdf(IContext context, IEntity nestingEntity, string folder, string documentName);
    }
}
