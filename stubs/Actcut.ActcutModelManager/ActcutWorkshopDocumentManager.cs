// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Implement.Manager;

namespace Actcut.ActcutModelManager
{
    /// <summary>
    /// The workshop documents of nestings. The engine draws them; the stand-in draws nothing: it generates no document, and
    /// so has none to extract (the extraction answers false).
    /// </summary>
    public class ActcutWorkshopDocumentManager : IActcutWorkshopDocumentManager
    {
        public static IActcutWorkshopDocumentManager Create() { return new ActcutWorkshopDocumentManager(); }

        public void GenerateNestingWorkshopDocument(IContext context, IEnumerable<IEntity> nestingEntities) { }

        public bool ExtractNestingWorkshopDocumentAsPdf(IContext context, IEntity nestingEntity, string folder, string documentName) => false;
    }
}
