/*
 * Groups the toolings found on angled faces and turns each group into contours and chamfers
 * projected onto its angled plane. For every plane key present in both the top and right
 * dictionaries, the pairs from both are pooled and clustered greedily around a seed pair.
 * FindTangencyForEachToolingPart merges a pair into the seed when their edge index lists
 * intersect, and returns the endpoints of the shared edges. Each cluster's seed face then supplies
 * its trim loops, which are projected with cloned chamfers and realigned by GetAlignedCurve using
 * the collected endpoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;

namespace ValvoNia.Cad.Analyzer3D;

public partial class ToolingsAnalyzer : IDisposable
{
    /// <summary>
    /// This function clears the toolings in the planes and findds the relevant profile in 3d and maps the profiles from the 2d planes to the 3d plane
    /// It accumulates the toolings identified over the angled faces, merges toolings that share edges and projects their contours and chamfers onto the plane.
    /// </summary>
    private Dictionary<PartPlane, List<Tuple<List<CompositeCurve>, List<List<PartChamfer>>>>> ClearOutToolingsAndFindRelevant3dProfile(Brep brep, Dictionary<PartPlane, List<Pair>> angledTopPlane, Dictionary<PartPlane, List<Pair>> angledRightPlane)
    {
        // Keyed by plane; each value holds one tuple per cluster, pairing its contours with its
        // chamfer lists.
        var result = new Dictionary<PartPlane, List<Tuple<List<CompositeCurve>, List<List<PartChamfer>>>>>();
        foreach (var angledToolings in angledTopPlane.Keys)
        {
            // The first test always holds because the key comes from angledTopPlane, so a key
            // missing from angledRightPlane is skipped and gets no result entry.
            if (angledTopPlane.ContainsKey(angledToolings) && angledRightPlane.ContainsKey(angledToolings))
            {
                // Index 0 requires a non-empty top list; this value is the projection target used
                // for every cluster of this plane.
                var plane = angledTopPlane[angledToolings][0].Face.IsPlanar();

                if (!result.ContainsKey(angledToolings))
                    result.Add(angledToolings, new List<Tuple<List<CompositeCurve>, List<List<PartChamfer>>>>());

                var angledOp = new List<Pair>();
                angledOp.AddRange(angledTopPlane[angledToolings]);
                angledOp.AddRange(angledRightPlane[angledToolings]);
                List<Point3D> allPoints = new List<Point3D>();
                int i = 0;
                Pair angledTooling = null;
                List<Point3D> nearestCurveStartEndPoints = null;
                List<Tuple<List<Point3D>, Pair>> tpointsToolingLists = new List<Tuple<List<Point3D>, Pair>>();
                // Each pass compares the current seed with angledOp[i] and removes every pair
                // merged into it, so the list shrinks as clusters form.
                while (i < angledOp.Count)
                {
                    // The seed is always angledOp[0], because i is 0 whenever angledTooling is
                    // null here.
                    if (angledTooling == null)
                    {
                        angledTooling = angledOp[i];
                        i = 0;
                    }


                    // After a match, i becomes -1 and then 0 after the increment, so pairs
                    // rejected earlier are tested again after the merge.
                    if (FindTangencyForEachToolingPart(brep, angledTooling, angledOp[i], out nearestCurveStartEndPoints))
                    {
                        angledOp.RemoveAt(i);
                        allPoints.AddRange(nearestCurveStartEndPoints);
                        i = -1;
                    }

                    // Reaching the last index closes the cluster. This also fires when a removal
                    // empties the list, since i is -1 and Count - 1 is -1; i then becomes 0 and
                    // the loop ends.
                    if (i == angledOp.Count - 1)
                    {
                        tpointsToolingLists.Add(new Tuple<List<Point3D>, Pair>(allPoints, angledTooling));
                        allPoints = new List<Point3D>();
                        angledTooling = null;
                        i = -1;

                    }
                    i++;
                }
                // A seed still open when the loop exits is recorded as a final cluster.
                if (angledTooling != null)
                    tpointsToolingLists.Add(new Tuple<List<Point3D>, Pair>(allPoints, angledTooling));

                for (int t = 0; t < tpointsToolingLists.Count; t++)
                {
                    // Only the seed's face supplies contours; merged pairs contribute through
                    // Merge and the shared-edge endpoints.
                    var contour = tpointsToolingLists[t].Item2.Face.GetOrientedTrimLoops(brep.Edges).ToList();

                    var pcontour = new List<CompositeCurve>();
                    for (var c = 0; c < contour.Count; c++)
                    {
                        if (contour[c] is not CompositeCurve)
                            pcontour.Add(new CompositeCurve(contour[c]));
                        else
                            pcontour.Add(contour[c] as CompositeCurve);
                    }
                    List<List<PartChamfer>> projectedChamfers = new List<List<PartChamfer>>();
                    for (int chamferCount = 0; chamferCount < tpointsToolingLists[t].Item2.Chamfers.Count; chamferCount++)
                    {
                        for (int obturCount = 0; obturCount < tpointsToolingLists[t].Item2.Chamfers[chamferCount].Count; obturCount++)
                        {
                            // The inner list is created at the first element, so each non-empty
                            // chamfer group gets one matching list.
                            if (obturCount == 0)
                            {
                                projectedChamfers.Add(new List<PartChamfer>());
                            }
                            // Projection receives clones rather than the pair's own chamfer
                            // objects.
                            var clone = tpointsToolingLists[t].Item2.Chamfers[chamferCount][obturCount].Clone() as PartChamfer;

                            projectedChamfers[chamferCount].Add(clone);
                        }
                    }
                    EyeshotHelper.ProjectContours(pcontour, plane, analyzerOptions.NurbsLength, projectedChamfers);

                    // Only the first contour and the first chamfer list are realigned; the others
                    // stay as projected.
                    var pair = GetAlignedCurve(angledToolings, pcontour[0], tpointsToolingLists[t].Item1.ToArray(), projectedChamfers != null && projectedChamfers.Count > 0 ? projectedChamfers[0] : null);
                    if (projectedChamfers.Count > 0)
                        projectedChamfers[0] = pair.Item2;
                    pcontour[0] = pair.Item1;
                    result[angledToolings].Add(new Tuple<List<CompositeCurve>, List<List<PartChamfer>>>(pcontour, projectedChamfers));
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns true and merges toolingB into toolingA only when both expose edge indices and share
    /// at least one; otherwise the out list stays null.
    /// </summary>
    private bool FindTangencyForEachToolingPart(Brep brep, Pair toolingA, Pair toolingB, out List<Point3D> nearestCurveStartEndPoints)
    {
        nearestCurveStartEndPoints = null;
        List<int> edgeIndexA = null;
        List<int> edgeIndexB = null;
        List<int> forntIndexes;
        // Edge indices are read only for a face without another face; otherwise the list stays
        // null and the method returns false.
        if (!toolingA.Face.OtherFaceExists())
        {
            edgeIndexA = toolingA.GetCurveIndexList(0);
        }
        if (!toolingB.Face.OtherFaceExists())
        {

            edgeIndexB = toolingB.GetCurveIndexList(0);
        }
        if (edgeIndexA != null && edgeIndexA.Count > 0 && edgeIndexB != null && edgeIndexB.Count > 0)
        {
            forntIndexes = edgeIndexA.Intersect(edgeIndexB).ToList();
            if (forntIndexes != null && forntIndexes.Count > 0)
            {
                toolingA.Merge(toolingB);
                nearestCurveStartEndPoints = new List<Point3D>();
                foreach (var index in forntIndexes)
                {
                    // Two points are added per shared edge, start then end; shared indices {3, 7}
                    // yield four points.
                    nearestCurveStartEndPoints.Add(brep.Edges[index].Curve.StartPoint);
                    nearestCurveStartEndPoints.Add(brep.Edges[index].Curve.EndPoint);
                }

                return true;
            }
        }
        return false;
    }
}
