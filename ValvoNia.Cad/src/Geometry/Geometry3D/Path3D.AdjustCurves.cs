/*
 * Snaps nearly coincident endpoints of neighbouring curves in a 3D path onto each other, and
 * computes the IsTrigo result for a planar path. AdjustCurves walks the curve list three times,
 * each time visiting every consecutive pair, including the wrap-around pair of the last and first
 * curve. The first pass handles segment–segment and arc–arc pairs, the second moves segment
 * endpoints onto arcs, and the third refits arcs through UpdatePoints using segment directions.
 * Within a pair the closest of four endpoint pairings is found and only that pairing is changed.
 * IsTrigo works on clones, polygonizing arcs and projecting into the path's plane before
 * delegating to the 2D path's IsTrigo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Xml.Serialization;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    /// <summary>
    /// Represents a sequence of three-dimensional curves connected at their start and end points.
    /// </summary>
    public partial class Path3D : Path<ICurve3D>, ICurve3D, ICloneable, IXmlSerializable, IEquatable<Path3D>
    {
        #region Method

        /// <summary>
        /// Each pass loops i from 1 to Count and pairs curves[i-1] (previous) with curves[i], or
        /// with curves[0] at i = Count. Three curves are visited as (0,1), (1,2), (2,0), and two
        /// curves see the same pair twice with roles swapped. The passes run in a fixed order, and
        /// later passes see the points moved by earlier ones. A null or empty list does nothing.
        /// With one curve the previous and current curve are the same object, a same-point distance
        /// comes out as zero, and every branch is skipped. Changes are made in place by setting
        /// points on the existing curve objects.
        /// </summary>
        public override void AdjustCurves(double precision = 1e-06)
        {
            // Paths whose Length is above 1e12 are returned untouched.
            if (Length > 1e12) { return; }

    
            if (curves is not null && curves.Count > 0)
            {
                for (int i = 1; i < curves.Count + 1; ++i)
                {
                    // On the final iteration currentCurve falls back to curves[0], which closes
                    // the loop by pairing the last curve with the first.
                    ICurve3D currentCurve = null;
                    if (i < curves.Count)
                        currentCurve = curves[i];
                    else
                        currentCurve = curves[0];
                    var previousCurve = curves[i - 1];
                    var beforePreviousCurve = i > 1 ? curves[i - 2] : curves[curves.Count - 1];

                    // Two segments: distance1 compares segment2's start to segment1's end,
                    // distance2 end to start, distance3 start to start and distance4 end to end,
                    // each computed with the extra argument 8. Only segment1, the previous curve,
                    // is moved.
                    if (previousCurve is Segment3D && currentCurve is Segment3D)
                    {
                        Segment3D segment1 = (Segment3D)previousCurve;
                        Segment3D segment2 = (Segment3D)currentCurve;
                        double distance1 = Point3D.Distance(segment2.StartPoint, segment1.EndPoint, 8);
                        double distance2 = Point3D.Distance(segment2.EndPoint, segment1.StartPoint, 8);
                        double distance3 = Point3D.Distance(segment2.StartPoint, segment1.StartPoint, 8);
                        double distance4 = Point3D.Distance(segment2.EndPoint, segment1.EndPoint, 8);
                        // A pair qualifies when at least one pairing is within precision plus
                        // 1e-07 and none is exactly zero, so a pair that already shares a point is
                        // left alone even if another pairing is also close. Example with precision
                        // 1e-06: distances 8e-07, 5, 4.9 and 0.3 qualify, while 0, 5, 4.9 and
                        // 8e-07 do not.
                        if ((distance1 <= precision + 1e-07 || distance2 <= precision + 1e-07 || distance3 <= precision + 1e-07 || distance4 <= precision + 1e-07)
                            && distance1 > 0 && distance2 > 0 && distance3 > 0 && distance4 > 0)
                        {

                            // Keys are the distances and values the pairing number 1 to 4.
                            // SortedDictionary enumerates in ascending key order, so its first
                            // value names the smallest distance. On equal distances the
                            // ContainsKey checks keep the pairing added first, so a tie between
                            // distance1 and distance3 picks 1.
                            SortedDictionary<double, int> distanceDictionary5 = new SortedDictionary<double, int>();

                            if (!distanceDictionary5.ContainsKey(distance1)) distanceDictionary5.Add(distance1, 1);


                            if (!distanceDictionary5.ContainsKey(distance2)) distanceDictionary5.Add(distance2, 2);


                            if (!distanceDictionary5.ContainsKey(distance3)) distanceDictionary5.Add(distance3, 3);


                            if (!distanceDictionary5.ContainsKey(distance4)) distanceDictionary5.Add(distance4, 4);

                            var distanceres = distanceDictionary5.Values.GetEnumerator();
                            // Only the first entry is read. The dictionary holds at least one
                            // entry here, so MoveNext lands on the minimum.
                            distanceres.MoveNext();

                            if (distanceres.Current == 1)
                            {
                                // Pairing 1: segment1's end takes a Clone of segment2's start.
                                segment1.EndPoint = (Point3D)segment2.StartPoint.Clone();
                            }


                            if (distanceres.Current == 2)
                            {
                                // Pairing 2 moves segment1's start onto segment2's end, and
                                // pairings 3 and 4 below move start onto start and end onto end.
                                // Only one of the four blocks runs because they all test the same
                                // enumerator value.
                                segment1.StartPoint = (Point3D)segment2.EndPoint.Clone();
                            }



                            if (distanceres.Current == 3)
                            {
                                segment1.StartPoint = (Point3D)segment2.StartPoint.Clone();
                            }


                            if (distanceres.Current == 4)
                            {
                                segment1.EndPoint = (Point3D)segment2.EndPoint.Clone();
                            }

                        }
                    }
                    // Two arcs: the distances are taken without the extra argument, and the
                    // qualifying test uses precision with no added slack. Here the current arc,
                    // arc2, is the one changed, through UpdatePoints with a new start, a new end
                    // and true. The zero-distance rule and smallest-pairing selection are the same
                    // as for segments.
                    if (previousCurve is Arc3D && currentCurve is Arc3D)
                    {
                        Arc3D arc = (Arc3D)previousCurve;
                        Arc3D arc2 = (Arc3D)currentCurve;
                        double distance1 = Point3D.Distance(arc.StartPoint, arc2.EndPoint);
                        double distance2 = Point3D.Distance(arc.EndPoint, arc2.StartPoint);
                        double distance3 = Point3D.Distance(arc.StartPoint, arc2.StartPoint);
                        double distance4 = Point3D.Distance(arc.EndPoint, arc2.EndPoint);
                        double centerdistance = Geometry3D.Point3D.Distance(arc.Center, arc2.Center, 8);
                        if ((distance1 <= precision || distance2 <= precision || distance3 <= precision || distance4 <= precision)
                            && distance1 > 0 && distance2 > 0 && distance3 > 0 && distance4 > 0)
                        {

                            SortedDictionary<double, int> distanceDictionary5 = new SortedDictionary<double, int>();

                            if (!distanceDictionary5.ContainsKey(distance1)) distanceDictionary5.Add(distance1, 1);


                            if (!distanceDictionary5.ContainsKey(distance2)) distanceDictionary5.Add(distance2, 2);


                            if (!distanceDictionary5.ContainsKey(distance3)) distanceDictionary5.Add(distance3, 3);


                            if (!distanceDictionary5.ContainsKey(distance4)) distanceDictionary5.Add(distance4, 4);

                            var distanceres = distanceDictionary5.Values.GetEnumerator();
                            distanceres.MoveNext();

                            // Pairing 1 (arc's start near arc2's end) keeps arc2's start and
                            // replaces its end with arc's start. Pairing 2 replaces arc2's start
                            // with arc's end, pairing 3 replaces arc2's start with arc's start,
                            // and pairing 4 replaces arc2's end with arc's end.
                            if (distanceres.Current == 1)
                            {
                                arc2.UpdatePoints(arc2.StartPoint, arc.StartPoint, true);
                            }


                            if (distanceres.Current == 2)
                            {
                                arc2.UpdatePoints(arc.EndPoint, arc2.EndPoint, true);
                            }



                            if (distanceres.Current == 3)
                            {
                                arc2.UpdatePoints(arc.StartPoint, arc2.EndPoint, true);
                            }


                            if (distanceres.Current == 4)
                            {
                                arc2.UpdatePoints(arc2.StartPoint, arc.EndPoint, true);
                            }

                        }
                    }


                }


                // Second pass: only mixed pairs are handled, and only the segment's endpoints are
                // assigned, so arcs are not altered here.
                if (curves is not null && curves.Count > 0)
                {

                    for (int i = 1; i < curves.Count + 1; ++i)
                    {
                        ICurve3D currentCurve = null;
                        if (i < curves.Count)
                            currentCurve = curves[i];
                        else
                            currentCurve = curves[0];
                        var previousCurve = curves[i - 1];
                        var beforePreviousCurve = i > 1 ? curves[i - 2] : curves[curves.Count - 1];
                        // The next curve after the current one wraps: for i = Count - 1 it is
                        // index 0, and for i = Count, where the current curve is index 0, it is
                        // index 1. With a single curve there is no next curve.
                        var nextCurve = curves.Count > 1 ? curves[(i + 1) % curves.Count] : null;
                        // Arc followed by segment. distance1 is segment start to arc end,
                        // distance4 segment end to arc end, distance2 segment end to arc start,
                        // and distance3 segment start to arc start. The declaration order differs
                        // from the pairing numbers used below.
                        if (previousCurve is Arc3D && currentCurve is Segment3D)
                        {
                            Arc3D previousarc = (Arc3D)previousCurve;
                            Segment3D crissentseg = (Segment3D)currentCurve;
                            double distance1 = Point3D.Distance(crissentseg.StartPoint, previousarc.EndPoint);
                            double distance4 = Point3D.Distance(crissentseg.EndPoint, previousarc.EndPoint);
                            double distance2 = Point3D.Distance(crissentseg.EndPoint, previousarc.StartPoint);
                            double distance3 = Point3D.Distance(crissentseg.StartPoint, previousarc.StartPoint);
                            // Both segment ends lie within precision of the arc's start, so either
                            // end could be picked. If the next curve starts exactly on one of the
                            // segment's ends (compared with ==), that end's distance is set to
                            // double.MaxValue, so the end joined to the next curve is not moved.
                            // Example: distance2 = 3e-07, distance3 = 4e-07 and
                            // nextCurve.StartPoint == segment end give distance2 = MaxValue,
                            // leaving pairing 3 as the smallest.
                            if (distance2 < precision && distance3 < precision)
                            {
                                if (nextCurve != null)
                                {
                                    if (nextCurve.StartPoint == currentCurve.EndPoint)
                                    {
                                        distance2 = double.MaxValue;
                                    }
                                    if (nextCurve.StartPoint == currentCurve.StartPoint)
                                    {
                                        distance3 = double.MaxValue;
                                    }
                                }
                            }
                            // Same treatment when both ends lie near the arc's end: distance4 or
                            // distance1 is pushed to double.MaxValue for whichever end the next
                            // curve starts on.
                            if (distance1 < precision && distance4 < precision)
                            {
                                if (nextCurve != null)
                                {
                                    if (nextCurve.StartPoint == currentCurve.EndPoint) { distance4 = double.MaxValue; }
                                    if (nextCurve.StartPoint == currentCurve.StartPoint) { distance1 = double.MaxValue; }
                                }
                            }

                            // No pairing within precision, so move on to the next pair. A distance
                            // set to double.MaxValue counts as far here. The continue also skips
                            // the segment–arc check below, which cannot match an arc–segment pair
                            // anyway.
                            if (distance1 > precision && distance2 > precision && distance3 > precision && distance4 > precision)
                                continue;

                            // As in the first pass, an exactly zero distance leaves the pair
                            // unchanged. If two distances were set to double.MaxValue, they
                            // collide as keys and only the first is stored, which does not change
                            // the minimum.
                            if (distance1 > 0 && distance2 > 0 && distance3 > 0 && distance4 > 0)
                            {
                                SortedDictionary<double, int> distanceDictionary2 = new SortedDictionary<double, int>();

                                if (!distanceDictionary2.ContainsKey(distance1)) distanceDictionary2.Add(distance1, 1);


                                if (!distanceDictionary2.ContainsKey(distance2)) distanceDictionary2.Add(distance2, 2);


                                if (!distanceDictionary2.ContainsKey(distance3)) distanceDictionary2.Add(distance3, 3);


                                if (!distanceDictionary2.ContainsKey(distance4)) distanceDictionary2.Add(distance4, 4);

                                var distanceres = distanceDictionary2.Values.GetEnumerator();
                                distanceres.MoveNext();
                                // The chosen segment end is moved only if it is strictly closer to
                                // the arc than to either endpoint of beforePreviousCurve, the
                                // curve two steps back, measured with argument 8. Example:
                                // distance1 = 5e-07 with the segment start 2e-07 from
                                // beforePreviousCurve's end leaves the segment unchanged.
                                if (distanceres.Current == 1)
                                {
                                    if (distance1 < Point3D.Distance(crissentseg.StartPoint, beforePreviousCurve.StartPoint, 8) && distance1 < Point3D.Distance(crissentseg.StartPoint, beforePreviousCurve.EndPoint, 8)) { crissentseg.StartPoint = previousarc.EndPoint; }
                                }


                                // Pairing 2 sets the segment's end to the arc's start, pairing 3
                                // its start to the arc's start, and pairing 4 its end to the arc's
                                // end, each under the same beforePreviousCurve test. Unlike the
                                // first pass, these assignments do not call Clone.
                                if (distanceres.Current == 2)
                                {
                                    if (distance2 < Point3D.Distance(crissentseg.EndPoint, beforePreviousCurve.StartPoint, 8) && distance2 < Point3D.Distance(crissentseg.EndPoint, beforePreviousCurve.EndPoint, 8)) { crissentseg.EndPoint = previousarc.StartPoint; }
                                }



                                if (distanceres.Current == 3)
                                {
                                    if (distance3 < Point3D.Distance(crissentseg.StartPoint, beforePreviousCurve.StartPoint, 8) && distance3 < Point3D.Distance(crissentseg.StartPoint, beforePreviousCurve.EndPoint, 8)) { crissentseg.StartPoint = previousarc.StartPoint; }
                                }


                                if (distanceres.Current == 4)
                                {
                                    if (distance4 < Point3D.Distance(crissentseg.EndPoint, beforePreviousCurve.StartPoint, 8) && distance4 < Point3D.Distance(crissentseg.EndPoint, beforePreviousCurve.EndPoint, 8)) { crissentseg.EndPoint = previousarc.EndPoint; }
                                }

                            }
                        }
                        // Segment followed by arc: here the previous curve is the segment, and its
                        // endpoints move onto the arc's with no beforePreviousCurve test. The
                        // numbers follow the Add order, not the names: distance1 (start to arc
                        // end) is 1, distance4 (end to arc start) is 2, distance2 (start to arc
                        // start) is 3, and distance3 (end to arc end) is 4.
                        if (previousCurve is Segment3D && currentCurve is Arc3D)
                        {
                            Segment3D previoussegment = (Segment3D)previousCurve;
                            Arc3D crissentarc = (Arc3D)currentCurve;
                            double distance1 = Point3D.Distance(previoussegment.StartPoint, crissentarc.EndPoint);
                            double distance4 = Point3D.Distance(previoussegment.EndPoint, crissentarc.StartPoint);
                            double distance2 = Point3D.Distance(previoussegment.StartPoint, crissentarc.StartPoint);
                            double distance3 = Point3D.Distance(previoussegment.EndPoint, crissentarc.EndPoint);
                            if (distance1 <= precision || distance4 <= precision || distance2 <= precision || distance3 <= precision)
                            {
                                if (distance1 > 0 && distance4 > 0 && distance2 > 0 && distance3 > 0)
                                {
                                    SortedDictionary<double, int> distanceDictionary2 = new SortedDictionary<double, int>();

                                    if (!distanceDictionary2.ContainsKey(distance1)) distanceDictionary2.Add(distance1, 1);


                                    if (!distanceDictionary2.ContainsKey(distance4)) distanceDictionary2.Add(distance4, 2);


                                    if (!distanceDictionary2.ContainsKey(distance2)) distanceDictionary2.Add(distance2, 3);


                                    if (!distanceDictionary2.ContainsKey(distance3)) distanceDictionary2.Add(distance3, 4);
                                    var distanceres = distanceDictionary2.Values.GetEnumerator();
                                    distanceres.MoveNext();
                                    // Pairings 1 and 3 move the segment's start, onto the arc's
                                    // end and start respectively. Pairings 2 and 4 move its end,
                                    // onto the arc's start and end.
                                    if (distanceres.Current == 1)
                                    {
                                        previoussegment.StartPoint = crissentarc.EndPoint;
                                    }
                                    if (distanceres.Current == 2)
                                    {
                                        previoussegment.EndPoint = crissentarc.StartPoint;
                                    }
                                    if (distanceres.Current == 3)
                                    {
                                        previoussegment.StartPoint = crissentarc.StartPoint;
                                    }
                                    if (distanceres.Current == 4)
                                    {
                                        previoussegment.EndPoint = crissentarc.EndPoint;
                                    }

                                }

                            }
                        }
                    }
                }

                // Third pass: mixed pairs again, but now the arc is refitted by UpdatePoints from
                // a segment endpoint and the segment's Direction, after which a segment end may be
                // set onto the arc. Distances are recomputed from the points the second pass left,
                // so a pair it joined exactly now has a zero distance and is skipped.
                if (curves is not null && curves.Count > 0)
                {

                    for (int i = 1; i < curves.Count + 1; ++i)
                    {
                        ICurve3D currentCurve = null;
                        if (i < curves.Count)
                            currentCurve = curves[i];
                        else
                            currentCurve = curves[0];
                        var previousCurve = curves[i - 1];
                        var beforePreviousCurve = i > 1 ? curves[i - 2] : curves[curves.Count - 1];
                        // Arc followed by segment, numbered in declaration order: 1 is segment
                        // start to arc end, 2 segment end to arc start, 3 segment start to arc
                        // start, and 4 segment end to arc end. The smallest pairing acts only if
                        // it also passes the beforePreviousCurve test, folded into each condition.
                        if (previousCurve is Arc3D && currentCurve is Segment3D)
                        {
                            Arc3D previousarc = (Arc3D)previousCurve;
                            Segment3D crissentseg = (Segment3D)currentCurve;
                            double distance1 = Point3D.Distance(crissentseg.StartPoint, previousarc.EndPoint);
                            double distance2 = Point3D.Distance(crissentseg.EndPoint, previousarc.StartPoint);
                            double distance3 = Point3D.Distance(crissentseg.StartPoint, previousarc.StartPoint);
                            double distance4 = Point3D.Distance(crissentseg.EndPoint, previousarc.EndPoint);
                            if (distance1 <= precision || distance2 <= precision || distance3 <= precision || distance4 <= precision)
                            {
                                if (distance1 > 0 && distance2 > 0 && distance3 > 0 && distance4 > 0)
                                {
                                    SortedDictionary<double, int> distanceDictionary3 = new SortedDictionary<double, int>();

                                    if (!distanceDictionary3.ContainsKey(distance1)) distanceDictionary3.Add(distance1, 1);


                                    if (!distanceDictionary3.ContainsKey(distance2)) distanceDictionary3.Add(distance2, 2);


                                    if (!distanceDictionary3.ContainsKey(distance3)) distanceDictionary3.Add(distance3, 3);


                                    if (!distanceDictionary3.ContainsKey(distance4)) distanceDictionary3.Add(distance4, 4);
                                    var distanceres = distanceDictionary3.Values.GetEnumerator();
                                    distanceres.MoveNext();
                                    if (distanceres.Current == 1 && distance1 < Point3D.Distance(crissentseg.StartPoint, beforePreviousCurve.StartPoint, 8) && distance1 < Point3D.Distance(crissentseg.StartPoint, beforePreviousCurve.EndPoint, 8))
                                    {
                                        // The arc is updated with the segment's start and
                                        // Direction. If the segment's end now equals the arc's end
                                        // (by ==), the segment's start is set to that arc end
                                        // point. The other three branches follow the same scheme
                                        // with their own points.
                                        previousarc.UpdatePoints(crissentseg.StartPoint, crissentseg.Direction); if (crissentseg.EndPoint == previousarc.EndPoint) { crissentseg.StartPoint = previousarc.EndPoint; }
                                    }
                                    if (distanceres.Current == 2 && distance2 < Point3D.Distance(crissentseg.EndPoint, beforePreviousCurve.StartPoint, 8) && distance2 < Point3D.Distance(crissentseg.EndPoint, beforePreviousCurve.EndPoint, 8))
                                    {
                                        previousarc.UpdatePoints(crissentseg.EndPoint, crissentseg.Direction); if (crissentseg.StartPoint == previousarc.StartPoint) { crissentseg.EndPoint = previousarc.StartPoint; }
                                    }
                                    if (distanceres.Current == 3 && distance3 < Point3D.Distance(crissentseg.StartPoint, beforePreviousCurve.StartPoint, 8) && distance3 < Point3D.Distance(crissentseg.StartPoint, beforePreviousCurve.EndPoint, 8))
                                    {
                                        previousarc.UpdatePoints(crissentseg.StartPoint, crissentseg.Direction); if (crissentseg.EndPoint == previousarc.StartPoint) { crissentseg.StartPoint = previousarc.StartPoint; }
                                    }
                                    if (distanceres.Current == 4 && distance4 < Point3D.Distance(crissentseg.EndPoint, beforePreviousCurve.StartPoint, 8) && distance4 < Point3D.Distance(crissentseg.EndPoint, beforePreviousCurve.EndPoint, 8))
                                    {
                                        previousarc.UpdatePoints(crissentseg.EndPoint, crissentseg.Direction); if (crissentseg.StartPoint == previousarc.EndPoint) { crissentseg.EndPoint = previousarc.EndPoint; }
                                    }

                                }

                            }
                        }
                        // Segment followed by arc: the numbering matches the second pass. The
                        // current arc is updated from the previous segment's chosen endpoint and
                        // Direction, followed by the same conditional reassignment of the other
                        // segment end. The else-if chain behaves like separate ifs, because only
                        // one pairing value is read.
                        if (previousCurve is Segment3D && currentCurve is Arc3D)
                        {
                            Segment3D previoussegment = (Segment3D)previousCurve;
                            Arc3D crissentarc = (Arc3D)currentCurve;
                            double distance1 = Point3D.Distance(previoussegment.StartPoint, crissentarc.EndPoint);
                            double distance4 = Point3D.Distance(previoussegment.EndPoint, crissentarc.StartPoint);
                            double distance2 = Point3D.Distance(previoussegment.StartPoint, crissentarc.StartPoint);
                            double distance3 = Point3D.Distance(previoussegment.EndPoint, crissentarc.EndPoint);
                            if (distance1 <= precision || distance4 <= precision || distance2 <= precision || distance3 <= precision)
                            {
                                if (distance1 > 0 && distance4 > 0 && distance2 > 0 && distance3 > 0)
                                {
                                    SortedDictionary<double, int> distanceDictionary3 = new SortedDictionary<double, int>();

                                    if (!distanceDictionary3.ContainsKey(distance1)) distanceDictionary3.Add(distance1, 1);


                                    if (!distanceDictionary3.ContainsKey(distance4)) distanceDictionary3.Add(distance4, 2);


                                    if (!distanceDictionary3.ContainsKey(distance2)) distanceDictionary3.Add(distance2, 3);


                                    if (!distanceDictionary3.ContainsKey(distance3)) distanceDictionary3.Add(distance3, 4);
                                    var distanceres = distanceDictionary3.Values.GetEnumerator();
                                    distanceres.MoveNext();
                                    if (distanceres.Current == 1)
                                    {
                                        crissentarc.UpdatePoints(previoussegment.StartPoint, previoussegment.Direction); if (previoussegment.EndPoint == crissentarc.EndPoint) { previoussegment.StartPoint = crissentarc.EndPoint; }
                                    }
                                    else if (distanceres.Current == 2)
                                    {
                                        crissentarc.UpdatePoints(previoussegment.EndPoint, previoussegment.Direction); if (previoussegment.StartPoint == crissentarc.StartPoint) { previoussegment.EndPoint = crissentarc.StartPoint; }
                                    }
                                    else if (distanceres.Current == 3)
                                    {
                                        crissentarc.UpdatePoints(previoussegment.StartPoint, previoussegment.Direction); if (previoussegment.EndPoint == crissentarc.StartPoint) { previoussegment.StartPoint = crissentarc.StartPoint; }
                                    }
                                    else if (distanceres.Current == 4)
                                    {
                                        crissentarc.UpdatePoints(previoussegment.EndPoint, previoussegment.Direction); if (previoussegment.StartPoint == crissentarc.EndPoint) { previoussegment.EndPoint = crissentarc.EndPoint; }
                                    }

                                }

                            }
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Return True if the path is trigo, False else
        /// </summary>
        /// <returns>Boolean</returns>
        public override bool IsTrigo()
        {
            // Paths with Length above 1e12 report true without further work.
            if (Length > 1e12) { return true; }
            // Working on a clone leaves this path's curves unchanged by the polygonization below.
            Path3D path = (Path3D)Clone();
            path.Polygonize(Base.Param.UnpolygonizeArcChordal);
            // Only a planar polygonized path goes on to IsTrigo(plane), using the plane found by
            // IsPlanar. A non-planar path yields true.
            if (path.IsPlanar(out var plane))
            {

                return path.IsTrigo(plane);

            }
            return true;




        }

        /// <summary>
        /// Gets the IsTrigo result for the path as seen in the given plane. It clones the path,
        /// replaces arcs with polygon pieces unless the whole path is a circle within 1e-06, and
        /// projects it with ToPath2D so the 2D path's IsTrigo decides. A null or empty curve list,
        /// a Length above 1e12 or a path not lying in the plane gives false.
        /// </summary>
        public bool IsTrigo(PlanarSurface plane)
        {
            // sum is not changed anywhere in this method. Reaching the final return therefore
            // yields true, which happens when ToPath2D gives null or a path without curves.
            double sum = 0;
            Path3D path = (Path3D)Clone();
            if (path.Curves == null || path.Curves.Count == 0 ||
                path.Length > 1e12
                ) { return false; }
            // A path that is a circle keeps its arcs. Any other path containing arcs is
            // polygonized with Base.Param.UnpolygonizeArcChordal before projection.
            if (path.ContainArcs()==true && path.IsCircle(1e-06) != true)
            {
                path.Polygonize(Base.Param.UnpolygonizeArcChordal);
            }
            if (path.IsInPlane(plane))
            {
                var path2d = path.ToPath2D(plane);
                if (path2d != null && path2d.Curves != null && path2d.Curves.Count > 0) { return path2d.IsTrigo(); }
            }
            else { return false; }
            return sum <= 0;
        }



        #endregion
    }

}
