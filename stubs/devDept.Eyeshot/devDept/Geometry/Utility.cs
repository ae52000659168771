// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public static class Utility
    {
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
