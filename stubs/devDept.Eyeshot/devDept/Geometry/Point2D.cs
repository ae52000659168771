// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A point in the plane.</summary>
    public class Point2D
    {
    }
}
