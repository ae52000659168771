// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
// The stand-in's piece of Surface that builds planar surfaces and turns surfaces into breps and meshes.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public abstract partial class Surface : IFace
    {
        /// <summary>
        /// The rectangle of the plane spanned by the projections of the two corner points; null when
        /// the rectangle has no area.
        /// </summary>
        public static Surface CreatePlanar(Plane plane, Point3D corner1, Point3D corner2)
        {
            Point2D a = plane.Project(corner1), b = plane.Project(corner2);
            double u0 = Math.Min(a.X, b.X), u1 = Math.Max(a.X, b.X), v0 = Math.Min(a.Y, b.Y), v1 = Math.Max(a.Y, b.Y);
            if (u1 - u0 <= 0 || v1 - v0 <= 0)
                return null;
            var corners = new List<Point3D> { plane.PointAt(u0, v0), plane.PointAt(u1, v0), plane.PointAt(u1, v1), plane.PointAt(u0, v1), plane.PointAt(u0, v0) };
            return new PlanarSurface(new Region(new ICurve[] { new LinearPath(corners) }, plane.Copy()));
        }

        /// <summary>
        /// The surface as a one-face brep: a planar surface gets its contours as edges and loops;
        /// another surface gets the face alone.
        /// </summary>
        public Brep ConvertToBrep()
        {
            if (this is PlanarSurface planar)
            {
                Region region = planar.ConvertToRegion();
                var vertices = new List<Point3D>();
                var edges = new List<Brep.Edge>();
                int VertexOf(Point3D p)
                {
                    for (int i = 0; i < vertices.Count; i++)
                        if (vertices[i].DistanceTo(p) <= 1e-9)
                            return i;
                    vertices.Add(new Point3D(p.X, p.Y, p.Z));
                    return vertices.Count - 1;
                }
                var loops = new List<Brep.Loop>();
                foreach (ICurve contour in region.ContourList)
                {
                    var segments = new List<Brep.OrientedEdge>();
                    foreach (ICurve piece in Pieces(contour))
                    {
                        edges.Add(new Brep.Edge(piece, VertexOf(piece.StartPoint), VertexOf(piece.EndPoint)));
                        segments.Add(new Brep.OrientedEdge(edges.Count - 1, true));
                    }
                    loops.Add(new Brep.Loop(segments.ToArray(), true));
                }
                Plane plane = region.Plane;
                var face = new Brep.Face(new PlanarSurf(plane.Origin, plane.AxisZ, plane.AxisX), loops.ToArray(), true) { Parametric = new Surface[] { this } };
                return new Brep(vertices.ToArray(), edges.ToArray(), new[] { face });
            }
            return new Brep(new Point3D[0], new Brep.Edge[0], new[] { new Brep.Face { Parametric = new Surface[] { this } } });
        }

        /// <summary>The single curves a contour runs along: a polyline's segments, a composite's members.</summary>
        private static IEnumerable<ICurve> Pieces(ICurve contour)
        {
            if (contour is LinearPath path)
            {
                for (int i = 1; i < path.Vertices.Length; i++)
                    if (path.Vertices[i - 1].DistanceTo(path.Vertices[i]) > 0)
                        yield return new Line(path.Vertices[i - 1], path.Vertices[i]);
            }
            else if (contour is CompositeCurve composite)
            {
                foreach (ICurve member in composite.CurveList)
                    foreach (ICurve piece in Pieces(member))
                        yield return piece;
            }
            else
            {
                yield return contour;
            }
        }

        /// <summary>The surface as triangles: a planar surface within its contours; the stand-in leaves other surfaces empty.</summary>
        public Mesh ConvertToMesh(double chordalError, double angularTolerance, Mesh.natureType nature, bool optimize)
        {
            if (this is PlanarSurface planar)
                return planar.ConvertToRegion().ConvertToMesh(chordalError, nature);
            return new Mesh();
        }
    }
}
