// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    public static partial class Utility
    {
        /// <summary>True when the two axis-aligned boxes overlap or touch.</summary>
        public static bool DoOverlapOrTouch(Point3D boxMin1, Point3D boxMax1, Point3D boxMin2, Point3D boxMax2)
        {
            return DoOverlapOrTouchWithIntersectionBox(boxMin1, boxMax1, boxMin2, boxMax2, out _);
        }
    }
}
