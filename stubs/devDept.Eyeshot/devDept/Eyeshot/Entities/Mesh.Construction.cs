// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Mesh
    {
        public Mesh(IList<Point3D> vertices, IList<IndexTriangle> triangles)
            : this(vertices.ToArray(), triangles.ToArray())
        {
        }

        /// <summary>The mesh itself, copied.</summary>
        public Mesh ConvertToMesh(double chordalError, double angularTolerance, natureType nature, bool optimize)
        {
            return (Mesh)Clone();
        }
    }
}
