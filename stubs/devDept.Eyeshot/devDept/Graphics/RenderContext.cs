// Stand-in for the devDept Eyeshot library (devDept.Graphics), which no registry serves.
namespace devDept.Graphics
{
    /// <summary>The renderer of a workspace (plain stand-in).</summary>
    public class RenderContext : RenderContextBase
    {
        /// <summary>Reports graphics data drawn before it was compiled.</summary>
        public void ThrowEntityNotCompiledError(EntityGraphicsData data)
        {
            throw new devDept.Eyeshot.EyeshotException("Entity not compiled: " + data.Parent);
        }
    }
}
