// Stand-in for Drafter.ChamferType, the chamfer of a drafter element, of the CAM program's drafter automation API (no
// registry serves it); only the members the project calls. It keeps what it is given.
namespace Drafter
{
    public class ChamferType
    {
        // The chamfer type (the versions read it as a number and as text).
        public dynamic Value { get; set; }

        public double UpperAngle { get; set; }

        public double HeelPosition { get; set; }

        public double HeelHeigth { get; set; }
    }
}
