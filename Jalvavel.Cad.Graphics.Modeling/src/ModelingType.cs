// Written for the kinds of modeling object that the objects report and no file held.
namespace Jalvavel.Cad.Graphics.Modeling
{
    /// <summary>
    /// The kind of a modeling object.
    /// </summary>
    public enum ModelingType
    {
        Brep,
        ExtrudedFace,
        HalfPlane,
        Mesh,
        PlanarCurve,
        PrimitiveSolid,
        SweptFace,
        Text
    }
}
