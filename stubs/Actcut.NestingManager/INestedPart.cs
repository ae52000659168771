// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.NestingManager
{
    /// <summary>A part nested on a nesting: the part and how many times it is placed.</summary>
    public interface INestedPart
    {
        IPart Part { get; }
        int Quantity { get; }
    }
}
