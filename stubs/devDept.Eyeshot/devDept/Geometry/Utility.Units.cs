// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
// The piece of the partial class Utility that converts units and compares bounding boxes.
using System;

namespace devDept.Geometry
{
    public static partial class Utility
    {
        /// <summary>The factor that turns a length in the given units into millimetres (1 for unitless).</summary>
        public static double GetUnitsToMmFactor(linearUnitsType units)
        {
            return units == linearUnitsType.Unitless ? 1.0 : GetLinearUnitsConversionFactor(units, linearUnitsType.Millimeters);
        }

        /// <summary>
        /// True when the two axis-aligned boxes overlap or touch; the common box (its min and max
        /// corners) is given back, or null when they are apart.
        /// </summary>
        public static bool DoOverlapOrTouchWithIntersectionBox(Point3D boxMin1, Point3D boxMax1, Point3D boxMin2, Point3D boxMax2, out Point3D[] intersectionBox)
        {
            intersectionBox = null;
            var min = new Point3D(Math.Max(boxMin1.X, boxMin2.X), Math.Max(boxMin1.Y, boxMin2.Y), Math.Max(boxMin1.Z, boxMin2.Z));
            var max = new Point3D(Math.Min(boxMax1.X, boxMax2.X), Math.Min(boxMax1.Y, boxMax2.Y), Math.Min(boxMax1.Z, boxMax2.Z));
            if (min.X > max.X || min.Y > max.Y || min.Z > max.Z)
                return false;
            intersectionBox = new[] { min, max };
            return true;
        }
    }
}
