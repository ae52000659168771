// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.NestingManager
{
    /// <summary>A sheet format: the sheet entity it was made from.</summary>
    public class Format : IFormat
    {
        public Format(IEntity sheetEntity) { SheetEntity = sheetEntity; }
        /// <summary>The sheet entity's id.</summary>
        public long Id => SheetEntity.Id;
        public IEntity SheetEntity { get; }
    }
}
