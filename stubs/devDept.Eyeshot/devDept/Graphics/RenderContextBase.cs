// Stand-in for the devDept Eyeshot library (devDept.Graphics), which no registry serves.
using System.Collections.Generic;
using System.Drawing;
using devDept.Geometry;

namespace devDept.Graphics
{
    /// <summary>The renderer. A plain stand-in: it draws nothing, so the view stays empty; it keeps the state it is given.</summary>
    public abstract class RenderContextBase
    {
        /// <summary>The colour wires are drawn with.</summary>
        public Color CurrentWireColor { get; private set; } = Color.Black;

        /// <summary>The width lines are drawn with.</summary>
        public float CurrentLineWidth { get; private set; } = 1f;

        /// <summary>True while lines are drawn dashed.</summary>
        public bool LineStippleEnabled { get; private set; }

        public virtual void DrawLineStrip(Point3D[] points)
        {
        }

        public virtual void DrawLine(Point2D start, Point2D end)
        {
        }

        public virtual void DrawLineLoop(params Point3D[] points)
        {
        }

        public virtual void DrawLines(IList<Point3D> points)
        {
        }

        public virtual void DrawTriangles2D(IList<Point3D> points)
        {
        }

        public void SetLineSize(float size, bool forceSet = false, bool smooth = false)
        {
            CurrentLineWidth = size;
        }

        public void SetColorWireframe(Color color, bool checkTransparency = true)
        {
            CurrentWireColor = color;
        }

        public void EnableLineStipple(bool enable)
        {
            LineStippleEnabled = enable;
        }

        public void SetLineStipple(int factor, short pattern, devDept.Eyeshot.Camera camera)
        {
        }
    }
}
