/*
 * Replaces runs of consecutive curves in a planar path with single arcs or full circles when their
 * chords look like pieces of one circle within a chordal error. A first pass records, for every
 * curve, its chord length, the angle at its start vertex and the perpendicular bisector of its
 * chord. A second pass walks from each curve not yet used: first backward, to find where a run of
 * matching neighbours begins, then forward, growing the run pair by pair while the bisector
 * intersections, endpoint distances and sagitta stay within tolerance. Each accepted run becomes
 * one arc or circle, and any other curve is copied unchanged into a new path. That new path
 * replaces curves only at the very end, so an early return or a caught exception leaves the curve
 * list as it was.
 */
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    public partial class Path3D : Path<ICurve3D>, ICurve3D, ICloneable, IXmlSerializable, IEquatable<Path3D>
    {
        /// <summary>
        /// Works only on a planar path: plane is either the caller's value or the one IsPlanar
        /// reports. chordalError is the largest distance allowed between a chord's midpoint and the
        /// fitted arc.
        /// </summary>
        public override void Unpolygonize(double chordalError, PlanarSurface plane = null)
        {
            // A null list, or a path of zero or one curve, has nothing to merge and is left as it
            // is.
            if (curves != null && curves.Count > 1)
            {
                // Any exception thrown while fitting is swallowed by the empty catch below;
                // because curves is only reassigned on the last step, a failure keeps the old
                // curve list.
                try
                {
                    #region plane is planar

                    // A caller-supplied plane is used as given; otherwise IsPlanar must succeed
                    // and supply the plane, or the whole method does nothing.
                    if (plane != null || IsPlanar(out plane) || plane != null)
                    {
                        // anglesArray[i] holds the angle at the start vertex of curve i, that is,
                        // the angle between curve i and the curve before it.
                        var anglesArray = new double[curves.Count];
                        // initialLines[i] is the perpendicular bisector of curve i's chord, lying
                        // in the plane; the centre of a circle through several chords lies where
                        // their bisectors cross.
                        var initialLines = new Segment3D[curves.Count];
                        // anglesArrayDeux[i] holds the chord length of curve i, not an angle;
                        // neighbouring curves must have nearly equal chords to be merged.
                        var anglesArrayDeux = new double[curves.Count];

                        for (var i = 0; i < curves.Count; i++)
                        {
                            anglesArray[i] = 0;
                            initialLines[i] = null;
                            anglesArrayDeux[i] = 0;

                            // The curve before index 0 is taken to be the last one, so the first
                            // vertex angle wraps round as if the path were closed.
                            var u = curves[i];
                            ICurve3D prior = null;
                            if (i == 0)
                                prior = curves[curves.Count - 1];
                            else
                                prior = curves[(i - 1)];
                            var u1 = u.TangentAt(0);

                            // Reversing the prior curve's end tangent makes both vectors point
                            // away from the shared vertex, so a straight continuation gives an
                            // angle near pi and a sharp corner gives a small angle.
                            var angle = Vector3D.AngleBetween(prior.TangentAt(1) * -1d, u1);
                            // The chord from start to end point is used rather than the curve
                            // itself, so arcs and segments are measured the same way.
                            var u2 = new Segment3D(u.StartPoint, u.EndPoint);
                            var length = u2.Length;
                            var center = u2.MidPoint;
                            // Crossing the plane normal with the chord direction gives a direction
                            // in the plane that is perpendicular to the chord.
                            var normalTo = Vector3D.Cross(plane.Normal, u2.TangentAt(0));
                            // The bisector is built as a segment 100000 units each way from the
                            // chord midpoint, so Segment3D.Intersection can find crossings with
                            // other bisectors well away from the chords.
                            var extendCurve = new Segment3D(center - (normalTo * 100000d), center + (normalTo * 100000d));

                            initialLines[i] = extendCurve;
                            anglesArray[i] = angle;
                            anglesArrayDeux[i] = length;
                        }

                        #region justTake

                        // Set when the backward walk wraps all the way round to curve i; later,
                        // together with matching end points, this lets a whole closed run become
                        // one circle.
                        var alreadyApplied1 = false;
                        // Whether the whole path is trigo is computed once here; every later arc
                        // is only accepted when this holds, and otherwise the method returns
                        // without changing curves.
                        var isTrigo = IsTrigo();
                        // Marks curves already used, either merged into an arc or copied through,
                        // so each one is emitted at most once.
                        var isInApplication = new bool[curves.Count];

                        // Collects the output curves; it only replaces curves after every index
                        // has been processed.
                        var c = new Path3D();

                        // Curves consumed by an earlier run are skipped, so i only starts a new
                        // run at a curve that is still free.
                        for (var i = 0; i < curves.Count; i++)
                        {
                            if (isInApplication[i] == false)
                            {
                                // first keeps the backward walk going, and first2 records that the
                                // walk has wrapped past index 0.
                                var first = true;
                                var first2 = false;
                                // Starting one past i means the first decrement checks the pair
                                // that ends at curve i itself.
                                var curveToCheck = i + 1;
                                var firstCheck = curveToCheck;

                                var secondCheck = curveToCheck;
                                Point3D intersection747 = null;
                                // Walks backward over pairs (firstCheck, secondCheck) of
                                // neighbouring curves while they look like the same circle: equal
                                // chords, a start angle at secondCheck inside a fixed range, and
                                // bisectors that meet. When the walk stops, firstCheck is the
                                // curve just before the run.
                                while (first)
                                {
                                    first = false;
                                    curveToCheck--;
                                    // Wrapping past index 0 continues from the last curve; first2
                                    // records that this happened.
                                    if (curveToCheck < 0)
                                    {
                                        first2 = true;
                                        curveToCheck = Curves.Count - 1;
                                    }

                                    secondCheck = curveToCheck;
                                    firstCheck = secondCheck - 1;
                                    if (firstCheck < 0)
                                    {
                                        // An open path has no curve before index 0, so the walk
                                        // stops at the path start.
                                        if (isOpened)
                                            break;

                                        firstCheck = Curves.Count - 1;
                                    }

                                    // Having wrapped back round to curve i means every pair
                                    // matched, so the run covers the whole loop; the walk then
                                    // stops with firstCheck stepped back once more so that the
                                    // forward walk starts at curve i. Otherwise a free, matching
                                    // neighbour extends the walk.
                                    if (first2 == true && firstCheck == i)
                                    {
                                        alreadyApplied1 = true;
                                        firstCheck--;
                                        if (firstCheck < 0)
                                            firstCheck = Curves.Count - 1;
                                    }
                                    else if (isInApplication[firstCheck] == false &&
                                        Math.Abs(anglesArrayDeux[firstCheck] - anglesArrayDeux[secondCheck]) < Param.UnpolygonizeCurvePrecision &&
                                        anglesArray[secondCheck] > 1.8949555921538759 &&
                                        anglesArray[secondCheck] < 3.1315926535897933)
                                    {
                                        Point3D intersection = null;
                                        // Only a single crossing point of the two bisectors
                                        // counts; parallel or overlapping bisectors end the walk.
                                        if (Segment3D.Intersection(initialLines[firstCheck], initialLines[secondCheck], out intersection) ==
                                            SegmentIntersectionType.UniquePoint)
                                        {
                                            // The first crossing becomes the reference centre, and
                                            // the walk always continues after it.
                                            if (intersection747 == null)
                                            {
                                                intersection747 = (Point3D)intersection.Clone();
                                                first = true;
                                                if (first)
                                                    continue;
                                            }
                                            else if (Point3D.Distance(intersection747, intersection) < 2)
                                            {
                                                // Later crossings continue the walk only when they
                                                // lie within 2 units of the reference centre; a
                                                // crossing further away ends the run there.
                                                first = true;
                                            }
                                        }
                                    }
                                }

                                var applied = true;
                                // ja begins at the curve before the run and is incremented before
                                // use, so the first forward pair starts at the earliest curve of
                                // the run.
                                var ja = firstCheck;
                                var jb = ja;
                                var jc = ja;
                                // discoveredPoints gets one bisector crossing for each accepted
                                // pair, and their average becomes the centre of the final arc.
                                var discoveredPoints = new List<Point3D>();
                                // initialLines2 gets both chords of each accepted pair, so a curve
                                // shared by two pairs appears twice; every rejection removes the
                                // last point and the last two chords to restore the previous
                                // state.
                                var initialLines2 = new List<Segment3D>();
                                var isApplied = false;
                                // il2 records that an arc had to be rebuilt in the previous arc's
                                // plane to keep its orientation, and the final arc is then built
                                // in the path plane.
                                var il2 = false;
                                // pAdding is the start point of the first curve in the run, so it
                                // is the start of the merged arc.
                                var pAdding = (Point3D)null;
                                // p99 is the end point of the last accepted curve, so it is the
                                // end of the merged arc.
                                Point3D p99 = null;
                                // delta holds the start tangent of the latest candidate arc; it is
                                // compared later with the tangent of the final arc.
                                Vector3D delta = null;
                                // applied2 records that the latest candidate arc was built from
                                // p99 back to pAdding instead of the other way round.
                                var applied2 = false;
                                // currentPlan is the plane of the latest candidate arc, so each
                                // new candidate can be checked against the previous one's
                                // orientation.
                                var currentPlan = (PlanarSurface)null;
                                // Grows the run forward one pair (jb, jc) at a time; each pass
                                // either accepts jc into the run or stops the loop.
                                while (applied)
                                {
                                    applied = false;
                                    ja++;
                                    if (ja >= Curves.Count)
                                        ja = 0;

                                    jb = ja;
                                    // jc is the next curve after jb, wrapping to 0 after the last.
                                    jc = jb + 1;
                                    if (jc >= Curves.Count)
                                        jc = 0;

                                    // Set only on the first pass, so it stays at the start of the
                                    // run while p99 moves forward.
                                    if (pAdding == null)
                                        pAdding = Curves[jb].StartPoint;

                                    // The same test as the backward walk, with slightly different
                                    // angle bounds: jc must be free, the two chords must match in
                                    // length and the vertex angle at jc must lie in range.
                                    if (isInApplication[jc] == false &&
                                        Math.Abs(anglesArrayDeux[jb] - anglesArrayDeux[jc]) < Param.UnpolygonizeCurvePrecision &&
                                        anglesArray[jc] > 1.8850555921538759 &&
                                        anglesArray[jc] < 3.141492653589793)
                                    {
                                        Point3D pCheck = null;
                                        if (Segment3D.Intersection(initialLines[jb], initialLines[jc], out pCheck) == SegmentIntersectionType.UniquePoint)
                                            applied = true;
                                    }

                                    if (applied)
                                    {
                                        applied = false;
                                        var di = new Point3D();
                                        // The crossing is computed again here to obtain the point
                                        // itself; di becomes the candidate centre for this pair.
                                        if (Segment3D.Intersection(initialLines[jb], initialLines[jc], out di) == SegmentIntersectionType.UniquePoint)
                                        {
                                            initialLines2.Add(new Segment3D(Curves[jb].StartPoint, Curves[jb].EndPoint));

                                            discoveredPoints.Add(di);
                                            initialLines2.Add(new Segment3D(Curves[jc].StartPoint, Curves[jc].EndPoint));


                                            // All crossings found so far must lie within 3 units
                                            // of their average, or the pair just added is removed
                                            // and the walk stops.
                                            var avg = new Point3D();
                                            foreach (Point3D p in discoveredPoints)
                                            {
                                                avg += p;
                                            }

                                            avg /= discoveredPoints.Count;
                                            applied = true;
                                            foreach (Point3D p in discoveredPoints)
                                            {
                                                if (Point3D.Distance(avg, p) > 3)
                                                {
                                                    applied = false;
                                                    discoveredPoints.RemoveAt(discoveredPoints.Count - 1);
                                                    initialLines2.RemoveAt(initialLines2.Count - 1);
                                                    initialLines2.RemoveAt(initialLines2.Count - 1);
                                                    break;
                                                }
                                            }

                                            if (applied)
                                            {
                                                // average40 is the mean distance from that average
                                                // to every stored chord endpoint, which is the
                                                // radius the chords suggest. For example, 4 chords
                                                // with all 8 endpoints at 10 give 80 / 8 = 10.
                                                var average40 = 0d;
                                                foreach (Segment3D s2 in initialLines2)
                                                {
                                                    average40 += Point3D.Distance(avg, s2.StartPoint);
                                                    average40 += Point3D.Distance(avg, s2.EndPoint);
                                                }

                                                average40 /= (2 * initialLines2.Count);
                                                foreach (Segment3D s2 in initialLines2)
                                                {
                                                    // Any endpoint more than 0.1 from that mean radius
                                                    // means the chords do not share one circle, so the
                                                    // last pair is dropped and the walk stops.
                                                    if (Math.Abs(Point3D.Distance(avg, s2.StartPoint) - average40) > 0.1 ||
                                                        Math.Abs(Point3D.Distance(avg, s2.EndPoint) - average40) > 0.1)
                                                    {
                                                        applied = false;
                                                        discoveredPoints.RemoveAt(discoveredPoints.Count - 1);
                                                        initialLines2.RemoveAt(initialLines2.Count - 1);
                                                        initialLines2.RemoveAt(initialLines2.Count - 1);
                                                        break;
                                                    }
                                                }
                                            }

                                            if (applied)
                                            {
                                                // The candidate arc runs from the start of the run
                                                // to the end of curve jc.
                                                p99 = Curves[jc].EndPoint;
                                                #region newArc

                                                ICurve3D n90 = null;
                                                // Differing endpoints give an open arc; equal
                                                // endpoints mean the run has closed back on itself
                                                // and a full circle is tried in the else branch
                                                // below.
                                                if (pAdding != p99)
                                                {
                                                    // When the centre and both endpoints are not
                                                    // colinear within 0.1, the three points fix the
                                                    // arc's plane; the colinear case, a half circle,
                                                    // needs the path plane passed explicitly.
                                                    if (Vector3D.AreColinear(new Vector3D(di - pAdding), new Vector3D(di - p99), 0.1) == false)
                                                    {
                                                        // The Arc3D constructor is called again with 5 in
                                                        // place of 1 if the first result has an almost empty
                                                        // domain (below 1E-06).
                                                        n90 = new Arc3D(di, pAdding, p99, 1);
                                                        if (((Arc3D)n90).Domain.Length < 1E-06)
                                                            n90 = new Arc3D(di, pAdding, p99, 5);

                                                        delta = n90.TangentAt(0);
                                                        // From the second candidate on, the new arc's normal
                                                        // is compared with the previous arc's plane so that
                                                        // the orientation stays the same along the run.
                                                        if (currentPlan != null)
                                                        {
                                                            PlanarSurface sq = null;
                                                            n90.IsPlanar(out sq);
                                                            // An opposite normal with no earlier reversal means
                                                            // the arc flipped, so it is rebuilt in the previous
                                                            // plane, still from pAdding to p99.
                                                            if (Vector3D.AreOpposite(currentPlan.Normal, sq.Normal, 0.001))
                                                            {
                                                                if (applied2 == false)
                                                                {

                                                                    il2 = true;
                                                                    n90 = new Arc3D(currentPlan, di, pAdding, p99, 1);
                                                                    if (((Arc3D)n90).Domain.Length < 1E-06)
                                                                        n90 = new Arc3D(di, pAdding, p99, 5);

                                                                    delta = n90.TangentAt(0);
                                                                }
                                                            }
                                                            else if (Vector3D.AreCoincident(currentPlan.Normal, sq.Normal, 0.001) &&
                                                                applied2 == true)
                                                            {

                                                                // The normals agree but the previous arc was
                                                                // reversed, so this one is rebuilt reversed too,
                                                                // from p99 to pAdding, in the previous plane.
                                                                il2 = true;
                                                                n90 = new Arc3D(currentPlan, di, p99, pAdding, 1);
                                                                if (((Arc3D)n90).Domain.Length < 1E-06)
                                                                    n90 = new Arc3D(di, p99, pAdding, 5);

                                                                delta = n90.TangentAt(0);
                                                            }


                                                        }

                                                        // currentPlan now follows the latest candidate and
                                                        // is used for the next pair and for the chordal test
                                                        // below.
                                                        n90.IsPlanar(out currentPlan);
                                                        // Arcs are only fitted for a trigo path; for any
                                                        // other path the method returns here and curves
                                                        // stays unchanged.
                                                        if (isTrigo)
                                                        {
                                                            // With its normal matching the path plane, the arc
                                                            // is kept unless a one-curve path made of it is not
                                                            // trigo for the plane, and in that case it is
                                                            // rebuilt with its endpoints swapped.
                                                            if (Vector3D.AreCoincident(currentPlan.Normal, plane.Normal, 0.001))
                                                            {
                                                                // The orientation is tested by wrapping the arc in a
                                                                // one-curve Path3D and asking IsTrigo against the
                                                                // path plane.
                                                                if (new Path3D(n90, false).IsTrigo(plane) == false)
                                                                {
                                                                    n90 = new Arc3D(di, p99, pAdding, 1);
                                                                    if (((Arc3D)n90).Domain.Length < 1E-06)
                                                                        n90 = new Arc3D(di, p99, pAdding, 5);
                                                                    applied2 = true;
                                                                    n90.IsPlanar(out currentPlan);
                                                                    delta = n90.TangentAt(0);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // With a normal that does not match, the swapped arc
                                                                // is tried first, and the pAdding-to-p99 arc is
                                                                // restored if the swapped one is still not trigo.
                                                                n90 = new Arc3D(di, p99, pAdding, 1);
                                                                if (((Arc3D)n90).Domain.Length < 1E-06)
                                                                    n90 = new Arc3D(di, p99, pAdding, 5);
                                                                applied2 = true;
                                                                n90.IsPlanar(out currentPlan);
                                                                delta = n90.TangentAt(0);
                                                                if (new Path3D(n90, false).IsTrigo(plane) == false)
                                                                {
                                                                    n90 = new Arc3D(di, pAdding, p99, 1);
                                                                    if (((Arc3D)n90).Domain.Length < 1E-06)
                                                                        n90 = new Arc3D(di, pAdding, p99, 5);
                                                                    applied2 = false;
                                                                    n90.IsPlanar(out currentPlan);
                                                                    delta = n90.TangentAt(0);
                                                                }
                                                            }
                                                        }
                                                        else
                                                            return;
                                                    }
                                                    else
                                                    {
                                                        // In the colinear case the path plane is passed in,
                                                        // because the three points alone do not fix a plane;
                                                        // if the run was already reversed, the arc is
                                                        // rebuilt from p99 to pAdding with 0.1 as its last
                                                        // argument.
                                                        n90 = new Arc3D(plane, di, pAdding, p99, 1);
                                                        if (((Arc3D)n90).Domain.Length < 1E-06)
                                                            n90 = new Arc3D(plane, di, pAdding, p99, 5);
                                                        if (applied2)
                                                            n90 = new Arc3D(plane, di, p99, pAdding, 0.1);

                                                        delta = n90.TangentAt(0);
                                                        PlanarSurface sq = null;
                                                        n90.IsPlanar(out sq);
                                                        // The same orientation check against the previous
                                                        // arc as in the non-colinear case, though here delta
                                                        // is not updated inside it and is set after the
                                                        // trigo test instead.
                                                        if (currentPlan != null)
                                                        {
                                                            if (Vector3D.AreOpposite(currentPlan.Normal, sq.Normal, 0.001))
                                                            {
                                                                if (applied2 == false)
                                                                {

                                                                    il2 = true;
                                                                    n90 = new Arc3D(currentPlan, di, pAdding, p99, 1);
                                                                    if (((Arc3D)n90).Domain.Length < 1E-06)
                                                                        n90 = new Arc3D(currentPlan, di, pAdding, p99, 5);
                                                                }
                                                            }
                                                            else if (Vector3D.AreCoincident(currentPlan.Normal, sq.Normal, 0.001) &&
                                                                    applied2)
                                                            {

                                                                il2 = true;
                                                                n90 = new Arc3D(currentPlan, di, p99, pAdding, 1);
                                                                if (((Arc3D)n90).Domain.Length < 1E-06)
                                                                    n90 = new Arc3D(currentPlan, di, p99, pAdding, 5);
                                                            }
                                                        }

                                                        // The same trigo adjustment as above, with every arc
                                                        // built in the path plane.
                                                        n90.IsPlanar(out currentPlan);
                                                        if (isTrigo)
                                                        {
                                                            if (Vector3D.AreCoincident(currentPlan.Normal, plane.Normal, 0.001))
                                                            {
                                                                if (new Path3D(n90, false).IsTrigo(plane) == false)
                                                                {
                                                                    n90 = new Arc3D(plane, di, p99, pAdding, 1);
                                                                    if (((Arc3D)n90).Domain.Length < 1E-06)
                                                                        n90 = new Arc3D(plane, di, p99, pAdding, 5);
                                                                    applied2 = true;
                                                                    n90.IsPlanar(out currentPlan);
                                                                    delta = n90.TangentAt(0);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                n90 = new Arc3D(plane, di, p99, pAdding, 1);
                                                                if (((Arc3D)n90).Domain.Length < 1E-06)
                                                                    n90 = new Arc3D(plane, di, p99, pAdding, 5);
                                                                applied2 = true;
                                                                n90.IsPlanar(out currentPlan);
                                                                delta = n90.TangentAt(0);
                                                                if (new Path3D(n90, false).IsTrigo(plane) == false)
                                                                {
                                                                    n90 = new Arc3D(plane, di, pAdding, p99, 1);
                                                                    if (((Arc3D)n90).Domain.Length < 1E-06)
                                                                        n90 = new Arc3D(plane, di, pAdding, p99, 5);
                                                                    applied2 = false;
                                                                    n90.IsPlanar(out currentPlan);
                                                                    delta = n90.TangentAt(0);
                                                                }
                                                            }
                                                        }
                                                        else
                                                            return;

                                                        delta = n90.TangentAt(0);
                                                    }
                                                }
                                                else
                                                {
                                                    // A closed run made of two arcs whose angles add up
                                                    // to less than a full turn is not a full circle; the
                                                    // last pair is dropped and the forward walk stops.
                                                    if ((curves[jb].CurveType == CurveType.Arc && Curves[jc].CurveType == CurveType.Arc) &&
                                                        ((((Arc3D)curves[jb]).AngleInRadians + ((Arc3D)curves[jc]).AngleInRadians) <
                                                        Math.PI * 2))
                                                    {
                                                        applied = false;
                                                        discoveredPoints.RemoveAt(discoveredPoints.Count - 1);
                                                        initialLines2.RemoveAt(initialLines2.Count - 1);
                                                        initialLines2.RemoveAt(initialLines2.Count - 1);
                                                        break;
                                                    }
                                                    // Otherwise the closed run becomes a full circle
                                                    // round di through the start point.
                                                    n90 = new Circle3D(plane, di, Point3D.Distance(di, pAdding));
                                                }
                                                #endregion

                                                // Sagitta test: for each stored chord, the point
                                                // where its bisector meets the candidate circle must
                                                // lie within chordalError of the chord's midpoint.
                                                if (n90 != null)
                                                {
                                                    foreach (Segment3D s2 in initialLines2)
                                                    {
                                                        // The bisector is rebuilt from the stored chord in
                                                        // the same way as in the first pass.
                                                        var lineCenter = s2.MidPoint;
                                                        var normalTo = Vector3D.Cross(plane.Normal, s2.TangentAt(0));
                                                        var line = new Segment3D(lineCenter - (normalTo * 100000d),
                                                            lineCenter + (normalTo * 100000d));
                                                        // n90 is read as a Circle3D to get its centre and
                                                        // radius, and the circle is placed in a plane
                                                        // through di with currentPlan's normal.
                                                        var t87 = Circle3D.Intersection(new Circle3D(new PlanarSurface(di, currentPlan.Normal),
                                                            ((Circle3D)n90).Center, ((Circle3D)n90).Radius), new Line3D(line), out List<Point3D> pointOut90);
                                                        // A bisector that misses the circle cannot produce a
                                                        // fit, so the last pair is dropped and the walk
                                                        // stops.
                                                        if (t87 != CircleLineIntersectionType.TwoPoints && t87 != CircleLineIntersectionType.UniquePoint)
                                                        {
                                                            applied = false;
                                                            discoveredPoints.RemoveAt(discoveredPoints.Count - 1);
                                                            initialLines2.RemoveAt(initialLines2.Count - 1);
                                                            initialLines2.RemoveAt(initialLines2.Count - 1);
                                                            break;
                                                        }

                                                        Point3D intersectionPoint99 = null;
                                                        // With two crossings, the one nearer the chord
                                                        // midpoint lies on the chord's own side of the
                                                        // circle.
                                                        if (pointOut90.Count != 1)
                                                        {
                                                            if (Point3D.Distance(lineCenter, pointOut90[0]) < Point3D.Distance(lineCenter, pointOut90[1]))
                                                            {
                                                                intersectionPoint99 = pointOut90[0];
                                                            }
                                                            else
                                                            {
                                                                intersectionPoint99 = pointOut90[1];
                                                            }
                                                        }
                                                        else
                                                            intersectionPoint99 = pointOut90[0];

                                                        // This distance is the sagitta. For example, with
                                                        // radius 10 and a chord of 10 it is 10 - sqrt(100 -
                                                        // 25), about 1.34, so a chordalError of 0.5 rejects
                                                        // the pair.
                                                        if (Point3D.Distance(lineCenter, intersectionPoint99) > chordalError)
                                                        {
                                                            applied = false;
                                                            discoveredPoints.RemoveAt(discoveredPoints.Count - 1);
                                                            initialLines2.RemoveAt(initialLines2.Count - 1);
                                                            initialLines2.RemoveAt(initialLines2.Count - 1);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            // Every test passed: both curves are marked as used
                                            // and the arc's end moves to the end of jc, then the
                                            // loop tries the next pair.
                                            if (applied)
                                            {
                                                isApplied = true;
                                                isInApplication[jb] = true;
                                                isInApplication[jc] = true;

                                                p99 = curves[jc].EndPoint;
                                            }
                                        }
                                    }
                                }

                                // No pair was accepted, so curve i is copied unchanged after the
                                // "¤¤¤" marker is removed from its ObjectData.
                                if (isApplied == false)
                                {
                                    isInApplication[i] = true;
                                    if (Curves[i].ObjectData != null)
                                    {
                                        if (Curves[i].ObjectData.ToString().Contains("¤¤¤") == true)
                                            Curves[i].ObjectData = Curves[i].ObjectData.ToString().Replace("¤¤¤", "");
                                    }

                                    c.Curves.Add(Curves[i]);
                                }
                                else
                                {
                                    // The centre of the final arc is the average of every accepted
                                    // bisector crossing, not the last one alone.
                                    var avg = new Point3D();
                                    foreach (var point in discoveredPoints)
                                        avg += point;

                                    avg /= discoveredPoints.Count;

                                    // Open run: a single arc from pAdding to p99 replaces the
                                    // whole run; if the endpoints are equal, the closed case
                                    // further below applies.
                                    if (pAdding != p99)
                                    {
                                        ICurve3D n90 = null;
                                        // As in the forward walk, the colinear case needs the path
                                        // plane passed explicitly.
                                        if (Vector3D.AreColinear(new Vector3D(avg - pAdding), new Vector3D(avg - p99), 0.1) == false)
                                        {
                                            // The arc is rebuilt round the averaged centre; if il2
                                            // was set, it is built in the path plane, with its
                                            // direction set by applied2.
                                            n90 = new Arc3D(avg, pAdding, p99, 1);

                                            if (il2)
                                                if (!applied2)
                                                    n90 = new Arc3D(plane, avg, pAdding, p99, 1);

                                            if (il2 && applied2)
                                                n90 = new Arc3D(plane, avg, p99, pAdding, 1);

                                            // When the new start tangent is more than 0.05 away
                                            // from the last candidate's tangent and is not
                                            // coincident with it, and no earlier plane rebuild
                                            // happened, the trigo orientation check is run again.
                                            if (Point3D.Distance(delta, ((Arc3D)n90).TangentAt(0)) > 0.05)
                                            {
                                                if (Vector3D.AreCoincident(delta, ((Arc3D)n90).TangentAt(0), 0.05) == false)
                                                {
                                                    if (il2 == false)
                                                    {

                                                        if (currentPlan != null)
                                                        {
                                                            if (isTrigo)
                                                            {
                                                                if (Vector3D.AreCoincident(currentPlan.Normal, plane.Normal, 0.001))
                                                                {
                                                                    if (new Path3D(n90, false).IsTrigo(plane) == false)
                                                                    {
                                                                        n90 = new Arc3D(avg, p99, pAdding, 1);
                                                                        if (((Arc3D)n90).Domain.Length < 1E-06)
                                                                            n90 = new Arc3D(avg, p99, pAdding, 5);

                                                                        applied2 = true;
                                                                        n90.IsPlanar(out currentPlan);
                                                                        delta = n90.TangentAt(0);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    n90 = new Arc3D(avg, p99, pAdding, 1);
                                                                    if (((Arc3D)n90).Domain.Length < 1E-06)
                                                                        n90 = new Arc3D(avg, p99, pAdding, 5);

                                                                    applied2 = true;
                                                                    n90.IsPlanar(out currentPlan);
                                                                    delta = n90.TangentAt(0);
                                                                    if (new Path3D(n90, false).IsTrigo(plane) == false)
                                                                    {
                                                                        n90 = new Arc3D(avg, pAdding, p99, 1);

                                                                        if (((Arc3D)n90).Domain.Length < 1E-06)
                                                                            n90 = new Arc3D(avg, pAdding, p99, 5);

                                                                        applied2 = false;
                                                                        n90.IsPlanar(out currentPlan);
                                                                        delta = n90.TangentAt(0);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // asdf123 decides whether the final arc is kept or the
                                            // run is given up.
                                            var asdf123 = true;
                                            // With two or fewer crossings (at most three merged
                                            // curves), an arc is dropped when its length times 100
                                            // is below its radius or its domain is under 0.01. For
                                            // example, radius 500 and length 4 give 400 < 500, so
                                            // it is dropped.
                                            if (discoveredPoints.Count <= 2)
                                            {
                                                if (((Arc3D)n90).Length * 100 < ((Arc3D)n90).Radius || ((Arc3D)n90).Domain.Length < 0.01)
                                                    asdf123 = false;
                                            }

                                            if (asdf123)
                                            {
                                                // The arc takes curve i's ObjectData with the marker
                                                // removed, and is set to null if nothing else is
                                                // left.
                                                n90.ObjectData = Curves[i].ObjectData;
                                                if (n90.ObjectData != null)
                                                {
                                                    n90.ObjectData = n90.ObjectData.ToString().Replace("¤¤¤", "");
                                                    if (string.IsNullOrEmpty(n90.ObjectData.ToString()))
                                                        n90.ObjectData = null;
                                                }

                                                c.Curves.Add(n90);
                                            }
                                            else
                                            {
                                                // The run is dropped: curve i is kept as it is, and
                                                // the curves from i up to jc are freed so that later
                                                // iterations handle each one separately.
                                                c.Curves.Add(Curves[i]);
                                                // When the run wraps past the end (i > jc), topper
                                                // goes beyond the array length; the index check then
                                                // frees only i through the last curve, and indices
                                                // below jc stay marked.
                                                for (int topper = (i <= jc) ? jc : isInApplication.Length + jc, j = i; j < topper; j++)
                                                {
                                                    if (j < isInApplication.Length)
                                                    {
                                                        isInApplication[j] = false;
                                                    }
                                                }
                                                // Curve i has now been emitted, so it is marked
                                                // again after the reset.
                                                isInApplication[i] = true;
                                            }
                                        }
                                        else
                                        {
                                            // Colinear endpoints at the final stage: the arc is
                                            // built in the path plane round the averaged centre,
                                            // and is reversed with 0.1 as its last argument if
                                            // applied2 is set.
                                            n90 = new Arc3D(plane, avg, pAdding, p99, 1);
                                            if (((Arc3D)n90).Domain.Length < 1E-06)
                                                n90 = new Arc3D(plane, avg, pAdding, p99, 5);

                                            if (applied2)
                                                n90 = new Arc3D(plane, avg, p99, pAdding, 0.1);

                                            delta = n90.TangentAt(0);
                                            PlanarSurface sq = null;
                                            n90.IsPlanar(out sq);

                                            // The same orientation check against currentPlan as in
                                            // the forward walk, using the averaged centre.
                                            if (currentPlan != null)
                                            {
                                                if (Vector3D.AreOpposite(currentPlan.Normal, sq.Normal, 0.001))
                                                {
                                                    if (!applied2)
                                                    {

                                                        il2 = true;
                                                        n90 = new Arc3D(currentPlan, avg, pAdding, p99, 1);
                                                        if (((Arc3D)n90).Domain.Length < 1E-06)
                                                            n90 = new Arc3D(currentPlan, avg, pAdding, p99, 5);
                                                    }
                                                }
                                                else if (Vector3D.AreCoincident(currentPlan.Normal, sq.Normal, 0.001) &&
                                                    applied2)
                                                {

                                                    il2 = true;
                                                    n90 = new Arc3D(currentPlan, avg, p99, pAdding, 1);
                                                    if (((Arc3D)n90).Domain.Length < 1E-06)
                                                        n90 = new Arc3D(currentPlan, avg, p99, pAdding, 5);
                                                }
                                            }

                                            // The same trigo adjustment as before; a path that is
                                            // not trigo makes the method return with curves
                                            // unchanged.
                                            n90.IsPlanar(out currentPlan);
                                            if (isTrigo)
                                            {
                                                if (Vector3D.AreCoincident(currentPlan.Normal, plane.Normal, 0.001))
                                                {
                                                    if (new Path3D(n90, false).IsTrigo(plane) == false)
                                                    {
                                                        n90 = new Arc3D(plane, avg, p99, pAdding, 1);
                                                        if (((Arc3D)n90).Domain.Length < 1E-06)
                                                            n90 = new Arc3D(plane, avg, p99, pAdding, 5);

                                                        applied2 = true;
                                                        n90.IsPlanar(out currentPlan);
                                                        delta = n90.TangentAt(0);
                                                    }
                                                }
                                                else
                                                {
                                                    n90 = new Arc3D(plane, avg, p99, pAdding, 1);
                                                    if (((Arc3D)n90).Domain.Length < 1E-06)
                                                        n90 = new Arc3D(plane, avg, p99, pAdding, 5);

                                                    applied2 = true;
                                                    n90.IsPlanar(out currentPlan);
                                                    delta = n90.TangentAt(0);
                                                    if (new Path3D(n90, false).IsTrigo(plane) == false)
                                                    {
                                                        n90 = new Arc3D(plane, avg, pAdding, p99, 1);

                                                        if (((Arc3D)n90).Domain.Length < 1E-06)
                                                            n90 = new Arc3D(plane, avg, pAdding, p99, 5);

                                                        applied2 = false;
                                                        n90.IsPlanar(out currentPlan);
                                                        delta = n90.TangentAt(0);
                                                    }
                                                }
                                            }
                                            else
                                                return;

                                            // The merged arc inherits curve i's ObjectData without
                                            // the marker, or null if that leaves an empty string.
                                            n90.ObjectData = Curves[i].ObjectData;
                                            if (n90.ObjectData != null)
                                            {
                                                n90.ObjectData = n90.ObjectData.ToString().Replace("¤¤¤", "");
                                                if (string.IsNullOrEmpty(n90.ObjectData.ToString()))
                                                    n90.ObjectData = null;
                                            }

                                            c.Curves.Add(n90);
                                        }
                                    }
                                    else
                                    {
                                        // Closed run: a full circle is emitted only when the
                                        // backward walk wrapped round to i and the start and end
                                        // points lie within 0.0001 of each other; otherwise
                                        // nothing is added for this run.
                                        if (alreadyApplied1 && Point3D.Distance(pAdding, p99) < 0.0001)
                                        {
                                            // The circle is centred at the averaged crossing, with
                                            // its radius set by the distance to the run's start
                                            // point.
                                            var circle7 = new Circle3D(plane, avg, Point3D.Distance(avg, pAdding));
                                            circle7.ObjectData = Curves[i].ObjectData;
                                            if (circle7.ObjectData != null)
                                            {
                                                circle7.ObjectData = circle7.ObjectData.ToString().Replace("¤¤¤", "");
                                                if (string.IsNullOrEmpty(circle7.ObjectData.ToString()))
                                                    circle7.ObjectData = null;
                                            }

                                            c.Curves.Add(circle7);
                                        }
                                    }
                                }
                            }
                        }

                        // Only now does the rebuilt list replace curves, after every index has
                        // either been merged or copied.
                        curves = c.Curves;
                        #endregion
                    }

                    #endregion
                }
                catch
                {
                }
            }
        }
    }
}
