// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A segment in the plane.</summary>
    public class Segment2D
    {
    }
}
