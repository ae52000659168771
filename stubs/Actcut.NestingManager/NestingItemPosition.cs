// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.NestingManager
{
    /// <summary>A placing of a part set, as the wrapper gave it.</summary>
    public class NestingItemPosition : INestingItemPosition
    {
        public NestingItemPosition(IPartSet partSet, double x, double y, double angle, bool symmetry, int flamesNumber, double flamesGap)
        {
            PartSet = partSet; X = x; Y = y; Angle = angle; Symmetry = symmetry; FlamesNumber = flamesNumber; FlamesGap = flamesGap;
        }

        public IPartSet PartSet { get; }
        public double X { get; }
        public double Y { get; }
        public double Angle { get; }
        public bool Symmetry { get; }
        public int FlamesNumber { get; }
        public double FlamesGap { get; }
    }
}
