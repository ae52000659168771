// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot
{
    /// <summary>The volume enclosed by a closed triangle mesh (signed: outward triangles give a positive volume).</summary>
    public class VolumeProperties
    {
        public VolumeProperties(Point3D[] vertices, IndexTriangle[] triangles)
        {
            double volume = 0.0;
            foreach (IndexTriangle t in triangles)
            {
                Point3D a = vertices[t.V1], b = vertices[t.V2], c = vertices[t.V3];
                volume += Vector3D.Dot(a.AsVector, Vector3D.Cross(b.AsVector, c.AsVector)) / 6.0;
            }
            Volume = volume;
        }

        public double Volume { get; private set; }
    }
}
