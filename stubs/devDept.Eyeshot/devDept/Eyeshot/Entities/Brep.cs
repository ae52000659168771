// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A boundary-represented solid. Only the selection clearing that the workspace calls is held.</summary>
    public partial class Brep : Entity, IFace
    {
        /// <summary>Edge selection belongs to the viewer: nothing is selected in the stand-in.</summary>
        public void ClearEdgesSelection(selectionStatusType status)
        {
        }

        public void ClearVerticesSelection(selectionStatusType status)
        {
        }

        public override void Regen(double chordalErr)
        {
        }

        /// <summary>The faces of the solid; the stand-in holds the ones it was given.</summary>
        public Face[] Faces { get; set; } = new Face[0];

        /// <summary>The edges of the solid; faces refer to them by index.</summary>
        public Edge[] Edges { get; set; } = new Edge[0];

        public Vertex[] Vertices { get; set; } = new Vertex[0];

        /// <summary>The surfaces of all faces, face by face.</summary>
        public Surface[] ConvertToSurfaces(double tolerance)
        {
            return Faces.SelectMany(f => f.Parametric).ToArray();
        }

        /// <summary>Topology repair belongs to the modelling kernel: the stand-in keeps the topology it holds.</summary>
        public void FixTopology()
        {
        }

        /// <summary>Rebuilding belongs to the modelling kernel: the stand-in keeps the faces and edges it holds.</summary>
        public void Rebuild(double tolerance, bool checkTopology)
        {
        }

        /// <summary>Rebuilding belongs to the modelling kernel: the stand-in keeps the faces and edges it holds.</summary>
        public void Rebuild()
        {
        }

        /// <summary>Booleans belong to the modelling kernel: the stand-in answers false, the failed removal, with no results.</summary>
        public bool Remove(IList<Brep> tools, out Brep[] results)
        {
            results = null;
            return false;
        }

        /// <summary>Merging faces belongs to the modelling kernel: the stand-in keeps the faces it holds.</summary>
        public void MergeFaces()
        {
        }

        /// <summary>
        /// The index of the first planar face lying on the given plane (parallel normal, origin on it), among
        /// the given face indices or, when they are null, among all faces; -1 when there is none.
        /// </summary>
        public int GetPlanarFaceIndex(Plane plane, IList<int> faceIndices)
        {
            const double tol = 1e-6;
            for (int i = 0; i < Faces.Length; i++)
            {
                if (faceIndices != null && !faceIndices.Contains(i))
                    continue;
                Plane facePlane = Faces[i].IsPlanar();
                if (facePlane == null)
                    continue;
                Vector3D a = facePlane.AxisZ, b = plane.AxisZ;
                double cross = System.Math.Sqrt(System.Math.Pow(a.Y * b.Z - a.Z * b.Y, 2) + System.Math.Pow(a.Z * b.X - a.X * b.Z, 2) + System.Math.Pow(a.X * b.Y - a.Y * b.X, 2));
                if (cross <= tol && System.Math.Abs(plane.DistanceTo(facePlane.Origin)) <= tol)
                    return i;
            }
            return -1;
        }

        /// <summary>Section curves belong to the modelling kernel: the stand-in finds none.</summary>
        public ICurve[] Intersection(Surface surface)
        {
            return new ICurve[0];
        }

        /// <summary>Cutting belongs to the modelling kernel: the stand-in leaves the solid whole and says the plane missed it.</summary>
        public booleanFailureType CutBy(Plane plane)
        {
            return booleanFailureType.NoIntersection;
        }

        /// <summary>A corner of the brep.</summary>
        public class Vertex : Point3D
        {
            public Vertex(double x, double y, double z) : base(x, y, z)
            {
            }

            public Vertex(double[] coordinates) : base(coordinates[0], coordinates[1], coordinates[2])
            {
            }
        }

        /// <summary>A curve bounded by two vertices.</summary>
        public partial class Edge
        {
            /// <summary>The curve the edge runs along.</summary>
            public ICurve Curve { get; set; }

            /// <summary>Indexes in <see cref="Faces"/> of the faces that share the edge.</summary>
            public int[] Parents { get; set; } = new int[0];
        }

        /// <summary>An edge as a loop runs along it.</summary>
        public partial class OrientedEdge
        {
            public OrientedEdge(int curveIndex, bool sense)
            {
                CurveIndex = curveIndex;
                Sense = sense;
            }

            /// <summary>Index of the edge in <see cref="Edges"/>.</summary>
            public int CurveIndex { get; set; }

            /// <summary>True when the loop runs along the edge's own direction.</summary>
            public bool Sense { get; }
        }

        /// <summary>A closed chain of oriented edges bounding a face.</summary>
        public partial class Loop
        {
            public Loop(OrientedEdge[] segments)
            {
                Segments = segments;
            }

            public OrientedEdge[] Segments { get; }
        }

        /// <summary>A bounded piece of surface.</summary>
        public partial class Face
        {
            public Face()
            {
            }

            public Face(AnalyticSurf surface, Loop[] loops, bool sense)
            {
                Surface = surface;
                Loops = loops;
                Sense = sense;
            }

            /// <summary>The analytic surface the face lies on.</summary>
            public AnalyticSurf Surface { get; set; }

            /// <summary>True when the face normal runs with the surface normal.</summary>
            public bool Sense { get; set; } = true;

            /// <summary>The trimming loops, the outer one first.</summary>
            public Loop[] Loops { get; set; } = new Loop[0];

            /// <summary>The surfaces the face lies on.</summary>
            public Surface[] Parametric { get; set; } = new Surface[0];

            /// <summary>The plane of the face when its one surface is planar, else null.</summary>
            public Plane IsPlanar()
            {
                return Parametric.Length == 1 ? (Parametric[0] as PlanarSurface)?.Plane : null;
            }

            /// <summary>The surfaces of the face.</summary>
            public Surface[] ConvertToSurface(Brep owner = null)
            {
                return Parametric.ToArray();
            }

            /// <summary>Each loop as one curve, built from the curves of the edges it runs along.</summary>
            public ICurve[] GetOrientedTrimLoops(IList<Edge> edges)
            {
                return Loops.Select(l => (ICurve)new CompositeCurve(l.Segments.Select(o => edges[o.CurveIndex].Curve).ToList())).ToArray();
            }
        }
    }
}
