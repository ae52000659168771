// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>The view frustum used to pick entities.</summary>
    public class FrustumParams
    {
    }
}
