/*
 * Recognises shapes in a 2D path and splits its large arcs, working on the path's curves list.
 * IsRectangle checks for four segments that close into a loop with right angles between
 * neighbours. It is also the final test for IsSlot and IsRoundedRectangle: each builds a temporary
 * four-segment path, from the chords of the curves or from lines between arc centres, and asks
 * whether that path is a rectangle. Before that, both group the curves with GetCurvesByType, check
 * counts and sizes, and check that segments and arcs alternate around the loop. SplitArcs rebuilds
 * the curves list in place, and ToCircle replaces it with one circle when IsCircle accepts the
 * path.
 */
using ValvoNia.Cad.Geometry;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    public partial class Path2D : Path<ICurve2D>, ICurve2D, ICloneable
    {
        #region Methods
        /// <summary>
        /// Check if is a rectangle
        /// </summary>
        public bool IsRectangle()
        {
            // Exactly four curves are required, so an empty path or any other count returns false
            // at once.
            if (curves.Count != 4)
                return false;
            if (curves[0].CurveType != CurveType.Segment)
                return false;
            // Each curve is paired with the next one, and the last with the first, so the loop
            // also checks the closing corner; with four curves that makes four pairs.
            for (int i = 0; i < curves.Count; ++i)
            {
                ICurve2D c1 = curves[i];
                ICurve2D c2;
                if (i == curves.Count - 1)
                    c2 = curves[0];
                else
                    c2 = curves[i + 1];
                if (c1.CurveType != CurveType.Segment || c2.CurveType != CurveType.Segment)
                    return false;
                // A pair passes when c1's end matches c2's start or c1's start matches c2's end,
                // as judged by Point2D's != operator; the path is rejected only when both
                // comparisons differ.
                if (c1.StartPoint != c2.EndPoint && c1.EndPoint != c2.StartPoint)
                    return false;
                Segment2D s1 = (Segment2D)c1;
                Segment2D s2 = (Segment2D)c2;
                // The angle between the two directions must lie within 0.01 radians, about 0.57
                // degrees, of PI/2, so a corner of 89.5 degrees passes and one of 89 degrees
                // fails.
                if (Math.Abs(Vector2D.AngleBetween(s1.Direction, s2.Direction) - Math.PI / 2) > 0.01)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Check if this path contain arcs
        /// </summary>
        public bool ContainArcs()
        {
            // Only the Arc type counts here, so a Circle curve does not make this return true, and
            // an empty path returns false.
            foreach (var curve in curves)
            {
                if (curve.CurveType == CurveType.Arc)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Check if contain only arcs
        /// </summary>
        public bool ContainArcsOnly()
        {
            // Arcs and whole circles are both accepted; an empty path returns true because no
            // curve fails the test.
            foreach (var curve in curves)
            {
                if (curve.CurveType != CurveType.Arc && curve.CurveType != CurveType.Circle)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Get curves by type
        /// </summary>
        public Dictionary<CurveType, List<ICurve2D>> GetCurvesByType()
        {
            // Keys appear only for types present in the path, and each list keeps its curves in
            // path order; the lists hold the path's own curve objects, not new ones.
            Dictionary<CurveType, List<ICurve2D>> curvesType = new Dictionary<CurveType, List<ICurve2D>>();
            foreach (var curve in curves)
            {
                if (curvesType.ContainsKey(curve.CurveType))
                {
                    curvesType[curve.CurveType].Add(curve);
                }
                else
                {
                    List<ICurve2D> list = new List<ICurve2D>();
                    list.Add(curve);
                    curvesType.Add(curve.CurveType, list);
                }
            }

            return curvesType;
        }

        /// <summary>
        /// Check if is a slot
        /// </summary>
        public bool IsSlot()
        {
            var curvesType = GetCurvesByType();
            // The path must have exactly two types, with two arcs and two segments, so it has four
            // curves in all.
            if (curvesType.Count == 2)
            {
                if (curvesType.ContainsKey(CurveType.Arc) && curvesType[CurveType.Arc].Count == 2)
                {
                    if (curvesType.ContainsKey(CurveType.Segment) && curvesType[CurveType.Segment].Count == 2)
                    {
                        Arc2D arc1 = (Arc2D)curvesType[CurveType.Arc][0];
                        Arc2D arc2 = (Arc2D)curvesType[CurveType.Arc][1];
                        Segment2D segment1 = (Segment2D)curvesType[CurveType.Segment][0];
                        Segment2D segment2 = (Segment2D)curvesType[CurveType.Segment][1];
                        ICurve2D c1;
                        ICurve2D c2;

                        // The two arcs must match in diameter and the two segments in length, each
                        // within 0.1.
                        if (Math.Abs(arc1.Diameter - arc2.Diameter) < 0.1 && Math.Abs(segment1.Length - segment2.Length) < 0.1)
                        {
                            bool isSlot = true;
                            int i = 0;
                            List<ICurve2D> list = new List<ICurve2D>();
                            // Walks each curve with its successor, wrapping from the last curve to
                            // the first, and requires segments and arcs to alternate; meanwhile
                            // every curve is replaced by its chord from start point to end point,
                            // so the slot becomes a four-segment path.
                            while (i < curves.Count)
                            {
                                c1 = curves[i];
                                if (i == curves.Count - 1)
                                    c2 = curves[0];
                                else
                                    c2 = curves[i + 1];

                                list.Add(new Segment2D(c1.StartPoint, c1.EndPoint));
                                if (c1.CurveType == CurveType.Segment)
                                {
                                    if (c2.CurveType != CurveType.Arc)
                                    {
                                        isSlot = false;
                                        break;
                                    }
                                }
                                else if (c1.CurveType == CurveType.Arc)
                                {
                                    if (c2.CurveType != CurveType.Segment)
                                    {
                                        isSlot = false;
                                        break;
                                    }
                                }
                                else throw new InvalidOperationException();
                                ++i;
                            }

                            if (isSlot)
                            {
                                // The chord path must be a rectangle, so each arc end, reduced to
                                // a straight side, has to be perpendicular to its neighbouring
                                // segments.
                                Path2D temp = new Path2D(list, false);
                                if (!temp.IsRectangle())
                                    isSlot = false;
                            }
                            // Only the first arc's chord is compared with its diameter, within
                            // 0.001, which holds for a half circle. For example, radius 5 gives
                            // diameter 10 and a semicircle chord of 10, while a quarter arc of the
                            // same radius has a chord of about 7.07 and is rejected.
                            if (isSlot && Math.Abs(Point2D.Distance(arc1.StartPoint, arc1.EndPoint, 8) - arc1.Diameter) > 0.001)
                                isSlot = false;

                            return isSlot;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Check if is a rounded rectangle
        /// </summary>
        public bool IsRoundedRectangle()
        {
            var curvesType = GetCurvesByType();
            // Because && binds tighter than ||, this accepts either two types with four arcs or a
            // single type; both cases need four segments, so the single type must be segments
            // only.
            if ((curvesType.Count == 2 && curvesType.ContainsKey(CurveType.Arc) && curvesType[CurveType.Arc].Count == 4 || curvesType.Count == 1) &&
                curvesType.ContainsKey(CurveType.Segment) && curvesType[CurveType.Segment].Count == 4)
            {
                List<ICurve2D> list = new List<ICurve2D>();
                bool isRR = true;
                if (curvesType.Count == 2)
                {
                    Arc2D arc1 = (Arc2D)curvesType[CurveType.Arc][0];
                    Arc2D arc2 = (Arc2D)curvesType[CurveType.Arc][1];
                    Arc2D arc3 = (Arc2D)curvesType[CurveType.Arc][2];
                    Arc2D arc4 = (Arc2D)curvesType[CurveType.Arc][3];
                    ICurve2D c1, c2;
                    int i = 0;
                    // All four arcs must share a diameter within 0.1, checked as arc1 against arc2
                    // and arc3, and arc3 against arc4.
                    if (Math.Abs(arc1.Diameter - arc2.Diameter) < 0.1 &&
                        Math.Abs(arc3.Diameter - arc4.Diameter) < 0.1 &&
                        Math.Abs(arc1.Diameter - arc3.Diameter) < 0.1)
                    {
                        // Each arc must sweep about a quarter turn, with its absolute angle within
                        // 0.1 radians of PI/2, so arcs running in either direction qualify.
                        if (Math.Abs(Math.Abs(arc1.AngleInRadians) - Math.PI / 2) < 0.1 &&
                            Math.Abs(Math.Abs(arc2.AngleInRadians) - Math.PI / 2) < 0.1 &&
                            Math.Abs(Math.Abs(arc3.AngleInRadians) - Math.PI / 2) < 0.1 &&
                            Math.Abs(Math.Abs(arc4.AngleInRadians) - Math.PI / 2) < 0.1)
                        {
                            c2 = null;
                            // This is the same alternation walk as in IsSlot: every segment must
                            // be followed by an arc and every arc by a segment, wrapping from the
                            // last curve to the first.
                            while (i < curves.Count)
                            {
                                c1 = curves[i];
                                if (i == curves.Count - 1)
                                    c2 = curves[0];
                                else
                                    c2 = curves[i + 1];

                                if (c1.CurveType == CurveType.Segment)
                                {
                                    if (c2.CurveType != CurveType.Arc)
                                    {
                                        isRR = false;
                                        break;
                                    }
                                }
                                else if (c1.CurveType == CurveType.Arc)
                                {
                                    if (c2.CurveType != CurveType.Segment)
                                    {
                                        isRR = false;
                                        break;
                                    }
                                }
                                else throw new InvalidOperationException();

                                ++i;
                            }
                        }
                        else
                            isRR = false;
                    }
                    else
                        isRR = false;
                    if (isRR)
                    {
                        // Joins the arc centres in the order the arcs occur in the path; for true
                        // rounded corners these centres are the corners of an inner rectangle,
                        // which the later IsRectangle call checks.
                        list.Add(new Segment2D(arc1.Center, arc2.Center));
                        list.Add(new Segment2D(arc2.Center, arc3.Center));
                        list.Add(new Segment2D(arc3.Center, arc4.Center));
                        list.Add(new Segment2D(arc4.Center, arc1.Center));
                    }
                }
                else
                {
                    // With no arcs, the four segments are copied as start-to-end segments, so a
                    // plain rectangle also counts as a rounded rectangle.
                    for (int i = 0; i < Curves.Count; i++)
                        list.Add(new Segment2D(Curves[i].StartPoint, Curves[i].EndPoint));
                }
                if (isRR)
                {
                    // The temporary path is built from the four segments, and IsRectangle on it
                    // gives the final answer.
                    Path2D temp = new Path2D(list, false);
                    if (!temp.IsRectangle())
                        isRR = false;
                }
                return isRR;
            }
            else return false;
        }

        /// <summary>
        /// Split arcs with angle greater than PI
        /// </summary>
        public void SplitArcs()
        {
            // Nothing changes for a null or empty list, or when the path has no arcs.
            if (curves == null || curves.Count <= 0)
                return;
            if (!ContainArcs())
                return;

            Path2D newPath = new Path2D();
            // p holds the point where the rebuilt path currently ends and is used to tell which
            // way the path runs through each split arc.
            Point2D p = null;
            for (int i = 0; i < Curves.Count; i++)
            {
                if (curves[i].CurveType != CurveType.Arc)
                {
                    newPath.Curves.Add(curves[i]);
                    p = curves[i].EndPoint;
                }
                else
                {
                    var arc = (Arc2D)curves[i];
                    // Arcs whose angular domain does not exceed this threshold are kept unchanged.
                    if (arc.Domain.Length > 3.1416926535897933)
                    {
                        // With no earlier non-arc curve, the arc's own start point is used as the
                        // reference for which way the path runs.
                        if (p == null)
                            p = arc.StartPoint;
                        List<AngleInRadiansInterval> newIntervals = null;
                        // Split fills newIntervals with sub-intervals of the domain; a null or
                        // empty result keeps the arc whole.
                        arc.Domain.Split(out newIntervals);
                        if (newIntervals != null && newIntervals.Count > 0)
                        {
                            if (arc.Domain.IsIncreasing)
                            {
                                // When the arc starts where the path currently ends, within
                                // 1.0e-4, the pieces are added in interval order and the path then
                                // ends at the arc's end point.
                                if (arc.StartPoint.DistanceTo(p) < 1.0e-4)
                                {
                                    for (int j = 0; j < newIntervals.Count; j++)
                                    {
                                        // Each piece is a new arc with the same centre and radius
                                        // over one sub-interval, and it shares the original arc's
                                        // ObjectData.
                                        var newArc = new Arc2D(arc.Center, arc.Radius, newIntervals[j].T0, newIntervals[j].T1);
                                        newPath.Curves.Add(newArc);
                                        newArc.ObjectData = arc.ObjectData;
                                    }
                                    p = arc.EndPoint;
                                }
                                else
                                {
                                    // Otherwise the path reaches this arc at its end, so the
                                    // pieces are added in reverse and the path continues from the
                                    // arc's start point.
                                    p = arc.StartPoint;
                                    for (int j = newIntervals.Count - 1; j >= 0; j--)
                                    {
                                        var newArc = new Arc2D(arc.Center, arc.Radius, newIntervals[j].T0, newIntervals[j].T1);
                                        newPath.Curves.Add(newArc);
                                        newArc.ObjectData = arc.ObjectData;
                                    }
                                }
                            }
                            else
                            {
                                // For a decreasing domain the pieces are always added in reverse
                                // interval order, and p is set to the arc's end point.
                                p = arc.EndPoint;
                                for (int j = newIntervals.Count - 1; j >= 0; j--)
                                {
                                    var newArc = new Arc2D(arc.Center, arc.Radius, newIntervals[j].T0, newIntervals[j].T1);
                                    newPath.Curves.Add(newArc);
                                    newArc.ObjectData = arc.ObjectData;
                                }
                            }
                        }
                        else
                        {
                            newPath.Curves.Add(curves[i]);
                            // The unsplit arc is kept, and p moves to whichever of its end points
                            // lies nearer to the previous p.
                            if (arc.StartPoint.DistanceTo(p) < arc.EndPoint.DistanceTo(p))
                                p = arc.StartPoint;
                            else
                                p = arc.EndPoint;
                        }
                    }
                    else
                    {
                        newPath.Curves.Add(curves[i]);
                    }
                }
            }

            // The path's curve list is replaced by the rebuilt one; non-arc curves and unsplit
            // arcs are the same objects as before.
            curves = newPath.Curves;
        }
        #endregion

        #region ICurve2D
        /// <summary>
        /// Convert path to circle
        /// </summary>
        public override void ToCircle(double precision = 1.0e-6)
        {
            // When IsCircle accepts the path at the given precision, all curves are replaced by a
            // single Circle2D.
            if (IsCircle(precision))
            {
                // The centre is the centre of the bounding box, and the size passed to Circle2D is
                // the distance from that centre to the first curve's start point.
                Point2D centerPoint = BoundingBox.GetCenter();
                double diameter = centerPoint.DistanceTo(curves[0].StartPoint);
                Circle2D c = new Circle2D(centerPoint, diameter);
                curves = new List<ICurve2D> { c };
            }
        }

        public override void ConvertArcs(double chordalError = 1.0e-2, bool checkConnection = true, double precision = 1.0e-6)
        {
        }
        #endregion
    }
}
