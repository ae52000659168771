/*
 * Decides whether two boundary representations describe the same solid, within a distance
 * tolerance given to the constructor. CompareBreps runs its checks in a fixed order and returns
 * false at the first one that fails: vertex positions, then edge sets built from vertex
 * coordinates, then face counts, then the outer loop of each face. Each edge is held as a pair of
 * points ordered by ComparePoints, so an edge and its reverse read the same. The edge and loop
 * checks also accept a pair whose ends are swapped.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Tekla.Import.Comparers
{
    public class BrepComparer
    {
        /// <summary>
        /// Distance below which two points count as the same point; every check uses it.
        /// </summary>
        private readonly double _tolerance;

        public BrepComparer(double tolerance)
        {
            _tolerance = tolerance;
        }

        public bool CompareBreps(BRep brep1, BRep brep2)
        {
            // Only asks that each vertex of brep1 has a near vertex in brep2; with tolerance 0.01,
            // a vertex at (0,0,0) matches one at (0.005,0,0).
            if (!brep1.Vertices.All(v1 => brep2.Vertices.Any(v2 => Point3D.Distance(v1, v2, 8) < _tolerance)))
            {
                Console.WriteLine("The vertex counts do not match.");
                return false;
            }

            // Edges are turned into coordinate pairs, so the two models can match even when their
            // vertex indices differ.
            var edges1 = GetNormalizedEdges(brep1, _tolerance);
            var edges2 = GetNormalizedEdges(brep2, _tolerance);

            if (CompareEdges(edges1, edges2, _tolerance) == false)
            {
                Console.WriteLine("The edge counts do not match.");
                return false;
            }

            // Verify the face count
            if (brep1.Faces.Count != brep2.Faces.Count)
            {
                return false;
            }

            // Compare the loops of each face
            var loops1 = brep1.Faces.Select(f => f.ExternalLoop).ToList();
            var loops2 = brep2.Faces.Select(f => f.ExternalLoop).ToList();

            if (CompareLoops(loops1, loops2, brep1, brep2, _tolerance) == false)
            {
                Console.WriteLine("The loop counts do not match.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Puts the smaller point first. For (1,0,0) and (0,5,0), X is 1 against 0, so the result
        /// is ((0,5,0),(1,0,0)). Points within tolerance of each other keep their order.
        /// </summary>
        private (Point3D, Point3D) NormalizeEdge(Point3D p1, Point3D p2, double tolerance)
        {
            if (ComparePoints(p1, p2, tolerance) > 0)
            {
                return (p2, p1);
            }
            return (p1, p2);
        }

        /// <summary>
        /// EdgeComparer drops any edge that matches an edge already kept, within tolerance and in
        /// either order, so Count is the number of distinct edges.
        /// </summary>
        private HashSet<(Point3D, Point3D)> GetNormalizedEdges(BRep brep, double tolerance)
        {
            return brep.Edges.Select(e =>
            {
                var v1 = brep.Vertices[e.P0];
                var v2 = brep.Vertices[e.P1];
                return NormalizeEdge(v1, v2, tolerance); // Ensure edges are normalized by comparing points
            }).ToHashSet(new EdgeComparer(tolerance)); // Using EdgeComparer
        }

        /// <summary>
        /// Each loop of the first list must match some loop of the second list. Matched loops are
        /// not removed, so one loop in loops2 may answer for several loops in loops1.
        /// </summary>
        private bool CompareLoops(List<Loop> loops1, List<Loop> loops2, BRep brep1, BRep brep2, double tolerance)
        {
            if (loops1.Count != loops2.Count)
            {
                return false;
            }

            // Normalize the edges of each loop
            var normalizedLoops1 = loops1.Select(loop => GetNormalizedEdgesFromLoop(loop, brep1, tolerance)).ToList();
            var normalizedLoops2 = loops2.Select(loop => GetNormalizedEdgesFromLoop(loop, brep2, tolerance)).ToList();

            // Compare the normalized loops
            foreach (var loop1 in normalizedLoops1)
            {
                var content = normalizedLoops2.Any(loop2 => LoopsAreEqual(loop1, loop2, tolerance));

                if (!content)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Uses the default tuple equality, so only exactly equal pairs merge here.
        /// </summary>
        private HashSet<(Point3D, Point3D)> GetNormalizedEdgesFromLoop(Loop loop, BRep brep, double tolerance)
        {
            return loop.OrientedEdges.Select(oe =>
            {
                var edge = brep.Edges[oe.EdgeIndex];
                var v1 = brep.Vertices[edge.P0];
                var v2 = brep.Vertices[edge.P1];
                return NormalizeEdge(v1, v2, tolerance);
            }).ToHashSet();
        }

        /// <summary>
        /// Returns 0 within tolerance; otherwise it orders exactly by X, then Y, then Z. For
        /// (1,2,3) against (1,4,0), X is equal and Y is 2 against 4, giving -1.
        /// </summary>
        private int ComparePoints(Point3D a, Point3D b, double tolerance)
        {
            if (Point3D.Distance(a, b, 8) < tolerance)
            {
                return 0;
            }

            if (a.X != b.X) return a.X < b.X ? -1 : 1;
            if (a.Y != b.Y) return a.Y < b.Y ? -1 : 1;
            return a.Z < b.Z ? -1 : 1;
        }

        /// <summary>
        /// The counts must match first. Then each edge of edges1 needs an edge in edges2 whose
        /// endpoints are near in the same order or in swapped order.
        /// </summary>
        private bool CompareEdges(HashSet<(Point3D, Point3D)> edges1, HashSet<(Point3D, Point3D)> edges2, double tolerance)
        {
            if (edges1.Count != edges2.Count)
            {
                return false;
            }

            foreach (var e1 in edges1)
            {
                if (!edges2.Any(e2 => Point3D.Distance(e1.Item1, e2.Item1, 8) < tolerance && Point3D.Distance(e1.Item2, e2.Item2, 8) < tolerance ||
                                      Point3D.Distance(e1.Item1, e2.Item2, 8) < tolerance && Point3D.Distance(e1.Item2, e2.Item1, 8) < tolerance))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Applies the rule of CompareEdges to the edge sets of one pair of loops.
        /// </summary>
        private bool LoopsAreEqual(HashSet<(Point3D, Point3D)> loop1, HashSet<(Point3D, Point3D)> loop2, double tolerance)
        {
            if (loop1.Count != loop2.Count)
            {
                return false;
            }

            foreach (var e1 in loop1)
            {
                if (!loop2.Any(e2 => Point3D.Distance(e1.Item1, e2.Item1, 8) < tolerance && Point3D.Distance(e1.Item2, e2.Item2, 8) < tolerance ||
                                     Point3D.Distance(e1.Item1, e2.Item2, 8) < tolerance && Point3D.Distance(e1.Item2, e2.Item1, 8) < tolerance))
                {
                    return false;
                }
            }

            return true;
        }

        private class EdgeComparer : IEqualityComparer<(Point3D, Point3D)>
        {
            private readonly double _tolerance;

            public EdgeComparer(double tolerance)
            {
                _tolerance = tolerance;
            }

            /// <summary>
            /// Two edges are equal when both endpoints lie within tolerance, either directly or
            /// with the ends swapped.
            /// </summary>
            public bool Equals((Point3D, Point3D) e1, (Point3D, Point3D) e2)
            {
                return (AreEqual(e1.Item1, e2.Item1) && AreEqual(e1.Item2, e2.Item2)) ||
                       (AreEqual(e1.Item1, e2.Item2) && AreEqual(e1.Item2, e2.Item1));

            }

            /// <summary>
            /// A constant hash puts all edges in one bucket, so Equals alone decides, in either order
            /// and within tolerance.
            /// </summary>
            public int GetHashCode((Point3D, Point3D) edge)
            {
                return 0;
            }

            private bool AreEqual(Point3D a, Point3D b)
            {
                return Point3D.Distance(a, b, 8) < _tolerance;
            }
        }
    }
}
