// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
namespace devDept.Geometry
{
    /// <summary>A line given by two vertex indices.</summary>
    public class IndexLine
    {
    }
}
