/*
 * Trims and splits leadcut paths built from 3D curves. AlreadyGenerated compares the straight
 * segments of one leadcut with those of every other leadcut on the same plane in a dictionary of
 * cut lists. Where they overlap, it shortens the other leadcut's segment and drops matched end
 * segments from the current leadcut. It reports true once the current path is empty. ContourCheck
 * and GetHoleContour turn a leadcut into clones with Id -1 and a new Path3D that keeps the
 * source's IsOpened flag. GetHoleContour first cuts long segments into spaced lamellas and then
 * groups touching curves into clones.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;

namespace ValvoNia.Cad.Robot
{
    public partial class LeadcutAnalyzer
    {
        /// <summary>
        /// Returns true only when every curve of currentPart has been consumed by overlaps with
        /// segments of other leadcuts. It returns false when paths has fewer than two entries or
        /// currentPart has no curves. The check is not read-only: segments in the other leadcuts
        /// are replaced and matched end curves are removed from currentPart, even when the result
        /// is false.
        /// </summary>
        private bool AlreadyGenerated(Dictionary<int, List<PartLeadcut>> paths, PartLeadcut currentPart, int outerIndex, int innerIndex)
        {
            // Index into the other part's curves; it is reset for each compared part before its
            // curves are scanned.
            int i = 0;
            if (currentPart != null && currentPart.Path != null && currentPart.Path.Curves != null && currentPart.Path.Curves.Count() > 0)
            {
                // At least two cut lists are required; with a single key there is nothing to
                // compare against and the result is false.
                if (paths != null && paths.Count > 1)
                {
                    foreach (var cutId in paths.Keys)
                    {
                        if (paths[cutId] != null && paths[cutId].Count > 0)
                        {
                            for (int k = paths[cutId].Count - 1; k >= 0; k--)
                            {
                                var part = paths[cutId][k];
                                if (part.Path != null && part.Path.Curves != null && part.Path.Curves.Count() > 0)
                                {
                                    // Skips only the entry at currentPart's own position (key
                                    // outerIndex, list position innerIndex), so the part is not
                                    // compared with itself. Both indexes must match for the skip.
                                    if (k != innerIndex || cutId != outerIndex)
                                    {
                                        // Only leadcuts on the same plane as currentPart are
                                        // compared.
                                        if (part.Plane == currentPart.Plane)
                                        {
                                            i = 0;
                                            while (i < part.Path.Curves.Count())
                                            {
                                                // Curves of the other part that are not Segment3D
                                                // are passed over.
                                                if (part.Path.Curves[i] != null && part.Path.Curves[i] is Segment3D)
                                                {
                                                    var l1 = part.Path.Curves[i] as Segment3D;
                                                    if (l1 != null)
                                                    {
                                                        if (part.Path != null && part.Path.Curves != null && part.Path.Curves.Count() > 0)
                                                        {
                                                            // currentPart's curves are walked from last to
                                                            // first, so RemoveAt(j) does not shift the indexes
                                                            // still to be visited.
                                                            for (int j = currentPart.Path.Curves.Count - 1; j >= 0; j--)
                                                            {
                                                                if (currentPart.Path.Curves[j] != null)
                                                                {
                                                                    if (currentPart.Path.Curves[j] is Segment3D)
                                                                    {
                                                                        var l2 = currentPart.Path.Curves[j] as Segment3D;

                                                                        if (l2 != null)
                                                                        {
                                                                            // First filter: the two segments must lie along the
                                                                            // same direction within a 0.001 tolerance.
                                                                            if (Vector3D.AreColinear(l1.Direction, l2.Direction, 0.001))
                                                                            {
                                                                                // Both ends of l2 must lie within kerf (plus 0.0001)
                                                                                // of l1, so l2 runs along l1 rather than merely
                                                                                // being parallel to it.
                                                                                if ( l2.P0.DistanceTo(l1) <= kerf + 0.0001 && l2.P1.DistanceTo(l1) <= kerf + 0.0001)
                                                                                {
                                                                                    // Last filter: at least one endpoint of l2 must
                                                                                    // coincide with an endpoint of l1 within the same
                                                                                    // tolerance. An overlap that touches neither end of
                                                                                    // l1 is left alone.
                                                                                    if (l2.P0.Equals(l1.P0, kerf + 0.0001) || l2.P1.Equals(l1.P0, kerf + 0.0001) ||
                                                                                       l2.P0.Equals(l1.P1, kerf + 0.0001) || l2.P1.Equals(l1.P1, kerf + 0.0001))
                                                                                    {
                                                                                        // The branches are tried in order, so only the first
                                                                                        // matching pair of ends is used. l1 is replaced by
                                                                                        // the segment from the unshared end of l2 to the
                                                                                        // unshared end of l1. Example: l1 runs 0 to 100
                                                                                        // along X and l2 runs 0 to 40, so they share their
                                                                                        // start; the new segment runs 40 to 100, the part of
                                                                                        // l1 that l2 does not cover.
                                                                                        if (l2.P0.Equals(l1.P0, kerf + 0.0001))
                                                                                        {
                                                                                            part.Path.Curves[i] = new Segment3D(l2.P1, l1.P1);
                                                                                        }
                                                                                        else if (l2.P1.Equals(l1.P0, kerf + 0.0001))
                                                                                        {
                                                                                            part.Path.Curves[i] = new Segment3D(l2.P0, l1.P1);
                                                                                        }
                                                                                        else if (l2.P0.Equals(l1.P1, kerf + 0.0001))
                                                                                        {
                                                                                            part.Path.Curves[i] = new Segment3D(l1.P0, l2.P1);
                                                                                        }
                                                                                        else if (l2.P1.Equals(l1.P1, kerf + 0.0001))
                                                                                        {
                                                                                            part.Path.Curves[i] = new Segment3D(l1.P0, l2.P0);
                                                                                        }
                                                                                        // l1 is re-read from the list so that later j
                                                                                        // iterations compare against the trimmed segment
                                                                                        // rather than the original one.
                                                                                        l1 = part.Path.Curves[i] as Segment3D;

                                                                                        // Only the first or last curve of currentPart is
                                                                                        // removed. A matched curve in the middle stays in
                                                                                        // the path, although the other part's segment has
                                                                                        // still been trimmed.
                                                                                        if (j == 0 || j == currentPart.Path.Curves.Count() - 1)
                                                                                        {
                                                                                            currentPart.Path.Curves.RemoveAt(j);
                                                                                            // Once the last curve is gone, currentPart is fully
                                                                                            // covered and the search stops at once; the
                                                                                            // remaining parts are not visited.
                                                                                            if (currentPart.Path.Curves.Count() == 0)
                                                                                            {
                                                                                                return true;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // i advances whether or not the segment matched
                                                // anything.
                                                i++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when currentPart still holds at least one curve after all comparisons, or
            // when a guard failed.
            return false;
        }

        /// <summary>
        /// Produces one clone per curve, in path order, each holding that single curve object from
        /// the source path. A null leadcut or an empty path yields a one-element list with the
        /// leadcut itself, null included.
        /// </summary>
        private List<PartLeadcut> ContourCheck(PartLeadcut leadcut)
        {
            ICurve3D temp = default;
            int contourIndexToCheck = default;
            PartLeadcut leadcutclone = default;
            if (leadcut != null)
            {
                if (leadcut.Path != null && leadcut.Path.Curves != null && leadcut.Path.Curves.Count() > 0)
                {
                    List<PartLeadcut> LeadcutToholeCreated = new List<PartLeadcut> { };
                    while (contourIndexToCheck < leadcut.Path.Curves.Count)
                    {
                        temp = leadcut.Path.Curves[contourIndexToCheck];
                        // The clone's Path is replaced at once, so the clones do not share the
                        // source's curve list.
                        leadcutclone = (PartLeadcut)leadcut.Clone();
                        leadcutclone.Path = new Path3D(leadcut.Path.IsOpened);
                        leadcutclone.Id = -1;
                        leadcutclone.Path.Curves.Add(temp);
                        LeadcutToholeCreated.Add(leadcutclone);
                        contourIndexToCheck++;
                    }
                    return LeadcutToholeCreated;
                }
            }
            return new List<PartLeadcut> { leadcut };
        }

        /// <summary>
        /// Splits long straight cuts into lamellas separated by uncut bridges, then regroups
        /// connected curves into separate clones with Id -1. Web faces are always processed;
        /// flanges only when addStitchesOnFlanges is set. Other planes return an empty list from the path-bearing
        /// branch.
        /// </summary>
        private List<PartLeadcut> GetHoleContour(PartLeadcut leadcut)
        {
            Segment3D seg = default;
            Vector3D baseDirection = default;
            ICurve3D temp = default;
            int j = default;
            PartLeadcut leadcutclone = default;
            ICurve3D tempToSplit = default;
            if (leadcut != null)
            {
                if (leadcut.Path != null && leadcut.Path.Curves != null && leadcut.Path.Curves.Count() > 0)
                {
                    List<PartLeadcut> LeadcutToholeCreated = new List<PartLeadcut> { };
                    // Working list of pieces. It is filled only for web planes, or for flanges
                    // when addStitchesOnFlanges is set. Otherwise it stays empty and the method
                    // falls through to return the original leadcut alone.
                    List<ICurve3D> curves = new List<ICurve3D> { };
                    int index = default;
                    if (leadcut.Plane == PartPlane.FrontWeb || leadcut.Plane == PartPlane.BackWeb ||
                        ((leadcut.Plane == PartPlane.TopFlange || leadcut.Plane == PartPlane.BottomFlange) && addStitchesOnFlanges))
                    {
                        while (index < leadcut.Path.Curves.Count)
                        {
                            temp = leadcut.Path.Curves[index];
                            if (temp is Segment3D)
                            {
                                // Only segments longer than 3 * lung20_B + lung20_D + lung20_E are split. Shorter
                                // segments and non-segment curves are copied through unchanged.
                                if (temp.Length > (3 * lung20_B + lung20_D + lung20_E))
                                {
                                    // With the example values below, the threshold is 3*20+10+5 =
                                    // 75, so a 300-long segment is split while a 70-long one is
                                    // kept whole.
                                    seg = (Segment3D)temp;
                                    baseDirection = seg.Direction;
                                    // Segments on FrontWeb, and any segment pointing along
                                    // negative X, are reversed before cutting. Direction is
                                    // re-read afterwards so the offsets follow the reversed
                                    // segment.
                                    if ((leadcut.Plane == PartPlane.FrontWeb) ||
                                     (Vector3D.AreCoincident(baseDirection, Vector3D.NegativeAxisX, 0.001)))
                                    {
                                        seg.Reverse();
                                        baseDirection = seg.Direction;
                                    }
                                    // The offset starts at lung20_D from the segment start. A lamella
                                    // is normally lung20_C long, followed by a gap of lung20_B.
                                    double i = lung20_D;
                                    // LamellaLength is the piece length for the current step.
                                    // pointCreated marks that the tail lamella was made, which
                                    // switches the step after a piece from lung20_B to lung20_E.
                                    double LamellaLength = 0;
                                    bool pointCreated = false;
                                    while (i < (temp.Length))
                                    {
                                        // Near the end, when less than lung20_B + lung20_C remains, the last
                                        // lamella is shortened so that a gap of lung20_E is left at the
                                        // segment end. A remainder no longer than lung20_E yields no
                                        // lamella.
                                        if (temp.Length - i < lung20_B + lung20_C + (0.0001))
                                        {
                                            // This applies only when the first lamella already
                                            // falls in the tail, which cannot happen when lung20_D is
                                            // positive. In that case the piece becomes half the
                                            // length minus half of lung20_B.
                                            if (i < (0.0001))
                                            {
                                                LamellaLength = temp.Length / 2 - lung20_B / 2;
                                            }
                                            else
                                            {
                                                LamellaLength = temp.Length - i;
                                                if (LamellaLength <= lung20_E + (0.0001))
                                                {
                                                    LamellaLength = 0;
                                                }
                                                // This test sees LamellaLength after a possible
                                                // zeroing, so a zeroed remainder is not reduced
                                                // below zero.
                                                if ((LamellaLength > lung20_E + (0.0001)))
                                                {
                                                    LamellaLength -= lung20_E;
                                                }
                                                // After the tail lamella the step uses lung20_E, which
                                                // moves i past the segment length and ends the loop.
                                                pointCreated = true;
                                            }
                                        }
                                        else
                                        {
                                            LamellaLength = lung20_C;
                                        }
                                        // Pieces of 0.0001 or shorter are not added, but i still
                                        // advances below.
                                        if (LamellaLength > (0.0001))
                                        {
                                            // Lamella example: lung20_D=10, lung20_C=100, lung20_B=20, lung20_E=5,
                                            // length 300. This gives pieces at 10-110 and 130-230,
                                            // then a tail from 250 of length 50-5, ending at 295.
                                            curves.Add(new Segment3D(seg.StartPoint + (Point3D)(baseDirection * i), seg.StartPoint + (Point3D)(baseDirection * i) + (Point3D)(baseDirection * LamellaLength)));
                                            }
                                        if ((pointCreated))
                                        {
                                            // When the tail was zeroed, the step is lung20_E
                                            // alone. Example: a remainder of 3 with lung20_E=5
                                            // moves i past the segment end.
                                            i += LamellaLength + lung20_E;
                                        }
                                        else
                                        {
                                            // The ordinary step skips lung20_B after the piece,
                                            // leaving an uncut bridge between lamellas.
                                            i += LamellaLength + lung20_B;
                                        }
                                    };
                                }
                                else
                                {
                                    curves.Add(temp);
                                }
                            }
                            else
                            {
                                curves.Add(temp);
                            }
                            index++;
                        }
                    }
                // Second phase: consecutive pieces that touch are grouped into runs, and each run
                // becomes one clone.
                if ((curves != null) && (curves.Count > 0))
                {
                    int curveIndex = 0;
                    while (curveIndex < curves.Count)
                    {
                        tempToSplit = curves[curveIndex];
                        j = curveIndex;
                        // j moves forward while each piece shares an endpoint with the piece
                        // before it, in any of the four start/end pairings, within 0.0001. At the
                        // first pair that does not touch, j steps back, so it ends as the last
                        // index of the connected run. If the run reaches the end of the list, j is
                        // Count - 1.
                        while (j < curves.Count() - 1)
                        {
                            j++;
                            tempToSplit = curves[j - 1];
                            temp = curves[j];
                            if ((Point3D.Distance(tempToSplit.StartPoint, temp.StartPoint, 8) > 0.0001) &&
                                (Point3D.Distance(tempToSplit.EndPoint, temp.EndPoint, 8) > 0.0001) &&
                                (Point3D.Distance(tempToSplit.StartPoint, temp.EndPoint, 8) > 0.0001) &&
                                (Point3D.Distance(tempToSplit.EndPoint, temp.StartPoint, 8) > 0.0001))
                            {
                                j--;
                                break;
                            }
                        };
                        // Example: with pieces A, B, C where A and B share an end and C is
                        // separated by a bridge, the clones are [A, B] and [C]. Lamellas from the
                        // splitting are separated by bridges, so each one becomes its own clone.
                        leadcutclone = (PartLeadcut)leadcut.Clone();
                        leadcutclone.Id = -1;
                        leadcutclone.Path = new Path3D(leadcut.Path.IsOpened);
                        int toIndex = curveIndex;
                        while(toIndex <= j)
                        {
                            leadcutclone.Path.Curves.Add(curves[toIndex]);
                            toIndex++;
                        };
                        LeadcutToholeCreated.Add(leadcutclone);
                        // The next run starts right after j; since j is never below curveIndex,
                        // each piece lands in exactly one clone.
                        curveIndex = j;
                        curveIndex++;
                    };
                        return LeadcutToholeCreated;
                    }
                }
            }
            // Reached for a null leadcut, an empty path, or when no piece was collected because
            // the plane was not processed.
            return new List<PartLeadcut> { leadcut };
        }
    }
}
