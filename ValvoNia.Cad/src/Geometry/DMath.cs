// Written to fill the angle constants that Arc3D reads (ValvoNia.Cad.Geometry.DMath); no part held them.
namespace ValvoNia.Cad.Geometry
{
    /// <summary>
    /// Double-precision angle constants in radians.
    /// </summary>
    public static class DMath
    {
        public const double PI = System.Math.PI;
        public const double TwoPI = 2 * System.Math.PI;
    }
}
