// Stand-in for ARsc40 (the CAM engine's resource editor automation library, 4.x), which no registry serves: only what the CAM wrapper calls.
namespace ARsc40
{
    public class FixationAngle
    {
        public double Angle { get; set; }
    }
}
