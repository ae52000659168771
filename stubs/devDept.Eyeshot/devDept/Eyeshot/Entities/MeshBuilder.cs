// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
// The stand-in's own tessellation helpers: curves to polylines, planar faces with holes to triangles,
// prisms, surfaces of revolution and sweeps to meshes.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    internal static class MeshBuilder
    {
        /// <summary>Points along the curve, start to end (the end point repeats the start on a closed curve).</summary>
        internal static List<Point3D> Polyline(ICurve curve, int steps = 32)
        {
            var pts = new List<Point3D>();
            if (curve is CompositeCurve composite)
            {
                foreach (ICurve piece in composite.CurveList)
                {
                    List<Point3D> part = Polyline(piece, steps);
                    if (pts.Count > 0 && part.Count > 0 && pts[pts.Count - 1].DistanceTo(part[0]) < 1e-9)
                        part.RemoveAt(0);
                    pts.AddRange(part);
                }
            }
            else if (curve is LinearPath path)
            {
                pts.AddRange(path.Vertices.Select(p => new Point3D(p.X, p.Y, p.Z)));
            }
            else if (curve is Line)
            {
                pts.Add(curve.StartPoint);
                pts.Add(curve.EndPoint);
            }
            else if (curve is IParametricCurve parametric)
            {
                for (int i = 0; i <= steps; i++)
                    pts.Add(curve.PointAt(parametric.DomainLow + (parametric.DomainHigh - parametric.DomainLow) * i / steps));
            }
            else if (curve != null)
            {
                pts.Add(curve.StartPoint);
                pts.Add(curve.EndPoint);
            }
            return pts;
        }

        /// <summary>The polyline as a closed loop: the repeated end point dropped.</summary>
        internal static List<Point3D> Loop(ICurve curve)
        {
            List<Point3D> pts = Polyline(curve);
            if (pts.Count > 1 && pts[0].DistanceTo(pts[pts.Count - 1]) < 1e-9)
                pts.RemoveAt(pts.Count - 1);
            return pts;
        }

        private static double SignedArea(IList<Point2D> p)
        {
            double a = 0.0;
            for (int i = 0, j = p.Count - 1; i < p.Count; j = i++)
                a += (p[j].X * p[i].Y) - (p[i].X * p[j].Y);
            return a / 2.0;
        }

        private static double Cross(Point2D a, Point2D b, Point2D c)
        {
            return (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
        }

        private static bool InTriangle(Point2D p, Point2D a, Point2D b, Point2D c)
        {
            return Cross(a, b, p) >= 0 && Cross(b, c, p) >= 0 && Cross(c, a, p) >= 0;
        }

        /// <summary>True when p lies strictly between a and b on the segment (not at its ends).</summary>
        private static bool OnSegment(Point2D p, Point2D a, Point2D b)
        {
            double len = Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
            if (len == 0.0 || (p.X == a.X && p.Y == a.Y) || (p.X == b.X && p.Y == b.Y))
                return false;
            double t = ((p.X - a.X) * (b.X - a.X) + (p.Y - a.Y) * (b.Y - a.Y)) / (len * len);
            return t > 0.0 && t < 1.0 && Math.Abs(Cross(a, b, p)) / len <= 1e-9 * Math.Max(1.0, len);
        }

        private static bool SegmentsCross(Point2D a, Point2D b, Point2D c, Point2D d)
        {
            double d1 = Cross(a, b, c), d2 = Cross(a, b, d), d3 = Cross(c, d, a), d4 = Cross(c, d, b);
            return ((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0));
        }

        /// <summary>
        /// Triangles of a planar face: the outer loop and its holes, given in the plane's 2D coordinates.
        /// Holes are joined to the outer loop by bridges, then the one polygon is cut into ears.
        /// Returned indices refer to the concatenation outer + holes in the given order.
        /// </summary>
        internal static List<IndexTriangle> Triangulate(List<Point2D> outer, List<List<Point2D>> holes)
        {
            var all = new List<Point2D>(outer);
            var ring = Enumerable.Range(0, outer.Count).ToList();
            if (SignedArea(outer) < 0)
                ring.Reverse();
            int offset = outer.Count;
            foreach (List<Point2D> hole in holes.OrderByDescending(h => h.Max(p => p.X)))
            {
                var holeRing = Enumerable.Range(offset, hole.Count).ToList();
                all.AddRange(hole);
                offset += hole.Count;
                if (SignedArea(hole) > 0)
                    holeRing.Reverse();
                int hi = holeRing.OrderByDescending(i => all[i].X).First();
                int start = holeRing.IndexOf(hi);
                // The nearest ring vertex that the bridge reaches without crossing an edge.
                int best = -1;
                double bestDist = double.MaxValue;
                for (int k = 0; k < ring.Count; k++)
                {
                    Point2D q = all[ring[k]];
                    double dist = (q.X - all[hi].X) * (q.X - all[hi].X) + (q.Y - all[hi].Y) * (q.Y - all[hi].Y);
                    if (dist >= bestDist)
                        continue;
                    bool blocked = false;
                    for (int m = 0; m < ring.Count && !blocked; m++)
                        blocked = SegmentsCross(all[hi], q, all[ring[m]], all[ring[(m + 1) % ring.Count]]);
                    for (int m = 0; m < holeRing.Count && !blocked; m++)
                        blocked = SegmentsCross(all[hi], q, all[holeRing[m]], all[holeRing[(m + 1) % holeRing.Count]]);
                    // A bridge through another corner (a hole's diagonal, say) is no bridge either.
                    for (int m = 0; m < all.Count && !blocked; m++)
                        blocked = m != hi && m != ring[k] && OnSegment(all[m], all[hi], q);
                    if (!blocked)
                    {
                        best = k;
                        bestDist = dist;
                    }
                }
                if (best < 0)
                    continue;
                var merged = new List<int>();
                merged.AddRange(ring.Take(best + 1));
                for (int m = 0; m <= holeRing.Count; m++)
                    merged.Add(holeRing[(start + m) % holeRing.Count]);
                merged.Add(ring[best]);
                merged.AddRange(ring.Skip(best + 1));
                ring = merged;
            }

            var triangles = new List<IndexTriangle>();
            int guard = 0;
            while (ring.Count > 3 && guard++ < 100000)
            {
                bool cut = false;
                for (int k = 0; k < ring.Count; k++)
                {
                    int ia = ring[(k + ring.Count - 1) % ring.Count], ib = ring[k], ic = ring[(k + 1) % ring.Count];
                    Point2D a = all[ia], b = all[ib], c = all[ic];
                    if (Cross(a, b, c) <= 1e-14)
                        continue;
                    bool ear = true;
                    foreach (int other in ring)
                    {
                        if (other == ia || other == ib || other == ic)
                            continue;
                        Point2D p = all[other];
                        if ((p.X == a.X && p.Y == a.Y) || (p.X == b.X && p.Y == b.Y) || (p.X == c.X && p.Y == c.Y))
                            continue;
                        if (InTriangle(p, a, b, c))
                        {
                            ear = false;
                            break;
                        }
                    }
                    if (!ear)
                        continue;
                    triangles.Add(new IndexTriangle(ia, ib, ic));
                    ring.RemoveAt(k);
                    cut = true;
                    break;
                }
                if (!cut)
                {
                    // Degenerate rest (collinear points): drop one vertex and go on.
                    ring.RemoveAt(0);
                }
            }
            if (ring.Count == 3 && Math.Abs(Cross(all[ring[0]], all[ring[1]], all[ring[2]])) > 1e-14)
                triangles.Add(new IndexTriangle(ring[0], ring[1], ring[2]));
            return triangles;
        }

        /// <summary>The planar face bounded by the loops (the outer one first), as a mesh whose normal is the plane's.</summary>
        internal static Mesh Planar(IList<List<Point3D>> loops, Plane plane)
        {
            var outer = loops[0].Select(p => plane.Project(p)).ToList();
            var holes = loops.Skip(1).Select(l => l.Select(p => plane.Project(p)).ToList()).ToList();
            List<IndexTriangle> triangles = Triangulate(outer, holes);
            var vertices = loops.SelectMany(l => l).Select(p => new Point3D(p.X, p.Y, p.Z)).ToArray();
            return new Mesh(vertices, triangles.ToArray());
        }

        /// <summary>The solid swept by the planar loops moved along the vector: both caps and the side walls.</summary>
        internal static Mesh Prism(IList<List<Point3D>> loops, Plane plane, Vector3D extrusion)
        {
            var parts = new List<Mesh>();
            Mesh bottom = Planar(loops, plane);
            bool along = Vector3D.Dot(plane.AxisZ, extrusion) >= 0;
            Mesh top = (Mesh)bottom.Clone();
            top.Translate(extrusion);
            if (along)
                Flip(bottom);
            else
                Flip(top);
            parts.Add(bottom);
            parts.Add(top);
            foreach (List<Point3D> loop in loops)
            {
                int n = loop.Count;
                var vertices = new Point3D[2 * n];
                var triangles = new List<IndexTriangle>();
                for (int i = 0; i < n; i++)
                {
                    vertices[i] = new Point3D(loop[i].X, loop[i].Y, loop[i].Z);
                    vertices[n + i] = loop[i] + extrusion;
                    int j = (i + 1) % n;
                    triangles.Add(new IndexTriangle(i, j, n + j));
                    triangles.Add(new IndexTriangle(i, n + j, n + i));
                }
                parts.Add(new Mesh(vertices, triangles.ToArray()));
            }
            return Merge(parts);
        }

        /// <summary>
        /// The surface swept by a profile of (radius, height) points turned about the Z axis. Each
        /// profile row becomes a ring of the given number of slices.
        /// </summary>
        internal static Mesh Revolution(IList<Point2D> profile, int slices)
        {
            var vertices = new List<Point3D>();
            var triangles = new List<IndexTriangle>();
            for (int r = 0; r < profile.Count; r++)
            {
                for (int s = 0; s < slices; s++)
                {
                    double a = 2.0 * Math.PI * s / slices;
                    vertices.Add(new Point3D(profile[r].X * Math.Cos(a), profile[r].X * Math.Sin(a), profile[r].Y));
                }
            }
            for (int r = 0; r + 1 < profile.Count; r++)
            {
                for (int s = 0; s < slices; s++)
                {
                    int a = r * slices + s, b = r * slices + (s + 1) % slices;
                    int c = (r + 1) * slices + (s + 1) % slices, d = (r + 1) * slices + s;
                    triangles.Add(new IndexTriangle(a, b, c));
                    triangles.Add(new IndexTriangle(a, c, d));
                }
            }
            return new Mesh(vertices.ToArray(), triangles.ToArray());
        }

        /// <summary>A disc (or ring between two radii) at the given height, facing up or down.</summary>
        internal static Mesh Disc(double outerRadius, double innerRadius, double z, bool up, int slices)
        {
            Mesh m = Revolution(new[] { new Point2D(innerRadius, z), new Point2D(outerRadius, z) }, slices);
            if (up)
                Flip(m);
            return m;
        }

        /// <summary>A tube of circular section along the polyline (a closed ring of sections at each point).</summary>
        internal static Mesh Tube(IList<Point3D> path, double radius, int sides)
        {
            var vertices = new List<Point3D>();
            var triangles = new List<IndexTriangle>();
            Vector3D previousNormal = null;
            for (int i = 0; i < path.Count; i++)
            {
                Vector3D t = i + 1 < path.Count ? path[i + 1] - path[i] : path[i] - path[i - 1];
                t.Normalize();
                Vector3D n = previousNormal ?? (Math.Abs(t.Z) < 0.9 ? Vector3D.Cross(t, Vector3D.AxisZ) : Vector3D.Cross(t, Vector3D.AxisX));
                n = Vector3D.Cross(Vector3D.Cross(t, n), t);
                n.Normalize();
                previousNormal = n;
                Vector3D b = Vector3D.Cross(t, n);
                for (int s = 0; s < sides; s++)
                {
                    double a = 2.0 * Math.PI * s / sides;
                    vertices.Add(path[i] + n * (radius * Math.Cos(a)) + b * (radius * Math.Sin(a)));
                }
            }
            for (int i = 0; i + 1 < path.Count; i++)
            {
                for (int s = 0; s < sides; s++)
                {
                    int a = i * sides + s, b = i * sides + (s + 1) % sides;
                    int c = (i + 1) * sides + (s + 1) % sides, d = (i + 1) * sides + s;
                    triangles.Add(new IndexTriangle(a, b, c));
                    triangles.Add(new IndexTriangle(a, c, d));
                }
            }
            return new Mesh(vertices.ToArray(), triangles.ToArray());
        }

        /// <summary>Turns the triangles round, so the mesh faces the other way.</summary>
        internal static void Flip(Mesh mesh)
        {
            mesh.Triangles = mesh.Triangles.Select(t => new IndexTriangle(t.V1, t.V3, t.V2)).ToArray();
        }

        /// <summary>One mesh holding the vertices and triangles of all the given meshes.</summary>
        internal static Mesh Merge(IEnumerable<Mesh> meshes)
        {
            var vertices = new List<Point3D>();
            var triangles = new List<IndexTriangle>();
            foreach (Mesh m in meshes.Where(m => m != null))
            {
                int offset = vertices.Count;
                vertices.AddRange(m.Vertices.Select(p => new Point3D(p.X, p.Y, p.Z)));
                triangles.AddRange(m.Triangles.Select(t => new IndexTriangle(t.V1 + offset, t.V2 + offset, t.V3 + offset)));
            }
            return new Mesh(vertices.ToArray(), triangles.ToArray());
        }

        /// <summary>The plane that the points lie on within the tolerance (Newell normal), or null.</summary>
        internal static Plane FitPlane(IList<Point3D> pts, double tolerance)
        {
            if (pts.Count < 3)
                return null;
            double nx = 0, ny = 0, nz = 0, cx = 0, cy = 0, cz = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                Point3D a = pts[i], b = pts[(i + 1) % pts.Count];
                nx += (a.Y - b.Y) * (a.Z + b.Z);
                ny += (a.Z - b.Z) * (a.X + b.X);
                nz += (a.X - b.X) * (a.Y + b.Y);
                cx += a.X; cy += a.Y; cz += a.Z;
            }
            if (Math.Sqrt(nx * nx + ny * ny + nz * nz) < 1e-12)
                return null;
            var plane = new Plane(new Point3D(cx / pts.Count, cy / pts.Count, cz / pts.Count), new Vector3D(nx, ny, nz));
            return pts.All(p => Math.Abs(plane.DistanceTo(p)) <= Math.Max(tolerance, 1e-9)) ? plane : null;
        }
    }
}
