// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.NestingManager
{
    /// <summary>A nested part: the part and its count of placings on the nesting.</summary>
    public class NestedPart : INestedPart
    {
        public NestedPart(IPart part, int quantity) { Part = part; Quantity = quantity; }
        public IPart Part { get; }
        public int Quantity { get; }
    }
}
