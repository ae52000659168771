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

        public double Length => Point3D.Distance(P0, P1);

        public Point3D MidPoint => new Point3D((P0.X + P1.X) / 2.0, (P0.Y + P1.Y) / 2.0, (P0.Z + P1.Z) / 2.0);
    }
}
