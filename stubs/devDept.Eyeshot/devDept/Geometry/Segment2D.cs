// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A segment in the plane.</summary>
    public class Segment2D
    {
        public Segment2D()
        {
        }

        public Segment2D(Point2D p0, Point2D p1)
        {
            P0 = p0;
            P1 = p1;
        }

        public Point2D P0 { get; set; }

        public Point2D P1 { get; set; }
    }
}
