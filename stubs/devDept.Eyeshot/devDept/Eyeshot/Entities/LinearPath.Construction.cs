// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class LinearPath
    {
        /// <summary>A polyline of the given number of vertices, all at the origin until they are set.</summary>
        public LinearPath(int count)
            : this(Enumerable.Range(0, count).Select(i => new Point3D(0, 0, 0)).ToList())
        {
        }

        /// <summary>True when the closed polyline runs clockwise seen from the tip of the plane's normal.</summary>
        public bool IsOrientedClockwise(Plane plane)
        {
            double area = 0.0;
            for (int i = 0; i < Vertices.Length; i++)
            {
                Point2D a = plane.Project(Vertices[i]), b = plane.Project(Vertices[(i + 1) % Vertices.Length]);
                area += a.X * b.Y - b.X * a.Y;
            }
            return area < 0;
        }
    }
}
