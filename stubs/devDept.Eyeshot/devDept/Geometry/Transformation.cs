// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A 4x4 affine transformation.</summary>
    public class Transformation
    {
    }
}
