/*
 * Snaps the endpoints of neighbouring curves in a closed 2D path so that small gaps within a
 * tolerance are closed, and tests the winding direction of the path. AdjustCurves makes three
 * passes over every adjacent pair of curves, including the pair formed by the last and the first
 * curve. The first pass joins segment to segment and arc to arc, the second moves segment
 * endpoints onto neighbouring arcs, and the third reshapes arcs from segment points and
 * directions. Each pass sees the changes made by the earlier ones, so the order of the passes
 * matters. IsTrigo works on a polygonized clone and sums a shoelace-style term over its start
 * points.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    public partial class Path2D : Path<ICurve2D>, ICurve2D, ICloneable
    {
        /// <summary>
        /// Changes the curves in place and returns nothing. In each branch four
        /// endpoint-to-endpoint distances are measured. The branch acts only if at least one of
        /// them falls inside a small positive window tied to precision, and then the pairing with
        /// the smallest of all four distances is the one joined. A distance of exactly zero never
        /// triggers a branch on its own, but it can still be the smallest and so be the pairing
        /// chosen. Does nothing when curves is null or empty.
        /// </summary>
        public override void AdjustCurves(double precision = 1E-6)
        {
            if (this.curves != null && this.curves.Count > 0)
            {
                // i runs from 1 to Count, so the final step pairs the last curve with curves[0]
                // and closes the loop; with a single curve that step pairs the curve with itself.
                for (int i = 1; i < curves.Count + 1; i++)
                {
                    ICurve2D curve_next = null;
                    if (i < curves.Count)
                    {
                        curve_next = curves[i];
                    }
                    else
                    {
                        curve_next = this.curves[0];
                    }

                    ICurve2D curve_prev = curves[i - 1];

                    // Segment followed by segment: the previous segment is the one moved, and it
                    // receives a Clone of the chosen endpoint of the next segment.
                    if (curve_prev is Segment2D && curve_next is Segment2D)
                    {
                        var seg_next = (Segment2D)curve_next;
                        var seg_prev = (Segment2D)curve_prev;

                        // Code 1 is previous end to next start, the ordinary joint; codes 2 to 4
                        // cover the reversed and same-direction pairings, so a segment stored the
                        // other way round can still be joined.
                        var d1p = Point2D.Distance(seg_prev.EndPoint, seg_next.StartPoint);
                        var d2p = Point2D.Distance(seg_prev.StartPoint, seg_next.EndPoint);
                        var d3p = Point2D.Distance(seg_prev.StartPoint, seg_next.StartPoint);
                        var d4p = Point2D.Distance(seg_prev.EndPoint, seg_next.EndPoint);

                        // The window is (0, precision + 1e-7]; with the default precision of 1E-6,
                        // any pairing with a gap above zero and up to 1.1E-6 qualifies.
                        if (d1p <= precision + 0.0000001 && d1p > 0 ||
                            d2p <= precision + 0.0000001 && d2p > 0 ||
                            d3p <= precision + 0.0000001 && d3p > 0 ||
                            d4p <= precision + 0.0000001 && d4p > 0)
                        {
                            // Keys are distances sorted ascending and values are pairing codes, so
                            // the first value is the code of the nearest pairing. When distances
                            // are equal only the code added first is kept, so ties go to the lower
                            // code. Example: d1p = 5E-7, d2p = 4.0, d3p = 5E-7, d4p = 3.0 gives
                            // the keys 5E-7→1, 3.0→4, 4.0→2, and code 1 is chosen.
                            SortedDictionary<double, int> distances = new SortedDictionary<double, int>();

                            if (distances.ContainsKey(d1p) == false)
                            {
                                distances.Add(d1p, 1);
                            }
                            if (distances.ContainsKey(d2p) == false)
                            {
                                distances.Add(d2p, 2);
                            }
                            if (distances.ContainsKey(d3p) == false)
                            {
                                distances.Add(d3p, 3);
                            }
                            if (distances.ContainsKey(d4p) == false)
                            {
                                distances.Add(d4p, 4);
                            }

                            // MoveNext always succeeds because d1p is always added to the empty
                            // dictionary, so Current is the code of the smallest key.
                            var selectedDistance = distances.Values.GetEnumerator();
                            selectedDistance.MoveNext();

                            // Only one of these four ifs can match, since Current holds a single
                            // code.
                            if (selectedDistance.Current == 1)
                            {
                                seg_prev.EndPoint = (Point2D)seg_next.StartPoint.Clone();
                            }

                            if (selectedDistance.Current == 2)
                            {
                                seg_prev.StartPoint = (Point2D)seg_next.EndPoint.Clone();
                            }

                            if (selectedDistance.Current == 3)
                            {
                                seg_prev.StartPoint = (Point2D)seg_next.StartPoint.Clone();
                            }

                            if (selectedDistance.Current == 4)
                            {
                                seg_prev.EndPoint = (Point2D)seg_next.EndPoint.Clone();
                            }
                        }
                    }

                    // Arc followed by arc: unlike the segment case, the following arc (arc2) is
                    // the one changed. UpdatePoints receives one of arc2's own endpoints and a
                    // Clone of the paired endpoint of arc1.
                    if (curve_prev is Arc2D && curve_next is Arc2D)
                    {
                        var arc1 = (Arc2D)curve_prev;
                        var arc2 = (Arc2D)curve_next;

                        var d6p = Point2D.Distance(arc1.StartPoint, arc2.EndPoint, -1);
                        var d7p = Point2D.Distance(arc1.EndPoint, arc2.StartPoint, -1);
                        var d8p = Point2D.Distance(arc1.StartPoint, arc2.StartPoint, -1);
                        var d9p = Point2D.Distance(arc1.EndPoint, arc2.EndPoint, -1);
                        // Here the lower bound is 1e-7 rather than zero, so with the default
                        // precision the trigger window is (1E-7, 1.1E-6]. A gap of 1e-7 or less
                        // cannot start the branch, but it can still win the selection below if it
                        // is the smallest of the four.
                        if (d6p <= precision + 0.0000001 && d6p > 0.0000001 ||
                            d7p <= precision + 0.0000001 && d7p > 0.0000001 ||
                            d8p <= precision + 0.0000001 && d8p > 0.0000001 ||
                            d9p <= precision + 0.0000001 && d9p > 0.0000001)
                        {
                            SortedDictionary<double, int> arcdistances = new SortedDictionary<double, int>();

                            if (arcdistances.ContainsKey(d6p) == false)
                            {
                                arcdistances.Add(d6p, 1);
                            }
                            if (arcdistances.ContainsKey(d7p) == false)
                            {
                                arcdistances.Add(d7p, 2);
                            }
                            if (arcdistances.ContainsKey(d8p) == false)
                            {
                                arcdistances.Add(d8p, 3);
                            }
                            if (arcdistances.ContainsKey(d9p) == false)
                            {
                                arcdistances.Add(d9p, 4);
                            }

                            var selected = arcdistances.Values.GetEnumerator();
                            selected.MoveNext();

                            // Codes 1 and 4 pair an endpoint of arc1 with arc2's end and keep
                            // arc2.StartPoint as the first argument. Codes 2 and 3 pair it with
                            // arc2's start and keep arc2.EndPoint as the second argument.
                            if (selected.Current == 1)
                            {
                                arc2.UpdatePoints((Point2D)arc2.StartPoint.Clone(), (Point2D)arc1.StartPoint.Clone(), true);
                            }

                            if (selected.Current == 2)
                            {
                                arc2.UpdatePoints((Point2D)arc1.EndPoint.Clone(), (Point2D)arc2.EndPoint.Clone(), true);
                            }

                            if (selected.Current == 3)
                            {
                                arc2.UpdatePoints((Point2D)arc1.StartPoint.Clone(), (Point2D)arc2.EndPoint.Clone(), true);
                            }

                            if (selected.Current == 4)
                            {
                                arc2.UpdatePoints((Point2D)arc2.StartPoint.Clone(), (Point2D)arc1.EndPoint.Clone(), true);
                            }
                        }
                    }
                }
            }

            // Second pass: only mixed arc and segment pairs are handled, and in both orders it is
            // the Segment2D whose endpoint is reassigned while the arcs are left alone. Points are
            // assigned directly, without the Clone calls used in the first pass.
            if (curves != null && curves.Count > 0)
            {
                for (int j = 1; j < curves.Count + 1; j++)
                {
                    ICurve2D curve_next = null;
                    if (j < curves.Count)
                    {
                        curve_next = curves[j];
                    }
                    else
                    {
                        curve_next = this.curves[0];
                    }

                    // Despite its name, this is simply the curve before curve_next and may be an
                    // Arc2D; the branches below test its type.
                    ICurve2D seg_prev = curves[j - 1];

                    // The curve before seg_prev, wrapping to the last curve for j = 1; with only
                    // two curves it wraps onto a member of the current pair itself. It is used
                    // below to hold back snaps toward that neighbour.
                    ICurve2D curve_second_next = null;
                    if (j > 1)
                    {
                        curve_second_next = curves[j - 2];
                    }
                    else
                    {
                        curve_second_next = this.curves[curves.Count - 1];
                    }

                    // Despite the name this is the curve after curve_next, wrapping round the loop;
                    // it stays null for a single curve.
                    ICurve2D curve_greater_next = null;
                    if (curves.Count > 1)
                    {
                        if (j < curves.Count - 1)
                        {
                            curve_greater_next = curves[j + 1];
                        }
                        else
                        {
                            // For j = Count - 1 this gives curves[0], and for j = Count, where
                            // curve_next is curves[0], it gives curves[1].
                            curve_greater_next = this.curves[(j + 1) % curves.Count];
                        }
                    }

                    // Arc followed by segment: soa and soa2 measure the segment's end and start to
                    // the arc's start, and eoa and eoa2 measure the segment's start and end to the
                    // arc's end.
                    if (seg_prev is Arc2D && curve_next is Segment2D)
                    {
                        var arc1 = ((Arc2D)seg_prev);
                        var seg_next = (Segment2D)curve_next;
                        var soa = Point2D.Distance(seg_next.EndPoint, arc1.StartPoint, -1);
                        var soa2 = Point2D.Distance(seg_next.StartPoint, arc1.StartPoint, -1);

                        var eoa = Point2D.Distance(seg_next.StartPoint, arc1.EndPoint, -1);
                        var eoa2 = Point2D.Distance(seg_next.EndPoint, arc1.EndPoint, -1);
                        // When both ends of a short segment lie within precision of the arc's
                        // start, either end could be snapped. An end that compares equal (Point2D
                        // ==) to the start of the curve after the segment is ruled out by setting
                        // its distance to double.MaxValue, which keeps it from becoming the
                        // smallest key.
                        if (soa < precision && soa2 < precision)
                        {
                            if (curve_greater_next != null)
                            {
                                if (curve_greater_next.StartPoint == curve_next.EndPoint)
                                {
                                    soa = double.MaxValue;
                                }

                                if (curve_greater_next.StartPoint == curve_next.StartPoint)
                                {
                                    soa2 = double.MaxValue;
                                }
                            }
                        }

                        // Same exclusion for the arc's end point. Here eoa2 belongs to the
                        // segment's end and eoa to its start, which is why the assignments are
                        // swapped relative to the block above.
                        if (eoa < precision && eoa2 < precision)
                        {
                            if (curve_greater_next != null)
                            {
                                if (curve_greater_next.StartPoint == curve_next.EndPoint)
                                {
                                    eoa2 = double.MaxValue;
                                }

                                if (curve_greater_next.StartPoint == curve_next.StartPoint)
                                {
                                    eoa = double.MaxValue;
                                }
                            }
                        }

                        // The window here is (0, precision], with no 1e-7 margin. A distance set
                        // to double.MaxValue still enters the dictionary, but it never wins,
                        // because a smaller qualifying distance must be present for this test to
                        // pass.
                        if (eoa <= precision && eoa > 0 ||
                            soa <= precision && soa > 0 ||
                            soa2 <= precision && soa2 > 0 ||
                            eoa2 <= precision && eoa2 > 0)
                        {
                            // Same smallest-distance selection as in the first pass; here code 1
                            // is eoa, 2 is soa, 3 is soa2 and 4 is eoa2, so ties favour eoa.
                            SortedDictionary<double, int> eoadistances = new SortedDictionary<double, int>();
                            {
                                if (eoadistances.ContainsKey(eoa) == false)
                                {
                                    eoadistances.Add(eoa, 1);
                                }
                                if (eoadistances.ContainsKey(soa) == false)
                                {
                                    eoadistances.Add(soa, 2);
                                }
                                if (eoadistances.ContainsKey(soa2) == false)
                                {
                                    eoadistances.Add(soa2, 3);
                                }
                                if (eoadistances.ContainsKey(eoa2) == false)
                                {
                                    eoadistances.Add(eoa2, 4);
                                }

                                var selec = eoadistances.Values.GetEnumerator();
                                selec.MoveNext();

                                // Each snap is applied only if the segment endpoint is strictly
                                // closer to the arc than to either end of curve_second_next, the
                                // curve before the arc. Otherwise the chosen code is dropped and
                                // no other pairing is tried. Example: with eoa = 4E-7 and the
                                // segment start 2E-7 from that neighbour's end, nothing moves.
                                if (selec.Current == 1)
                                {
                                    if (eoa < Point2D.Distance(seg_next.StartPoint, curve_second_next.StartPoint) && eoa < Point2D.Distance(seg_next.StartPoint, curve_second_next.EndPoint))
                                        seg_next.StartPoint = arc1.EndPoint;
                                }

                                if (selec.Current == 2)
                                {
                                    if (soa < Point2D.Distance(seg_next.EndPoint, curve_second_next.StartPoint) && soa < Point2D.Distance(seg_next.EndPoint, curve_second_next.EndPoint))
                                        seg_next.EndPoint = arc1.StartPoint;
                                }

                                if (selec.Current == 3)
                                {
                                    if (soa2 < Point2D.Distance(seg_next.StartPoint, curve_second_next.StartPoint) && soa2 < Point2D.Distance(seg_next.StartPoint, curve_second_next.EndPoint))
                                        seg_next.StartPoint = arc1.StartPoint;
                                }

                                if (selec.Current == 4)
                                {
                                    if (eoa2 < Point2D.Distance(seg_next.EndPoint, curve_second_next.StartPoint) && eoa2 < Point2D.Distance(seg_next.EndPoint, curve_second_next.EndPoint))
                                        seg_next.EndPoint = arc1.EndPoint;
                                }
                            }
                        }

                    }

                    // Segment followed by arc: the same four pairings and codes as above, but with
                    // no exclusion through the following curve and no check against
                    // curve_second_next, so the chosen segment endpoint is always set to the arc's
                    // point.
                    if (seg_prev is Segment2D && curve_next is Arc2D)
                    {
                        var segment1 = ((Segment2D)seg_prev);
                        var segarc = (Arc2D)curve_next;
                        var soa = Point2D.Distance(segment1.EndPoint, segarc.StartPoint, -1);
                        var soa2 = Point2D.Distance(segment1.StartPoint, segarc.StartPoint, -1);

                        var eoa = Point2D.Distance(segment1.StartPoint, segarc.EndPoint, -1);
                        var eoa2 = Point2D.Distance(segment1.EndPoint, segarc.EndPoint, -1);
                        if (eoa <= precision && eoa > 0 ||
                            soa <= precision && soa > 0 ||
                            soa2 <= precision && soa2 > 0 ||
                            eoa2 <= precision && eoa2 > 0)
                        {
                            SortedDictionary<double, int> eoadistances = new SortedDictionary<double, int>();
                            {
                                if (eoadistances.ContainsKey(eoa) == false)
                                {
                                    eoadistances.Add(eoa, 1);
                                }
                                if (eoadistances.ContainsKey(soa) == false)
                                {
                                    eoadistances.Add(soa, 2);
                                }
                                if (eoadistances.ContainsKey(soa2) == false)
                                {
                                    eoadistances.Add(soa2, 3);
                                }
                                if (eoadistances.ContainsKey(eoa2) == false)
                                {
                                    eoadistances.Add(eoa2, 4);
                                }

                                var selec = eoadistances.Values.GetEnumerator();
                                selec.MoveNext();

                                if (selec.Current == 1)
                                {
                                    segment1.StartPoint = segarc.EndPoint;
                                }

                                if (selec.Current == 2)
                                {
                                    segment1.EndPoint = segarc.StartPoint;
                                }

                                if (selec.Current == 3)
                                {
                                    segment1.StartPoint = segarc.StartPoint;
                                }

                                if (selec.Current == 4)
                                {
                                    segment1.EndPoint = segarc.EndPoint;
                                }
                            }
                        }
                    }
                }
            }

            // Third pass: mixed pairs again, but now the arc is changed through an UpdatePoints
            // overload that takes a segment endpoint and the segment's Direction. It runs after
            // the second pass, so it starts from segment endpoints that the second pass may
            // already have moved.
            if (curves != null && curves.Count > 0)
            {
                for (int i = 1; i < curves.Count + 1; i++)
                {
                    ICurve2D curve_next = null;
                    if (i < curves.Count)
                    {
                        curve_next = curves[i];
                    }
                    else
                    {
                        curve_next = this.curves[0];
                    }

                    ICurve2D arc_prev = curves[i - 1];

                    ICurve2D curve_second_next = null;
                    if (i > 1)
                    {
                        curve_second_next = curves[i - 2];
                    }
                    else
                    {
                        curve_second_next = this.curves[curves.Count - 1];
                    }

                    // Arc followed by segment: d1p is segment start to arc end, d2p is segment end
                    // to arc start, d3p compares both starts and d4p both ends; the window is (0,
                    // precision].
                    if (arc_prev is Arc2D && curve_next is Segment2D)
                    {
                        var arc1 = ((Arc2D)arc_prev);
                        var seg_next = (Segment2D)curve_next;

                        SortedDictionary<double, int> distances = new SortedDictionary<double, int>();

                        var d1p = Point2D.Distance(seg_next.StartPoint, arc1.EndPoint, -1);
                        var d2p = Point2D.Distance(seg_next.EndPoint, arc1.StartPoint, -1);
                        var d3p = Point2D.Distance(seg_next.StartPoint, arc1.StartPoint, -1);
                        var d4p = Point2D.Distance(seg_next.EndPoint, arc1.EndPoint, -1);

                        if (d1p <= precision && d1p > 0 ||
                            d2p <= precision && d2p > 0 ||
                            d3p <= precision && d3p > 0 ||
                            d4p <= precision && d4p > 0)
                        {
                            if (distances.ContainsKey(d1p) == false)
                            {
                                distances.Add(d1p, 1);
                            }
                            if (distances.ContainsKey(d2p) == false)
                            {
                                distances.Add(d2p, 2);
                            }
                            if (distances.ContainsKey(d3p) == false)
                            {
                                distances.Add(d3p, 3);
                            }
                            if (distances.ContainsKey(d4p) == false)
                            {
                                distances.Add(d4p, 4);
                            }

                            var selectedDistance = distances.Values.GetEnumerator();
                            selectedDistance.MoveNext();

                            // An else-if chain replaces the separate ifs of the earlier passes;
                            // because only one code is selected, the outcome is the same. As in
                            // the second pass, each case is guarded against curve_second_next, the
                            // curve before the arc, and does nothing if that neighbour is at least
                            // as close.
                            if (selectedDistance.Current == 1)
                            {
                                if (d1p < Point2D.Distance(seg_next.StartPoint, curve_second_next.StartPoint) && d1p < Point2D.Distance(seg_next.StartPoint, curve_second_next.EndPoint))
                                {
                                    // After the arc is updated from the paired segment endpoint,
                                    // the segment's other endpoint is compared with an arc
                                    // endpoint using Point2D ==. Only if that holds is the paired
                                    // endpoint set to the arc's point; the other three codes
                                    // follow the same pattern.
                                    arc1.UpdatePoints(seg_next.StartPoint, seg_next.Direction);
                                    if (seg_next.EndPoint == arc1.EndPoint)
                                        seg_next.StartPoint = arc1.EndPoint;
                                }
                            }
                            else if (selectedDistance.Current == 2)
                            {
                                if (d2p < Point2D.Distance(seg_next.EndPoint, curve_second_next.StartPoint) && d2p < Point2D.Distance(seg_next.EndPoint, curve_second_next.EndPoint))
                                {
                                    arc1.UpdatePoints(seg_next.EndPoint, seg_next.Direction);
                                    if (seg_next.StartPoint == arc1.StartPoint)
                                        seg_next.EndPoint = arc1.StartPoint;
                                }
                            }
                            else if (selectedDistance.Current == 3)
                            {
                                if (d3p < Point2D.Distance(seg_next.StartPoint, curve_second_next.StartPoint) && d3p < Point2D.Distance(seg_next.StartPoint, curve_second_next.EndPoint))
                                {
                                    arc1.UpdatePoints(seg_next.StartPoint, seg_next.Direction);
                                    if (seg_next.EndPoint == arc1.StartPoint)
                                        seg_next.StartPoint = arc1.StartPoint;
                                }
                            }
                            else if (selectedDistance.Current == 4)
                            {
                                if (d4p < Point2D.Distance(seg_next.EndPoint, curve_second_next.StartPoint) && d4p < Point2D.Distance(seg_next.EndPoint, curve_second_next.EndPoint))
                                {
                                    arc1.UpdatePoints(seg_next.EndPoint, seg_next.Direction);
                                    if (seg_next.StartPoint == arc1.EndPoint)
                                        seg_next.EndPoint = arc1.EndPoint;
                                }
                            }
                        }
                    }

                    // Segment followed by arc: the same distances, codes and window as the
                    // previous branch, but with no curve_second_next guard, so any selected code
                    // reshapes the arc from the segment point and Direction.
                    if (arc_prev is Segment2D && curve_next is Arc2D)
                    {
                        var seg_prev = ((Segment2D)arc_prev);
                        var arc1 = (Arc2D)curve_next;

                        SortedDictionary<double, int> distances = new SortedDictionary<double, int>();

                        var d1p = Point2D.Distance(seg_prev.StartPoint, arc1.EndPoint, -1);
                        var d2p = Point2D.Distance(seg_prev.EndPoint, arc1.StartPoint, -1);
                        var d3p = Point2D.Distance(seg_prev.StartPoint, arc1.StartPoint, -1);
                        var d4p = Point2D.Distance(seg_prev.EndPoint, arc1.EndPoint, -1);

                        if (d1p <= precision && d1p > 0 ||
                            d2p <= precision && d2p > 0 ||
                            d3p <= precision && d3p > 0 ||
                            d4p <= precision && d4p > 0)
                        {
                            if (distances.ContainsKey(d1p) == false)
                            {
                                distances.Add(d1p, 1);
                            }
                            if (distances.ContainsKey(d2p) == false)
                            {
                                distances.Add(d2p, 2);
                            }
                            if (distances.ContainsKey(d3p) == false)
                            {
                                distances.Add(d3p, 3);
                            }
                            if (distances.ContainsKey(d4p) == false)
                            {
                                distances.Add(d4p, 4);
                            }

                            var distance = distances.Values.GetEnumerator();
                            distance.MoveNext();

                            // As in the branch above, the paired segment endpoint is set to the
                            // arc's point only when the segment's other endpoint compares equal to
                            // the named arc endpoint after the update.
                            if (distance.Current == 1)
                            {
                                arc1.UpdatePoints(seg_prev.StartPoint, seg_prev.Direction);
                                if (seg_prev.EndPoint == arc1.EndPoint)
                                    seg_prev.StartPoint = arc1.EndPoint;
                            }
                            else if (distance.Current == 2)
                            {
                                arc1.UpdatePoints(seg_prev.EndPoint, seg_prev.Direction);
                                if (seg_prev.StartPoint == arc1.StartPoint)
                                    seg_prev.EndPoint = arc1.StartPoint;
                            }
                            else if (distance.Current == 3)
                            {
                                arc1.UpdatePoints(seg_prev.StartPoint, seg_prev.Direction);
                                if (seg_prev.EndPoint == arc1.StartPoint)
                                    seg_prev.StartPoint = arc1.StartPoint;
                            }
                            else if (distance.Current == 4)
                            {
                                arc1.UpdatePoints(seg_prev.EndPoint, seg_prev.Direction);
                                if (seg_prev.StartPoint == arc1.EndPoint)
                                    seg_prev.EndPoint = arc1.EndPoint;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true for a path made of a single Circle2D without further work. Otherwise the
        /// result comes from the sign of a shoelace sum over the start points of a polygonized
        /// copy. That sum equals minus twice the signed area, so it is negative when the points
        /// wind counterclockwise in a y-up frame and positive when they wind clockwise.
        /// </summary>
        public override bool IsTrigo()
        {
            // If there is only one curve and it is a circle
            if (curves.Count == 1)
            {
                if (curves[0] is Circle2D)
                    return true;
            }

            double total = 0;
            // Polygonize is called on the object returned by Clone rather than on this path, with
            // 0.01 passed as its tolerance.
            var p = (Path2D)this.Clone();
            p.Polygonize(0.01);

            // Compute determinant from 0.
            for (int i = 1; i <= p.Curves.Count; i++)
            {
                ICurve2D v2 = null;
                if (i < p.Curves.Count)
                    v2 = p.Curves[i];
                else
                    v2 = p.Curves[0];
                var v1 = p.Curves[i - 1];
                // Example for the counterclockwise unit square (0,0), (1,0), (1,1), (0,1): the
                // four terms are 0, -2, 0 and 0, so total is -2 and the method returns true. The
                // same square listed clockwise gives +2 and false.
                total += (v1.StartPoint.X + v2.StartPoint.X) * (v1.StartPoint.Y - v2.StartPoint.Y);
            }

            // A sum of exactly zero, as for collinear start points or a polygonized copy with no
            // curves, also returns true.
            return total <= 0;
        }
    }
}
