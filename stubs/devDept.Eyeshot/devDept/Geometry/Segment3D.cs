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

        /// <summary>
        /// The closest points of the two segments, or of the lines through them when infiniteLines is set: pointA on the
        /// first, pointB on the second (they are one point where the two cross). False for parallel or degenerate segments.
        /// </summary>
        public static bool Intersection(Segment3D first, Segment3D second, bool infiniteLines, out Point3D pointA, out Point3D pointB)
        {
            pointA = null;
            pointB = null;
            Vector3D d1 = new Vector3D(first.P0, first.P1), d2 = new Vector3D(second.P0, second.P1), r = new Vector3D(second.P0, first.P0);
            double a = Vector3D.Dot(d1, d1), b = Vector3D.Dot(d1, d2), c = Vector3D.Dot(d2, d2), d = Vector3D.Dot(d1, r), e = Vector3D.Dot(d2, r);
            double denominator = a * c - b * b;
            if (a == 0.0 || c == 0.0 || System.Math.Abs(denominator) <= 1e-12 * a * c)
                return false;
            double s = (b * e - c * d) / denominator, t = (a * e - b * d) / denominator;
            if (!infiniteLines)
            {
                s = System.Math.Max(0.0, System.Math.Min(1.0, s));
                t = System.Math.Max(0.0, System.Math.Min(1.0, (b * s + e) / c));
                s = System.Math.Max(0.0, System.Math.Min(1.0, (b * t - d) / a));
            }
            pointA = first.P0 + d1 * s;
            pointB = second.P0 + d2 * t;
            return true;
        }
    }
}
