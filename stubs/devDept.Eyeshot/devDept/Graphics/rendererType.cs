// Stand-in for the devDept Eyeshot library (devDept.Graphics), which no registry serves.
namespace devDept.Graphics
{
    /// <summary>The renderers a workspace can draw with.</summary>
    public enum rendererType
    {
        OpenGL,
        Direct3D
    }
}
