// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;

namespace Actcut.ActcutModelManager
{
    /// <summary>The nestings whose sheets a send to the workshop books.</summary>
    public class BookNestingSheetData
    {
        public BookNestingSheetData(IContext context, IEnumerable<IEntity> nestingEntities, bool bookOffcuts)
        {
            NestingEntities = (nestingEntities ?? Enumerable.Empty<IEntity>()).ToList();
            BookOffcuts = bookOffcuts;
        }

        public IList<IEntity> NestingEntities { get; }
        public bool BookOffcuts { get; }
    }
}
