// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>The view camera. Holds nothing to release in the stand-in.</summary>
    public class Camera : System.IDisposable
    {
        public void Dispose()
        {
        }
    }
}
