// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
// The piece of the partial class Workspace that maps between model and screen. The stand-in has no
// camera projection: it looks at the XY plane from above at one pixel per unit, screen Y counted
// from the bottom of the control as Eyeshot does.
using System.Collections.Generic;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot.Control
{
    public abstract partial class Workspace
    {
        private readonly RenderContextBase renderContext = new RenderContext();

        /// <summary>The renderer that overlays draw with; the stand-in's draws nothing.</summary>
        public RenderContextBase RenderContext => renderContext;

        /// <summary>The screen position of a model point (Z kept as depth).</summary>
        public Point3D WorldToScreen(Point3D point)
        {
            return new Point3D(point.X, point.Y, point.Z);
        }

        /// <summary>The screen positions of model points.</summary>
        public Point3D[] WorldToScreen(IList<Point3D> points)
        {
            var result = new Point3D[points.Count];
            for (int i = 0; i < points.Count; i++)
                result[i] = WorldToScreen(points[i]);
            return result;
        }

        /// <summary>The point of the plane under a mouse position; false when the view runs along the plane.</summary>
        public bool ScreenToPlane(System.Drawing.Point mousePosition, Plane plane, out Point3D point)
        {
            var origin = new Point3D(mousePosition.X, Height - mousePosition.Y, 0);
            var normal = plane.AxisZ;
            if (System.Math.Abs(normal.Z) < 1e-12)
            {
                point = null;
                return false;
            }
            double t = ((plane.Origin.X - origin.X) * normal.X + (plane.Origin.Y - origin.Y) * normal.Y + (plane.Origin.Z - origin.Z) * normal.Z) / normal.Z;
            point = new Point3D(origin.X, origin.Y, origin.Z + t);
            return true;
        }
    }
}
