// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Region
    {
        /// <summary>A region of the given contours (the outline first), its plane fitted to the outline.</summary>
        public Region(IList<ICurve> contours) : this(contours.ToArray())
        {
        }

        /// <summary>The solid made by moving the region along the vector (the contours taken in short chords).</summary>
        public Solid ExtrudeAsSolid(Vector3D amount, double tolerance)
        {
            return Solid.Prism(ContourList.Select(c => MeshBuilder.Loop(c)).ToList(), amount);
        }

        /// <summary>The solid made by moving the region the given length along its plane's normal.</summary>
        public Solid ExtrudeAsSolid(double amount, double tolerance)
        {
            return ExtrudeAsSolid(new Vector3D(Plane.AxisZ.X * amount, Plane.AxisZ.Y * amount, Plane.AxisZ.Z * amount), tolerance);
        }

        /// <summary>The region as a flat solid of one face: the outline turning counter-clockwise about the plane's normal, the holes the other way.</summary>
        public Solid ConvertToSolid(double tolerance)
        {
            Vector3D normal = Plane.AxisZ;
            var loops = ContourList.Select((c, i) =>
            {
                List<Point3D> loop = MeshBuilder.Loop(c);
                bool ccw = Vector3D.Dot(Newell(loop), normal) >= 0.0;
                return (i == 0) == ccw ? loop : Enumerable.Reverse(loop).ToList();
            }).ToList();
            return new Solid(new[] { loops });
        }

        /// <summary>
        /// The solid swept by the region along the rail, which starts on the region: the section is carried by
        /// rotation-minimizing frames (double reflection) from one point of the rail to the next, whatever the method
        /// asked for, and both ends are capped.
        /// </summary>
        public Solid SweepAsSolid(ICurve rail, double tolerance, sweepMethodType method)
        {
            List<Point3D> path = MeshBuilder.Polyline(rail);
            path = path.Where((p, i) => i == 0 || p.DistanceTo(path[i - 1]) > 1e-9).ToList();
            int count = path.Count;
            var tangents = new List<Vector3D>();
            for (int i = 0; i < count; i++)
            {
                Vector3D t = path[System.Math.Min(count - 1, i + 1)] - path[System.Math.Max(0, i - 1)];
                t.Normalize();
                tangents.Add(t);
            }
            Vector3D r0 = Vector3D.Cross(tangents[0], System.Math.Abs(tangents[0].Z) < 0.9 ? Vector3D.AxisZ : Vector3D.AxisX);
            r0.Normalize();
            var frames = new List<Vector3D> { r0 };
            for (int i = 0; i + 1 < count; i++)
            {
                Vector3D v1 = path[i + 1] - path[i];
                double c1 = Vector3D.Dot(v1, v1);
                Vector3D rL = frames[i] - v1 * (2.0 / c1 * Vector3D.Dot(v1, frames[i]));
                Vector3D tL = tangents[i] - v1 * (2.0 / c1 * Vector3D.Dot(v1, tangents[i]));
                Vector3D v2 = tangents[i + 1] - tL;
                double c2 = Vector3D.Dot(v2, v2);
                frames.Add(c2 < 1e-18 ? rL : rL - v2 * (2.0 / c2 * Vector3D.Dot(v2, rL)));
            }
            // The loops turned so that the outline runs counter-clockwise about the rail's start tangent, the holes the other way.
            var loops = ContourList.Select((c, i) =>
            {
                List<Point3D> loop = MeshBuilder.Loop(c);
                bool ccw = Vector3D.Dot(Newell(loop), tangents[0]) >= 0.0;
                return (i == 0) == ccw ? loop : Enumerable.Reverse(loop).ToList();
            }).ToList();
            Vector3D s0 = Vector3D.Cross(tangents[0], r0);
            var local = loops.Select(l => l.Select(p => { Vector3D d = p - path[0]; return new[] { Vector3D.Dot(d, r0), Vector3D.Dot(d, s0), Vector3D.Dot(d, tangents[0]) }; }).ToList()).ToList();
            var stations = new List<List<List<Point3D>>>();
            for (int i = 0; i < count; i++)
            {
                Vector3D r = frames[i], t = tangents[i], s = Vector3D.Cross(t, r);
                stations.Add(local.Select(l => l.Select(a => path[i] + r * a[0] + s * a[1] + t * a[2]).ToList()).ToList());
            }
            var faces = new List<List<List<Point3D>>>();
            faces.Add(stations[0].Select(l => Enumerable.Reverse(l).ToList()).ToList());
            faces.Add(stations[count - 1]);
            for (int i = 0; i + 1 < count; i++)
                for (int k = 0; k < loops.Count; k++)
                {
                    List<Point3D> a = stations[i][k], b = stations[i + 1][k];
                    for (int j = 0; j < a.Count; j++)
                        faces.Add(new List<List<Point3D>> { new List<Point3D> { a[j], a[(j + 1) % a.Count], b[(j + 1) % a.Count], b[j] } });
                }
            return new Solid(faces);
        }

        private static Vector3D Newell(IList<Point3D> pts)
        {
            double nx = 0, ny = 0, nz = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                Point3D a = pts[i], b = pts[(i + 1) % pts.Count];
                nx += (a.Y - b.Y) * (a.Z + b.Z);
                ny += (a.Z - b.Z) * (a.X + b.X);
                nz += (a.X - b.X) * (a.Y + b.Y);
            }
            return new Vector3D(nx, ny, nz);
        }
    }
}
