/*
 * Reverses the direction of a 2D path, drops zero-length pieces, merges neighbouring parallel
 * segments, bridges tiny gaps between curve ends, and checks how consecutive segments join. The
 * path is a list of curves such as segments, arcs and circles. Every method reads and rewrites the
 * shared curves list, or the Curves property, in place. The order in which callers run them
 * therefore changes the result: SuppressAlignments does nothing unless the path already passes
 * IsClosed at 1e-06, and ClosePath is one way to reach that state. Orient hands reordering and
 * tidying to SortAndOrient and AdjustCurves.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    public partial class Path2D : Path<ICurve2D>, ICurve2D, ICloneable
    {
        /// <summary>
        /// Brings the path to the requested direction, where trigo is compared with what IsTrigo
        /// reports. SortAndOrient runs first so that the direction test sees the list in its
        /// arranged order.
        /// </summary>
        public override void Orient(bool trigo)
        {
            SortAndOrient();

            // Nothing changes when the direction already matches or when curves is null.
            if (this.IsTrigo() != trigo)
            {
                if (curves != null)
                {
                    // A new list is built back to front from clones, so the original curve objects
                    // are left untouched.
                    List<ICurve2D> newCurves = new List<ICurve2D>();
                    for (int i = curves.Count - 1; i >= 0; i--)
                    {
                        ICurve2D newCurve = (ICurve2D)curves[i].Clone();
                        // Only Segment2D clones have Reverse called on them; clones of any other
                        // curve type keep their start and end as cloned.
                        if (newCurve is Segment2D)
                            newCurve.Reverse();
                        newCurves.Add(newCurve);
                    }
                    // The reversed list replaces curves before SortAndOrient runs again on it, and
                    // AdjustCurves at 1e-06 then tidies the result.
                    curves = newCurves;

                    SortAndOrient();

                    AdjustCurves(1e-06);
                }
            }
        }

        /// <summary>
        /// Keeps every circle, and every other curve whose start and end differ by more than
        /// precision, in the original order. A path of zero or one curve is left as it is. For
        /// example, (0,0)-(1,0), (1,0)-(1,0), (1,0)-(1,1) loses only the middle piece. If every
        /// curve is zero-length, the path ends up with an empty list.
        /// </summary>
        public override void RemoveNullElements(double precision = 1e-06)
        {
            bool removeElement;
            // A scratch Path2D collects the surviving curves, and its Curves list is then handed
            // to this path.
            Path2D p = new Path2D();
            if (curves.Count > 1)
            {
                for (int i = 0; i < curves.Count; i++)
                {
                    ICurve2D currentCurve = curves[i];

                    removeElement = false;

                    if (currentCurve.CurveType != CurveType.Circle)
                    {
                        if (currentCurve.StartPoint.Equals(currentCurve.EndPoint, precision))
                            removeElement = true;
                    }

                    if (!removeElement)
                    {
                        p.Curves.Add(currentCurve);
                    }
                }
                //Recopy
                Curves = p.Curves;
            }
        }

        /// <summary>
        /// Merges runs of consecutive segments whose directions are parallel into one segment
        /// running from the first start to the last end. The closure test uses a fixed 1e-06, and
        /// the direction test uses 0.0001. A path with a single curve is left unchanged.
        /// </summary>
        public override void SuppressAlignments(double precision = 1e-06)
        {
            if (IsClosed(1e-06))
            {
                if (curves.Count > 1)
                {
                    List<ICurve2D> newCurves = new List<ICurve2D>();

                    for (int i = 0; i < curves.Count; i++)
                    {
                        // The next index wraps to 0, so the last curve is also compared with the
                        // first.
                        int nextIndex = i + 1;
                        if (nextIndex == curves.Count)
                            nextIndex = 0;

                        ICurve2D currentCurve = curves[i];
                        ICurve2D nextCurve = curves[nextIndex];

                        //Suppress elements
                        if (isOpened)
                        {
                            // When isOpened is set, the last curve is copied as it is and never
                            // compared with the first.
                            if (nextIndex == 0)
                            {
                                newCurves.Add(currentCurve);
                                continue;
                            }
                        }

                        if (currentCurve is Segment2D)
                        {
                            if (nextCurve is Segment2D)
                            {
                                Segment2D currSegment = (Segment2D)currentCurve, nextSegment = (Segment2D)nextCurve;
                                // Both vectors are normalized, so the test depends only on
                                // direction and not on length.
                                Vector2D vSegCurr = new Vector2D(currSegment), vCurr = new Vector2D(nextSegment);

                                vSegCurr.Normalize();
                                vCurr.Normalize();

                                // Opposite directions also count, so a segment that doubles back
                                // along the same line is folded into one segment from the first
                                // start to the second end.
                                if (Vector2D.AreCoincident(vSegCurr, vCurr, 0.0001) || Vector2D.AreOpposite(vSegCurr, vCurr, 0.0001))
                                {
                                    // For the last-to-first pair, the merge goes into
                                    // newCurves[0], which was copied earlier. That entry is
                                    // rebuilt from the last curve's start to its own end, and the
                                    // last curve is not added.
                                    if (nextIndex != 0)
                                    {
                                        // Merge segments
                                        object nextCurveObjectData;
                                        // The right-hand length equals the distance from the
                                        // current end to the next end, so the ObjectData of the
                                        // longer piece is kept, with the current one winning ties.
                                        // Trace: (0,0)-(1,0) then (1,0)-(3,0) keeps the second
                                        // piece's data on (0,0)-(3,0). With a following
                                        // (3,0)-(4,0), the next pass compares length 3 with 1 and
                                        // keeps that same data on (0,0)-(4,0).
                                        if (currentCurve.Length >= new Segment2D((Point2D)currentCurve.EndPoint.Clone(), (Point2D)curves[nextIndex].EndPoint.Clone()).Length)
                                            nextCurveObjectData = currentCurve.ObjectData;
                                        else
                                            nextCurveObjectData = nextCurve.ObjectData;

                                        // Overwriting curves[nextIndex] in the original list makes
                                        // the next pass compare the merged segment with the curve
                                        // after it, so runs of any length collapse into one.
                                        curves[nextIndex] = new Segment2D((Point2D)currentCurve.StartPoint.Clone(), (Point2D)curves[nextIndex].EndPoint.Clone());
                                        curves[nextIndex].ObjectData = nextCurveObjectData;
                                    }
                                    else
                                    {
                                        //Pour le dernier segment !!!
                                        if (nextIndex < newCurves.Count)
                                            newCurves[nextIndex] = new Segment2D(currentCurve.StartPoint, newCurves[nextIndex].EndPoint);
                                    }
                                    // The current segment is not added; it survives only inside
                                    // the merged segment.
                                    continue;
                                }
                            }
                        }

                        //Recopy
                        newCurves.Add(currentCurve);
                    }

                    //Recopy
                    if (newCurves.Count > 0)
                        curves = new List<ICurve2D>(newCurves);
                }
            }
        }

        /// <summary>
        /// To close the path
        /// </summary>
        public override bool ClosePath(double precision = 1e-06)
        {
            // Walks each pair of neighbouring curves, wrapping from last to first. When two ends
            // are closer than precision but not equal under ==, it inserts a Segment2D between
            // them. Gaps of precision or more stay open. The result is a fresh IsClosed(1e-06)
            // check, so it can be false even after inserts.
            if (curves != null)
            {
                if (curves.Count > 0)
                {
                    // A path that is already closed is not touched, and the method goes straight
                    // to the closing IsClosed check.
                    if (!IsClosed(1e-06))
                    {
                        // The bound is read again on every pass, and Insert grows Count, so an
                        // inserted segment becomes the current curve of the next pass. When i
                        // equals Count, the pair is last-to-first, and Insert(i) appends at the
                        // end.
                        for (int i = 1; i < curves.Count + 1; i++)
                        {
                            //Close before i+1... here
                            ICurve2D nextCurve = null;
                            if (i < curves.Count)
                                nextCurve = curves[i];
                            else
                                nextCurve = curves[0];
                            ICurve2D currentCurve = curves[i - 1];

                            if (currentCurve is Segment2D)
                            {
                                if (nextCurve is Segment2D)
                                {
                                    Segment2D currSegment = (Segment2D)currentCurve, nextSegment = (Segment2D)nextCurve;

                                    // Any pair of ends equal under Point2D == counts as already
                                    // joined, whichever ends touch, and the pair is skipped.
                                    if (nextSegment.StartPoint == currSegment.EndPoint ||
                                        nextSegment.EndPoint == currSegment.StartPoint ||
                                        nextSegment.StartPoint == currSegment.StartPoint ||
                                        nextSegment.EndPoint == currSegment.EndPoint)
                                        continue;

                                    // In this segment-segment branch, eSC measures the next start
                                    // to the current end; the same names measure different pairs
                                    // in the other branches.
                                    double eSC = Point2D.Distance(nextSegment.StartPoint, currSegment.EndPoint, 8);
                                    double eCC = Point2D.Distance(nextSegment.EndPoint, currSegment.EndPoint, 8);
                                    double taltaNor = Point2D.Distance(nextSegment.StartPoint, currSegment.StartPoint, 8);
                                    double sCC = Point2D.Distance(nextSegment.EndPoint, currSegment.StartPoint, 8);

                                    // Only the first test that matches, in the order eSC, sCC,
                                    // taltaNor, eCC, inserts a segment. Example: a current end of
                                    // (2,0) and a next start of (2,0.0000004) give eSC = 4e-7 <
                                    // 1e-6, so the segment from (2,0) to (2,0.0000004) goes in at
                                    // i.
                                    if (eSC < precision || eCC < precision || taltaNor < precision || sCC < precision)
                                    {
                                        //Close segments

                                        if (eSC < precision)
                                        {
                                            // Ends are cloned, so the inserted segment shares no
                                            // point objects with its neighbours.
                                            curves.Insert(i, new Segment2D((Point2D)currSegment.EndPoint.Clone(), (Point2D)nextSegment.StartPoint.Clone()));
                                            continue;
                                        }

                                        if (sCC < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)currSegment.StartPoint.Clone(), (Point2D)nextSegment.EndPoint.Clone()));
                                            continue;
                                        }

                                        if (taltaNor < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)currSegment.StartPoint.Clone(), (Point2D)nextSegment.StartPoint.Clone()));
                                            continue;
                                        }

                                        if (eCC < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)currSegment.EndPoint.Clone(), (Point2D)nextSegment.EndPoint.Clone()));
                                            continue;
                                        }
                                    }
                                }
                            }

                            //To close Arc2D before i+1
                            if (currentCurve is Arc2D)
                            {
                                if (nextCurve is Arc2D)
                                {
                                    Arc2D cA = (Arc2D)currentCurve, nA = (Arc2D)nextCurve;
                                    //Equal curve
                                    if (nA.StartPoint == cA.EndPoint || nA.EndPoint == cA.StartPoint
                                        || nA.StartPoint == cA.StartPoint || nA.EndPoint == cA.EndPoint) continue;

                                    // In the arc-arc branch, eSC measures the current start to the
                                    // next end; the checks again run eSC, sCC, taltaNor, eCC.
                                    double eSC = Point2D.Distance(cA.StartPoint, nA.EndPoint, 8);
                                    double eCC = Point2D.Distance(cA.EndPoint, nA.EndPoint, 8);
                                    double taltaNor = Point2D.Distance(cA.StartPoint, nA.StartPoint, 8);
                                    double sCC = Point2D.Distance(cA.EndPoint, nA.StartPoint, 8);

                                    //True close
                                    if (eSC < precision || eCC < precision || taltaNor < precision || sCC < precision)
                                    {
                                        //Close curve with segment
                                        if (eSC < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)cA.StartPoint.Clone(), (Point2D)nA.EndPoint.Clone()));
                                            continue;
                                        }

                                        if (sCC < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)cA.EndPoint.Clone(), (Point2D)nA.StartPoint.Clone()));
                                            continue;
                                        }

                                        if (taltaNor < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)cA.StartPoint.Clone(), (Point2D)nA.StartPoint.Clone()));
                                            continue;
                                        }

                                        if (eCC < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)cA.EndPoint.Clone(), (Point2D)nA.EndPoint.Clone()));
                                            continue;
                                        }
                                    }
                                }
                            }

                            if (currentCurve is Arc2D)
                            {
                                if (nextCurve is Segment2D)
                                {
                                    Arc2D cA = (Arc2D)currentCurve;
                                    Segment2D nS = (Segment2D)nextCurve;
                                    //Equal curve
                                    if (nS.StartPoint == cA.EndPoint || nS.EndPoint == cA.StartPoint
                                        || nS.StartPoint == cA.StartPoint || nS.EndPoint == cA.EndPoint) continue;

                                    // For an arc followed by a segment, sCC (the arc end to the
                                    // segment start) is tested before the others.
                                    double eSC = Point2D.Distance(nS.EndPoint, cA.StartPoint, 8);
                                    double eCC = Point2D.Distance(nS.EndPoint, cA.EndPoint, 8);
                                    double taltaNor = Point2D.Distance(nS.StartPoint, cA.StartPoint, 8);
                                    double sCC = Point2D.Distance(nS.StartPoint, cA.EndPoint, 8);

                                    //True close
                                    if (eSC < precision || eCC < precision || taltaNor < precision || sCC < precision)
                                    {
                                        //Close curve with segment
                                        if (sCC < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)cA.EndPoint.Clone(), (Point2D)nS.StartPoint.Clone()));
                                            continue;
                                        }

                                        if (eSC < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)cA.StartPoint.Clone(), (Point2D)nS.EndPoint.Clone()));
                                            continue;
                                        }

                                        if (taltaNor < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)cA.StartPoint.Clone(), (Point2D)nS.StartPoint.Clone()));
                                            continue;
                                        }

                                        if (eCC < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)cA.EndPoint.Clone(), (Point2D)nS.EndPoint.Clone()));
                                            continue;
                                        }
                                    }
                                }
                            }

                            if (currentCurve is Segment2D)
                            {
                                if (nextCurve is Arc2D)
                                {
                                    Segment2D cS = (Segment2D)currentCurve;
                                    Arc2D nA = (Arc2D)nextCurve;
                                    //Equal curve
                                    if (nA.StartPoint == cS.EndPoint || nA.EndPoint == cS.StartPoint
                                        || nA.StartPoint == cS.StartPoint || nA.EndPoint == cS.EndPoint) continue;

                                    // For a segment followed by an arc, the names and order match
                                    // the arc-arc branch.
                                    double eSC = Point2D.Distance(cS.StartPoint, nA.EndPoint, 8);
                                    double eCC = Point2D.Distance(cS.EndPoint, nA.EndPoint, 8);
                                    double taltaNor = Point2D.Distance(cS.StartPoint, nA.StartPoint, 8);
                                    double sCC = Point2D.Distance(cS.EndPoint, nA.StartPoint, 8);

                                    //True close
                                    if (eSC < precision || eCC < precision || taltaNor < precision || sCC < precision)
                                    {
                                        //Close curve with segment
                                        if (eSC < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)cS.StartPoint.Clone(), (Point2D)nA.EndPoint.Clone()));
                                            continue;
                                        }

                                        if (sCC < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)cS.EndPoint.Clone(), (Point2D)nA.StartPoint.Clone()));
                                            continue;
                                        }

                                        if (taltaNor < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)cS.StartPoint.Clone(), (Point2D)nA.StartPoint.Clone()));
                                            continue;
                                        }

                                        if (eCC < precision)
                                        {
                                            curves.Insert(i, new Segment2D((Point2D)cS.EndPoint.Clone(), (Point2D)nA.EndPoint.Clone()));
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return IsClosed(1e-06);
        }

        /// <summary>
        /// Returns the vector from the first curve's start to the last curve's end, built through
        /// the explicit conversion from Segment2D. It returns null for an empty path. On a closed
        /// path the two points coincide within tolerance, so the vector is near zero.
        /// </summary>
        public Vector2D ToVector()
        {
            if (curves.Count > 0)
            {
                Point2D p0 = curves[0].StartPoint;
                Point2D p1 = curves[curves.Count - 1].EndPoint;

                return (Vector2D)new Segment2D(p0, p1);
            }
            return null;
        }

        /// <summary>
        /// Checks only pairs where both neighbours are Segment2D, wrapping from last to first. Each
        /// segment's end must match the next start within precision, and the next segment must not
        /// be the current one reversed. For example, (0,0)-(1,0) followed by (1,0)-(0,0) returns
        /// false. An empty path is valid. A single segment is paired with itself and fails unless
        /// its start equals its end.
        /// </summary>
        public override bool IsValid(double precision = 1e-06)
        {
            ICurve2D nextCurve;
            for (int i = 0; i < curves.Count; i++)
            {
                ICurve2D currentCurve = (ICurve2D)curves[i].Clone();

                if (i < curves.Count - 1)
                    nextCurve = (ICurve2D)curves[i + 1].Clone();
                else
                    nextCurve = (ICurve2D)curves[0].Clone();

                if (currentCurve is Segment2D)
                    if (nextCurve is Segment2D)
                    {
                        if ((!currentCurve.EndPoint.Equals(nextCurve.StartPoint, precision)) ||
                            (currentCurve.EndPoint.Equals(nextCurve.StartPoint, precision) &&
                            currentCurve.StartPoint.Equals(nextCurve.EndPoint, precision)))
                            return false;
                    }
            }
            return true;
        }

        public override bool IsCircle(double precision = 1e-06)
        {
            // Delegates the whole test to Utility.IsCircle with the Curves list and the given
            // precision.
            return Utility.IsCircle(Curves, precision);
        }
    }
}
