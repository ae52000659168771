/*
 * Rebuilds a path of short pieces into arcs and circles wherever runs of neighbouring pieces lie
 * on one circle, and flips adjacent straight segments so that each one tends to start where the
 * previous one ends. Unpolygonize first measures three things for every piece: the joint angle
 * with the piece before it, its chord length and the perpendicular bisector of its chord. Then,
 * for each piece not yet consumed, it walks backward and then forward to collect a run whose
 * bisectors meet near one centre. A run that passes the centre, radius and sagitta checks becomes
 * one Arc2D or Circle2D in a new list; otherwise the original piece is kept. The new list replaces
 * curves only when the whole pass finishes. OrderPath works in place on pairs of adjacent
 * Segment2D pieces, including the closing pair when the path is closed.
 */
using ValvoNia.Single;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Drawing.Imaging;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    public partial class Path2D : Path<ICurve2D>, ICurve2D, ICloneable
    {
        #region Methods 와 함수
        /// <summary>
        /// chordalError is the largest allowed gap between a chord's midpoint and the fitted
        /// circle. The output keeps the input order, with each accepted run collapsed into one arc
        /// placed where its starting piece was visited.
        /// </summary>
        public override void Unpolygonize(double chordalError, Geometry3D.PlanarSurface plane = null)
        {
            // With zero or one piece there is no joint to merge, so the path is left as it is.
            if (curves != null && curves.Count > 1)
            {
                // Any exception ends the pass silently; since curves is reassigned only as the
                // last step, the path then keeps its original pieces.
                try
                {
                    // All three arrays are indexed by piece index and filled once, before any
                    // grouping starts.
                    double[] deviationAngle = new double[curves.Count];
                    Segment2D[] midPerps = new Segment2D[curves.Count];
                    double[] radii = new double[curves.Count];

                    double initialAngle;
                    double radius;

                    for (int CurveIndex = 0; CurveIndex < curves.Count; CurveIndex++)
                    {
                        deviationAngle[CurveIndex] = 0;
                        midPerps[CurveIndex] = null;
                        radii[CurveIndex] = 0;

                        ICurve2D curve_i = curves[CurveIndex];
                        ICurve2D prev = null;

                        // The first piece takes the last piece as its predecessor, so this
                        // measuring step treats the path as cyclic even when it is open.
                        if (CurveIndex == 0) { prev = curves[curves.Count - 1]; } else { prev = curves[CurveIndex - 1]; }

                        // The angle between the previous piece's reversed end tangent and this
                        // piece's start tangent is the interior angle at the joint. It is π when
                        // the pieces run straight on and gets smaller the sharper the turn. On a
                        // regular octagon every joint gives π − 2π/8 = 3π/4.
                        Vector2D tgPrev = curve_i.TangentAt(0);

                        {
                            // 시작각도.
                            initialAngle = Vector2D.AngleBetween(prev.TangentAt(1) * -1, tgPrev);
                        }

                        {
                            // 반경.
                            Segment2D segm = new Segment2D(curve_i.StartPoint, curve_i.EndPoint);
                            // The chord joins the piece's own end points, so a curved piece is
                            // judged here only by its chord.
                            Point2D midPoint = segm.MidPoint;
                            Vector2D perp = segm.TangentAt(0);
                            // Turning the chord direction by a quarter turn gives the direction of
                            // the chord's perpendicular bisector.
                            perp.TransformBy((new Rotation2D(Math.PI / 2)).Matrix);
                            // The bisector is stretched 100000 times the direction on each side of
                            // the midpoint so that the bisectors of neighbouring chords meet as
                            // segments. Any circle through both chord ends has its centre on this
                            // line.
                            Segment2D midPerp = new Segment2D(midPoint - (perp * 100000), midPoint + (perp * 100000));
                            midPerps[CurveIndex] = midPerp;
                            // radius holds the chord length, not a circle radius. Neighbours on
                            // one evenly divided circle have near-equal chords, which the grouping
                            // tests compare.
                            radius = segm.Length;
                        }
                        deviationAngle[CurveIndex] = initialAngle;
                        radii[CurveIndex] = radius;
                    }

                    // isLoop becomes true only when a backward walk comes round to its own start
                    // piece; a full Circle2D is made only in that case.
                    bool isLoop = false;
                    IsTrigo();


                    // added marks pieces already kept or absorbed into an arc, so the outer loop
                    // skips them. path2 collects the output pieces.
                    bool[] added = new bool[curves.Count];
                    Path2D path2 = new Path2D();
                    for (int start = 0; start < added.Length; start++)
                    {//V2
                        // A piece consumed by an earlier run is never processed again as a start
                        // unless a rejected run clears its flag.
                        if (added[start]) { continue; }
                        bool again = true;
                        // end begins one past start so that the first decrement lands exactly on
                        // start.
                        int end = start + 1; //더하기 
                        int root_end = end;
                        int subend = end;
                        Point2D endPoint = null;
                        while (again)
                        {
                            again = false;
                            end--;
                            // Stepping back below zero wraps to the last piece.
                            if (end < 0) { end = Curves.Count - 1; }
                            // Each step tests the joint between root_end and subend, its
                            // successor, moving one piece further back every time.
                            subend = end;
                            root_end = subend - 1;
                            // On an open path the walk stops at the first piece with root_end at
                            // −1, so the forward scan then begins at piece 0.
                            if (root_end < 0) { if (isOpened) { break; } else { root_end = Curves.Count - 1; } }
                            // Coming back round to start means every joint matched.
                            // The chain is then one closed loop, which later allows a full circle.
                            if (root_end == start)
                            {
                                // A complete loop alreay.
                                isLoop = true;
                                // After a full loop the walk stops with root_end on the piece
                                // before start, so the forward scan begins at start itself.
                                root_end--;
                                if (root_end < 0) { root_end = Curves.Count - 1; }
                            }
                            else if (!added[root_end] &&
                                Math.Abs(radii[root_end] - radii[subend]) < 0.5 &&
                                deviationAngle[subend] > Math.PI / 2 + 0.01 &&
                                deviationAngle[subend] < Math.PI - 0.01)
                            {
                                // Reaching here means the chords differ by less than 0.5 and the
                                // joint angle lies strictly between π/2 + 0.01 and π − 0.01. A
                                // joint that turns by a quarter turn or more, or runs nearly
                                // straight, is never taken into a run.
                                Point2D pointTest = null;
                                if (Segment2D.Intersection(midPerps[root_end], midPerps[subend], out pointTest, 0.000001) == SegmentIntersectionType.UniquePoint)
                                {
                                    // The first bisector intersection found becomes the reference
                                    // centre. Every later joint on the backward walk must meet
                                    // within 2 of it.
                                    if (endPoint == null)
                                    {
                                        endPoint = pointTest.Clone() as Point2D; again = true;
                                        if (again) { continue; };
                                    }
                                    // If the centre is 2 or more away, again stays false and the
                                    // walk stops. subend is then the first piece of the candidate
                                    // run and root_end the piece before it.
                                    if (Point2D.Distance(endPoint, pointTest, 8) < 2) { again = true; }
                                }
                            }
                        }

                        bool found = true;
                        // begin starts on the piece before the run and is advanced before use, so
                        // the first pair tested starts at subend.
                        int begin = root_end;
                        int begin2 = begin;
                        int begin3 = begin;
                        List<Point2D> midPoints = new List<Point2D>();
                        List<Segment2D> realSegs = new List<Segment2D>();
                        bool wasFound = false;
                        Point2D midPointStart = null;
                        Point2D midPointEnd = null;
                        Vector2D tg2 = null;
                        // bend records that an arc was rebuilt from end to start because its
                        // normal did not point along +Z. lastBend records that the normal
                        // direction flipped between two accepted steps. Both steer the final
                        // orientation.
                        bool bend = false;
                        bool lastBend = false;
                        ValvoNia.Cad.Geometry.Geometry3D.Vector3D normalx = null;
                        while (found)
                        {//V3
                            found = false;
                            begin++;

                            // The forward scan wraps from the last piece to the first on every
                            // path, open or closed.
                            if (begin >= Curves.Count) { begin = 0; }
                            begin2 = begin;
                            begin3 = begin2 + 1;
                            if (begin3 >= Curves.Count) { begin3 = 0; }
                            // midPointStart is fixed once to the start of the run's first piece.
                            // The arc always begins there, however far the run grows.
                            if (midPointStart == null) { midPointStart = Curves[begin2].StartPoint; } //Start does not change.

                            // The forward test uses a looser chord tolerance of 1.0 and a tighter
                            // angle margin of 0.0001 than the backward walk.
                            if (!added[begin3] &&
                                Math.Abs(radii[begin2] - radii[begin3]) < 1.0 &&
                                deviationAngle[begin3] > Math.PI / 2 + 0.0001 &&
                                deviationAngle[begin3] < Math.PI - 0.0001)
                            {
                                Point2D pointTest = null;
                                if (Segment2D.Intersection(midPerps[begin2], midPerps[begin3], out pointTest, 0.000001) == SegmentIntersectionType.UniquePoint)
                                {
                                    found = true;
                                }
                            }
                            if (found)
                            {
                                found = false;
                                // 점을 끝에 추가한다!
                                Point2D pointMid = new Point2D();
                                // The same intersection is computed again to get the centre for
                                // this pair.
                                if (Segment2D.Intersection(midPerps[begin2], midPerps[begin3], out pointMid, 0.000001) == SegmentIntersectionType.UniquePoint)
                                {

                                    // Each step adds the chords of both pieces, so every interior
                                    // chord appears twice and weighs twice in the averages below.
                                    realSegs.Add(new Segment2D(Curves[begin2].StartPoint, Curves[begin2].EndPoint));

                                    {
                                        // r accumulates all bisector intersections found so far
                                        // and is divided by their count to give their average
                                        // centre.
                                        Point2D r = new Point2D();
                                        midPoints.Add(pointMid); //Mid
                                        realSegs.Add(new Segment2D(Curves[begin3].StartPoint, Curves[begin3].EndPoint));

                                        foreach (Point2D p in midPoints)
                                        {
                                            r += p;
                                        }
                                        r = r / (double)midPoints.Count;
                                        {
                                            // Check if it was a set of circular points, we stop.
                                            found = true;
                                            foreach (Point2D p in midPoints)
                                            {
                                                // A centre more than 1 away from the average rejects
                                                // this step. The step's midpoint and its two chords
                                                // are removed, so the lists again hold only accepted
                                                // steps.
                                                if (Point2D.Distance(r, p, 8) > 1)

                                                {
                                                    found = false;
                                                    midPoints.RemoveAt(midPoints.Count - 1);
                                                    realSegs.RemoveAt(realSegs.Count - 1);
                                                    realSegs.RemoveAt(realSegs.Count - 1);
                                                    break;
                                                }
                                            }
                                        }
                                        if (found)
                                        {
                                            // The mean distance from r to all chord end points is
                                            // the radius estimate. For example, with end distances
                                            // 10.0, 10.05 and 9.98 the mean is about 10.01 and all
                                            // pass, while an end at 10.2 fails.
                                            double distanceSum = 0;
                                            foreach (Segment2D realSeg in realSegs)
                                            {
                                                distanceSum += Point2D.Distance(r, realSeg.StartPoint, 8);
                                                distanceSum += Point2D.Distance(r, realSeg.EndPoint, 8);
                                            }

                                            // The divisor is twice the chord count because each
                                            // chord contributes two end points.
                                            distanceSum = distanceSum / (2 * realSegs.Count);

                                            foreach (Segment2D realSeg in realSegs)
                                            {
                                                if (Math.Abs(Point2D.Distance(r, realSeg.StartPoint, 8) - distanceSum) > 0.1 ||
                                                    Math.Abs(Point2D.Distance(r, realSeg.EndPoint, 8) - distanceSum) > 0.1)
                                                {
                                                    found = false;

                                                    midPoints.RemoveAt(midPoints.Count - 1);
                                                    realSegs.RemoveAt(realSegs.Count - 1);
                                                    realSegs.RemoveAt(realSegs.Count - 1);
                                                    break;
                                                }
                                            }
                                        }

                                    }

                                    if (found)
                                    {
                                        // The arc is tried to end at the end of the newest piece.
                                        // If this step is rejected below, the value set here is
                                        // still in midPointEnd.
                                        midPointEnd = Curves[begin3].EndPoint;
                                        ICurve2D arcX = null;
                                        {
                                            // Distinct start and end give an arc; equal ones give
                                            // a full circle around pointMid.
                                            if (midPointStart != midPointEnd)
                                            {
                                                // When the start and end lie opposite each other
                                                // from the centre, the sweep is a half turn and is
                                                // handled in the else branch.
                                                if (!Vector2D.AreOpposite(new Vector2D(pointMid - midPointStart), new Vector2D(pointMid - midPointEnd), 0.1))
                                                {

                                                    // If the arc built with 1.0 as its last argument has
                                                    // almost zero sweep, it is rebuilt with 5.0.
                                                    arcX = new Arc2D(pointMid, midPointStart, midPointEnd, 1.0);
                                                    if (((Arc2D)arcX).Domain.Length < 0.000001)
                                                    {
                                                        arcX = new Arc2D(pointMid, midPointStart, midPointEnd, 5.0);
                                                    }

                                                    // tg2 keeps the start tangent of the latest trial
                                                    // arc and is later used to orient the final arc.
                                                    tg2 = arcX.TangentAt(0);
                                                    if (normalx != null)
                                                    {
                                                        ValvoNia.Cad.Geometry.Geometry3D.Vector3D currentNormal = Geometry3D.Vector3D.Cross(
                                                    new ValvoNia.Cad.Geometry.Geometry3D.Vector3D(arcX.StartPoint.ToPoint3D() - pointMid.ToPoint3D()),
                                                    new ValvoNia.Cad.Geometry.Geometry3D.Vector3D(arcX.EndPoint.ToPoint3D() - pointMid.ToPoint3D()));
                                                        currentNormal.Normalize();
                                                        // A normal that flips against the previous step's
                                                        // normal sets lastBend, but only if no reversal has
                                                        // happened yet.
                                                        if (Geometry3D.Vector3D.AreOpposite(normalx, currentNormal, 0.001))
                                                        {
                                                            if (!bend) { lastBend = true; }
                                                        }
                                                        if (Geometry3D.Vector3D.AreCoincident(normalx, currentNormal, 0.001) &&
                                                            bend) { lastBend = true; }
                                                    }
                                                    // For points in the XY plane the cross product of
                                                    // centre-to-start and centre-to-end points along +Z
                                                    // when the short way from start to end is
                                                    // counterclockwise.
                                                    normalx = Geometry3D.Vector3D.Cross(
                                                    new ValvoNia.Cad.Geometry.Geometry3D.Vector3D(arcX.StartPoint.ToPoint3D() - pointMid.ToPoint3D()),
                                                    new ValvoNia.Cad.Geometry.Geometry3D.Vector3D(arcX.EndPoint.ToPoint3D() - pointMid.ToPoint3D()));
                                                    normalx.Normalize();
                                                    // A normal off +Z with no flip recorded makes the
                                                    // arc be rebuilt from end to start, and bend is set.
                                                    // The normal and tg2 are then taken from the rebuilt
                                                    // arc.
                                                    if (!Geometry3D.Vector3D.AreCoincident(normalx, Geometry3D.Vector3D.AxisZ, 0.001))
                                                    {
                                                        if (!lastBend)
                                                        {

                                                            // Bad normal.
                                                            arcX = new Arc2D(pointMid, midPointEnd, midPointStart, 1.0);
                                                            if (((Arc2D)arcX).Domain.Length < 0.000001)
                                                            {
                                                                arcX = new Arc2D(pointMid, midPointEnd, midPointStart, 5.0);
                                                            }
                                                            bend = true;
                                                            normalx = Geometry3D.Vector3D.Cross(
                                                        new ValvoNia.Cad.Geometry.Geometry3D.Vector3D(arcX.StartPoint.ToPoint3D() - pointMid.ToPoint3D()),
                                                        new ValvoNia.Cad.Geometry.Geometry3D.Vector3D(arcX.EndPoint.ToPoint3D() - pointMid.ToPoint3D()));
                                                            normalx.Normalize();
                                                            tg2 = arcX.TangentAt(0);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // In the half-turn case the normal is not used.
                                                    // Orientation follows bend alone: once a reversal
                                                    // has happened, the arc is built from end to start.
                                                    arcX = new Arc2D(pointMid, midPointStart, midPointEnd, 1.0);
                                                    if (((Arc2D)arcX).Domain.Length < 0.000001)
                                                    {
                                                        arcX = new Arc2D(pointMid, midPointStart, midPointEnd, 5.0);
                                                    }
                                                    if (bend) // Fix orientation
                                                    {
                                                        arcX = new Arc2D(pointMid, midPointEnd, midPointStart, 1.0);
                                                        if (((Arc2D)arcX).Domain.Length < 0.000001)
                                                        {
                                                            arcX = new Arc2D(pointMid, midPointEnd, midPointStart, 5.0);
                                                        }
                                                    }
                                                    tg2 = arcX.TangentAt(0);
                                                }
                                            }
                                            else
                                            {
                                                // We got a closed arc
                                                arcX = new Circle2D(pointMid, Point2D.Distance(pointMid, midPointStart, 8));
                                            }
                                        }
                                        // Each chord is checked against the trial circle, so every
                                        // absorbed piece stays within chordalError of the result.
                                        if (arcX != null)
                                        {
                                            //Check all midpoints if they are in this arc.
                                            foreach (Segment2D seg in realSegs)
                                            {
                                                Point2D mid = seg.MidPoint;
                                                Vector2D tange = seg.TangentAt(0);
                                                tange.TransformBy((new Rotation2D(Math.PI / 2)).Matrix);
                                                // This is the chord's perpendicular bisector, which
                                                // passes through the circle's centre.
                                                Segment2D perp = new Segment2D(mid - (tange * 100000), mid + (tange * 100000));
                                                List<Point2D> pointTest = null;
                                                // arcX is used only through its Center and Radius,
                                                // by casting it to Circle2D.
                                                CircleLineIntersectionType circleInter = Circle2D.Intersection(new Circle2D(((Circle2D)arcX).Center, ((Circle2D)arcX).Radius), new Line2D(perp), out pointTest);
                                                Point2D point3 = null;
                                                if (circleInter == CircleLineIntersectionType.TwoPoints || circleInter == CircleLineIntersectionType.UniquePoint)
                                                {
                                                    if (pointTest.Count != 1)
                                                    {
                                                        // Of the two crossings, the one nearer the chord
                                                        // midpoint is the point of the arc above that chord.
                                                        if (Point2D.Distance(mid, pointTest[0], 8) < Point2D.Distance(mid, pointTest[1], 8)) { point3 = pointTest[0]; }
                                                        else
                                                        { point3 = pointTest[1]; }
                                                    }
                                                    else { point3 = pointTest[0]; }
                                                }
                                                else { found = false; midPoints.RemoveAt(midPoints.Count - 1); realSegs.RemoveAt(realSegs.Count - 1); realSegs.RemoveAt(realSegs.Count - 1); break; }

                                                // The midpoint-to-circle distance is the chord's
                                                // sagitta. With radius 10 and chord 2 it is 10 − √99
                                                // ≈ 0.050, so a chordalError of 0.01 rejects the
                                                // step and 0.1 accepts it.
                                                if (Point2D.Distance(mid, point3, 8) > chordalError) { found = false; midPoints.RemoveAt(midPoints.Count - 1); realSegs.RemoveAt(realSegs.Count - 1); realSegs.RemoveAt(realSegs.Count - 1); break; }
                                            }
                                        }
                                    }

                                    if (found)
                                    {
                                        // Both pieces of an accepted pair are consumed. The scan
                                        // then moves on, and begin3 becomes the next begin2.
                                        wasFound = true;
                                        added[begin2] = true;
                                        added[begin3] = true;
                                        midPointEnd = curves[begin3].EndPoint;
                                    }

                                }
                            }
                        }
                        // When no pair was accepted, the start piece goes into the output
                        // unchanged and is marked consumed.
                        if (!wasFound)
                        {
                            // this point was added to the new path: This is acceptable.
                            added[start] = true;

                            if (Curves[start].ObjectData != null)
                            {
                                // The text returned by jm.fwd(12806) is removed from the piece's
                                // ObjectData string before the piece is kept.
                                if (Curves[start].ObjectData.ToString().Contains(jm.fwd(12806)))
                                {
                                    Curves[start].ObjectData = Curves[start].ObjectData.ToString().Replace(jm.fwd(12806), "");
                                }
                            }
                            path2.Curves.Add(Curves[start]);
                        }
                        else
                        {
                            // The final centre is the average of all accepted bisector
                            // intersections, not the last one.
                            Point2D midPoint = new Point2D();
                            foreach (Point2D p in midPoints)
                            {
                                midPoint += p;
                            }
                            midPoint = midPoint / (double)midPoints.Count;

                            {
                                if (midPointStart != midPointEnd)
                                {
                                    // This uses a tighter opposite-direction tolerance (0.01) than
                                    // the trial arcs did (0.1).
                                    if (!Vector2D.AreOpposite(new Vector2D(midPoint - midPointStart), new Vector2D(midPoint - midPointEnd), 0.01))
                                    {

                                        Arc2D arc2d = new Arc2D(midPoint, midPointStart, midPointEnd, 1.0);
                                        // A flip only after a reversal rebuilds the arc from end
                                        // to start. The case without any reversal rebuilds it in
                                        // the same direction.
                                        if (!bend)
                                        {
                                            if (lastBend)
                                            {
                                                // Bad normal.
                                                arc2d = new Arc2D(midPoint, midPointStart, midPointEnd, 1.0);
                                            }
                                        }
                                        else if (lastBend)
                                        {
                                            arc2d = new Arc2D(midPoint, midPointEnd, midPointStart, 1.0);
                                        }

                                        // The tangents are compared component by component. A
                                        // difference over 0.05 that is not coincident and not
                                        // flipped reverses the arc when the angle exceeds 10°, or
                                        // when a reversal happened.
                                        if (Point2D.Distance(tg2, arc2d.TangentAt(0), 8) > 0.05)
                                        {
                                            if (Vector2D.AreCoincident(tg2, arc2d.TangentAt(0), 0.05))

                                            { }
                                            else if (!lastBend)
                                            {
                                                if (Vector2D.AngleBetween(tg2, arc2d.TangentAt(0)) > 10 * Math.PI / 180)
                                                {
                                                    arc2d = new Arc2D(midPoint, midPointEnd, midPointStart, 1.0); if (lastBend) { arc2d = new Arc2D(midPoint, midPointEnd, midPointStart, 0.01); }
                                                }
                                                else if (!lastBend && bend) { arc2d = new Arc2D(midPoint, midPointEnd, midPointStart, 1.0); }
                                            }
                                        }
                                        // When a reversal happened with no later flip, the arc
                                        // always ends up built from end to start, whatever the
                                        // tangent checks above chose.
                                        if (!lastBend && bend) { arc2d = new Arc2D(midPoint, midPointEnd, midPointStart, 1.0); }

                                        bool good = true;
                                        // Runs with at most two centres, at most three pieces,
                                        // must pass extra checks before they count as an arc.
                                        if (midPoints.Count <= 2)
                                        {
                                            // A very flat arc is refused: with radius 50, an arc
                                            // length of 0.4 gives 40 < 50. A sweep under 0.01
                                            // radians is refused as well.
                                            if (arc2d.Length * 100 < arc2d.Radius || arc2d.Domain.Length < 0.01) { good = false; }
                                            // The expression counts pieces from root_end to begin2
                                            // with wrap-around. With 10 pieces, root_end 8 and
                                            // begin2 1 it gives 10 + 1 − 8 = 3. At 2 or fewer, the
                                            // sweep must be within 0.01 of a quarter turn.
                                            if ((root_end < begin2 ? begin2 - root_end : (added.Length + begin2) - root_end) <= 2 && Math.Abs(Math.PI / 2 - arc2d.Domain.Length) > 0.01) { good = false; }
                                        }
                                        if (good)
                                        {
                                            // The arc takes the start piece's ObjectData with the
                                            // same text removed, and an empty result becomes null.
                                            arc2d.ObjectData = Curves[start].ObjectData;
                                            if (arc2d.ObjectData != null)
                                            {
                                                arc2d.ObjectData = arc2d.ObjectData.ToString().Replace(jm.fwd(12806), "");
                                                if (String.IsNullOrEmpty(arc2d.ObjectData.ToString())) { arc2d.ObjectData = null; }
                                            }
                                            path2.Curves.Add(arc2d);
                                        }
                                        else
                                        {
                                            // we skip everything
                                            for (int i = root_end <= begin3 ? begin3 : added.Length + begin3, k = root_end + 1; k < i; k++)
                                            {
                                                // The loop clears added for pieces root_end+1
                                                // through begin3−1, wrapping past the end. With 10
                                                // pieces, root_end 8 and begin3 2, it clears pieces
                                                // 9, 0 and 1 so later starts can keep or regroup
                                                // them.
                                                int n = k;
                                                if (n >= added.Length) { n -= added.Length; }
                                                added[n] = false;
                                            }
                                            // Only the start piece is kept now; the other cleared
                                            // pieces are handled when the outer loop reaches them.
                                            path2.Curves.Add(Curves[start]);
                                            added[start] = true;

                                        }
                                    }
                                    else
                                    {
                                        // we force the opposite.
                                        Arc2D arc2d = new Arc2D(midPoint, midPointStart, midPointEnd, 1.0);
                                        // A half-turn arc is rebuilt with 5.0 as its last argument
                                        // when its sweep is almost zero.
                                        if (arc2d.Domain.Length < 0.000001)
                                        {
                                            arc2d = new Arc2D(midPoint, midPointStart, midPointEnd, 5.0);

                                        }
                                        // Unless its start tangent matches tg2 within 0.0001, the
                                        // half-turn arc is rebuilt from end to start.
                                        if (Point2D.Distance(tg2, arc2d.TangentAt(0), 8) > 0.0001)
                                        {
                                            arc2d = new Arc2D(midPoint, midPointEnd, midPointStart, 1.0);
                                        }
                                        arc2d.ObjectData = Curves[start].ObjectData;
                                        if (arc2d.ObjectData != null)
                                        {
                                            arc2d.ObjectData = arc2d.ObjectData.ToString().Replace(jm.fwd(12806), "");
                                            if (String.IsNullOrEmpty(arc2d.ObjectData.ToString())) { arc2d.ObjectData = null; }
                                        }
                                        path2.Curves.Add(arc2d);

                                    }
                                }
                                else
                                {
                                    // A run that ends where it began becomes a full circle only
                                    // when the backward walk wrapped around to start. Otherwise
                                    // the start piece is kept alone.
                                    if (isLoop && Point2D.Distance(midPointStart, midPointEnd, 8) < 0.0001)
                                    {
                                        Circle2D circle = new Circle2D(midPoint, Point2D.Distance(midPoint, midPointStart, 8));
                                        circle.ObjectData = Curves[start].ObjectData;
                                        if (circle.ObjectData != null)
                                        {
                                            circle.ObjectData = circle.ObjectData.ToString().Replace(jm.fwd(12806), "");
                                            if (String.IsNullOrEmpty(circle.ObjectData.ToString())) { circle.ObjectData = null; }
                                        }
                                        path2.Curves.Add(circle);
                                    }
                                    else
                                    {
                                        added[start] = true;
                                        path2.Curves.Add(Curves[start]);
                                    }

                                }

                            }



                        }
                    }

                    // The rebuilt list replaces the old one only after every piece has been either
                    // kept or absorbed.
                    curves = path2.Curves;

                }
                catch { }
            }
        }

        /// <summary>
        /// The loop walks each joint from the first piece to the last and reverses Segment2D pieces
        /// in place so that, where the end points allow, each piece starts at the previous piece's
        /// end. Pairs involving any other piece type are left as they are.
        /// </summary>
        public override void OrderPath(double precision = 0.000001)
        {
            // With a single piece there is no joint to order.
            if (curves.Count > 1)
            {
                // i runs up to Count inclusive, so the last step pairs the last piece with the
                // first.
                for (int i = 1; i <= curves.Count; i++)
                {
                    ICurve2D next = null;
                    ICurve2D last = null;
                    ICurve2D lasti = null;
                    if (i < curves.Count)
                    {

                        next = curves[i];
                    }
                    else
                    { next = curves[0]; }
                    last = curves[i - 1];
                    // lasti is the piece after next, wrapping to the first piece, and is only
                    // consulted when the pair shares just last's start and next's end.
                    if (i < curves.Count - 1)
                    {
                        lasti = curves[i + 1];
                    }
                    else
                    { lasti = curves[0]; }
                    // The closing pair from the last piece back to the first is handled only when
                    // IsClosed reports the path closed within precision.
                    if (i < curves.Count || (i == curves.Count && IsClosed(precision)))
                    {
                        if (last is Segment2D && next is Segment2D)
                        {
                            // If next ends where last ends, reversing next makes it start there.
                            if (next.StartPoint.Equals(last.EndPoint, precision))
                            { }
                            else if (next.EndPoint.Equals(last.EndPoint, precision)) { next.Reverse(); };

                            // If both pieces start at the same point, reversing last makes its end
                            // meet next's start.
                            if (next.StartPoint.Equals(last.EndPoint, precision))
                            { }
                            else if (next.StartPoint.Equals(last.StartPoint, precision)) { last.Reverse(); };

                            // The remaining case is last A→B with next C→A, where the shared point
                            // is at last's start.
                            if (next.EndPoint.Equals(last.EndPoint, precision))
                            { }
                            else if (next.EndPoint.Equals(last.StartPoint, precision))
                            {
                                // With more than two pieces, both are reversed only when lasti
                                // shares neither last's start nor last's end.
                                if (curves.Count > 2)
                                {
                                    if (lasti.StartPoint != last.StartPoint)
                                    {
                                        if (lasti.EndPoint != last.EndPoint)
                                        {
                                            // Reversing both turns A→B, C→A into B→A, A→C, so the
                                            // joint is at A.
                                            last.Reverse();
                                            next.Reverse();
                                        }
                                    }
                                }
                                else if (i < curves.Count)
                                {
                                    // With exactly two pieces, only next is reversed, and only for
                                    // the inner joint.
                                    next.Reverse();
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
