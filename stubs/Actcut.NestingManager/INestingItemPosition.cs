// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.NestingManager
{
    /// <summary>One placing of a part set on a nesting.</summary>
    public interface INestingItemPosition
    {
        IPartSet PartSet { get; }
        double X { get; }
        double Y { get; }
        double Angle { get; }
        bool Symmetry { get; }
        int FlamesNumber { get; }
        double FlamesGap { get; }
    }
}
