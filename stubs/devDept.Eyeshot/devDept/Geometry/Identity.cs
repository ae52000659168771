// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.

namespace devDept.Geometry
{
    /// <summary>The transformation that leaves every point where it is.</summary>
    public class Identity : Transformation
    {
    }
}
