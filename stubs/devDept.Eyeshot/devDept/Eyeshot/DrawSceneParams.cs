// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>The data handed to a scene drawing call.</summary>
    public class DrawSceneParams
    {
    }
}
