// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>How a viewport draws the scene.</summary>
    public enum displayType
    {
        Wireframe,
        Shaded,
        Rendered,
        Flat,
        HiddenLines
    }
}
