// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.projectionType), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>How the camera projects the scene.</summary>
    public enum projectionType
    {
        Perspective,
        Orthographic
    }
}
