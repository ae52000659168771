// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public static partial class Utility
    {
        /// <summary>Degrees to radians.</summary>
        public static double DegToRad(double degrees)
        {
            return degrees * System.Math.PI / 180.0;
        }

        /// <summary>
        /// Joins the curves, in the order given, into chains where each curve starts within tolerance of the
        /// previous one's end; a chain of one curve stays as it is, a longer one becomes a composite curve.
        /// </summary>
        public static devDept.Eyeshot.Entities.ICurve[] GetConnectedCurves(System.Collections.Generic.IList<devDept.Eyeshot.Entities.ICurve> curves, double tolerance = 1e-6)
        {
            var chains = new System.Collections.Generic.List<System.Collections.Generic.List<devDept.Eyeshot.Entities.ICurve>>();
            foreach (var curve in curves)
            {
                var last = chains.Count > 0 ? chains[chains.Count - 1] : null;
                if (last != null && last[last.Count - 1].EndPoint.DistanceTo(curve.StartPoint) <= tolerance)
                    last.Add(curve);
                else
                    chains.Add(new System.Collections.Generic.List<devDept.Eyeshot.Entities.ICurve> { curve });
            }
            var result = new devDept.Eyeshot.Entities.ICurve[chains.Count];
            for (int i = 0; i < chains.Count; i++)
                result[i] = chains[i].Count == 1 ? chains[i][0] : new devDept.Eyeshot.Entities.CompositeCurve(chains[i]);
            return result;
        }

        /// <summary>
        /// The factor that turns a length in the first unit into the second unit (Millimeters to Inches gives
        /// 1 / 25.4). Unitless counts as millimetres.
        /// </summary>
        public static double GetLinearUnitsConversionFactor(linearUnitsType from, linearUnitsType to)
        {
            return MillimetersPer(from) / MillimetersPer(to);
        }

        private static double MillimetersPer(linearUnitsType units)
        {
            switch (units)
            {
                case linearUnitsType.Centimeters: return 10.0;
                case linearUnitsType.Meters: return 1000.0;
                case linearUnitsType.Kilometers: return 1000000.0;
                case linearUnitsType.Inches: return 25.4;
                case linearUnitsType.Feet: return 304.8;
                case linearUnitsType.Yards: return 914.4;
                case linearUnitsType.Miles: return 1609344.0;
                default: return 1.0;
            }
        }

        /// <summary>
        /// True when p0, p1, p2 turn clockwise seen from the tip of the normal, that is when
        /// (p1 - p0) x (p2 - p1) points against the normal.
        /// </summary>
        public static bool IsOrientedClockwise(Point3D p0, Point3D p1, Point3D p2, Vector3D normal)
        {
            var a = new Vector3D(p1.X - p0.X, p1.Y - p0.Y, p1.Z - p0.Z);
            var b = new Vector3D(p2.X - p1.X, p2.Y - p1.Y, p2.Z - p1.Z);
            return Vector3D.Dot(Vector3D.Cross(a, b), normal) < 0.0;
        }
    }
}
