// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A bounded segment between two points.</summary>
    public class Segment3D
    {
        public Segment3D(Point3D p0, Point3D p1)
        {
            P0 = p0;
            P1 = p1;
        }

        public Point3D P0 { get; set; }

        public Point3D P1 { get; set; }
    }
}
