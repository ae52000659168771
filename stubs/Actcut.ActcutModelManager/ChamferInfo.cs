// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelManager
{
    /// <summary>The chamfer of an element: its type, angles, heel and bearing.</summary>
    public class ChamferInfo
    {
        public ChamferType ChamferType { get; set; }
        public double HeelHeight { get; set; }
        public double HeelPosition { get; set; }
        public double Radius { get; set; }
        public double LowerAngle { get; set; }
        public double UpperAngle { get; set; }
        public double BearingLength { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
    }
}
