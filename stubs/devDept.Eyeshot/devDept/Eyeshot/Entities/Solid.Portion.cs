// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class Solid
    {
        /// <summary>
        /// A piece of a solid: planar faces, each given by its outer loop and then its holes. The boundary tables
        /// (Faces, Cycles, EdgeDatas over Vertices) are worked out from those loops: one cycle per loop, one edge per
        /// side of a loop.
        /// </summary>
        public class Portion : Entity
        {
            private Face[] faces;
            private Cycle[] cycles;
            private EdgeData[] edgeDatas;
            private Point3D[] vertices;

            public Portion(LinearPath[][] faces, Color color)
            {
                Loops = faces;
                Color = color;
            }

            /// <summary>The loops of each face, outer loop first; the stand-in keeps the portion as these loops.</summary>
            internal LinearPath[][] Loops { get; }

            // The tables are worked out again at each read, so they follow the loops when the solid is moved.
            public Face[] Faces { get { BuildTables(); return faces; } }

            public Cycle[] Cycles { get { BuildTables(); return cycles; } }

            public EdgeData[] EdgeDatas { get { BuildTables(); return edgeDatas; } }

            /// <summary>The corners of the faces' loops, each position once.</summary>
            public Point3D[] Vertices { get { BuildTables(); return vertices; } }

            public int FaceCount => Loops == null ? 0 : Loops.Length;

            /// <summary>The face's outer loop and its holes; the loops are kept exact, so the tolerance changes nothing.</summary>
            public void GetFace(int index, out LinearPath face, out LinearPath[] outlines, double tolerance)
            {
                LinearPath[] faceLoops = Loops[index];
                face = faceLoops.Length > 0 ? faceLoops[0] : null;
                outlines = faceLoops.Skip(1).ToArray();
            }

            public override void Regen(double chordalErr)
            {
                Point3D min, max;
                CurveMath.Box(Vertices, out min, out max);
                BoxMin = min;
                BoxMax = max;
            }

            private void BuildTables()
            {
                var vertices = new List<Point3D>();
                var vertexIndex = new Dictionary<(double, double, double), int>();
                var faces = new List<Face>();
                var cycles = new List<Cycle>();
                var edges = new List<EdgeData>();
                var faceNormals = new List<Vector3D>();
                for (int f = 0; f < FaceCount; f++)
                {
                    faces.Add(new Face { FaceLabel = f, FirstContour = Loops[f].Length > 0 ? cycles.Count : -1 });
                    faceNormals.Add(Loops[f].Length > 0 ? Normal(Loops[f][0].Vertices) : new Vector3D());
                    for (int l = 0; l < Loops[f].Length; l++)
                    {
                        Point3D[] points = Loops[f][l].Vertices;
                        int count = points.Length > 1 && points[0].X == points[points.Length - 1].X && points[0].Y == points[points.Length - 1].Y
                            && points[0].Z == points[points.Length - 1].Z ? points.Length - 1 : points.Length;
                        int first = edges.Count;
                        cycles.Add(new Cycle { FirstEdge = count > 0 ? first : -1, NextContour = l + 1 < Loops[f].Length ? cycles.Count + 1 : -1 });
                        for (int i = 0; i < count; i++)
                        {
                            edges.Add(new EdgeData
                            {
                                BeginVertex = IndexOf(points[i], vertices, vertexIndex),
                                EndVertex = IndexOf(points[(i + 1) % count], vertices, vertexIndex),
                                PreviousEdge = first + (i + count - 1) % count,
                                NextEdge = first + (i + 1) % count,
                                PreviousFace = f,
                                NextFace = -1,
                            });
                        }
                    }
                }
                // The face on the other side of an edge is the one that runs the same side the other way.
                var byEnds = new Dictionary<(int, int), int>();
                foreach (EdgeData edge in edges)
                    byEnds[(edge.BeginVertex, edge.EndVertex)] = edge.PreviousFace;
                foreach (EdgeData edge in edges)
                {
                    if (byEnds.TryGetValue((edge.EndVertex, edge.BeginVertex), out int other))
                    {
                        edge.NextFace = other;
                        edge.Angle = Vector3D.AngleBetween(faceNormals[edge.PreviousFace], faceNormals[other]);
                    }
                }
                this.vertices = vertices.ToArray();
                this.faces = faces.ToArray();
                this.cycles = cycles.ToArray();
                edgeDatas = edges.ToArray();
            }

            private static int IndexOf(Point3D point, List<Point3D> vertices, Dictionary<(double, double, double), int> vertexIndex)
            {
                var key = (point.X, point.Y, point.Z);
                if (!vertexIndex.TryGetValue(key, out int index))
                {
                    index = vertices.Count;
                    vertexIndex.Add(key, index);
                    vertices.Add(point);
                }
                return index;
            }

            // Newell's normal of a loop.
            private static Vector3D Normal(Point3D[] points)
            {
                double x = 0, y = 0, z = 0;
                for (int i = 0; i < points.Length; i++)
                {
                    Point3D a = points[i], b = points[(i + 1) % points.Length];
                    x += (a.Y - b.Y) * (a.Z + b.Z);
                    y += (a.Z - b.Z) * (a.X + b.X);
                    z += (a.X - b.X) * (a.Y + b.Y);
                }
                return new Vector3D(x, y, z);
            }
        }

        /// <summary>A face of a portion: its label and the first of its cycles (its outer loop).</summary>
        public class Face
        {
            public int FaceLabel { get; set; }

            public int FirstContour { get; set; }
        }

        /// <summary>A loop of a face: its first edge and the next loop of the same face (-1 after the last).</summary>
        public class Cycle
        {
            public int FirstEdge { get; set; }

            public int NextContour { get; set; }
        }

        /// <summary>A side of a loop: its end vertices, its neighbours in the loop and the faces on either side (-1 for none).</summary>
        public class EdgeData
        {
            /// <summary>The kind of edge; the stand-in's loops are made of straight sides, kind 0.</summary>
            public int Type { get; set; }

            public int BeginVertex { get; set; }

            public int EndVertex { get; set; }

            public int PreviousEdge { get; set; }

            public int NextEdge { get; set; }

            public int PreviousFace { get; set; }

            public int NextFace { get; set; }

            /// <summary>The angle between the normals of the two faces of the edge, in radians; 0 on a border.</summary>
            public double Angle { get; set; }
        }
    }
}
