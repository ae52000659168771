/*
 * Classifies how the second path lies against the first and collects the pieces of the second path
 * that fall within or along the first. Both paths are cloned and brought to the orientation that
 * IsTrigo reports, using Orient(true) when needed. Each curve of the second path is then tested
 * against the first path's bounding box and against every curve of the first path. Curves whose
 * box lies completely inside are kept whole, curves that straddle the box are trimmed at
 * intersection or coincidence points, and the kept curves form a result path. When close is true,
 * up to three passes insert bridging segments across gaps and prune neighbouring segments; when it
 * is false, up to two passes split the result at breaks into separate paths in pathList. Path-wide
 * flags and bounding-box relations then pick the returned PathIntersectionType and what pathList
 * holds, which is null for Outside and PartiallyOutside.
 */
using System;
using System.Collections.Generic;
namespace ValvoNia.Cad.Geometry.Geometry2D
{
    /// <summary>
    /// Class <c>Path2D</c> modelises a succession of curves connected
    /// that can not cross one another
    /// Can be close or opened
    /// </summary>
    public partial class Path2D : Path<ICurve2D>, ICurve2D, ICloneable
    {
        #region Static fields

        /// <summary>
        /// Construit la liste des chemins découpés à partir du chemin courant 
        /// par suite des intersections trouvées par rapport à celui se situant 
        /// en paramètre
        /// </summary>
        /// <param name="p1"> premier chemin </param>
        /// <param name="p2"> second chemin </param>
        /// <param name="pathList"> liste des chemins découpés </param>
        /// <param name="close"> flag nous indiquant si les chemins sont fermés </param>
        /// <param name="precision"> précision de calcul </param>
        /// <returns>
        /// le type d'intersection entre les deux chemins
        /// </returns>
        public static PathIntersectionType Intersection(Path2D p1, Path2D p2, bool close, out System.Collections.Generic.List<Path2D> pathList, double precision = 0.000001)
        {
            // A null path, a null curve list and an empty curve list all raise
            // ArgumentNullException with the parameter name, so an empty path is refused just like
            // a null one.
            if (p1 == null || p1.Curves == null || p1.Curves.Count == 0)
                throw new System.ArgumentNullException("p1");
            if (p2 == null || p2.Curves == null || p2.Curves.Count == 0)
                throw new System.ArgumentNullException("p2");

            // pathList is an out parameter and must be assigned before any return; this null
            // stands only until the early Outside test passes.
            pathList = null;

            // Orient is applied to the clones p01 and p02 rather than to p1 and p2, and all the
            // geometry below uses the clones; only some final results clone the original p1 or p2
            // again.
            Path2D p01 = (Path2D)p1.Clone();
            if (!p01.IsTrigo())
                p01.Orient(true);
            Path2D p02 = (Path2D)p2.Clone();
            if (!p02.IsTrigo())
                p02.Orient(true);

            // The boxes are read after orientation; bb01 is the reference for every curve-level
            // box test, while bb02 drives the final classification.
            BoundingBox2D bb01 = p01.BoundingBox;
            BoundingBox2D bb02 = p02.BoundingBox;

            // When the second path's whole box lies clear of the first's box within precision, no
            // curve can touch, so Outside is returned at once with pathList null and no per-curve
            // work is done.
            if (bb02.IsCompletelyOutside(bb01,precision))
            {
                pathList = null;
                return PathIntersectionType.Outside;
            }
            // From here on pathList is an empty list; the result path is added to it only by some
            // of the final branches, while the open-path split may add pieces earlier.
            pathList = new System.Collections.Generic.List<Path2D>();

            // list gathers the kept or trimmed curves in the order of p02's curves, and pRes is
            // built from it after the main loop.
            Path2D pRes = null;
            System.Collections.Generic.List<ICurve2D> list = new System.Collections.Generic.List<ICurve2D>();

            // These flags record whether any curve of p02 had a box completely outside or
            // completely inside bb01; intersecting curves can also set them through the looser
            // IsInside and IsOutside tests. They are never reset, so they describe the whole path.
            bool bCurveOutside = false;
            bool bCurveInside = false;

            // Path-wide counterparts of the per-curve bCoincide and bIntersect below; once set to
            // true they stay true for the rest of the call.
            bool bCoincideMain = false;
            bool bIntersectMain = false;

            // Each curve of the second path is handled on its own, and whatever it contributes is
            // appended to list before the next curve is handled.
            for (int i = 0; i < p02.Curves.Count; i++)
            {
                ICurve2D curve2 = p02.Curves[i];
                BoundingBox2D curveBB = curve2.BoundingBox;

                // A curve boxed completely inside bb01 skips all intersection tests and is cloned
                // whole in the final else branch.
                bool bIn1Main = curveBB.IsCompletelyInside(bb01, precision);
                if (bIn1Main)
                    bCurveInside = true;

                bool bOut1Main = curveBB.IsCompletelyOutside(bb01, precision);
                if (bOut1Main)
                    bCurveOutside = true;

                // The per-curve flags start false for every curve of p02, unlike the path-wide
                // flags.
                bool bCoincide = false;
                bool bIntersect = false;

                // Only a curve whose box is neither completely inside nor completely outside bb01
                // is compared with each curve of p01; a curve completely outside adds nothing to
                // list.
                if (bIn1Main == false)
                {
                    if (bOut1Main == false)
                    {
                        // Both dictionaries are keyed by the index j of the curve in p01.
                        // dicResult1 holds the relation found and dicPoints1 the points found, or
                        // null when there are none, and every j gets an entry so later lookups by
                        // key cannot miss.
                        System.Collections.Generic.Dictionary<int, CurveIntersectionType> dicResult1 = new System.Collections.Generic.Dictionary<int, CurveIntersectionType>();
                        System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Point2D>> dicPoints1 = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Point2D>>();
                        for (int j = 0; j < p01.Curves.Count; j++)
                        {
                            ICurve2D curve1 = p01.Curves[j];

                            dicResult1.Add(j, CurveIntersectionType.NoIntersection);

                            dicPoints1.Add(j, null);

                            // Only a segment curve2 is handled in the coincidence branch, and
                            // curve1 is cast to Segment2D as well.
                            if (curve2.Coincide(curve1, precision))
                            {
                                if (curve2 is Segment2D)
                                {
                                    Point2D point21 = null;
                                    Point2D point22 = null;
                                    // When both coincidence points lie on curve1, the overlap is
                                    // recorded as Coincide with both points; otherwise the pair is
                                    // recorded as an Intersection that keeps a single point.
                                    if (Segment2D.Coincidence(
                                        (Segment2D)curve1, (Segment2D)curve2, out point21, out point22))
                                    {
                                        if (point21.IsOn((Segment2D)curve1, precision) &&
                                            point22.IsOn((Segment2D)curve1, precision))
                                        {
                                            bCoincideMain = true;
                                            bCoincide = true;
                                            dicResult1[j] = CurveIntersectionType.Coincide;
                                            dicPoints1[j] = new System.Collections.Generic.List<Point2D>();

                                            dicPoints1[j].Add(point21);
                                            dicPoints1[j].Add(point22);
                                        }
                                        else
                                        {
                                            bIntersectMain = true;
                                            bIntersect = true;
                                            dicResult1[j] = CurveIntersectionType.Intersection;
                                            dicPoints1[j] = new System.Collections.Generic.List<Point2D>();

                                            // When point21 is not on curve1, point22 is the point
                                            // kept.
                                            if (point21.IsOn((Segment2D)curve1, precision))
                                                dicPoints1[j].Add(point21);
                                            else
                                                dicPoints1[j].Add(point22);
                                        }
                                    }
                                }
                            }

                            // This test runs after the coincidence test on the same j, so a result
                            // found here replaces a Coincide entry in dicResult1 and dicPoints1,
                            // while bCoincide stays true.
                            if (curve2.Intersect(curve1, precision))
                            {
                                // Three pairings are handled, segment/segment, arc/segment and
                                // circle/segment, each with curve1 a segment; any other pair keeps
                                // its NoIntersection entry even when Intersect returned true.
                                if (curve2 is Segment2D && curve1 is Segment2D)
                                {
                                    // Segment / segment only can return one intersection 
                                    Point2D point = null;
                                    // Only a UniquePoint result is recorded; any other
                                    // SegmentIntersectionType leaves the entry as it was.
                                    if (Segment2D.Intersection(
                                        (Segment2D)curve1, (Segment2D)curve2, out point, precision) ==
                                        SegmentIntersectionType.UniquePoint)
                                    {
                                        bIntersectMain = true;
                                        bIntersect = true;
                                        dicResult1[j] = CurveIntersectionType.Intersection;
                                        dicPoints1[j] = new System.Collections.Generic.List<Point2D>();

                                        dicPoints1[j].Add(point);
                                    }
                                }
                                else if (curve2 is Arc2D && curve1 is Segment2D)
                                {
                                    System.Collections.Generic.List<Point2D> points = null;
                                    // The arc and circle tests pass a fixed tolerance of 0.001
                                    // instead of precision, and a result counts only if it reports
                                    // one or two points and the list is non-empty.
                                    ArcSegmentIntersectionType result =
                                        Segment2D.Intersection((Segment2D)curve1, (Arc2D)curve2, out points, 0.001);

                                    if (result == ArcSegmentIntersectionType.OnePoint ||
                                        result == ArcSegmentIntersectionType.TwoPoints)
                                    {
                                        if (points != null && points.Count > 0)
                                        {
                                            bIntersectMain = true;
                                            bIntersect = true;
                                            dicResult1[j] = CurveIntersectionType.Intersection;
                                            dicPoints1[j] = new System.Collections.Generic.List<Point2D>();

                                            // The points are stored in the order that
                                            // Segment2D.Intersection returned them.
                                            foreach (Point2D point in points)
                                            {
                                                dicPoints1[j].Add(point);
                                            }
                                        }
                                    }
                                }
                                else if (curve2 is Circle2D && curve1 is Segment2D)
                                {
                                    System.Collections.Generic.List<Point2D> points = null;
                                    ArcSegmentIntersectionType result =
                                        Segment2D.Intersection((Segment2D)curve1, (Circle2D)curve2, out points, 0.001);

                                    if (result == ArcSegmentIntersectionType.OnePoint ||
                                        result == ArcSegmentIntersectionType.TwoPoints)
                                    {
                                        if (points != null && points.Count > 0)
                                        {
                                            bIntersectMain = true;
                                            bIntersect = true;
                                            dicResult1[j] = CurveIntersectionType.Intersection;
                                            dicPoints1[j] = new System.Collections.Generic.List<Point2D>();

                                            // A single point is stored as is. For two points, the
                                            // segment direction is compared with the vector from
                                            // points[0] to points[1], and when they are coincident
                                            // points[1] is stored first. Example: a segment from
                                            // (0,0) to (10,0) meets the circle at (2,0) then
                                            // (8,0); v2 = (6,0) matches v, so the list becomes
                                            // (8,0), (2,0).
                                            if (result == ArcSegmentIntersectionType.OnePoint)
                                            {
                                                dicPoints1[j].Add(points[0]);
                                            }
                                            else
                                            {
                                                Vector2D v = new Vector2D((Segment2D)curve1);
                                                Vector2D v2 = new Vector2D(points[1] - points[0]);

                                                if (Vector2D.AreCoincident(v, v2, 0.0001))
                                                {
                                                    dicPoints1[j].Add(points[1]);
                                                    dicPoints1[j].Add(points[0]);
                                                }
                                                else
                                                {
                                                    dicPoints1[j].Add(points[0]);
                                                    dicPoints1[j].Add(points[1]);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // A coinciding curve is rebuilt from the first Coincide entry met while
                        // enumerating the keys of dicResult1, and only when that entry holds
                        // exactly two points.
                        if (bCoincide)
                        {
                            int iCoincide = -1;
                            foreach (int k in dicResult1.Keys)
                            {
                                if (dicResult1[k] == CurveIntersectionType.Coincide)
                                {
                                    iCoincide = k;
                                    break;
                                }
                            }

                            if (iCoincide > -1)
                            {
                                if (dicPoints1[iCoincide] != null && dicPoints1[iCoincide].Count == 2)
                                {
                                    // A segment becomes a new segment between the two overlap
                                    // points; an arc becomes a new arc with the same center
                                    // between them, built with tolerance 0.01.
                                    if (curve2 is Segment2D)
                                    {
                                        list.Add(new Segment2D(dicPoints1[iCoincide][0], dicPoints1[iCoincide][1]));
                                    }
                                    else if (curve2 is Arc2D)
                                    {
                                        list.Add(new Arc2D(((Arc2D)curve2).Center, dicPoints1[iCoincide][0], dicPoints1[iCoincide][1], 0.01));
                                    }
                                }
                            }
                        }
                        else if (bIntersect)
                        {
                            // Besides the completely-inside and completely-outside tests made
                            // earlier, these looser box tests let an intersecting curve mark the
                            // path as having an inside or outside curve, which the final
                            // classification reads.
                            if (curveBB.IsInside(bb01, 0.000001))
                            {
                                bCurveInside = true;
                            }
                            if (curveBB.IsOutside(bb01, 0.000001))
                            {
                                bCurveOutside = true;
                            }
                            // Intersection points from all curves of p01 are gathered in key
                            // order. A single point equal to the last point gathered is skipped,
                            // so a point shared by two adjacent curves of p01 at their joint is
                            // counted once.
                            System.Collections.Generic.List<Point2D> interPointList =
                                new System.Collections.Generic.List<Point2D>();

                            foreach (int j in dicResult1.Keys)
                            {
                                if (dicResult1[j] == CurveIntersectionType.Intersection)
                                {
                                    if (dicPoints1[j] != null)
                                    {
                                        if (dicPoints1[j].Count == 1)
                                        {
                                            if (interPointList.Count == 0)
                                            {
                                                interPointList.Add(dicPoints1[j][0]);
                                            }
                                            else
                                            {
                                                if (interPointList.Count > 0 &&
                                                    dicPoints1[j][0] == interPointList[interPointList.Count - 1])
                                                    continue;
                                                else
                                                    interPointList.Add(dicPoints1[j][0]);
                                            }
                                        }
                                        else if (dicPoints1[j].Count == 2)
                                        {
                                            // Two-point results are appended without the duplicate
                                            // check that single points get.
                                            interPointList.Add(dicPoints1[j][0]);
                                            interPointList.Add(dicPoints1[j][1]);
                                        }
                                    }
                                }
                            }

                            if (interPointList.Count > 0)
                            {
                                // Three points are cut to two by dropping a point that equals
                                // another or lies closer than 2 to it, by the Distance call with 8
                                // as its third argument. The last point is checked against the
                                // first, then the last against the second, then the second against
                                // the first. Example: (0,0), (5,0), (0,1) loses (0,1), which is 1
                                // from the first point.
                                if (interPointList.Count == 3)
                                {
                                    if (interPointList[0] == interPointList[interPointList.Count - 1] ||
                                        Point2D.Distance(interPointList[0], interPointList[interPointList.Count - 1], 8) < 2)
                                        interPointList.RemoveAt(interPointList.Count - 1);
                                    if (interPointList.Count == 3)
                                    {
                                        if (interPointList[1] == interPointList[interPointList.Count - 1] ||
                                        Point2D.Distance(interPointList[1], interPointList[interPointList.Count - 1], 8) < 2)
                                            interPointList.RemoveAt(interPointList.Count - 1);
                                    }
                                    if (interPointList.Count == 3)
                                    {
                                        if (interPointList[0] == interPointList[1] ||
                                        Point2D.Distance(interPointList[0], interPointList[1], 8) < 2)
                                            interPointList.RemoveAt(1);
                                    }
                                }

                                // A pair produces a trimmed piece only when its points differ and
                                // lie more than 0.01 apart.
                                if (interPointList.Count == 2)
                                {
                                    if (interPointList[0] != interPointList[1] &&
                                        Point2D.Distance(interPointList[0], interPointList[1], 8) > 0.01)
                                    {
                                        if (curve2 is Segment2D)
                                        {
                                            // The new segment is kept in curve2's direction: if
                                            // its vector is not coincident with curve2's vector,
                                            // it is reversed before being added.
                                            Segment2D segment = new Segment2D(interPointList[0], interPointList[1]);

                                            if (Vector2D.AreCoincident(new Vector2D((Segment2D)curve2),
                                                                       new Vector2D(segment), 0.0001))
                                            {
                                                list.Add(segment);
                                            }
                                            else
                                            {
                                                segment.Reverse();
                                                list.Add(segment);
                                            }
                                        }
                                        else if (curve2 is Arc2D)
                                        {
                                            // If the two points are the arc's own start and end
                                            // points in either order, the arc is cloned unchanged;
                                            // otherwise a new arc with the same center runs from
                                            // interPointList[0] to interPointList[1].
                                            if ((curve2.StartPoint == interPointList[0] ||
                                                curve2.StartPoint == interPointList[1]) &&
                                                (curve2.EndPoint == interPointList[0] ||
                                                curve2.EndPoint == interPointList[1]))
                                                list.Add((Arc2D)curve2.Clone());
                                            else
                                                list.Add(
                                                    new Arc2D(((Arc2D)curve2).Center, interPointList[0],
                                                              interPointList[1], 0.01));
                                        }
                                        else if (curve2 is Circle2D)
                                        {
                                            // Each point becomes its signed angle from the X axis
                                            // about the circle center. The interval between the
                                            // two angles is split by Split, and each part becomes
                                            // an arc with the circle's center and radius.
                                            Vector2D v = new Vector2D(
                                                interPointList[0] - ((Circle2D)curve2).Center);
                                            Vector2D v2 = new Vector2D(
                                                interPointList[1] - ((Circle2D)curve2).Center);

                                            double a2 = Vector2D.SignedAngleBetween(Vector2D.AxisX, v);
                                            double a3 = Vector2D.SignedAngleBetween(Vector2D.AxisX, v2);

                                            AngleInRadiansInterval aInters = new AngleInRadiansInterval(a2, a3);

                                            System.Collections.Generic.List<AngleInRadiansInterval> intervList = null;
                                            aInters.Split(out intervList);

                                            foreach (AngleInRadiansInterval inter in intervList)
                                            {
                                                list.Add(new Arc2D(((Circle2D)curve2).Center,
                                                                    ((Circle2D)curve2).Radius,
                                                                    inter.T0, inter.T1));
                                            }
                                        }
                                    }
                                }

                                // One point, or two equal points, means the curve is touched once,
                                // and the piece kept depends on where the curve's box lies against
                                // bb01.
                                if (interPointList.Count == 1 ||
                                    (interPointList.Count == 2 && interPointList[0] == interPointList[1]))
                                {
                                    // If the box is inside bb01, the whole curve is cloned.
                                    if (curveBB.IsInside(bb01, 0.000001))
                                    {
                                        list.Add((ICurve2D)curve2.Clone());
                                    }
                                    else if (curveBB.IsInside(bb01, 0.000001) ||
                                        curveBB.IsOutside(bb01, 0.000001))
                                    {
                                    }
                                    else
                                    {
                                        // For a segment, the end point whose zero-size box lies
                                        // inside bb01 is joined to the intersection point; if P0
                                        // is not inside, P1 is used.
                                        if (curve2 is Segment2D)
                                        {
                                            Point2D point21 = ((Segment2D)curve2).P0;
                                            Point2D point22 = ((Segment2D)curve2).P1;

                                            Segment2D segment = null;

                                            if (new BoundingBox2D(point21, point21).IsInside(bb01, 0.000001))
                                                segment = new Segment2D(point21, interPointList[0]);
                                            else
                                                segment = new Segment2D(point22, interPointList[0]);

                                            // As in the two-point case, the piece is reversed when
                                            // needed so that it runs the same way as curve2.
                                            if (Vector2D.AreCoincident(new Vector2D((Segment2D)curve2),
                                                                       new Vector2D(segment), 0.0001))
                                            {
                                                list.Add(segment);
                                            }
                                            else
                                            {
                                                segment.Reverse();
                                                list.Add(segment);
                                            }
                                        }
                                        else if (curve2 is Arc2D)
                                        {
                                            Point2D point21 = ((Arc2D)curve2).StartPoint;
                                            Point2D point22 = ((Arc2D)curve2).EndPoint;

                                            Arc2D arc = null;

                                            // For an arc, the end whose zero-size box lies inside
                                            // bb01 is kept: the piece runs from the start point to
                                            // the intersection point, or from the intersection
                                            // point to the end point.
                                            if (new BoundingBox2D(point21, point21).IsInside(bb01, 0.000001))
                                                arc = new Arc2D(((Arc2D)curve2).Center, point21, interPointList[0], 0.01);
                                            else
                                                arc = new Arc2D(((Arc2D)curve2).Center, interPointList[0], point22, 0.01);

                                            // If the new arc's IsTrigo result differs from
                                            // curve2's, or its domain is longer than PI/2, the arc
                                            // is rebuilt with its two end points swapped, so it
                                            // runs the other way round the center.
                                            if (!(((Arc2D)curve2).ToPath().IsTrigo() == arc.ToPath().IsTrigo()) || arc.Domain.Length > System.Math.PI / 2)
                                            {
                                                if (new BoundingBox2D(point21, point21).IsInside(bb01, 0.000001))
                                                    arc = new Arc2D(((Arc2D)curve2).Center, interPointList[0], point21, 0.01);
                                                else
                                                    arc = new Arc2D(((Arc2D)curve2).Center, point22, interPointList[0], 0.01);
                                            }

                                            list.Add(arc);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A curve boxed completely inside bb01 is cloned whole.
                    list.Add((ICurve2D)curve2.Clone());
                }
            }

            // pRes is created with !close as its constructor argument, and its curve list is
            // replaced by list.
            pRes = new Path2D(!close);
            pRes.Curves = list;
            if (close)
            {
                // The closing repair runs only for a non-empty result that IsClosed does not
                // already report as closed at 1e-6. It makes at most three passes and stops early
                // once the path is closed.
                if (!pRes.IsClosed(0.000001) && pRes.Curves.Count > 0)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        int iSegStart = -1;
                        int iSegEnd = -1;

                        bool bIsInside = true;

                        // Each curve is compared with the one before it, and curve 0 is compared
                        // with the last one; a gap is where no end point of the first equals any
                        // end point of the other.
                        for (int j = 0; j < pRes.Curves.Count; j++)
                        {
                            ICurve2D curve1 = pRes.Curves[j];
                            ICurve2D curve2 = null;

                            if (j == 0)
                                curve2 = pRes.Curves[pRes.Curves.Count - 1];
                            else
                                curve2 = pRes.Curves[j - 1];

                            if (curve1.StartPoint != curve2.StartPoint &&
                                curve1.StartPoint != curve2.EndPoint &&
                                curve1.EndPoint != curve2.StartPoint &&
                                curve1.EndPoint != curve2.EndPoint)
                            {
                                // A gap is taken when curve1 is a segment, or an arc whose end
                                // point also misses curve2, and the first gap taken ends the scan.
                                // iSegStart is the curve after the gap and iSegEnd the curve
                                // before it.
                                if (curve1 is Segment2D ||
                                    (curve1 is Arc2D &&
                                     curve1.EndPoint != curve2.StartPoint &&
                                     curve1.EndPoint != curve2.EndPoint))
                                {
                                    iSegStart = j;
                                    if (j > 0)
                                        iSegEnd = j - 1;
                                    else
                                        iSegEnd = pRes.Curves.Count - 1;

                                    // For an arc after the gap, a start point that touches the
                                    // following curve means the arc is joined on that side, so
                                    // bIsInside is cleared and the bridge will reach its end point
                                    // instead.
                                    if (curve1 is Arc2D)
                                    {
                                        ICurve2D curve4 = null;
                                        if (j == pRes.Curves.Count - 1)
                                            curve4 = pRes.Curves[0];
                                        else
                                            curve4 = pRes.Curves[j + 1];

                                        if (curve1.StartPoint == curve4.StartPoint ||
                                            curve1.StartPoint == curve4.EndPoint)
                                        {
                                            bIsInside = false;
                                        }
                                    }
                                    else if (curve2 is Arc2D)
                                    {
                                        ICurve2D curve3 = null;
                                        if (j >= 2)
                                            curve3 = pRes.Curves[j - 2];
                                        else if (j == 0)
                                            curve3 = pRes.Curves[pRes.Curves.Count - 2];
                                        else
                                            curve3 = pRes.Curves[pRes.Curves.Count - 1];

                                        if (curve2.StartPoint == curve3.StartPoint ||
                                            curve2.StartPoint == curve3.EndPoint)
                                        {
                                            bIsInside = false;
                                        }
                                    }

                                    break;
                                }
                                else if (pRes.Curves.Count == 2 && curve1 is Arc2D && curve2 is Arc2D)
                                {
                                    iSegStart = j;
                                    if (j > 0)
                                        iSegEnd = j - 1;
                                    else
                                        iSegEnd = pRes.Curves.Count - 1;
                                }
                            }
                        }

                        // When both indices are set, a bridging segment is inserted at iSegStart,
                        // which moves the curve after the gap one place to the right.
                        if (iSegStart > -1 && iSegEnd > -1)
                        {
                            if (pRes.Curves[iSegStart] is Segment2D)
                            {
                                // Between two segments, the first bridge tried runs from the end
                                // of the curve before the gap to the start of the curve after it.
                                if (pRes.Curves[iSegEnd] is Segment2D)
                                {
                                    Segment2D segment = new Segment2D(
                                        pRes.Curves[iSegEnd].EndPoint, pRes.Curves[iSegStart].StartPoint);

                                    // If that bridge is colinear with either neighbour, the other
                                    // end-point pairings are tried in turn: end to end, start to
                                    // start, start to end. A pairing is accepted when the unused
                                    // end points of both neighbours are not on it within 0.01 and
                                    // the colinearity checks still hold. If none is accepted, the
                                    // end-to-start bridge is used.
                                    bool bVectorEnd = Vector2D.AreColinear(segment.Direction,
                                        ((Segment2D)pRes.Curves[iSegEnd]).Direction, 0.001);

                                    bool bVectorStart = Vector2D.AreColinear(segment.Direction,
                                        ((Segment2D)pRes.Curves[iSegStart]).Direction, 0.001);

                                    if (bVectorEnd || bVectorStart)
                                    {
                                        bool bFound = !pRes.Curves[iSegEnd].StartPoint.IsOn(segment, 0.01) &&
                                            !pRes.Curves[iSegStart].EndPoint.IsOn(segment, 0.01) &&
                                            (!bVectorEnd || Vector2D.AreColinear(segment.Direction, ((Segment2D)pRes.Curves[iSegEnd]).Direction, 0.001)) &&
                                            (!bVectorStart || Vector2D.AreColinear(segment.Direction, ((Segment2D)pRes.Curves[iSegStart]).Direction, 0.001));

                                        if (!bFound)
                                        {
                                            segment = new Segment2D(pRes.Curves[iSegEnd].EndPoint,
                                                                  pRes.Curves[iSegStart].EndPoint);
                                            bFound = !pRes.Curves[iSegEnd].StartPoint.IsOn(segment, 0.01) &&
                                                !pRes.Curves[iSegStart].StartPoint.IsOn(segment, 0.01) &&
                                                (!bVectorEnd || Vector2D.AreColinear(segment.Direction, ((Segment2D)pRes.Curves[iSegEnd]).Direction, 0.001)) &&
                                                (!bVectorStart || Vector2D.AreColinear(segment.Direction, ((Segment2D)pRes.Curves[iSegStart]).Direction, 0.001));
                                        }

                                        if (!bFound)
                                        {
                                            segment = new Segment2D(pRes.Curves[iSegEnd].StartPoint,
                                                                  pRes.Curves[iSegStart].StartPoint);
                                            bFound = !pRes.Curves[iSegEnd].EndPoint.IsOn(segment, 0.01) &&
                                                !pRes.Curves[iSegStart].EndPoint.IsOn(segment, 0.01) &&
                                                (!bVectorEnd || Vector2D.AreColinear(segment.Direction, ((Segment2D)pRes.Curves[iSegEnd]).Direction, 0.001)) &&
                                                (!bVectorStart || Vector2D.AreColinear(segment.Direction, ((Segment2D)pRes.Curves[iSegStart]).Direction, 0.001));
                                        }

                                        if (!bFound)
                                        {
                                            segment = new Segment2D(pRes.Curves[iSegEnd].StartPoint,
                                                                  pRes.Curves[iSegStart].EndPoint);
                                            bFound = !pRes.Curves[iSegEnd].EndPoint.IsOn(segment, 0.01) &&
                                                !pRes.Curves[iSegStart].StartPoint.IsOn(segment, 0.01) &&
                                                (!bVectorEnd || Vector2D.AreColinear(segment.Direction, ((Segment2D)pRes.Curves[iSegEnd]).Direction, 0.001)) &&
                                                (!bVectorStart || Vector2D.AreColinear(segment.Direction, ((Segment2D)pRes.Curves[iSegStart]).Direction, 0.001));
                                        }

                                        if (!bFound)
                                        {
                                            segment = new Segment2D(pRes.Curves[iSegEnd].EndPoint,
                                                                  pRes.Curves[iSegStart].StartPoint);
                                        }
                                    }

                                    pRes.Curves.Insert(iSegStart, segment);
                                }
                                else
                                {
                                    // Between an arc and a following segment, the bridge starts at
                                    // the arc's start point while bIsInside holds, otherwise at
                                    // its end point, and it always ends at the segment's start.
                                    if (bIsInside)
                                        pRes.Curves.Insert(iSegStart, new Segment2D(
                                            pRes.Curves[iSegEnd].StartPoint, pRes.Curves[iSegStart].StartPoint));
                                    else
                                        pRes.Curves.Insert(iSegStart, new Segment2D(
                                            pRes.Curves[iSegEnd].EndPoint, pRes.Curves[iSegStart].StartPoint));
                                }
                            }
                            else
                            {
                                // When the curve after the gap is not a segment, the bridge starts
                                // at the end of the curve before the gap and ends at the start of
                                // that curve while bIsInside holds, otherwise at its end.
                                if (bIsInside)
                                    pRes.Curves.Insert(iSegStart, new Segment2D(
                                            pRes.Curves[iSegEnd].EndPoint, pRes.Curves[iSegStart].StartPoint));
                                else
                                    pRes.Curves.Insert(iSegStart, new Segment2D(
                                            pRes.Curves[iSegEnd].EndPoint, pRes.Curves[iSegStart].EndPoint));
                            }

                            // With more than four curves, the segments on both sides of an
                            // inserted bridge are checked, wrapping around the list. A neighbour
                            // segment that runs opposite to or along the bridge, and meets the
                            // segment beyond it at the matching end within 0.01, is removed.
                            if (pRes.Curves[iSegStart] is Segment2D && pRes.Curves.Count > 4)
                            {
                                int iPre = iSegStart - 1;
                                if (iPre < 0)
                                    iPre = pRes.Curves.Count - 1;
                                // i2Pre is the curve before iPre, and i2Post the one after iPost;
                                // each wraps to the other end of the list.
                                int i2Pre = iPre - 1;
                                if (i2Pre < 0)
                                    i2Pre = pRes.Curves.Count - 1;
                                int iPost = iSegStart + 1;
                                if (iPost >= pRes.Curves.Count)
                                    iPost = 0;
                                int i2Post = iPost + 1;
                                if (i2Post >= pRes.Curves.Count)
                                    i2Post = 0;

                                if (pRes.Curves[iPre] is Segment2D && pRes.Curves[i2Pre] is Segment2D)
                                {
                                    if (Vector2D.AreOpposite(((Segment2D)pRes.Curves[iPre]).Direction,
                                                              ((Segment2D)pRes.Curves[iSegStart]).Direction,
                                                              0.0001))
                                    {
                                        if (pRes.Curves[i2Pre].EndPoint.Equals(pRes.Curves[iPre].StartPoint, 0.01))
                                        {
                                            // Removing iPre moves later curves down one place, so
                                            // iPost, i2Post and iSegStart are decremented when
                                            // they lay past it; otherwise the post-side checks
                                            // would read the wrong curves.
                                            pRes.Curves.RemoveAt(iPre);
                                            if (iPost > iPre)
                                                iPost--;
                                            if (i2Post > iPre)
                                                i2Post--;
                                            if (iSegStart > iPre)
                                                iSegStart--;
                                        }
                                    }
                                    else if (Vector2D.AreColinear(((Segment2D)pRes.Curves[iPre]).Direction,
                                                                     ((Segment2D)pRes.Curves[iSegStart]).Direction,
                                                                     0.0001))
                                    {
                                        if (pRes.Curves[i2Pre].EndPoint.Equals(pRes.Curves[iPre].EndPoint, 0.01))
                                        {
                                            pRes.Curves.RemoveAt(iPre);
                                            if (iPost > iPre)
                                                iPost--;
                                            if (i2Post > iPre)
                                                i2Post--;
                                            if (iSegStart > iPre)
                                                iSegStart--;
                                        }
                                    }
                                }

                                if (pRes.Curves[iPost] is Segment2D && pRes.Curves[i2Post] is Segment2D)
                                {
                                    if (Vector2D.AreOpposite(((Segment2D)pRes.Curves[iPost]).Direction,
                                                             ((Segment2D)pRes.Curves[iSegStart]).Direction,
                                                             0.0001))
                                    {
                                        if (pRes.Curves[i2Post].StartPoint.Equals(pRes.Curves[iPost].EndPoint, 0.01))
                                        {
                                            // Nothing after iPost is used again in this pass, so
                                            // no index needs adjusting after this removal.
                                            pRes.Curves.RemoveAt(iPost);
                                        }
                                    }
                                    else if (Vector2D.AreColinear(((Segment2D)pRes.Curves[iPost]).Direction,
                                                                  ((Segment2D)pRes.Curves[iSegStart]).Direction,
                                                                  0.0001))
                                    {
                                        if (pRes.Curves[i2Post].StartPoint.Equals(pRes.Curves[iPost].StartPoint, 0.01))
                                        {
                                            pRes.Curves.RemoveAt(iPost);
                                        }
                                    }
                                }
                            }

                            // UpdateCurves(true) runs after each repair pass and before closure is
                            // tested again; the loop ends as soon as IsClosed holds at 1e-6.
                            pRes.UpdateCurves(true);
                            if (pRes.IsClosed(0.000001))
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // Boucle spécifique au chemin décomposé perdant toute continuité
            if (!close)
            {
                // For an open result with more than one curve, up to two passes split leading
                // curves off at breaks; each run split off is added to pathList and removed from
                // pRes.
                if (pRes.Curves.Count > 1)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        int iSegStart = -1;
                        int iSegEnd = -1;

                        for (int j = 0; j < pRes.Curves.Count; j++)
                        {
                            ICurve2D curve1 = pRes.Curves[j];
                            ICurve2D curve2 = null;

                            if (j == 0)
                                curve2 = pRes.Curves[pRes.Curves.Count - 1];
                            else
                                curve2 = pRes.Curves[j - 1];

                            // j > 0 skips comparing the first curve with the last, since an open
                            // path has no join there; a break is where curve1's start matches
                            // neither end of the curve before it.
                            if (curve1.StartPoint != curve2.StartPoint &&
                                curve1.StartPoint != curve2.EndPoint &&
                                j > 0)
                            {
                                if (curve1 is Segment2D ||
                                    (curve1 is Arc2D &&
                                     curve1.EndPoint != curve2.StartPoint &&
                                     curve1.EndPoint != curve2.EndPoint))
                                {
                                    iSegStart = j;
                                    if (j > 0)
                                        iSegEnd = j - 1;
                                    else
                                        iSegEnd = pRes.Curves.Count - 1;

                                    break;
                                }
                                else if (pRes.Curves.Count == 2 && curve1 is Arc2D && curve2 is Arc2D)
                                {
                                    iSegStart = j;
                                    if (j > 0)
                                        iSegEnd = j - 1;
                                    else
                                        iSegEnd = pRes.Curves.Count - 1;
                                }
                            }
                        }

                        if (iSegStart > -1 && iSegEnd > -1)
                        {
                            // Because j > 0, iSegEnd is always j - 1, one less than iSegStart, so
                            // pNew receives every curve before the break. Example: a break at j =
                            // 3 copies curves 0, 1 and 2, and when iSegEnd is 0 the second Add
                            // still copies curve 0.
                            Path2D pNew = new Path2D(!close);
                            for (int j = 0; j < iSegEnd; j++)
                            {
                                pNew.Curves.Add(pRes.Curves[j]);
                            }

                            if (iSegEnd < iSegStart)
                            {
                                pNew.Curves.Add(pRes.Curves[iSegEnd]);
                            }

                            // The same number of curves is then removed from the front of pRes, so
                            // pRes keeps the tail that starts at the break and the next pass can
                            // look for a further break in it.
                            if (pNew.Curves.Count > 0)
                            {
                                pathList.Add(pNew);

                                for (int j = 0; j < iSegEnd; j++)
                                {
                                    pRes.Curves.RemoveAt(0);
                                }

                                if (iSegEnd < iSegStart)
                                {
                                    pRes.Curves.RemoveAt(0);
                                }
                            }
                        }
                    }
                }
            }

            // The classification tests run in a fixed order, and the first one that matches
            // returns. Inside needs p02's box completely inside bb01, no coincidence or
            // intersection, no outside curve and at least one inside curve; pathList then holds
            // only a clone of the original p2.
            if (bb02.IsCompletelyInside(bb01, precision) &&
                !bCoincideMain && !bIntersectMain && !bCurveOutside && bCurveInside)
            {
                pathList.Clear();
                pathList.Add((Path2D)p2.Clone());
                return PathIntersectionType.Inside;
            }

            // PartiallyInside needs the box inside bb01 but not completely, intersections found,
            // no outside curve and an inside curve; pathList is again replaced by a clone of p2.
            if (!bb02.IsCompletelyInside(bb01, precision) && bb02.IsInside(bb01, precision) &&
                bIntersectMain && !bCurveOutside && bCurveInside)
            {
                pathList.Clear();
                pathList.Add((Path2D)p2.Clone());
                return PathIntersectionType.PartiallyInside;
            }

            // PartiallyOutside needs coincidences, intersections and outside curves but no inside
            // curve; it returns pathList null, dropping any pieces collected.
            if (!bb02.IsCompletelyOutside(bb01, precision) && bb02.IsOutside(bb01, precision) &&
                bCoincideMain && bIntersectMain && bCurveOutside && !bCurveInside)
            {
                pathList = null;
                return PathIntersectionType.PartiallyOutside;
            }

            // When coincidences and intersections occur but no curve was flagged inside or
            // outside, a clone of pRes is appended after any pieces from the open split. Inside is
            // returned if the box is inside bb01, otherwise PartiallyIncludeAndInside.
            if (!bb02.IsCompletelyOutside(bb01, precision) && !bb02.IsOutside(bb01, precision) &&
                bCoincideMain && bIntersectMain && !bCurveOutside && !bCurveInside)
            {
                pathList.Add((Path2D)pRes.Clone());
                if (bb02.IsInside(bb01,precision))
                    return PathIntersectionType.Inside;
                else
                    return PathIntersectionType.PartiallyIncludeAndInside;
            }

            // Include needs p02's box to completely include bb01, no coincidence or intersection
            // and only outside curves; pathList then holds only a clone of the original p1.
            if (bb02.IsCompletelyIncluding(bb01, precision) &&
                !bCoincideMain && !bIntersectMain && bCurveOutside && !bCurveInside)
            {
                pathList.Clear();
                pathList.Add((Path2D)p1.Clone());
                return PathIntersectionType.Include;
            }

            // The next three tests share a box that includes bb01 without completely including it;
            // they differ in the flags they need and append a clone of pRes without clearing
            // earlier pieces.
            if (!bb02.IsCompletelyIncluding(bb01, precision) && bb02.IsIncluding(bb01, precision) &&
                bCoincideMain && bIntersectMain && bCurveOutside && !bCurveInside)
            {
                pathList.Add((Path2D)pRes.Clone());
                return PathIntersectionType.PartiallyInclude;
            }

            if (!bb02.IsCompletelyIncluding(bb01, precision) && bb02.IsIncluding(bb01, precision) &&
                bCoincideMain && bIntersectMain && bCurveOutside && bCurveInside)
            {
                pathList.Add((Path2D)pRes.Clone());
                return PathIntersectionType.PartiallyIncludeAndInside;
            }

            if (!bb02.IsCompletelyIncluding(bb01, precision) && bb02.IsIncluding(bb01, precision) &&
                !bCoincideMain && bIntersectMain && bCurveOutside)
            {
                pathList.Add((Path2D)pRes.Clone());
                return PathIntersectionType.PartiallyIncludeAndInside;
            }

            // A box in none of the inside or outside relations, with intersections found, returns
            // Intersection and appends pRes; the IsOutside test here uses a fixed 0.000001 rather
            // than precision.
            if (!bb02.IsCompletelyInside(bb01, precision)
                && !bb02.IsInside(bb01, precision)
                && !bb02.IsCompletelyOutside(bb01, precision)
                && !bb02.IsOutside(bb01, 0.000001)
                && bIntersectMain)
            {
                pathList.Add((Path2D)pRes.Clone());
                return PathIntersectionType.Intersection;
            }

            // Any other combination returns Inside, with pathList holding only what the open-path
            // split added, possibly nothing, and without pRes.
            return PathIntersectionType.Inside;
        }
        #endregion
    }
}
