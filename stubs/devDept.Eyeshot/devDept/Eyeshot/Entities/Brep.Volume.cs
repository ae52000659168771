// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
// The piece of the partial class Brep that measures the enclosed volume.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Brep
    {
        /// <summary>
        /// The volume enclosed by the faces (through their triangle mesh) and its centroid, the sum
        /// of the signed tetrahedra from the origin to each outward triangle.
        /// </summary>
        public double GetVolume(ref Point3D centroid)
        {
            var mesh = ConvertToMesh(0.01, 0.1, Mesh.natureType.Plain, false);
            double volume = 0.0, cx = 0.0, cy = 0.0, cz = 0.0;
            if (mesh?.Vertices != null && mesh.Triangles != null)
            {
                foreach (IndexTriangle t in mesh.Triangles)
                {
                    Point3D a = mesh.Vertices[t.V1], b = mesh.Vertices[t.V2], c = mesh.Vertices[t.V3];
                    double v = Vector3D.Dot(a.AsVector, Vector3D.Cross(b.AsVector, c.AsVector)) / 6.0;
                    volume += v;
                    cx += v * (a.X + b.X + c.X) / 4.0;
                    cy += v * (a.Y + b.Y + c.Y) / 4.0;
                    cz += v * (a.Z + b.Z + c.Z) / 4.0;
                }
            }
            centroid = volume != 0.0 ? new Point3D(cx / volume, cy / volume, cz / volume) : new Point3D(0, 0, 0);
            return volume;
        }
    }
}
