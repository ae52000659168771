/*
 * Classifies a polyline path against an outline path and regroups the path's segments into output
 * paths. Both inputs are cloned, and their arcs are turned into segments. A bounding box wholly
 * inside or outside the outline's box, or two coinciding circles, ends the call early. Otherwise
 * each segment of the path is compared with every outline segment. That comparison sets shared
 * inside, outside and intersection flags, collects kept segments (some re-tagged through
 * ObjectData) in crossedArcList, and fills side lists of segments judged inside or outside. Kept
 * segments are then chained wherever one ends within 0.1 of the next one's start, and each chain
 * becomes a Path2D in pathList. The flags and bounding boxes choose the returned
 * PathIntersectionType, which is refined for each output path when there is more than one.
 */
namespace ValvoNia.Cad.Geometry.Geometry2D
{
    using ValvoNia.Base;
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Linq;

    public partial class Path2D : Path<ICurve2D>, ICurve2D, ICloneable
    {

        /// <summary>
        /// Returns the overall relation and fills pathList with the regrouped pieces and
        /// intersections with one type per piece, or a single type. The early returns hand back the
        /// caller's own path object, not a copy. The coinciding-circles return leaves pathList
        /// null. Throws ArgumentNullException for a null or curve-less path or outline, and
        /// ArgumentException when the path, after polygonizing, still holds a curve that is not a
        /// Segment2D.
        /// </summary>
        public static PathIntersectionType Refines(out List<Path2D> pathList, out List<PathIntersectionType> intersections, Path2D path, Path2D outline, double precision = 0.0001)
        {

            // Pieces kept for output, in path order, which are chained into output paths at the
            // end; the list is created again just before the main loop.
            List<ICurve2D>? crossedArcList = new List<ICurve2D>();

            // Set when a segment is judged outside, but several branches reset it to false for
            // each segment, so after the loop it reflects mostly the last segments handled rather
            // than the whole path.
            bool outsidePath = false;

            // Set when any segment is judged inside and never cleared, so once true it stays true
            // for the rest of the path.
            bool insidePath = false;

            // Set by any overlap or crossing with an outline segment; only the branch for segments
            // shorter than 0.001 clears it again, so it carries over from one path segment to the
            // next.
            bool intersectionPath = false;

            // When true, the comparison against outline segments is skipped for every segment, and
            // several classification branches at the end also test it.
            bool outsideParc = false;

            // Clones of segments judged inside or outside; at the end they override the per-path
            // type of any output path whose curves they contain.
            List<ICurve2D>? crossedArcListInside = new List<ICurve2D>();
            List<ICurve2D>? crossedArcListOutside = new List<ICurve2D>();

            Path2D? pathN = null;

            // An empty curve list is treated the same as a null path and reported as
            // ArgumentNullException.
            if (path == null || path.Curves == null || path.Curves.Count == 0)
            {
                throw new ArgumentNullException(nameof(path));
            }

            if (outline == null || outline.Curves == null || outline.Curves.Count == 0)
            {
                throw new ArgumentNullException(nameof(outline));
            }

            // The out parameters must be assigned before any return; pathList starts null and is
            // only filled on the paths below.
            pathList = null;
            
            intersections = new List<PathIntersectionType>();

            // Working on a clone keeps polygonizing and reorienting from changing the caller's
            // path.
            Path2D tmpPath = (Path2D)path.Clone();

            // Circles are kept as they are here so the circle checks further down can still
            // recognise them; other paths with arcs are turned into segments using the chordal
            // tolerance from Param.
            if (!tmpPath.IsCircle(precision))
            {
                if (tmpPath.ContainArcs())
                {
                    tmpPath.Polygonize(ValvoNia.Base.Param.UnpolygonizeArcChordal);

                    tmpPath.IsTrigo();
                }
            }

            // The outline is cloned for the same reason and, when it holds arcs, is simplified
            // with GetWithoutMultiArcs and polygonized with a fixed chord of 0.001.
            Path2D outlinePath = (Path2D)outline.Clone();

            if (!outlinePath.IsCircle(precision))
            {
                if (outlinePath.ContainArcs())
                {
                    outlinePath.GetWithoutMultiArcs(precision);

                    outlinePath.Polygonize(0.001);

                    // Orient(true) is applied only when IsTrigo reports false, so the polygonized
                    // outline ends up with the orientation IsTrigo accepts.
                    if (!outlinePath.IsTrigo())
                    {
                        outlinePath.Orient(true);
                    }
                }
            }

            // Both boxes are taken after polygonizing and are reused by every containment test
            // below, including the final classification.
            BoundingBox2D tempBBox = tmpPath.BoundingBox;
            BoundingBox2D outlineBBox = outlinePath.BoundingBox;

            // A path box wholly outside the outline box needs no splitting: the original path is
            // returned alone and tagged Outside.
            if (tempBBox.IsCompletelyOutside(outlineBBox, precision))
            {

                pathList = new List<Path2D>() { path };

                intersections.Add(PathIntersectionType.Outside);

                return PathIntersectionType.Outside;
            }

            // Likewise, a path box wholly inside the outline box returns the original path tagged
            // Inside.
            if (tempBBox.IsCompletelyInside(outlineBBox, precision))
            {

                pathList = new List<Path2D>() { path };

                intersections.Add(PathIntersectionType.Inside);

                return PathIntersectionType.Inside;
            }

            // Circle handling: when both are circles, ToCircle merges a multi-curve circle into
            // one Circle2D so Curves[0] can be read as a circle. Coinciding circles return
            // Coincide with pathList still null. Otherwise both are polygonized so the segment
            // loop below can treat them.
            if (tmpPath.IsCircle(precision))
            {

                if (outlinePath.IsCircle(precision))
                {

                    if (tmpPath.Curves.Count > 1)
                    {
                        tmpPath.ToCircle(precision);
                    }

                    if (outlinePath.Curves.Count > 1)
                    {
                        outlinePath.ToCircle(precision);
                    }

                    Circle2D circle1 = tmpPath.Curves[0] as Circle2D;

                    Circle2D circle2 = outlinePath.Curves[0] as Circle2D;


                    if (circle1.Coincide(circle2, precision))
                    {
                        intersections.Add(PathIntersectionType.Coincide);
                        return PathIntersectionType.Coincide;
                    }

                    tmpPath.Polygonize(ValvoNia.Base.Param.UnpolygonizeArcChordal);

                    outlinePath.Polygonize(ValvoNia.Base.Param.UnpolygonizeArcChordal);
                }

                else
                {
                    // Only the path is a circle here, so only it is polygonized; the outline keeps
                    // its own form until the next check.
                    tmpPath.Polygonize(ValvoNia.Base.Param.UnpolygonizeArcChordal);

                    tmpPath.IsTrigo();
                }

            }

            // Polygonizes and reorients an outline that is still a circle, so every outline curve
            // reaching the loop is a segment.
            if (outlinePath.IsCircle(precision))
            {
                outlinePath.Polygonize(ValvoNia.Base.Param.UnpolygonizeArcChordal);

                if (!outlinePath.IsTrigo())
                {
                    outlinePath.Orient(true);
                }
            }

            // Output list for the chaining stage; it is set back to null later when no piece is
            // collected.
            pathList = new List<Path2D>();

            Segment2D? segment = null;

            crossedArcList = new List<ICurve2D>();

            // Main pass over the path's segments. Each one is compared with the outline, and zero
            // or more copies or cut pieces of it are appended to crossedArcList in path order.
            for (int index = 0; index < tmpPath.Curves.Count; index++)
            {
                segment = tmpPath.Curves[index] as Segment2D;

                // Polygonizing should leave only segments; any other curve type aborts the call.
                if (segment == null)
                {
                    throw new ArgumentException(nameof(path));
                }

                BoundingBox2D bbox = segment.BoundingBox;

                // Segments shorter than 0.001 skip the outline comparison and go to the else
                // branch at the end of this loop, which keeps them whole.
                if (segment.Length >= 0.001)
                {


                    // Box tests give a first inside or outside verdict from the segment's extent
                    // alone, before any exact intersection is looked for.
                    if (bbox.IsCompletelyInside(outlineBBox, precision))
                    {
                        insidePath = true;
                        crossedArcListInside.Add((ICurve2D)segment.Clone());
                    }

                    if (bbox.IsCompletelyOutside(outlineBBox, precision))
                    {
                        outsidePath = true;
                        crossedArcListOutside.Add((ICurve2D)segment.Clone());
                    }

                    // Per-segment state. isCoincidence marks that some outline segment overlapped
                    // or crossed this one, and tagConnectToPrev marks an overlap where both
                    // segments carry the "OV" tag.
                    bool isCoincidence = false;
                    bool tagConnectToPrev = false;

                    bool hasConnectionType3 = false;

                    // Both dictionaries are keyed by outline segment index; an index gets an entry
                    // only when something was found for it or when that outline curve is not a
                    // segment.
                    Dictionary<int, CurveIntersectionType> dictionaryCurveInterction = new Dictionary<int, CurveIntersectionType>();

                    Dictionary<int, List<Point2D>> dictionaryPointInterction = new Dictionary<int, List<Point2D>>();

                    if (!outsideParc)
                    {
                        // Compares this path segment with each outline segment in order; a break
                        // stops the scan early and leaves the remaining outline segments
                        // unchecked.
                        for (int segemnt2Index = 0; segemnt2Index < outlinePath.Curves.Count; segemnt2Index++)
                        {
                            Segment2D? segment2 = outlinePath.Curves[segemnt2Index] as Segment2D;

                            // A non-segment outline curve is recorded as NoIntersection with a
                            // null point list, so the later point gathering passes over it.
                            if (segment2 == null)
                            {
                                dictionaryCurveInterction.Add(segemnt2Index, CurveIntersectionType.NoIntersection);
                                dictionaryPointInterction.Add(segemnt2Index, null);
                                continue;
                            }

                            // Overlap case. Segment2D.Coincidence yields the overlap's two end
                            // points, and the detailed handling applies only when the directions
                            // are colinear within 0.5; otherwise the continue at the end of this
                            // branch moves on to the next outline segment.
                            if (segment.Coincide(segment2, precision))
                            {
                                Point2D point = null;

                                Point2D point2 = null;

                                if (Segment2D.Coincidence(segment, segment2, out point, out point2, precision))
                                {
                                    if (Vector2D.AreColinear(segment.Direction, segment2.Direction, 0.5))
                                    {
                                        // Both end points of this segment lie on the outline
                                        // segment, within a looser tolerance of precision plus
                                        // one, so the whole segment lies along the outline and the
                                        // overlap is recorded as Coincide.
                                        if (segment.StartPoint.IsOn(segment2, precision + 1))
                                        {
                                            if (segment.EndPoint.IsOn(segment2, precision + 1))
                                            {
                                                intersectionPath = true;

                                                isCoincidence = true;

                                                dictionaryCurveInterction[segemnt2Index] = CurveIntersectionType.Coincide;

                                                dictionaryPointInterction[segemnt2Index] = new List<Point2D>();

                                                dictionaryPointInterction[segemnt2Index].Add(point);

                                                // Overlap end points within precision of an outline
                                                // vertex are replaced by that vertex, so pieces
                                                // later meet the outline's exact points. The
                                                // argument 8 in Distance is passed the same way in
                                                // every call in this file.
                                                if (Point2D.Distance(point, segment2.StartPoint, 8) < precision)
                                                {
                                                    dictionaryPointInterction[segemnt2Index][0] = segment2.StartPoint;
                                                }

                                                if (Point2D.Distance(point, segment2.EndPoint, 8) < precision)
                                                {
                                                    dictionaryPointInterction[segemnt2Index][0] = segment2.EndPoint;
                                                }

                                                dictionaryPointInterction[segemnt2Index].Add(point2);

                                                if (Point2D.Distance(point2, segment2.StartPoint, 8) < precision)
                                                {
                                                    dictionaryPointInterction[segemnt2Index][1] = segment2.StartPoint;
                                                }

                                                if (Point2D.Distance(point2, segment2.EndPoint, 8) < precision)
                                                {
                                                    dictionaryPointInterction[segemnt2Index][1] = segment2.EndPoint;
                                                }

                                                // When the two segments are equal within precision,
                                                // a shared "OV" tag sets tagConnectToPrev and stops
                                                // the outline scan for this segment.
                                                if (segment.Equals(segment2, precision))
                                                {
                                                    if (segment.ObjectData != null)
                                                    {
                                                        if (segment.ObjectData.ToString() == "OV")
                                                        {
                                                            if (segment2.ObjectData != null)
                                                            {
                                                                if (segment2.ObjectData.ToString() == "OV")
                                                                {

                                                                    tagConnectToPrev = true;

                                                                    if (tagConnectToPrev)
                                                                    {
                                                                        break;
                                                                    }

                                                                }
                                                            }
                                                        }

                                                    }
                                                    if (segment.ObjectData != null)
                                                    {
                                                        if (segment.ObjectData.ToString() == "OV")
                                                        {
                                                            if (segment2.ObjectData != null)
                                                            {
                                                                if (segment2.ObjectData.ToString() == "OV")
                                                                {
                                                                    tagConnectToPrev = true;

                                                                    if (tagConnectToPrev)
                                                                    {
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // An equal segment whose box is neither inside nor
                                                    // outside the outline box also stops the scan.
                                                    if (bbox.IsInside(outlineBBox, precision) == false)
                                                    {
                                                        if (bbox.IsOutside(outlineBBox,precision) == false)
                                                        {
                                                            hasConnectionType3 = true;

                                                            if (hasConnectionType3)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                // Matching start and end points in the same order,
                                                // within twice precision, mark the segment inside.
                                                // The continue keeps the Coincide entry already
                                                // recorded and skips the remaining tests for this
                                                // outline segment.
                                                if (Point2D.Distance(segment.StartPoint, segment2.StartPoint, 8) < 2*precision && Point2D.Distance(segment.EndPoint, segment2.EndPoint, 8) < 2 * precision)
                                                {
                                                    insidePath = true;

                                                    continue;
                                                }
                                            }
                                        }

                                        // Reached when the segment did not lie fully on the
                                        // outline segment at the looser tolerance; an endpoint
                                        // match in the same order still counts as inside, but
                                        // nothing is recorded for this outline segment.
                                        if (Point2D.Distance(segment.StartPoint, segment2.StartPoint, 8) < 2 * precision && Point2D.Distance(segment.EndPoint, segment2.EndPoint, 8) < 2 * precision)
                                        {
                                            
                                            insidePath = true;

                                            continue;
                                        }

                                        // Otherwise the overlap is partial. It is recorded as
                                        // Intersection with both flags set, and its point list is
                                        // built from this segment's end points and the overlap's
                                        // inner point.
                                        outsidePath = true;

                                        intersectionPath = true;

                                        isCoincidence = true;

                                        dictionaryCurveInterction[segemnt2Index] = CurveIntersectionType.Intersection;

                                        dictionaryPointInterction[segemnt2Index] = new List<Point2D>();

                                        // tempP is the overlap end point that is not one of this
                                        // segment's end points. If point sits on either end,
                                        // point2 is used, and if point2 sits on either end, point
                                        // is used.
                                        Point2D? tempP = point;

                                        if (point.Equals(segment.StartPoint, precision) || point.Equals(segment.EndPoint, precision))
                                        {
                                            if (point.Equals(segment.EndPoint, precision) || point.Equals(segment.StartPoint, precision))
                                            {
                                                tempP = point2;
                                            }
                                        }

                                        if (point2.Equals(segment.StartPoint, precision) || point2.Equals(segment.EndPoint, precision))
                                        {
                                            if (point2.Equals(segment.EndPoint, precision) || point2.Equals(segment.StartPoint, precision))
                                            {
                                                tempP = point;
                                            }
                                        }

                                        if (segment.StartPoint.IsOn(segment2, precision))
                                        {
                                            if (segment.EndPoint.IsOn(segment2, precision))
                                            {
                                                // The points are listed in the order of the outline
                                                // segment: start, inner point, end when the
                                                // directions coincide within 0.5, otherwise end,
                                                // inner point, start.
                                                if (Vector2D.AreCoincident(segment.Direction, segment2.Direction, 0.5))
                                                {
                                                    dictionaryPointInterction[segemnt2Index].Add(segment.StartPoint);
                                                    dictionaryPointInterction[segemnt2Index].Add(tempP);
                                                    dictionaryPointInterction[segemnt2Index].Add(segment.EndPoint);
                                                }
                                                else
                                                {
                                                    dictionaryPointInterction[segemnt2Index].Add(segment.EndPoint);
                                                    dictionaryPointInterction[segemnt2Index].Add(tempP);
                                                    dictionaryPointInterction[segemnt2Index].Add(segment.StartPoint);
                                                }
                                            }
                                        }

                                        if (segment.EndPoint.IsOn(segment2, precision))
                                        {
                                            if (segment.StartPoint.IsOn(segment2, precision))
                                            {
                                                if (Vector2D.AreCoincident(segment.Direction, segment2.Direction, 0.5))
                                                {
                                                    dictionaryPointInterction[segemnt2Index].Add(segment.StartPoint);
                                                    dictionaryPointInterction[segemnt2Index].Add(tempP);
                                                    dictionaryPointInterction[segemnt2Index].Add(segment.EndPoint);
                                                }
                                                else
                                                {
                                                    dictionaryPointInterction[segemnt2Index].Add(segment.EndPoint);
                                                    dictionaryPointInterction[segemnt2Index].Add(tempP);
                                                    dictionaryPointInterction[segemnt2Index].Add(segment.StartPoint);
                                                }
                                            }
                                        }

                                        if (segment.StartPoint.IsOn(segment2, precision) && segment.EndPoint.IsOn(segment2, precision))
                                        {
                                            dictionaryPointInterction[segemnt2Index].Add(point);

                                            dictionaryPointInterction[segemnt2Index].Add(point2);


                                        }

                                        // Each of these continues skips the crossing test below
                                        // for this outline segment, since the overlap has already
                                        // been handled.
                                        continue;
                                    }

                                    continue;
                                }

                            }

                            // Crossing case: only a single crossing point counts. The point is
                            // accepted when it lies on this segment within a tolerance of 1, which
                            // is wider than precision.
                            if (segment.Intersect(segment2, precision))
                            {
                                Point2D? crossPoint = null;
                                if (Segment2D.Intersection(segment, segment2, out crossPoint, precision) == SegmentIntersectionType.UniquePoint)
                                {
                                    if (crossPoint.IsOn(segment, 1))
                                    {
                                        intersectionPath = true;

                                        isCoincidence = true;

                                        dictionaryCurveInterction[segemnt2Index] = CurveIntersectionType.Intersection;

                                        dictionaryPointInterction[segemnt2Index] = new List<Point2D>();

                                        dictionaryPointInterction[segemnt2Index].Add(crossPoint);

                                        // A crossing within precision of an outline vertex is
                                        // snapped to that vertex and then replaced by this
                                        // segment's start point unless the two already lie within
                                        // precision of each other; the same is done for the
                                        // outline segment's end vertex.
                                        if (Point2D.Distance(crossPoint, segment2.StartPoint, 8) < precision)
                                        {
                                            dictionaryPointInterction[segemnt2Index][0] = segment2.StartPoint;

                                            if (Point2D.Distance(segment2.StartPoint, segment.StartPoint, 8) > precision)
                                            {
                                                dictionaryPointInterction[segemnt2Index][0] = segment.StartPoint;
                                            }
                                        }
                                        if (Point2D.Distance(crossPoint, segment2.EndPoint, 8) < precision)
                                        {
                                            dictionaryPointInterction[segemnt2Index][0] = segment2.EndPoint;

                                            if (Point2D.Distance(segment2.EndPoint, segment.StartPoint, 8) > precision)
                                            {
                                                dictionaryPointInterction[segemnt2Index][0] = segment.StartPoint;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A crossing point not on this segment marks the segment
                                        // outside and stores a clone in the outside list.
                                        outsidePath = true;

                                        crossedArcListOutside.Add((ICurve2D)segment.Clone());
                                    }
                                }
                            }

                            // For a coinciding pair this is reached only when
                            // Segment2D.Coincidence found no overlap points above, since a
                            // successful call ends with continue. Matching end points then mean
                            // inside and stop the scan; otherwise the pair is recorded as Coincide
                            // with the segment's end and start points.
                            if (segment.Coincide(segment2, precision))
                            {
                                if (Vector2D.AreColinear(segment.Direction, segment2.Direction, 0.5))
                                {
                                    if (Point2D.Distance(segment.StartPoint, segment2.StartPoint, 8) < 2*precision && Point2D.Distance(segment.EndPoint, segment2.EndPoint, 8) < 2 * precision)
                                    {
                                        insidePath = true;

                                        break;
                                    }
                                    
                                    outsidePath = true;

                                    intersectionPath = true;

                                    isCoincidence = true;

                                    dictionaryCurveInterction[segemnt2Index] = CurveIntersectionType.Coincide;

                                    dictionaryPointInterction[segemnt2Index] = new List<Point2D>();

                                    dictionaryPointInterction[segemnt2Index].Add(segment.EndPoint);

                                    dictionaryPointInterction[segemnt2Index].Add(segment.StartPoint);


                                    // An "OV" tag on this segment alone is enough here to set
                                    // tagConnectToPrev.
                                    if (segment.ObjectData != null)
                                    {
                                        if (segment.ObjectData.ToString() == "OV")
                                        {
                                            tagConnectToPrev = true;
                                        }
                                    }
                                }
                            }

                        }
                    }

                    // A segment that touched the outline is kept whole, but only in two cases:
                    // when its ObjectData, stripped of "OV", parses to a non-negative integer, or
                    // when it is exactly "OV" and tagConnectToPrev is set. A segment with null or
                    // other ObjectData is not added to crossedArcList.
                    if (isCoincidence)
                    {
                        if (segment.ObjectData != null)
                        {
                            // Replace removes every occurrence of "OV", not just the one at the
                            // start or end; for example "OV12" and "12OV" both become "12".
                            string? odString = segment.ObjectData.ToString();
                            if (odString.StartsWith("OV"))
                            {
                                odString = odString.Replace("OV", "");
                            }
                            if (odString.EndsWith("OV"))
                            {
                                odString = odString.Replace("OV", "");
                            }

                            int objectID = -1;
                            // Text that does not parse, including the empty string left from a
                            // plain "OV", falls through to the else branch below.
                            if (int.TryParse(odString, out objectID))
                            {
                                if (objectID > -1)
                                {
                                    
                                    // The copy spans the same end points and gets "OV" put before
                                    // the original, unstripped ObjectData; for example ObjectData
                                    // "12" becomes "OV12".
                                    Segment2D cutSegment = new Segment2D(segment.StartPoint, segment.EndPoint) { ObjectData = "OV" + segment.ObjectData};

                                    // Every cut piece goes through the same alignment step. It is
                                    // kept as built when its vector matches the source segment's
                                    // within 0.0001; otherwise it is reversed if opposite. It is
                                    // added in both cases, so pieces follow the path's direction.
                                    if (Vector2D.AreCoincident(new Vector2D(segment), new Vector2D(cutSegment), 0.0001))
                                    {
                                        crossedArcList.Add(cutSegment);
                                    }
                                    else
                                    {
                                        if (Vector2D.AreOpposite(cutSegment.Direction, segment.Direction))
                                        {
                                            cutSegment.Reverse();
                                        }
                                        crossedArcList.Add(cutSegment);
                                    }
                                                             
                                }

                            }
                            else
                            {
                                // A plain "OV" segment is kept only when an overlap with an "OV"
                                // outline segment set tagConnectToPrev; this copy carries no
                                // ObjectData.
                                if (segment.ObjectData.ToString() == "OV" && tagConnectToPrev)
                                {
                                    
                                    Segment2D cutSegment = new Segment2D(segment.StartPoint, segment.EndPoint);
                                    if (Vector2D.AreCoincident(new Vector2D(segment), new Vector2D(cutSegment), 0.0001))
                                    {
                                        crossedArcList.Add(cutSegment);
                                        
                                    }
                                    else
                                    {
                                        if (Vector2D.AreOpposite(cutSegment.Direction, segment.Direction))
                                        {
                                            cutSegment.Reverse();
                                        }

                                        crossedArcList.Add(cutSegment);
                                    }
                                }
                            }

                        }


                    }
                    else
                    {
                        // Reached when no outline segment touched this segment. intersectionPath
                        // can still be true from an earlier segment, since only the short-segment
                        // branch clears it, and in that case the recorded points are gathered to
                        // cut the segment.
                        if (intersectionPath)
                        {
                            // outsidePath is cleared and set again from the looser box tests,
                            // while the inside verdict can only be added here.
                            outsidePath = false;

                            if (bbox.IsInside(outlineBBox, precision))
                            {
                                insidePath = true;
                            }

                            if (bbox.IsOutside(outlineBBox,precision))
                            {
                                outsidePath = true;
                            }

                            // listOfpoint gathers break points from the Intersection entries in
                            // key order. delCrossedArcList collects indices into listOfpoint that
                            // are removed after the gathering.
                            List<Point2D> listOfpoint = new List<Point2D>();
                            List<int> delCrossedArcList = new List<int>();

                            foreach (int tempInt in dictionaryCurveInterction.Keys)
                            {
                                
                                if (dictionaryCurveInterction[tempInt] == CurveIntersectionType.Intersection)
                                {
                                    if (dictionaryPointInterction[tempInt] != null)
                                    {
                                        // A single-point entry is appended unless it lies within
                                        // precision of a gathered point; in that case the earlier
                                        // point's index is marked for removal and the new one is
                                        // dropped.
                                        if (dictionaryPointInterction[tempInt].Count == 1 )
                                        {
                                            if (listOfpoint.Count == 0)
                                            {
                                                listOfpoint.Add(dictionaryPointInterction[tempInt][0]);
                                            }
                                            else if (listOfpoint.Count >= 1)
                                            {
                                                bool addPoint = true;

                                                for (int i = 0; i < listOfpoint.Count; i++)
                                                {
                                                    if (Point2D.Distance(listOfpoint[i], dictionaryPointInterction[tempInt][0], 8) < precision)
                                                    {
                                                        delCrossedArcList.Add(i);
                                                        addPoint = false;
                                                    }
                                                }

                                                if (addPoint)
                                                {
                                                    listOfpoint.Add(dictionaryPointInterction[tempInt][0]);
                                                }
                                            }
                                            continue;

                                        }

                                        // An entry with two or more points either extends the
                                        // gathered list, when its first point repeats the last
                                        // gathered point, or replaces the gathered list, marking
                                        // each new index whose point repeats an earlier one.
                                        if (dictionaryPointInterction[tempInt].Count >= 2)
                                        {
                                            List<Point2D> tempPointlist = new List<Point2D>();

                                            if (listOfpoint.Count > 0)
                                            {
                                                foreach (Point2D tempPoint in listOfpoint)
                                                {
                                                    tempPointlist.Add(tempPoint);
                                                }
                                            }

                                            if (tempPointlist!=null && tempPointlist.Count >= 2 && dictionaryPointInterction[tempInt].Count == 2 && Point2D.Distance(tempPointlist[tempPointlist.Count - 1], dictionaryPointInterction[tempInt][0], 8) < precision)
                                            {
                                                // Every earlier index except the last is marked, and
                                                // only the entry's second point is appended.
                                                for (int i = 0; i < tempPointlist.Count - 1; i++)
                                                {
                                                    delCrossedArcList.Add(i);
                                                }
                                                delCrossedArcList.Add(delCrossedArcList.Count + 1);
                                                listOfpoint.Add(dictionaryPointInterction[tempInt][1]);
                                            }
                                            else
                                            {
                                                listOfpoint.Clear();
                                                for (int i = 0; i < dictionaryPointInterction[tempInt].Count; i++)
                                                {
                                                    listOfpoint.Add(dictionaryPointInterction[tempInt][i]);
                                                    if (tempPointlist != null && tempPointlist.Count > 0)
                                                    {
                                                        foreach (Point2D tempPoint in tempPointlist)
                                                        {
                                                            if (Point2D.Distance(listOfpoint[i], tempPoint, 8) < precision)
                                                            {
                                                                delCrossedArcList.Add(i);
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                    }

                                }
                            }
                            // Marked indices are removed from the highest down, so removals do not
                            // shift indices still to be checked.
                            if (listOfpoint.Count > 0)
                            {
                                if (delCrossedArcList.Count > 0)
                                {
                                    for (int index2 = listOfpoint.Count - 1; index2 >= 0; index2--)
                                    {
                                        if ((delCrossedArcList.Contains(index2)))
                                        {
                                            listOfpoint.RemoveAt(index2);
                                        }
                                    }
                                }

                                // With more than two points, any point within precision of an
                                // earlier one is removed, keeping the first occurrence.
                                if (listOfpoint.Count > 2)
                                {
                                    for (int i = listOfpoint.Count - 1; i >= 0; i--)
                                    {
                                        for (int j = 0; j < i; j++)
                                        {
                                            if (Point2D.Distance(listOfpoint[i], listOfpoint[j], 8) < precision)
                                            {
                                                listOfpoint.RemoveAt(i);

                                                break;
                                            }
                                        }
                                    }
                                }

                                // Two break points: pieces are cut between the segment's ends and
                                // the two points, depending on where the points lie along the
                                // segment and on which ends fall outside the outline box.
                                if (listOfpoint.Count == 2)
                                {
                                    if (listOfpoint[0] != listOfpoint[1])
                                    {
                                        // When neither point lies on the segment within 0.01 and
                                        // neither segment end lies on the span between them, only
                                        // that span is kept, and only if at least one segment
                                        // end's box is outside the outline box.
                                        if (!listOfpoint[0].IsOn(segment,0.01)&&!listOfpoint[1].IsOn(segment,0.01)&&!segment.StartPoint.IsOn(new Segment2D(listOfpoint[0],listOfpoint[1]),precision)&&!segment.EndPoint.IsOn(new Segment2D(listOfpoint[0], listOfpoint[1]),precision))
                                        {
                                            if (!(!new BoundingBox2D(segment.StartPoint, segment.StartPoint).IsOutside(outlineBBox,precision)&&!(new BoundingBox2D(segment.EndPoint,segment.EndPoint).IsOutside(outlineBBox,precision))))
                                            {
                                                Segment2D cutSegment = new Segment2D(listOfpoint[0], listOfpoint[1]) { ObjectData = segment.ObjectData};

                                                if (Vector2D.AreCoincident(new Vector2D(segment), new Vector2D(cutSegment), 0.0001))
                                                {
                                                    crossedArcList.Add(cutSegment);
                                                }
                                                else
                                                {
                                                    if (Vector2D.AreOpposite(cutSegment.Direction, segment.Direction))
                                                    {
                                                        cutSegment.Reverse();
                                                    }

                                                    crossedArcList.Add(cutSegment);
                                                }
                                                continue;
                                            }

                                            // Points in segment order, with the first nearer the
                                            // start and the second nearer the end: the
                                            // start-to-first and second-to-end pieces are kept,
                                            // each dropped when shorter than precision.
                                            if (Point2D.Distance(segment.StartPoint, listOfpoint[0], 8) < Point2D.Distance(segment.StartPoint, listOfpoint[1], 8) &&
                                            Point2D.Distance(segment.EndPoint, listOfpoint[1], 8) < Point2D.Distance(segment.EndPoint, listOfpoint[0], 8))
                                            {
                                                if (Point2D.Distance(segment.StartPoint, listOfpoint[0], 8) > precision)
                                                {
                                                    Segment2D cutSegment1 = new Segment2D(segment.StartPoint, listOfpoint[0]);

                                                    // If the segment's start lies outside the outline
                                                    // box, the span between the two points is kept
                                                    // instead of the start piece; the end piece below
                                                    // does the same.
                                                    if (new BoundingBox2D(segment.StartPoint, segment.StartPoint).IsOutside(outlineBBox,0.0001))
                                                    {
                                                        cutSegment1 = new Segment2D(listOfpoint[0], listOfpoint[1]);
                                                    }

                                                    cutSegment1.ObjectData = segment.ObjectData;


                                                    if (Vector2D.AreCoincident(new Vector2D(segment), new Vector2D(cutSegment1), 0.0001))
                                                    {
                                                        crossedArcList.Add(cutSegment1);
                                                    }
                                                    else
                                                    {
                                                        if (Vector2D.AreOpposite(cutSegment1.Direction, segment.Direction))
                                                        {
                                                            cutSegment1.Reverse();
                                                        }

                                                        crossedArcList.Add(cutSegment1);
                                                    }
                                                }

                                                if (Point2D.Distance(segment.EndPoint, listOfpoint[1], 8) > precision)
                                                {
                                                    Segment2D cutSegment2 = new Segment2D(listOfpoint[1], segment.EndPoint);

                                                    if (new BoundingBox2D(segment.EndPoint,segment.EndPoint).IsOutside(outlineBBox,0.0001))
                                                    {
                                                        cutSegment2 = new Segment2D(listOfpoint[0], listOfpoint[1]);
                                                    }
                                                    cutSegment2.ObjectData = segment.ObjectData;

                                                    


                                                    if (Vector2D.AreCoincident(new Vector2D(segment), new Vector2D(cutSegment2), 0.0001))
                                                    {
                                                        crossedArcList.Add(cutSegment2);
                                                    }
                                                    else
                                                    {
                                                        if (Vector2D.AreOpposite(cutSegment2.Direction, segment.Direction))
                                                        {
                                                            cutSegment2.Reverse();
                                                        }

                                                        crossedArcList.Add(cutSegment2);
                                                    }
                                                }
                                                
                                                continue;
                                            }

                                            // Points in reverse order: start-to-second and
                                            // first-to-end pieces are kept when longer than
                                            // precision. When the end piece is not made, the span
                                            // between the points is added as well.
                                            if (Point2D.Distance(segment.StartPoint, listOfpoint[1], 8) > precision)
                                            {
                                                Segment2D cutSegment1 = new Segment2D(segment.StartPoint, listOfpoint[1]);

                                                cutSegment1.ObjectData = segment.ObjectData;

                                                if (Vector2D.AreCoincident(new Vector2D(segment), new Vector2D(cutSegment1), 0.0001))
                                                {
                                                    crossedArcList.Add(cutSegment1);
                                                }
                                                else
                                                {
                                                    if (Vector2D.AreOpposite(cutSegment1.Direction, segment.Direction))
                                                    {
                                                        cutSegment1.Reverse();
                                                    }
                                                    crossedArcList.Add(cutSegment1);
                                                }
                                                

                                            }

                                            if (Point2D.Distance(segment.EndPoint, listOfpoint[0], 8) > precision)
                                            {
                                                Segment2D cutSegment2 = new Segment2D(listOfpoint[0], segment.EndPoint);
                                                cutSegment2.ObjectData = segment.ObjectData;

                                                


                                                if (Vector2D.AreCoincident(new Vector2D(segment), new Vector2D(cutSegment2), 0.0001))
                                                {
                                                    crossedArcList.Add(cutSegment2);
                                                }
                                                else
                                                {
                                                    if (Vector2D.AreOpposite(cutSegment2.Direction, segment.Direction))
                                                    {
                                                        cutSegment2.Reverse();
                                                    }

                                                    crossedArcList.Add(cutSegment2);
                                                }
                                                
                                                continue;
                                            }

                                            Segment2D overlapSegment = new Segment2D(listOfpoint[0], listOfpoint[1]);
                                            overlapSegment.ObjectData = segment.ObjectData;


                                            if (Vector2D.AreCoincident(new Vector2D(segment), new Vector2D(overlapSegment), 0.0001))
                                            {
                                                crossedArcList.Add(overlapSegment);
                                            }
                                            else
                                            {
                                                if (Vector2D.AreOpposite(overlapSegment.Direction, segment.Direction))
                                                {
                                                    overlapSegment.Reverse();
                                                }

                                                crossedArcList.Add(overlapSegment);
                                            }
                                        }
                                    }

                                }
                                else if(listOfpoint.Count == 3)
                                {
                                    if (listOfpoint[0] != listOfpoint[1])
                                    {
                                        if (listOfpoint[1] != listOfpoint[2])
                                        {
                                            Vector2D vector2D = new Vector2D(listOfpoint[1]-listOfpoint[0]);
                                            Vector2D vector2D2 = new Vector2D(listOfpoint[2] - listOfpoint[1]);

                                            if (Vector2D.AreColinear(vector2D,vector2D2,0.5))
                                            {
                                                continue;
                                            }

                                            // The first span is kept only when its outer point is
                                            // neither inside nor outside the outline box.
                                            if (listOfpoint[0].IsInside(outlineBBox) == false)
                                            {
                                                if (listOfpoint[0].IsOutside(outlineBBox) == false)
                                                {
                                                    Segment2D cutSegment1 = new Segment2D(listOfpoint[0], listOfpoint[1]);
                                                    cutSegment1.ObjectData = segment.ObjectData;
                                                    crossedArcList.Add(cutSegment1);
                                                }
                                            }

                                            // The last span is dropped when its outer point is
                                            // neither inside nor outside the outline box. Unlike
                                            // the two-point cases, these spans skip the direction
                                            // alignment step.
                                            if (listOfpoint[2].IsInside(outlineBBox) == false)
                                            {
                                                if (listOfpoint[2].IsOutside(outlineBBox) == false)
                                                {
                                                    continue;
                                                }
                                            }

                                            Segment2D cutSegment2 = new Segment2D(listOfpoint[1], listOfpoint[2]);
                                            cutSegment2.ObjectData = segment.ObjectData;
                                            crossedArcList.Add(cutSegment2);
       
                                        }
                                    }

                                }
                                else if(listOfpoint.Count == 4)
                                {
                                    if (listOfpoint[0] != listOfpoint[1])
                                    {
                                        if (listOfpoint[1] != listOfpoint[2])
                                        {
                                            if (listOfpoint[2] != listOfpoint[3])
                                            {
                                                Vector2D vector2D = new Vector2D(listOfpoint[1] - listOfpoint[0]);
                                                Vector2D vector2D2 = new Vector2D(listOfpoint[2] - listOfpoint[1]);

                                                Vector2D vector2D3 = new Vector2D(listOfpoint[3] - listOfpoint[2]);

                                                if (Vector2D.AreColinear(vector2D, vector2D2, 0.5))
                                                {
                                                    continue;
                                                }

                                                if (Vector2D.AreColinear(vector2D2, vector2D3, 0.5))
                                                {
                                                    continue;
                                                }

                                                Segment2D? segment2D = null;

                                                if (listOfpoint[0].IsInside(outlineBBox)==false)
                                                {
                                                    if (listOfpoint[0].IsOutside(outlineBBox) == false)
                                                    {
                                                        segment2D = new Segment2D(listOfpoint[0], listOfpoint[1]);
                                                        segment2D.ObjectData = segment.ObjectData;
                                                        crossedArcList.Add(segment2D);
                                                    }
                                                }
                                                if (listOfpoint[3].IsInside(outlineBBox) == false)
                                                {
                                                    if (listOfpoint[3].IsOutside(outlineBBox) == false)
                                                    {
                                                        segment2D = new Segment2D(listOfpoint[2], listOfpoint[3]);
                                                        segment2D.ObjectData = segment.ObjectData;
                                                        crossedArcList.Add(segment2D);
                                                    }
                                                }

                                                if (segment2D == null)
                                                {
                                                    if (listOfpoint[1].IsInside(outlineBBox) == false)
                                                    {
                                                        if (listOfpoint[1].IsOutside(outlineBBox) == false)
                                                        {
                                                            continue;
                                                        }
                                                    }

                                                    if (listOfpoint[2].IsInside(outlineBBox) == false)
                                                    {
                                                        if (listOfpoint[2].IsOutside(outlineBBox) == false)
                                                        {
                                                            continue;
                                                        }
                                                    }

                                                    segment2D = new Segment2D(listOfpoint[1], listOfpoint[2]);
                                                    segment2D.ObjectData = segment.ObjectData;
                                                    crossedArcList.Add(segment2D);
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        else
                        {
                            // No intersection has been seen, so after clearing outsidePath the
                            // test below depends only on insidePath. If insidePath is true, the
                            // clone goes to the kept list and the inside list.
                            outsidePath = false;

                            if (outsidePath|| insidePath)
                            {
                                crossedArcList.Add((ICurve2D)segment.Clone());

                                if (!outsidePath)
                                {
                                    crossedArcListInside.Add((ICurve2D)segment.Clone());
                                }

                                if (!insidePath)
                                {
                                    crossedArcListOutside.Add((ICurve2D)segment.Clone());
                                }
                                
                            }
                            else
                            {
                                // Otherwise both end points are located against the outline. The
                                // segment goes to the outside list only when both are Outside; any
                                // other result counts as inside.
                                crossedArcList.Add((ICurve2D)segment.Clone());

                                PointPositionType position = Path2D.GetPosition(outlinePath, segment.StartPoint);
                                PointPositionType position1 = Path2D.GetPosition(outlinePath, segment.EndPoint);

                                if (position == PointPositionType.Outside && position1 == PointPositionType.Outside)
                                {
                                    outsidePath = true;

                                    crossedArcListOutside.Add((ICurve2D)segment.Clone());
                                }
                                else
                                {
                                    insidePath = true;

                                    crossedArcListInside.Add((ICurve2D)segment.Clone());
                                }

                            }
                        }

                    }
                }
                else
                {
                    // Short segments are kept whole, with the same inside/outside test as
                    // untouched segments, and they also clear intersectionPath for the segments
                    // that follow.
                    outsidePath = false;

                    intersectionPath = false;

                    if (outsidePath|| insidePath)
                    {
                        crossedArcList.Add((ICurve2D)segment.Clone());

                        if (!outsidePath)
                        {
                            crossedArcListInside.Add((ICurve2D)segment.Clone());
                        }

                        if (!insidePath)
                        {
                            crossedArcListOutside.Add((ICurve2D)segment.Clone());
                        }
                    }
                    else
                    {
                        crossedArcList.Add((ICurve2D)segment.Clone());
                        
                        PointPositionType position = Path2D.GetPosition(outlinePath, segment.StartPoint);
                        PointPositionType position1 = Path2D.GetPosition(outlinePath, segment.EndPoint);

                        if (position == PointPositionType.Outside && position1 == PointPositionType.Outside)
                        {
                            outsidePath = true;

                            crossedArcListOutside.Add((ICurve2D)segment.Clone());
                        }
                        else
                        {
                            insidePath = true;

                            crossedArcListInside.Add((ICurve2D)segment.Clone());
                        }
                    }

                }
            }

            // Chaining stage: pieces are taken out of crossedArcList one chain at a time until it
            // is empty. Each chain is a maximal run of neighbours in list order, wrapping around,
            // where one piece ends within 0.1 of the next one's start.
            if (crossedArcList.Count > 0)
            {
                while (crossedArcList.Count > 0)
                {
                    // A last lone piece becomes its own opened path if longer than precision;
                    // otherwise it is dropped.
                    if (crossedArcList.Count == 1)
                    {
                        if (crossedArcList[0].Length > precision)
                        {
                            pathN = new Path2D();

                            pathN.IsOpened = true;

                            pathN.Curves.Add(crossedArcList[0]);

                            pathList.Add(pathN);

                            crossedArcList.RemoveAt(0);
                            
                        }
                        else
                        {
                            crossedArcList.RemoveAt(0);
                        }
                        
                    }
                    else
                    {
                        int firstIndex = -1;

                        int endIndex = -1;

                        // index0 stays 0 during the backward walk and marks where it began, so the
                        // walk stops after one full turn around the list.
                        int index0 = 0;
                        int index = index0;

                        int index2 = -1;

                        int index3 = -1;

                        ICurve2D? segment2D = null;

                        ICurve2D? segment3D = null;

                        // Walks backwards from index0 while the previous piece's end meets the
                        // current start. For example, with pieces stored as B, C, A for the chain
                        // A to B to C, the walk moves from B to A and stops, giving firstIndex 2.
                        while (firstIndex == -1)
                        {
                            segment2D = crossedArcList[index];

                            if (index == 0)
                            {
                                index2 = crossedArcList.Count - 1;
                            }
                            else
                            {
                                index2 = index - 1;
                            }

                            segment3D = crossedArcList[index2];

                            if (segment3D.EndPoint.Equals(segment2D.StartPoint, 0.1) && index2 != index0)
                            {
                                index = index2;

                                firstIndex = -1;

                                continue;
                            }

                            // When the walk has come all the way round and the closing link
                            // matches, the start stays at index0, so a closed ring starting at 0
                            // gets firstIndex 0.
                            if (index2 == index0)
                            {
                                if (segment3D.EndPoint.Equals(segment2D.StartPoint, 0.1))
                                {
                                    index = index2;
                                }
                            }

                            firstIndex = index;
                        }

                        // Walks forward from the start while the next piece's start meets the
                        // current end, stopping at a gap or at firstIndex; in the example above
                        // the walk goes from A to B to C and gives endIndex 1.
                        while (endIndex == -1)
                        {
                            segment2D = crossedArcList[index];

                            if (index == crossedArcList.Count - 1)
                            {
                                index3 = 0;
                            }
                            else
                            {
                                index3 = index + 1;
                            }

                            if (crossedArcList[index3].StartPoint.Equals(segment2D.EndPoint, 0.1) && index3 != firstIndex)
                            {
                                index = index3;

                                endIndex = -1;

                                continue;
                            }

                            endIndex = index;
                        }

                        if (firstIndex > -1 && endIndex > -1)
                        {
                            pathN = new Path2D();

                            // The chain is closed only when its last end meets its first start
                            // within 0.1.
                            pathN.IsOpened = !crossedArcList[endIndex].EndPoint.Equals(crossedArcList[firstIndex].StartPoint, 0.1);

                            index0 = firstIndex;

                            // Chain length, counting a wrap-around; for firstIndex 2, endIndex 1
                            // and three pieces, num is 1 - 2 + 3 + 1 = 3.
                            int num;
                            if (firstIndex <= endIndex)
                            {
                                num = Math.Abs(endIndex - firstIndex) + 1;
                            }
                            else
                            {
                                num = Math.Abs(endIndex - firstIndex + crossedArcList.Count) + 1;
                            }

                            // Pieces are copied into the new path in chain order, wrapping with
                            // the modulo.
                            while (pathN.Curves.Count < num)
                            {
                                pathN.Curves.Add(crossedArcList[index0]);
                                index0 = ((index0 + 1) % crossedArcList.Count);
                            }

                            // Chains are kept only with more than one curve, or with one curve
                            // longer than precision; a dropped chain is still removed from the
                            // list below.
                            if ((pathN.Curves != null && pathN.Curves.Count > 1) || (pathN.Curves != null && pathN.Curves.Count == 1 && pathN.Curves[0].Length > precision))
                            {
                                pathList.Add(pathN);
                            }

                            // Removes the chain's pieces from the highest index downward. In the
                            // example, indices 2, 1 and 0 are removed in turn and the list
                            // empties.
                            index0 = Math.Max(firstIndex, endIndex);

                            int count = crossedArcList.Count;

                            for (int tempIndex = index0; tempIndex >= 0; tempIndex--)
                            {
                                if (firstIndex <= endIndex && tempIndex <= endIndex && tempIndex >= firstIndex || endIndex < firstIndex && (tempIndex >= firstIndex || tempIndex <= endIndex))
                                {
                                    crossedArcList.RemoveAt(tempIndex);
                                }
                                
                                // For a wrapped chain whose start is not the last element,
                                // reaching index 0 restarts the scan at the shortened list's end.
                                // It moves firstIndex onto the first chain piece still left and
                                // endIndex onto the last element, so the pieces after the start
                                // are removed too.
                                if (firstIndex > endIndex)
                                {
                                    if (tempIndex == 0 && index0 < count - 1)
                                    {
                                        tempIndex = crossedArcList.Count;
                                        int shift = endIndex + 1;
                                        endIndex = tempIndex - 1;
                                        firstIndex -= shift;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // No kept piece leaves pathList null, which the first classification branch below
                // tests.
                pathList = null;
            }



            // Picks the overall type from the flags and box tests, with the first matching branch
            // winning; Intersection is the default when none match.
            PathIntersectionType except = PathIntersectionType.Intersection;

            // Calls whose box was wholly inside or outside the outline box returned earlier, so a
            // null pathList here always gives Coincide.
            if (pathList == null && ((!tempBBox.IsCompletelyInside(outlineBBox,precision) && !tempBBox.IsCompletelyOutside(outlineBBox,precision)) || (!intersectionPath && !insidePath && !outsidePath)))
            {
                except = PathIntersectionType.Coincide;
            }
            else if (tempBBox.IsCompletelyInside(outlineBBox,precision) && intersectionPath && insidePath && !outsidePath)
            {
                except = PathIntersectionType.Inside;
            }
            else if (tempBBox.IsCompletelyInside(outlineBBox,precision) && tempBBox.IsInside(outlineBBox,precision) && (intersectionPath || insidePath) && !outsidePath && outsideParc)
            {
                except = PathIntersectionType.PartiallyInside;
            }
            else if (tempBBox.IsCompletelyInside(outlineBBox, precision) && tempBBox.IsInside(outlineBBox,precision) && outsideParc && insidePath)
            {
                except = PathIntersectionType.PartiallyInside;
            }
            else if (tempBBox.IsCompletelyOutside(outlineBBox,precision) && intersectionPath && !insidePath && outsideParc)
            {
                except = PathIntersectionType.Outside;
            }
            else if (tempBBox.IsCompletelyOutside(outlineBBox,precision) && tempBBox.IsCompletelyInside(outlineBBox,precision) == false && tempBBox.IsIncluding(outlineBBox, precision) == false && (intersectionPath || insidePath) && outsidePath)
            {
                except = PathIntersectionType.PartiallyOutside;
            }
            else if (tempBBox.IsCompletelyIncluding(outlineBBox,precision) && intersectionPath && !insidePath && outsidePath)
            {
                except = PathIntersectionType.Include;
            }
            else if (tempBBox.IsCompletelyIncluding(outlineBBox,precision) && tempBBox.IsIncluding(outlineBBox,precision) == false && (intersectionPath || insidePath) && outsidePath)
            {
                except = PathIntersectionType.PartiallyInclude;
            }
            else if (crossedArcListInside != null && crossedArcListInside.Count > 0 && outline != null && outline.Curves != null && outline.Curves.Count > 1)
            {
                except = PathIntersectionType.PartiallyInside;
            }
            else if (crossedArcListOutside != null && crossedArcListOutside.Count > 0 && outline != null && outline.Curves != null && outline.Curves.Count > 1)
            {
                except = PathIntersectionType.PartiallyOutside;
            }

            // With several output paths, each starts with the overall type. For PartiallyInside or
            // PartiallyOutside each path is then refined by its own box, with later tests
            // overriding earlier ones, and finally by whether its curves are found in the inside
            // or outside lists, the outside list winning.
            if (pathList != null && pathList.Count > 1)
            {
                // Enumerable.Repeat replaces the list created at the start, giving exactly one
                // entry per output path.
                intersections = Enumerable.Repeat(except, pathList.Count).ToList();
                for (int i = 0; i < pathList.Count; i++)
                {
                    Path2D path2D = pathList[i];
                    BoundingBox2D bBox = path2D.BoundingBox;
                    if (except == PathIntersectionType.PartiallyInside)
                    {
                        if (bBox.IsCompletelyInside(outlineBBox,precision))
                        {
                            intersections[i] = PathIntersectionType.Inside;

                        }

                        if (bBox.IsInside(outlineBBox,precision))
                        {
                            intersections[i] = PathIntersectionType.Inside;
                        }

                        if (bBox.IsOutside(outlineBBox,precision))
                        {
                            intersections[i] = PathIntersectionType.PartiallyOutside;
                        }

                        if ((crossedArcListInside != null && crossedArcListInside.Count > 0) || (crossedArcListOutside != null && crossedArcListOutside.Count > 0))
                        {
                            foreach (ICurve2D arc in path2D.Curves)
                            {
                                if (crossedArcListInside.Contains(arc))
                                {
                                    intersections[i] = PathIntersectionType.Inside;
                                }
                                if (crossedArcListOutside.Contains(arc))
                                {
                                    intersections[i] = PathIntersectionType.Outside;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (except == PathIntersectionType.PartiallyOutside)
                        {
                            if (bBox.IsCompletelyOutside(outlineBBox,precision))
                            {
                                intersections[i] = PathIntersectionType.Outside;
                            }

                            if (bBox.IsOutside(outlineBBox,precision))
                            {
                                intersections[i] = PathIntersectionType.Outside;
                            }

                            if (bBox.IsInside(outlineBBox,precision))
                            {
                                intersections[i] = PathIntersectionType.PartiallyInside;
                            }

                            if ((crossedArcListInside != null && crossedArcListInside.Count > 0) || (crossedArcListOutside != null && crossedArcListOutside.Count > 0))
                            {
                                foreach (ICurve2D arc in path2D.Curves)
                                {
                                    if (crossedArcListInside.Contains(arc))
                                    {
                                        intersections[i] = PathIntersectionType.Inside;
                                    }
                                    if (crossedArcListOutside.Contains(arc))
                                    {
                                        intersections[i] = PathIntersectionType.Outside;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // With zero or one output path, the result is a single entry holding the overall
                // type.
                intersections = new List<PathIntersectionType>();
                intersections.Add(except);
            }


            return except;
        }
    }
}
