// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A vector in the plane.</summary>
    public class Vector2D : Point2D
    {
    }
}
