// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
// The stand-in's own builder of faceted solids: planar faces bounded by straight edges that
// neighbouring faces share, as extrusions and sweeps give them.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    internal class BrepBuilder
    {
        private const double Tolerance = 1e-9;

        private readonly List<Point3D> vertices = new List<Point3D>();

        private readonly List<Brep.Edge> edges = new List<Brep.Edge>();

        private readonly Dictionary<long, int> edgeByEnds = new Dictionary<long, int>();

        private readonly List<Brep.Face> faces = new List<Brep.Face>();

        private int Vertex(Point3D p)
        {
            for (int i = 0; i < vertices.Count; i++)
                if (vertices[i].DistanceTo(p) <= Tolerance)
                    return i;
            vertices.Add(new Point3D(p.X, p.Y, p.Z));
            return vertices.Count - 1;
        }

        private Brep.OrientedEdge Edge(int a, int b)
        {
            long key = ((long)Math.Min(a, b) << 32) | (uint)Math.Max(a, b);
            if (!edgeByEnds.TryGetValue(key, out int index))
            {
                index = edges.Count;
                edges.Add(new Brep.Edge(new Line(vertices[a], vertices[b]), a, b));
                edgeByEnds.Add(key, index);
            }
            return new Brep.OrientedEdge(index, edges[index].StartPointIndex == a);
        }

        /// <summary>
        /// Adds the planar face bounded by the loops (outer first). The loops run counter-clockwise
        /// (outer) and clockwise (holes) seen from the side the face looks to.
        /// </summary>
        internal void AddFace(IList<List<Point3D>> loops)
        {
            Plane plane = MeshBuilder.FitPlane(loops[0], 1e-6);
            if (plane == null)
                return;
            var brepLoops = new List<Brep.Loop>();
            foreach (List<Point3D> loop in loops)
            {
                var ids = loop.Select(Vertex).ToList();
                var segments = new List<Brep.OrientedEdge>();
                for (int i = 0; i < ids.Count; i++)
                {
                    int a = ids[i], b = ids[(i + 1) % ids.Count];
                    if (a != b)
                        segments.Add(Edge(a, b));
                }
                if (segments.Count >= 3 || (segments.Count > 0 && brepLoops.Count > 0))
                    brepLoops.Add(new Brep.Loop(segments.ToArray(), true));
            }
            if (brepLoops.Count == 0)
                return;
            var face = new Brep.Face(new PlanarSurf(plane.Origin, plane.AxisZ, plane.AxisX), brepLoops.ToArray(), true);
            face.Parametric = new Surface[] { new PlanarSurface(new Region(loops.Select(l => (ICurve)new LinearPath(l.Concat(new[] { l[0] }).ToList())).ToArray(), plane)) };
            faces.Add(face);
        }

        internal Brep Build()
        {
            return new Brep(vertices.ToArray(), edges.ToArray(), faces.ToArray());
        }

        /// <summary>
        /// Orders the loops for a face looking along the normal: outer loop counter-clockwise, holes
        /// clockwise, seen from the normal's tip.
        /// </summary>
        internal static List<List<Point3D>> Oriented(IList<List<Point3D>> loops, Plane plane, Vector3D normal)
        {
            var result = new List<List<Point3D>>();
            for (int i = 0; i < loops.Count; i++)
            {
                var loop = loops[i].ToList();
                double area = 0.0;
                for (int k = 0; k < loop.Count; k++)
                {
                    Point3D a = loop[k], b = loop[(k + 1) % loop.Count];
                    area += Vector3D.Dot(Vector3D.Cross(a.AsVector, b.AsVector), normal);
                }
                bool counterClockwise = area > 0;
                if (counterClockwise != (i == 0))
                    loop.Reverse();
                result.Add(loop);
            }
            return result;
        }

        /// <summary>
        /// The solid between the loops' section at each station: both end caps and the walls in
        /// between. stations[k] is the section's loops at station k (same point counts at every
        /// station), oriented as faces looking along the run.
        /// </summary>
        internal static Brep Loft(IList<List<List<Point3D>>> stations)
        {
            var builder = new BrepBuilder();
            List<List<Point3D>> first = stations[0], last = stations[stations.Count - 1];
            // The first cap looks back against the run, the last one along it.
            builder.AddFace(first.Select(l => Enumerable.Reverse(l).ToList()).ToList());
            builder.AddFace(last);
            for (int k = 0; k + 1 < stations.Count; k++)
            {
                for (int l = 0; l < stations[k].Count; l++)
                {
                    List<Point3D> a = stations[k][l], b = stations[k + 1][l];
                    for (int i = 0; i < a.Count; i++)
                    {
                        int j = (i + 1) % a.Count;
                        var quad = new List<Point3D> { a[i], a[j], b[j], b[i] };
                        if (MeshBuilder.FitPlane(quad, 1e-6) != null)
                        {
                            builder.AddFace(new List<List<Point3D>> { quad });
                        }
                        else
                        {
                            builder.AddFace(new List<List<Point3D>> { new List<Point3D> { a[i], a[j], b[j] } });
                            builder.AddFace(new List<List<Point3D>> { new List<Point3D> { a[i], b[j], b[i] } });
                        }
                    }
                }
            }
            return builder.Build();
        }
    }
}
