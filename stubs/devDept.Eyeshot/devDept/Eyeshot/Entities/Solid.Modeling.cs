// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>
    /// The stand-in's faceted solids: primitives and extrusions are built as planar faces (outer loop first,
    /// turning counter-clockwise seen from outside), which the mesh conversion triangulates.
    /// </summary>
    public partial class Solid
    {
        public Solid()
        {
        }

        /// <summary>A solid of one piece made of the given faces, each a list of loops (outer loop first).</summary>
        internal Solid(IEnumerable<List<List<Point3D>>> faces)
        {
            LinearPath[][] loops = faces.Select(f => f.Select(l => new LinearPath(l.Concat(new[] { l[0] }).ToList())).ToArray()).ToArray();
            Portions.Add(new Portion(loops, Color));
            Regen(0.0);
        }

        public override void TransformBy(Transformation transformation)
        {
            foreach (Portion portion in Portions)
                foreach (LinearPath loop in portion.Loops.SelectMany(f => f))
                    loop.TransformBy(transformation);
            Regen(0.0);
        }

        public override object Clone()
        {
            var copy = new Solid();
            foreach (Portion portion in Portions)
                copy.Portions.Add(new Portion(portion.Loops.Select(f => f.Select(l => (LinearPath)l.Clone()).ToArray()).ToArray(), portion.Color));
            copy.Color = Color;
            copy.ColorMethod = ColorMethod;
            copy.LayerName = LayerName;
            copy.EntityData = EntityData;
            copy.SmoothingAngle = SmoothingAngle;
            copy.BoxMin = BoxMin;
            copy.BoxMax = BoxMax;
            return copy;
        }

        /// <summary>A box with a corner at the origin, width along X, depth along Y and height along Z.</summary>
        public static Solid CreateBox(double width, double depth, double height)
        {
            var bottom = new List<Point3D> { new Point3D(0, 0, 0), new Point3D(width, 0, 0), new Point3D(width, depth, 0), new Point3D(0, depth, 0) };
            return Prism(new List<List<Point3D>> { bottom }, new Vector3D(0, 0, height));
        }

        /// <summary>A cone (a cylinder when both radii are equal) on the XY plane about the Z axis, faceted in slices.</summary>
        public static Solid CreateCone(double baseRadius, double topRadius, double height, int slices)
        {
            var profile = new List<Point2D> { new Point2D(0, 0), new Point2D(baseRadius, 0), new Point2D(topRadius, height), new Point2D(0, height) };
            return Revolve(profile, slices);
        }

        /// <summary>A cylinder of the given radius from start to end, faceted in slices and capped at both ends.</summary>
        public static Solid CreateCylinder(double radius, Point3D start, Point3D end, int slices)
        {
            slices = Math.Max(3, slices);
            var axis = new Vector3D(end.X - start.X, end.Y - start.Y, end.Z - start.Z);
            axis.Normalize();
            Vector3D u = Vector3D.Cross(axis, Math.Abs(axis.Z) < 0.9 ? new Vector3D(0, 0, 1) : new Vector3D(1, 0, 0));
            u.Normalize();
            Vector3D v = Vector3D.Cross(axis, u);
            var rings = new List<List<Point3D>>();
            foreach (Point3D c in new[] { start, end })
            {
                var ring = new List<Point3D>();
                for (int j = 0; j < slices; j++)
                {
                    double a = 2.0 * Math.PI * j / slices;
                    ring.Add(c + u * (radius * Math.Cos(a)) + v * (radius * Math.Sin(a)));
                }
                rings.Add(ring);
            }
            return Loft(rings, true);
        }

        /// <summary>A sphere about the origin, faceted in slices about the Z axis and stacks from pole to pole.</summary>
        public static Solid CreateSphere(double radius, int slices, int stacks)
        {
            var profile = new List<Point2D>();
            for (int i = 0; i <= stacks; i++)
            {
                double a = -Math.PI / 2.0 + Math.PI * i / stacks;
                profile.Add(new Point2D(i == 0 || i == stacks ? 0.0 : radius * Math.Cos(a), radius * Math.Sin(a)));
            }
            return Revolve(profile, slices);
        }

        /// <summary>
        /// A helical spring about the Z axis starting on the X axis: a wire of radius r around a helix of the given
        /// radius rising by pitch a turn, faceted in slices around the wire and stacks along it; clockwise turns it
        /// the other way, and closed caps both ends.
        /// </summary>
        public static Solid CreateSpring(double radius, double r, int slices, int stacks, double pitch, double turns, bool clockwise, bool closed = true)
        {
            double sign = clockwise ? -1.0 : 1.0, total = 2.0 * Math.PI * turns;
            var rings = new List<List<Point3D>>();
            for (int i = 0; i <= stacks; i++)
            {
                double t = total * i / stacks;
                var c = new Point3D(radius * Math.Cos(t), sign * radius * Math.Sin(t), pitch * t / (2.0 * Math.PI));
                var tangent = new Vector3D(-radius * Math.Sin(t), sign * radius * Math.Cos(t), pitch / (2.0 * Math.PI));
                tangent.Normalize();
                var radial = new Vector3D(Math.Cos(t), sign * Math.Sin(t), 0.0);
                Vector3D binormal = Vector3D.Cross(tangent, radial);
                var ring = new List<Point3D>();
                for (int j = 0; j < slices; j++)
                {
                    double a = 2.0 * Math.PI * j / slices;
                    ring.Add(c + radial * (r * Math.Cos(a)) + binormal * (r * Math.Sin(a)));
                }
                rings.Add(ring);
            }
            return Loft(rings, closed);
        }

        /// <summary>The solid made by moving the loops (outer loop first, then holes) along the vector.</summary>
        internal static Solid Prism(IList<List<Point3D>> loops, Vector3D extrusion)
        {
            // Loops turned so that the outer one runs counter-clockwise seen from the extrusion's tip, the holes the other way.
            var oriented = loops.Select((l, i) =>
            {
                bool ccw = Vector3D.Dot(Normal(l), extrusion) >= 0.0;
                return (i == 0) == ccw ? new List<Point3D>(l) : Enumerable.Reverse(l).ToList();
            }).ToList();
            var faces = new List<List<List<Point3D>>>();
            faces.Add(oriented.Select(l => Enumerable.Reverse(l).ToList()).ToList());
            faces.Add(oriented.Select(l => l.Select(p => p + extrusion).ToList()).ToList());
            foreach (List<Point3D> loop in oriented)
                for (int i = 0; i < loop.Count; i++)
                {
                    Point3D a = loop[i], b = loop[(i + 1) % loop.Count];
                    faces.Add(new List<List<Point3D>> { new List<Point3D> { a, b, b + extrusion, a + extrusion } });
                }
            return new Solid(faces);
        }

        /// <summary>The solid of revolution of a profile (X radius, Y height) about the Z axis, in slices.</summary>
        private static Solid Revolve(IList<Point2D> profile, int slices)
        {
            slices = Math.Max(3, slices);
            var rings = new List<List<Point3D>>();
            for (int j = 0; j < slices; j++)
            {
                double a = 2.0 * Math.PI * j / slices;
                rings.Add(profile.Select(p => new Point3D(p.X * Math.Cos(a), p.X * Math.Sin(a), p.Y)).ToList());
            }
            var faces = new List<List<List<Point3D>>>();
            for (int j = 0; j < slices; j++)
            {
                List<Point3D> r0 = rings[j], r1 = rings[(j + 1) % slices];
                for (int i = 0; i + 1 < profile.Count; i++)
                {
                    var quad = new List<Point3D> { r0[i], r1[i], r1[i + 1], r0[i + 1] };
                    var face = quad.Where((p, k) => p.DistanceTo(quad[(k + 1) % 4]) > 1e-12).ToList();
                    if (face.Count >= 3)
                        faces.Add(new List<List<Point3D>> { face });
                }
            }
            return new Solid(faces);
        }

        /// <summary>The tube through rings of equal size, each counter-clockwise about the path, with both ends capped when closed.</summary>
        private static Solid Loft(IList<List<Point3D>> rings, bool closed)
        {
            var faces = new List<List<List<Point3D>>>();
            int n = rings[0].Count;
            for (int i = 0; i + 1 < rings.Count; i++)
                for (int j = 0; j < n; j++)
                    faces.Add(new List<List<Point3D>> { new List<Point3D> { rings[i][j], rings[i][(j + 1) % n], rings[i + 1][(j + 1) % n], rings[i + 1][j] } });
            if (closed)
            {
                faces.Add(new List<List<Point3D>> { Enumerable.Reverse(rings[0]).ToList() });
                faces.Add(new List<List<Point3D>> { new List<Point3D>(rings[rings.Count - 1]) });
            }
            // The rings run counter-clockwise about the path direction, so the walls face outward.
            return new Solid(faces);
        }

        private static Vector3D Normal(IList<Point3D> pts)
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

        /// <summary>The faces triangulated into one mesh (each face in its own plane, holes left open).</summary>
        public Mesh ConvertToMesh()
        {
            var meshes = new List<Mesh>();
            foreach (Portion portion in Portions)
                foreach (LinearPath[] face in portion.Loops)
                {
                    List<List<Point3D>> loops = face.Select(l => l.Vertices.Take(l.Vertices.Length > 1 && l.Vertices[0].DistanceTo(l.Vertices[l.Vertices.Length - 1]) < 1e-12 ? l.Vertices.Length - 1 : l.Vertices.Length).ToList()).ToList();
                    if (loops.Count == 0 || loops[0].Count < 3)
                        continue;
                    Vector3D normal = Normal(loops[0]);
                    if (normal.IsZero)
                        continue;
                    meshes.Add(MeshBuilder.Planar(loops, new Plane(loops[0][0], normal)));
                }
            Mesh mesh = MeshBuilder.Merge(meshes);
            mesh.Regen(0.0);
            return mesh;
        }

        /// <summary>The mesh conversion; the faces are kept exact, so the tolerances and the nature change nothing.</summary>
        public Mesh ConvertToMesh(double chordalError, double angularTolerance, Mesh.natureType nature, bool computeNormals)
        {
            return ConvertToMesh();
        }

        /// <summary>Cutting belongs to the modelling kernel: the stand-in leaves the solid whole and says the plane missed it.</summary>
        public booleanFailureType CutBy(Plane plane, bool keepColors = false)
        {
            return booleanFailureType.NoIntersection;
        }

        /// <summary>Cutting belongs to the modelling kernel: the stand-in leaves the solid whole and says the plane missed it.</summary>
        public booleanFailureType CutBy(PlanarSurface surface, double tolerance, bool keepColors = false)
        {
            return booleanFailureType.NoIntersection;
        }

        /// <summary>Section curves belong to the modelling kernel: the stand-in finds none.</summary>
        public ICurve[] Section(Plane plane, double tolerance)
        {
            return new ICurve[0];
        }
    }
}
