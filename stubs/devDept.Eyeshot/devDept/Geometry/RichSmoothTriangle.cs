// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A smooth triangle with a texture coordinate at each corner.</summary>
    public class RichSmoothTriangle : SmoothTriangle
    {
        public int T1 { get; set; }

        public int T2 { get; set; }

        public int T3 { get; set; }
    }
}
