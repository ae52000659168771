// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.NestingManager
{
    /// <summary>A part handed to the nesting session: its reference entity, its name and its set.</summary>
    public interface IPart
    {
        string Name { get; }
        IEntity ReferenceEntity { get; }
        IPartSet PartSet { get; }
    }
}
