// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
// The stand-in's piece of Brep that builds solids: from topology, from primitives and from extrusions.
// Primitive and extruded solids keep their tessellation; booleans belong to the modelling kernel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Brep
    {
        private const int Slices = 32;

        /// <summary>The triangles of the solid when it was built from a primitive or an extrusion.</summary>
        internal Mesh MeshForm { get; set; }

        public Brep()
        {
        }

        public Brep(Point3D[] vertices, Edge[] edges, Face[] faces)
        {
            Vertices = vertices.Select(v => v as Vertex ?? new Vertex(v.X, v.Y, v.Z)).ToArray();
            Edges = edges;
            Faces = faces;
        }

        public Brep(Point3D[] vertices, Edge[] edges, Face[] faces, Face[][] innerShells, bool checkTopology, double tolerance)
            : this(vertices, edges, faces)
        {
        }

        internal Brep(Mesh tessellation)
        {
            MeshForm = tessellation;
        }

        /// <summary>A solid is valid when it holds faces or a tessellation.</summary>
        public bool IsValid()
        {
            return (MeshForm != null && MeshForm.Triangles.Length > 0) || (Faces != null && Faces.Length > 0);
        }

        /// <summary>
        /// The solid as triangles: the kept tessellation, else every planar face triangulated within
        /// the loops its edges bound (faces on curved surfaces are left out).
        /// </summary>
        public Mesh ConvertToMesh(double chordalError, double angularTolerance, Mesh.natureType nature, bool optimize)
        {
            if (MeshForm != null)
                return (Mesh)MeshForm.Clone();
            var parts = new List<Mesh>();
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
                if (loops.Count == 0)
                    continue;
                Plane plane = MeshBuilder.FitPlane(loops[0], 1e-6);
                if (plane == null)
                    continue;
                Mesh mesh = MeshBuilder.Planar(loops, plane);
                if (!face.Sense)
                    MeshBuilder.Flip(mesh);
                parts.Add(mesh);
            }
            return MeshBuilder.Merge(parts);
        }

        public override void TransformBy(Transformation transformation)
        {
            MeshForm?.TransformBy(transformation);
            if (Vertices != null)
                Vertices = Vertices.Select(v => { Point3D p = transformation.TransformPoint(v); return new Vertex(p.X, p.Y, p.Z); }).ToArray();
            foreach (Edge edge in Edges ?? new Edge[0])
                (edge.Curve as Entity)?.TransformBy(transformation);
        }

        public override object Clone()
        {
            var copy = (Brep)base.Clone();
            copy.MeshForm = (Mesh)MeshForm?.Clone();
            copy.Vertices = Vertices?.Select(v => new Vertex(v.X, v.Y, v.Z)).ToArray();
            copy.Edges = Edges?.ToArray();
            copy.Faces = Faces?.Select(f => (Face)f.Clone()).ToArray();
            return copy;
        }

        /// <summary>A box from the origin along +X (width), +Y (depth) and +Z (height).</summary>
        public static Brep CreateBox(double width, double depth, double height)
        {
            var loop = new List<Point3D> { new Point3D(0, 0, 0), new Point3D(width, 0, 0), new Point3D(width, depth, 0), new Point3D(0, depth, 0) };
            return new Brep(MeshBuilder.Prism(new List<List<Point3D>> { loop }, Plane.XY, new Vector3D(0, 0, height)));
        }

        /// <summary>A sphere about the origin.</summary>
        public static Brep CreateSphere(double radius)
        {
            var profile = new List<Point2D>();
            for (int i = 0; i <= Slices / 2; i++)
            {
                double a = -Math.PI / 2 + Math.PI * i / (Slices / 2);
                profile.Add(new Point2D(radius * Math.Cos(a), radius * Math.Sin(a)));
            }
            return new Brep(MeshBuilder.Revolution(profile, Slices));
        }

        /// <summary>A cylinder on the XY plane about the Z axis.</summary>
        public static Brep CreateCylinder(double radius, double height)
        {
            return CreateCone(radius, radius, height);
        }

        /// <summary>A cone on the XY plane about the Z axis, its apex at the given height.</summary>
        public static Brep CreateCone(double baseRadius, double height)
        {
            return CreateCone(baseRadius, 0.0, height);
        }

        /// <summary>A truncated cone on the XY plane about the Z axis.</summary>
        public static Brep CreateCone(double baseRadius, double topRadius, double height, double slices = 0)
        {
            return CreateCone(baseRadius, 0.0, topRadius, 0.0, height, 0.0);
        }

        /// <summary>
        /// A hollow truncated cone on the XY plane about the Z axis: outer and inner radii at the base
        /// and at the top. The distance moves the top along X.
        /// </summary>
        public static Brep CreateCone(double baseRadius, double baseInnerRadius, double topRadius, double topInnerRadius, double height, double distance, double slices = 0)
        {
            var parts = new List<Mesh>
            {
                MeshBuilder.Revolution(new[] { new Point2D(baseRadius, 0), new Point2D(topRadius, height) }, Slices),
                MeshBuilder.Disc(baseRadius, baseInnerRadius, 0, false, Slices),
                MeshBuilder.Disc(topRadius, topInnerRadius, height, true, Slices),
            };
            if (baseInnerRadius > 0 || topInnerRadius > 0)
            {
                Mesh inner = MeshBuilder.Revolution(new[] { new Point2D(baseInnerRadius, 0), new Point2D(topInnerRadius, height) }, Slices);
                MeshBuilder.Flip(inner);
                parts.Add(inner);
            }
            Mesh mesh = MeshBuilder.Merge(parts);
            if (distance != 0.0)
            {
                // The top ring follows the distance; the base stays on the axis.
                foreach (Point3D p in mesh.Vertices.Where(v => height != 0 && v.Z != 0))
                    p.X += distance * p.Z / height;
            }
            return new Brep(mesh);
        }

        /// <summary>A torus about the Z axis.</summary>
        public static Brep CreateTorus(double majorRadius, double minorRadius)
        {
            var profile = new List<Point2D>();
            for (int i = 0; i <= Slices; i++)
            {
                double a = 2.0 * Math.PI * i / Slices;
                profile.Add(new Point2D(majorRadius + minorRadius * Math.Cos(a), minorRadius * Math.Sin(a)));
            }
            return new Brep(MeshBuilder.Revolution(profile, Slices));
        }

        /// <summary>Booleans belong to the modelling kernel: the stand-in finds no common part.</summary>
        public static bool Intersect(Brep a, Brep b, out Brep[] results)
        {
            results = null;
            return false;
        }

        /// <summary>Booleans belong to the modelling kernel: the stand-in answers null, no union made.</summary>
        public static Brep[] Union(Brep a, Brep b)
        {
            return null;
        }

        /// <summary>Cutting belongs to the modelling kernel: the stand-in leaves the solid whole and says the plane missed it.</summary>
        public booleanFailureType CutBy(Plane plane, out Brep[] leftOvers)
        {
            leftOvers = null;
            return CutBy(plane);
        }

        /// <summary>Cutting belongs to the modelling kernel: as CutBy(plane), whatever the options.</summary>
        public booleanFailureType CutBy(Plane plane, bool keepBothSides, Brep[] leftOvers)
        {
            return CutBy(plane);
        }

        public partial class Edge
        {
            public Edge()
            {
            }

            public Edge(ICurve curve, int startPointIndex, int endPointIndex)
            {
                Curve = curve;
                StartPointIndex = startPointIndex;
                EndPointIndex = endPointIndex;
            }

            /// <summary>Index in <see cref="Vertices"/> of the vertex the edge starts at.</summary>
            public int StartPointIndex { get; set; }

            /// <summary>Index in <see cref="Vertices"/> of the vertex the edge ends at.</summary>
            public int EndPointIndex { get; set; }
        }

        public partial class Loop
        {
            public Loop(OrientedEdge[] segments, bool sense) : this(segments)
            {
                Sense = sense;
            }

            /// <summary>True when the loop runs with the face's orientation.</summary>
            public bool Sense { get; set; } = true;
        }

        public partial class Face : ICloneable
        {
            public Face(AnalyticSurf surface, Loop[] loops, bool sense, Color? color) : this(surface, loops, sense)
            {
                if (color.HasValue)
                    Color = color.Value;
            }

            public Color Color { get; set; } = Color.Empty;

            /// <summary>Data the application attaches to the face.</summary>
            public object FaceData { get; set; }

            public object Clone()
            {
                var copy = (Face)MemberwiseClone();
                copy.Loops = Loops?.Select(l => new Loop(l.Segments.Select(s => new OrientedEdge(s.CurveIndex, s.Sense)).ToArray(), l.Sense)).ToArray();
                return copy;
            }
        }
    }
}
