// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.NestingManager
{
    /// <summary>A sheet format a nesting is made on: the sheet's entity.</summary>
    public interface IFormat
    {
        long Id { get; }
        IEntity SheetEntity { get; }
    }
}
