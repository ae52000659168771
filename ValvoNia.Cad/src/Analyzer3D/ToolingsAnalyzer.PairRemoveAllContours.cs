/*
 * Merges face-boundary data held by the nested Pair class, where each pair has a Brep face whose
 * loops list curve-indexed segments, plus a chamfer list per loop. Merge joins the outer loops of
 * two pairs along the curve indices they share. It walks this pair's outer loop and detours into
 * the other pair's outer loop whenever it meets a shared curve, returning at the next shared
 * curve; each traversal becomes a new loop with cloned chamfers. The new loop with the largest
 * bounding-box diagonal replaces contour 0 through UpdateContour, the others go in through
 * AddInternalContour, and then the other pair's inner loops are appended. GetCurveIndexList
 * supplies the index lists the walk compares, and RemoveAllContours hands each loop index to
 * RemoveContour.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Macro.MacroManager;
using System;
using System.Collections.Generic;
using System.Linq;
using Point2D = devDept.Geometry.Point2D;

namespace ValvoNia.Cad.Analyzer3D
{
    public partial class ToolingsAnalyzer : IDisposable
    {
        partial class Pair
        {
            /// <summary>
            /// Remove Cotnour
            /// </summary>
            public void RemoveAllContours()
            {
                // The bound is re-read from face.Loops.Length on every iteration, so it reflects
                // the array's length after each RemoveContour call.
                for (int i = 0; i < face.Loops.Length; i++)
                {
                    RemoveContour(i);
                }
            }

            /// <summary>
            /// Get CurveIndex List
            /// </summary>
            public List<int> GetCurveIndexList(int contourIndex)
            {
                // Only the upper bound is checked; a negative index reaches the array access and
                // fails there with the runtime's IndexOutOfRangeException.
                if (contourIndex >= this.face.Loops.Length)
                {
                    throw new ArgumentException("bate-papo");
                }
                // Indices come back in segment order, so position k matches Segments[k]; Merge
                // relies on this when it reads Segments[ci].Sense and Chamfers[0][ci] with the
                // same position.
                return (from c in this.face.Loops[contourIndex].Segments
                        select c.CurveIndex).ToList();
            }

            /// <summary>
            /// Merge
            /// </summary>
            /// <param name="otherFace"></param>
            public void Merge(Pair otherFace)
            {
                // Only the outer loops (index 0) take part in the edge walk; these calls throw if
                // either face has no loops.
                var currentIndexes = GetCurveIndexList(0);
                var otherIndexes = otherFace.GetCurveIndexList(0);

                // If either list is empty or the two share no curve index, everything down to the
                // final loop is skipped and only the other face's inner loops are added.
                if (currentIndexes != null)
                {
                    if (currentIndexes.Count > 0)
                    {
                        if (otherIndexes != null)
                        {
                            if (otherIndexes.Count > 0)
                            {
                                // Shared curve indices mark the edges where the two contours
                                // touch; Intersect keeps each value once, in this list's order.
                                var commonIndexes = currentIndexes.Intersect(otherIndexes).ToList();
                                if (commonIndexes != null)
                                {
                                    if (commonIndexes.Count > 0)
                                    {
                                        // One visited flag per position in each index list, kept
                                        // across all passes of the do-while, so an edge is copied
                                        // into at most one new loop.
                                        List<bool> currentVisitedIndices = new List<bool>();
                                        for (int i = 0; i < currentIndexes.Count; i++)
                                        {
                                            currentVisitedIndices.Add(false);
                                        }
                                        List<bool> otherVisitedIndices = new List<bool>();
                                        for (int i = 0; i < otherIndexes.Count; i++)
                                        {
                                            otherVisitedIndices.Add(false);
                                        }

                                        int loopIndex = 0;
                                        bool completed = false;
                                        // Each entry pairs a rebuilt loop with the cloned chamfers
                                        // for its edges, in the same order as the edges.
                                        List<Tuple<Brep.Loop, List<PartChamfer>>> newLoopsToAdd = new List<Tuple<Brep.Loop, List<PartChamfer>>>();
                                        do
                                        {
                                            List<Brep.OrientedEdge> orientedEdges = new List<Brep.OrientedEdge>();
                                            List<PartChamfer> newChamfers = new List<PartChamfer>();
                                            // Each pass builds a fresh loop; completed records
                                            // that the pass took a non-shared edge from this
                                            // contour, and the do-while repeats only while that
                                            // holds.
                                            completed = false;

                                            for (int ci = 0; ci < currentIndexes.Count; ci++)
                                            {
                                                if (currentVisitedIndices[ci])
                                                {
                                                    continue;
                                                }
                                                currentVisitedIndices[ci] = true;

                                                if (commonIndexes.Contains(currentIndexes[ci]))
                                                {
                                                    //continue from other contour ('inclusion' contours)

                                                    int otherEdgeIndex = otherIndexes.IndexOf(currentIndexes[ci]);

                                                    // Worked example: with other indexes [7, 3, 9] and
                                                    // shared curve 9, IndexOf gives 2, so the walk
                                                    // starts at (2+1)%3 = 0; oi then runs through three
                                                    // positions taken modulo Count, wrapping once around
                                                    // the other contour.
                                                    otherEdgeIndex = (otherEdgeIndex + 1) % otherIndexes.Count; //skip the common index

                                                    for (int oi = otherEdgeIndex; oi < otherIndexes.Count + otherEdgeIndex; oi++)
                                                    {
                                                        if (otherVisitedIndices[oi % otherIndexes.Count])
                                                        {
                                                            continue;
                                                        }
                                                        otherVisitedIndices[oi % otherIndexes.Count] = true;

                                                        // Reaching another shared curve means the detour has
                                                        // crossed back to this contour, so copying from the
                                                        // other face stops here.
                                                        if (commonIndexes.Contains(otherIndexes[oi % otherIndexes.Count]))
                                                        {
                                                            //return to the same curve, go back to current contour
                                                            int npos = currentIndexes.IndexOf(otherIndexes[oi % otherIndexes.Count]);

                                                            // If npos+1 wraps to ci-1, ci is pushed to the last
                                                            // position and the for loop ends after its
                                                            // increment. Otherwise ci becomes npos, and the
                                                            // increment resumes at npos+1, past the shared edge.
                                                            // Example: with 5 current edges, npos 4 and ci 1,
                                                            // (4+1)%5 = 0 = ci-1, so the for loop ends.
                                                            if ((npos + 1) % currentIndexes.Count == ci - 1)
                                                            {
                                                                //back to the same position
                                                                ci = currentIndexes.Count - 1;
                                                            }
                                                            else
                                                            {
                                                                ci = npos;
                                                            }

                                                            break;
                                                        }
                                                        else
                                                        {
                                                            // Non-shared edges of the other contour keep their
                                                            // own orientation sense and get a cloned chamfer
                                                            // from the same position, so the new loop holds its
                                                            // own chamfer objects.
                                                            Brep.OrientedEdge boe = new Brep.OrientedEdge(otherIndexes[oi % otherIndexes.Count],
                                                                otherFace.Face.Loops[0].Segments[oi % otherIndexes.Count].Sense);
                                                            PartChamfer newChamfer = otherFace.Chamfers[0][oi % otherIndexes.Count].Clone() as PartChamfer;
                                                            orientedEdges.Add(boe);
                                                            newChamfers.Add(newChamfer);
                                                        }

                                                    }
                                                }
                                                else
                                                {
                                                    // Non-shared edges of this contour likewise copy
                                                    // their sense and a cloned chamfer at position ci.
                                                    Brep.OrientedEdge boe = new Brep.OrientedEdge(currentIndexes[ci],
                                                        face.Loops[0].Segments[ci].Sense);
                                                    PartChamfer newChamfer = this.Chamfers[0][ci].Clone() as PartChamfer;

                                                    newChamfers.Add(newChamfer);
                                                    orientedEdges.Add(boe);
                                                    // Adding the first non-shared current edge in a pass
                                                    // only sets completed; adding the second one ends
                                                    // the pass.
                                                    if (completed)
                                                    {
                                                        break;
                                                    }
                                                    completed = true;
                                                    continue;
                                                }
                                            }

                                            // A pass that found no unvisited edges contributes no
                                            // loop.
                                            if (orientedEdges.Count > 0)
                                            {
                                                Brep.Loop loop = new Brep.Loop(orientedEdges.ToArray());

                                                newLoopsToAdd.Add(new Tuple<Brep.Loop, List<PartChamfer>>(loop, newChamfers));

                                                loopIndex++;
                                            }

                                            //do not process the loops that only contains commonEdges
                                            if (!completed)
                                            {
                                                // When a pass took no non-shared current edge and
                                                // this contour is fully visited, the remaining
                                                // non-shared edges of the other contour are gathered
                                                // into one last loop. The do-while then ends because
                                                // completed is still false.
                                                if (currentVisitedIndices.Where(e => !e).Count() == 0)
                                                {
                                                    if (otherVisitedIndices.Where(e => !e).Count() > 0)
                                                    {
                                                        for (int ci = 0; ci < otherIndexes.Count; ci++)
                                                        {
                                                            if (otherVisitedIndices[ci])
                                                            {
                                                                continue;
                                                            }
                                                            otherVisitedIndices[ci] = true;

                                                            if (commonIndexes.Contains(otherIndexes[ci]))
                                                            {
                                                                continue;
                                                            }
                                                            Brep.OrientedEdge boe = new Brep.OrientedEdge(otherIndexes[ci],
                                                                otherFace.Face.Loops[0].Segments[ci].Sense);
                                                            PartChamfer newChamfer = otherFace.Chamfers[0][ci].Clone() as PartChamfer;
                                                            orientedEdges.Add(boe);
                                                            newChamfers.Add(newChamfer);
                                                        }

                                                        if (orientedEdges.Count > 0)
                                                        {
                                                            Brep.Loop loop = new Brep.Loop(orientedEdges.ToArray());

                                                            newLoopsToAdd.Add(new Tuple<Brep.Loop, List<PartChamfer>>(loop, newChamfers));

                                                            loopIndex++;
                                                        }
                                                    }
                                                }
                                            }
                                        } while (completed);

                                        // A single resulting loop simply replaces the outer
                                        // contour together with its chamfers.
                                        if (newLoopsToAdd != null && newLoopsToAdd.Count == 1)
                                        {
                                            UpdateContour(0, newLoopsToAdd[0].Item1, newLoopsToAdd[0].Item2);
                                        }
                                        else if (newLoopsToAdd != null && newLoopsToAdd.Count > 1)
                                        {
                                            //find main loop

                                            var brepFace = new Brep.Face(face.Surface,
                                                    newLoopsToAdd.Select(l => l.Item1).ToArray(), true).GetOrientedTrimLoops(brep.Edges);

                                            //search for the contour with maximum boundingbox diagonal
                                            int maxContourIndex = 0;
                                            double maxContourDiagonal = 0;

                                            // The trim loops come from a temporary face built on
                                            // this face's surface with the new loops, and position
                                            // i is matched to newLoopsToAdd[i]. The loop whose
                                            // tight bounding box has the longest min-to-max
                                            // diagonal becomes the outer contour; for example,
                                            // diagonals 4.2, 10.5 and 1.0 select index 1.
                                            for (int i = 0; i < brepFace.Length; i++)
                                            {
                                                Point3D min = null;
                                                Point3D max = null;
                                                brepFace[i].GetTightBBox(out min, out max);

                                                double diag = new Segment3D(min, max).Length;

                                                // The i == 0 test seeds the maximum with the first
                                                // loop, even when its diagonal is 0.
                                                if (i == 0 || diag > maxContourDiagonal)
                                                {
                                                    maxContourIndex = i;
                                                    maxContourDiagonal = diag;
                                                }
                                            }

                                            if (maxContourIndex < 0)
                                                maxContourIndex = 0;

                                            // The largest loop replaces contour 0, and every other
                                            // new loop is added as an internal contour in its
                                            // original order.
                                            UpdateContour(0, newLoopsToAdd[maxContourIndex].Item1, newLoopsToAdd[maxContourIndex].Item2);

                                            //add the others following the main contour
                                            for (int i = 0; i < newLoopsToAdd.Count; i++)
                                            {
                                                if (i != maxContourIndex)
                                                {
                                                    AddInternalContour(newLoopsToAdd[i].Item1, newLoopsToAdd[i].Item2);
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

                // This runs whether or not the outer loops were merged. It adds each inner loop of
                // otherFace (index 1 and up) to this face, passing that loop's chamfer list as it
                // stands.
                for (int currentLoopIndex = 1; currentLoopIndex < otherFace.face.Loops.Length; currentLoopIndex++)
                {
                    AddInternalContour(otherFace.face.Loops[currentLoopIndex], otherFace.chamfers[currentLoopIndex]);
                }
            }
        }
    }
}
