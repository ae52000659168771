// Stand-in for the devDept Eyeshot library (devDept.Graphics), which no registry serves.
using devDept.Geometry;

namespace devDept.Graphics
{
    /// <summary>The renderer. A plain stand-in: it draws nothing, so the view stays empty.</summary>
    public abstract class RenderContextBase
    {
        public virtual void DrawLineStrip(Point3D[] points)
        {
        }
    }
}
