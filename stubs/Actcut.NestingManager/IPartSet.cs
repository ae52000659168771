// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using System.Drawing;

namespace Actcut.NestingManager
{
    /// <summary>The set a part's placings belong to: its id, its part and its drawing colour.</summary>
    public interface IPartSet
    {
        long Id { get; }
        IPart Part { get; }
        Color Color { get; set; }
    }
}
