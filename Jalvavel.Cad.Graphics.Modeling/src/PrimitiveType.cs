// Written for the kinds of primitive solid that the solids report and no file held.
namespace Jalvavel.Cad.Graphics.Modeling
{
    /// <summary>
    /// The kind of a primitive solid.
    /// </summary>
    public enum PrimitiveType
    {
        Box,
        Cone,
        Cylinder,
        Sphere,
        Spring,
        Torus
    }
}
