// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>The extent of a box along X, Y and Z.</summary>
    public class Size3D
    {
    }
}
