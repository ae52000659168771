// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Brep
    {
        /// <summary>
        /// The brep as a faceted solid: each planar face bounded by the loops of its edges (turned over where the face
        /// looks against its surface), or, for a brep kept as triangles, each triangle; faces on curved surfaces are left out.
        /// </summary>
        public Solid ConvertToSolid(double chordalError, double angularTolerance)
        {
            var faces = new List<List<List<Point3D>>>();
            if (MeshForm != null)
            {
                foreach (IndexTriangle t in MeshForm.Triangles)
                    faces.Add(new List<List<Point3D>> { new List<Point3D> { MeshForm.Vertices[t.V1], MeshForm.Vertices[t.V2], MeshForm.Vertices[t.V3] } });
            }
            else
            {
                foreach (Face face in Faces ?? new Face[0])
                {
                    var loops = face.Loops.Select(l => l.Segments.SelectMany(s =>
                    {
                        List<Point3D> pts = MeshBuilder.Polyline(Edges[s.CurveIndex].Curve);
                        if (!s.Sense)
                            pts.Reverse();
                        if (pts.Count > 0)
                            pts.RemoveAt(pts.Count - 1);
                        return pts;
                    }).ToList()).Where(l => l.Count >= 3).ToList();
                    if (loops.Count == 0 || MeshBuilder.FitPlane(loops[0], 1e-6) == null)
                        continue;
                    faces.Add(face.Sense ? loops : loops.Select(l => Enumerable.Reverse(l).ToList()).ToList());
                }
            }
            var solid = new Solid(faces);
            solid.Color = Color;
            solid.ColorMethod = ColorMethod;
            return solid;
        }
    }
}
