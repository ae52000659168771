// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using System.Drawing;

namespace Actcut.NestingManager
{
    /// <summary>A part set: its id and part, and the colour it is drawn in.</summary>
    public class PartSet : IPartSet
    {
        public PartSet(IPart part, long id) { Part = part; Id = id; }
        public long Id { get; }
        public IPart Part { get; }
        public Color Color { get; set; }
    }
}
