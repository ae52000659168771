/*
 * Measures, for each segment of a part's outer outline, how far the probing lines lie from it, and
 * marks which bench rails a contour spans. GetDistanceBetweenPartAndProbing clones and tags the
 * outline and polygonizes it. It then uses the corner points from GetPartOriginAndTranslation to
 * sort segments into top, bottom, left and right groups, and compares each segment only with
 * probing curves whose ObjectData holds the same group name. The grouping depends on contour
 * order, because a segment touching no corner joins a side only when it touches that side's last
 * added segment. MarkCoveredRails turns a contour's width and a translation into a rail index
 * range through LocateRail and sets IsCovered on those rails.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Linq;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Services.Cad.Plate
{
    public static partial class BenchWithMagnetsHelper
    {
        /// <summary>
        /// Returns, for each segment of the part contour, the max (or min when getMax is false) distance to the probing lines of the same edge.
        /// </summary>
        public static Dictionary<int, double> GetDistanceBetweenPartAndProbing(Part part, Path3D probing, bool getMax = true)
        {
            var toolings = part.GetToolings();
            // Only the first contour of type Outline is used; any other contour of the part is
            // ignored.
            var contour = toolings?.Contours.Where(c => c.Type == PartContourType.Outline).FirstOrDefault(); // Part: chosen, the outer contour
            // The result is null when there is no outline, the outline contour has no curves, or
            // the probing path is null or empty.
            if (contour != null && contour.Contour?.Curves?.Count > 0 && probing != null && probing.Curves?.Count>0)
            {
                //For identification
                var clone = contour.Path3D.Clone() as ValvoNia.Cad.Geometry.Geometry3D.Path3D;

                // Each curve of the clone gets its own position as ObjectData, so a segment can
                // still be matched to a result key after polygonizing; the part's own contour is
                // left untouched.
                for (int i = 0; i < clone.Curves?.Count; i++)
                {
                    clone.Curves[i].ObjectData = i;
                }

                // Polygonizing with 1.0 replaces the clone's curves, so every index from here on
                // refers to the polygonized list, not to the tags written above.
                clone.Polygonize(1.0);

                // The five corner values returned here drive the whole edge classification; if any
                // of them is null, nothing is measured and the method returns null.
                var ds = GetPartOriginAndTranslation(clone);

                if (ds.pTarget != null && ds.pOrigin != null && ds.origin != null && ds.target != null && ds.offset != null)
                {
                    //Bottom, Right, Top, Left
                    Dictionary<string, List<int>> edges = new Dictionary<string, List<int>>();
                    for (int i = 0; i < clone.Curves?.Count; i++)
                    {
                        var c = clone.Curves[i];
                        // Only straight segments are classified; a curve of any other type stays
                        // in no group and gets no distance.
                        if (c is Segment3D)
                        {
                            Segment3D segment3D = new Segment3D(new Point3D(c.StartPoint.X, c.StartPoint.Y, 0), new Point3D(c.EndPoint.X, c.EndPoint.Y, 0));
                            // Points are compared with Z dropped and a tolerance of 0.01, so a
                            // segment counts as a corner-to-corner edge even if its height differs
                            // from the corners or its ends are slightly off.
                            if ((segment3D.StartPoint.Equals(ds.pTarget, 0.01) && segment3D.EndPoint.Equals(ds.pOrigin, 0.01)) || (segment3D.StartPoint.Equals(ds.pOrigin, 0.01) && segment3D.EndPoint.Equals(ds.pTarget, 0.01)))
                            {
                                // A segment that joins ds.pTarget and ds.pOrigin, in either direction,
                                // is the top edge. A segment joining origin and target is the
                                // bottom edge. Each of these keys is added once, so only one
                                // segment per key is expected.
                                edges.Add("top", new List<int>() { i });
                            }
                            else
                            if ((segment3D.StartPoint.Equals(ds.origin, 0.01) && segment3D.EndPoint.Equals(ds.target, 0.01)) || (segment3D.StartPoint.Equals(ds.target, 0.01) && segment3D.EndPoint.Equals(ds.origin, 0.01)))
                            {
                                // Dictionary.Add throws if a second segment also joins origin and
                                // target, and the same holds for top above.
                                edges.Add("bottom", new List<int>() { i });
                            }
                            else
                            if (segment3D.StartPoint.Equals(ds.pTarget, 0.01) || segment3D.EndPoint.Equals(ds.pTarget, 0.01))
                            {
                                if (!edges.ContainsKey("right"))
                                    edges.Add("right", new List<int>());
                                edges["right"].Add(i);
                            }
                            else
                            if (segment3D.StartPoint.Equals(ds.pOrigin, 0.01) || segment3D.EndPoint.Equals(ds.pOrigin, 0.01))
                            {
                                if (!edges.ContainsKey("left"))
                                    edges.Add("left", new List<int>());
                                edges["left"].Add(i);
                            }
                            else
                            if (segment3D.StartPoint.Equals(ds.origin, 0.01) || segment3D.EndPoint.Equals(ds.origin, 0.01))
                            {
                                if (!edges.ContainsKey("left"))
                                    edges.Add("left", new List<int>());
                                edges["left"].Add(i);
                            }
                            else
                            if (segment3D.StartPoint.Equals(ds.target, 0.01) || segment3D.EndPoint.Equals(ds.target, 0.01))
                            {
                                if (!edges.ContainsKey("right"))
                                    edges.Add("right", new List<int>());
                                edges["right"].Add(i);
                            }
                            else
                            if (edges.ContainsKey("right") && (c.StartPoint.Equals(clone.Curves[edges["right"].Last()].StartPoint, 0.01) || c.EndPoint.Equals(clone.Curves[edges["right"].Last()].StartPoint, 0.01) || c.StartPoint.Equals(clone.Curves[edges["right"].Last()].EndPoint, 0.01) || c.EndPoint.Equals(clone.Curves[edges["right"].Last()].EndPoint, 0.01)))
                            {
                                edges["right"].Add(i);
                            }
                            else
                            if (edges.ContainsKey("left") && (c.StartPoint.Equals(clone.Curves[edges["left"].Last()].StartPoint, 0.01) || c.EndPoint.Equals(clone.Curves[edges["left"].Last()].StartPoint, 0.01) || c.StartPoint.Equals(clone.Curves[edges["left"].Last()].EndPoint, 0.01) || c.EndPoint.Equals(clone.Curves[edges["left"].Last()].EndPoint, 0.01)))
                            {
                                edges["left"].Add(i);
                            }
                        }
                    }
                    // dictionary collects the minimum distance per key and dictionary2 the
                    // maximum.
                    Dictionary<int, double> dictionary = new Dictionary<int, double>();
                    Dictionary<int, double> dictionary2 = new Dictionary<int, double>();
                    foreach (var edge_key in edges.Keys)
                    {
                        foreach (var edge_k in edges[edge_key])
                        {
                            var s1 = clone.Curves[edge_k];
                            if (s1 is Segment3D)
                            {
                                Segment3D seg = new Segment3D(new Point3D(s1.StartPoint.X, s1.StartPoint.Y, 0), new Point3D(s1.EndPoint.X, s1.EndPoint.Y, 0));
                                if (s1.ObjectData != null)
                                {
                                    // The key comes from the segment's ObjectData text with any
                                    // "Segment_" prefix removed. Segments carrying the same
                                    // ObjectData value share one result entry and one running
                                    // minimum and maximum.
                                    var k = s1.ObjectData.ToString().Replace("Segment_", "");
                                    if (!string.IsNullOrEmpty(k))
                                    {
                                        int key_pos = -1;
                                        int.TryParse(k, out key_pos);
                                        if (key_pos > -1)
                                        {
                                            // The entries start at double.MinValue and
                                            // double.MaxValue, so a segment with no matching
                                            // probing curve still appears in the result with one
                                            // of these values.
                                            if (!dictionary2.ContainsKey(key_pos)) dictionary2.Add(key_pos, double.MinValue);
                                            if (!dictionary.ContainsKey(key_pos)) dictionary.Add(key_pos, double.MaxValue);
                                            foreach (var c in probing.Curves)
                                            {
                                                // A probing curve is only compared with segments of
                                                // the group named by its string ObjectData, such as
                                                // "left" or "top".
                                                if (c.ObjectData != null && c.ObjectData is string && (string)c.ObjectData == edge_key)
                                                {
                                                    var startProjection = c.StartPoint.ProjectTo(seg);
                                                    var endProjection = c.EndPoint.ProjectTo(seg);
                                                    // The curve is skipped only when neither end
                                                    // projects onto the segment within 0.01, so a
                                                    // probing line that overlaps the segment at just one
                                                    // end still counts.
                                                    if (!startProjection.IsOn(seg, 0.01) && !endProjection.IsOn(seg, 0.01))
                                                        continue;
                                                    // Both ends are measured to the flattened segment.
                                                    // For example, if the ends lie 2.0 and 3.5 away, the
                                                    // maximum becomes 3.5 and the minimum 2.0, unless
                                                    // another curve gives a more extreme value.
                                                    var startDistance = c.StartPoint.DistanceTo(seg);
                                                    var endDistance = c.EndPoint.DistanceTo(seg);
                                                    if (startDistance > dictionary2[key_pos])
                                                    {
                                                        dictionary2[key_pos] = startDistance;
                                                    }
                                                    if (endDistance > dictionary2[key_pos]) dictionary2[key_pos] = endDistance;
                                                    if (startDistance < dictionary[key_pos]) dictionary[key_pos] = startDistance;
                                                    if (endDistance < dictionary[key_pos]) dictionary[key_pos] = endDistance;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // getMax picks the dictionary that is returned; both are filled the same way.
                    if (getMax)
                        return dictionary2;
                    return dictionary;
                }
            }
            return null;
        }

        private static void MarkCoveredRails(PartContour contour, BenchWithMagnets tool, ValvoNia.Cad.Geometry.Geometry3D.Point3D translation = null)
        {
            if (contour != null)
            {
                // The contour's width comes from its plane bounding box; a missing box or zero
                // width marks no rail.
                var bx2d = contour.Path3D.BoundingBox.GetPlaneBoundingBox2D();
                if (bx2d != null && bx2d.Width > 0)
                {
                    // The test point lies one contour width to the right of translation, at the
                    // right end of the contour; translation is dereferenced here.
                    ValvoNia.Cad.Geometry.Geometry3D.Point3D test = new ValvoNia.Cad.Geometry.Geometry3D.Point3D(translation.X + bx2d.Width, 0, 0);
                    int getStart = LocateRail(tool, translation).Item2;
                    // The end index is one less than the rail found at the right end. For example,
                    // LocateRail results 2 and 5 give rails 2, 3 and 4; a result of -1 there makes
                    // getEnd -2.
                    int getEnd = LocateRail(tool, test).Item2 - 1;
                    // When the start is not found but the end is, marking starts at rail 0.
                    if (getStart == -1 && getEnd != -2)
                    {
                        getStart = 0;
                    }
                    if (getEnd == -2 && getStart != -1)
                    {
                        // When the end is not found but the start is, marking runs up to index
                        // NumberOfSection * 2 - 1.
                        getEnd = tool.configuration.NumberOfSection * 2 - 1;
                    }
                    // When neither end is found, only rail 0 is marked.
                    if (getStart == -1 && getEnd == -2)
                    {
                        getStart = 0;
                        getEnd = 0;
                    }
                    // The range includes getEnd. If getEnd is below getStart, no rail is marked.
                    for (int i = getStart; i < getEnd + 1; i++)
                    {
                        tool.Rails[i].IsCovered = true;
                    }
                }
            }
        }
    }
}
