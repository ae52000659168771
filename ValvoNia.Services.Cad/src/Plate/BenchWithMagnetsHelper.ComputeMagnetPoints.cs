/*
 * Finds two magnet (retente) positions along a scribing line inside a part contour. The line is
 * copied half a retente width to each side, and the contour's segments are walked, wrapping around
 * once, until both copies have crossed the contour at two separate places. From those two crossing
 * pairs it keeps the inner point on the higher-Y and lower-Y edges and pulls both inward by half
 * the lateral offset. When a retente distance is given, it pulls them in by a further
 * slope-corrected distance, then drops any point whose retente circles reach the contour or which
 * passes the other point or edge. A null in the returned pair means that position was rejected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Services.Cad.Scribing;
using ValvoNia.Services.Cad.AutoMark;

namespace ValvoNia.Services.Cad.Plate
{
    public static partial class BenchWithMagnetsHelper
    {
        /// <summary>
        /// retentes positions for bench with magnets
        /// </summary>
        /// <param name="h">Scribing line</param>
        /// <param name="lateralOffset">Offset applied on retente for scribing on one axis if not null</param>
        /// <param name="retenteWidth">retente width</param>
        /// <param name="retenteDistance">Forced distnace for retent on height axis</param>
        private static (Point3D, Point3D) ComputeMagnetPoints(PartContour c, Segment3D h, double lateralOffset = 0, double retenteWidth = 0, double retenteDistance = 0)
        {
            // Without curves there is nothing to intersect, so the method falls through to the
            // default pair at the end.
            if (c!=null && c.Path3D!=null && c.Path3D.Curves!=null && c.Path3D.Curves.Count > 0)
            {
                //Compute intersection between scibing line (expanbded) and all contour curve, to find the 2 outer scribing position
                Segment3D sc1 = (Segment3D)h.Clone();
                // The two copies are shifted in X by half the retente width, so they run on either
                // side of h. Both ends are set to the Z of the first contour curve so the segment
                // intersections below are computed in the contour's plane.
                sc1.P0.X -= retenteWidth / 2;
                sc1.P0.Z = c.Path3D.Curves[0].StartPoint.Z;
                sc1.P1.X -= retenteWidth / 2;
                sc1.P1.Z = c.Path3D.Curves[0].StartPoint.Z;
                Segment3D sc2 = (Segment3D)h.Clone();
                sc2.P0.X += retenteWidth / 2;
                sc2.P0.Z = c.Path3D.Curves[0].StartPoint.Z;
                sc2.P1.X += retenteWidth / 2;
                sc2.P1.Z = c.Path3D.Curves[0].StartPoint.Z;
                // p1, p2, inter1 and inter2 are not cleared when a curve misses, so a hit of sc1
                // on one curve and of sc2 on a later curve still complete one pair.
                Point3D p1 = null;
                Point3D p2 = null;
                int i = 0;
                Tuple<Point3D, Point3D> tupleP1 = null;
                Tuple<Point3D, Point3D> tupleP2 = null;
                int inter1 = -1;
                int inter2 = -1;
                Tuple<int, int> tupleInter1 = null;
                Tuple<int, int> tupleInter2 = null;
                Point3D Pint11 = null;
                Point3D Pint12 = null;
                int totalLoop = 0;
                // The loop bound starts at one full pass. Once the first pair is found it is
                // extended by the lower curve index of that pair, so the walk wraps to the start
                // and rescans only the curves before it.
                int maxLoopInter = c.Path3D.Curves.Count;

                while (i < maxLoopInter)
                {
                    // On wrap the index returns to 0 and the bound drops by the curve count,
                    // leaving only the extension. Example: with 6 curves and a first pair on
                    // curves 2 and 3, the bound becomes 8, then at i 6 it resets to i 0 with bound
                    // 2, so curves 0 and 1 are checked last. If no pair is found, the bound stays
                    // 6 and the loop ends before wrapping.
                    if (i == c.Path3D.Curves.Count)
                    {
                        i = 0;
                        maxLoopInter -= c.Path3D.Curves.Count;
                    }
                    var t = c.Path3D.Curves[i];
                    //Compute intersection

                    if (Segment3D.Intersection(sc1, (Segment3D)t, out Pint11) == SegmentIntersectionType.UniquePoint)
                    {
                        // The hit is cloned, and the later Y shifts edit these clones in place.
                        p1 = (Point3D)Pint11.Clone();
                        inter1 = i;
                    }

                    if (Segment3D.Intersection(sc2, (Segment3D)t, out Pint12) == SegmentIntersectionType.UniquePoint)
                    {
                        p2 = (Point3D)Pint12.Clone();
                        inter2 = i;
                    }

                    // Once both copies have a hit, the first such pair is kept and the state is
                    // cleared to look for a second pair; the second pair ends the loop.
                    if (p1 != null && p2 != null && inter1 > -1 && inter2 > -1)
                    {
                        if (totalLoop == 0)
                        {
                            tupleP1 = new Tuple<Point3D, Point3D>(p1, p2);
                            tupleInter1 = new Tuple<int, int>(inter1, inter2);
                            totalLoop++;
                            maxLoopInter += Math.Min(inter1, inter2);
                            p1 = null;
                            p2 = null;
                            inter1 = -1;
                            inter2 = -1;
                        }
                        else
                        {
                            tupleP2 = new Tuple<Point3D, Point3D>(p1, p2);
                            tupleInter2 = new Tuple<int, int>(inter1, inter2);
                            break;
                        }

                    }

                    i++;
                }

                // If fewer than two crossing pairs were found, the method returns the default pair
                // rather than nulls.
                if (tupleP1 != null && tupleInter1 != null && tupleP2 != null && tupleInter2 != null)
                {
                    int lastInter = -1;
                    int maxIntR1 = -1;
                    Point3D result1 = null;
                    Point3D result2 = null;

                    //Taking outer position
                    if (tupleP1.Item1.Y < tupleP2.Item1.Y)
                    {
                        // When the first pair is lower in Y, the second pair is the upper edge:
                        // result1 takes its smaller Y and result2 takes the larger Y of the lower
                        // pair, so each is the crossing nearer the interior. lastInter and
                        // maxIntR1 record the curve each came from. Example: an upper pair at Y 50
                        // and 48 and a lower pair at Y 2 and 5 give result1 at Y 48 and result2 at
                        // Y 5.
                        result1 = tupleP2.Item1.Y < tupleP2.Item2.Y ? tupleP2.Item1 : tupleP2.Item2;
                        result2 = tupleP1.Item1.Y < tupleP1.Item2.Y ? tupleP1.Item2 : tupleP1.Item1;
                        lastInter = tupleP2.Item1.Y < tupleP2.Item2.Y ? tupleInter2.Item1 : tupleInter2.Item2;
                        maxIntR1 = tupleP1.Item1.Y < tupleP1.Item2.Y ? tupleInter1.Item2 : tupleInter1.Item1;
                    }
                    else
                    {
                        // Same choice with the roles swapped when the first pair is the upper
                        // edge.
                        result1 = tupleP1.Item1.Y < tupleP1.Item2.Y ? tupleP1.Item1 : tupleP1.Item2;
                        result2 = tupleP2.Item1.Y < tupleP2.Item2.Y ? tupleP2.Item2 : tupleP2.Item1;
                        lastInter = tupleP1.Item1.Y < tupleP1.Item2.Y ? tupleInter1.Item1 : tupleInter1.Item2;
                        maxIntR1 = tupleP2.Item1.Y < tupleP2.Item2.Y ? tupleInter2.Item2 : tupleInter2.Item1;
                    }

                    //Apply lateral offset
                    result1.Y -= lateralOffset / 2;
                    // Both points move inward by half the lateral offset: result1 down, result2
                    // up.
                    result2.Y += lateralOffset / 2;

                    //apply retente distance
                    if (retenteDistance > 0)
                    {
                        if (result1 != null && lastInter > -1)
                        {
                            // The angle of result1's edge against the Y axis is folded to an acute
                            // value and turned into the edge's angle from X. Dividing the retente
                            // distance by its cosine gives the Y shift that puts the point that
                            // distance from the edge line. Example: a horizontal edge gives a
                            // shift equal to the distance; an edge at 45 degrees gives about 1.41
                            // times it.
                            double angle1 = Vector3D.AngleBetween((Vector3D)(Segment3D)c.Path3D.Curves[lastInter], Vector3D.AxisY, Vector3D.AxisZ);
                            if (angle1 > 1.5708963267948965) angle1 = Math.PI - angle1;
                            angle1 = Math.PI / 2 - angle1;
                            double distY = retenteDistance / Math.Cos(angle1);
                            result1.Y -= distY;
                            if (result2 != null)
                            {
                                // If result1 has moved below result2, the two positions have
                                // crossed and result1 is dropped.
                                if (result1.Y < result2.Y) result1 = null;
                            }

                            if (maxIntR1 > -1 && result1 !=null)
                            {
                                var c2 = (Segment3D)c.Path3D.Curves[maxIntR1];
                                // When result2's edge does not pass ContourTouchesSegment with
                                // both flags set, result1, lowered by another half of the lateral
                                // offset, must stay above that edge's highest end or it is
                                // dropped.
                                if (!ContourTouchesSegment(c, c2, true, true))
                                {
                                    if (result1.Y - lateralOffset/2 < Math.Max(c2.StartPoint.Y, c2.EndPoint.Y))
                                    {
                                        result1 = null;
                                    }
                                }
                            }

                            if (result1 != null)
                            {
                                // Two circles of radius retenteDistance sit on either side of h,
                                // half the retente width away in X. They are placed at result1's Y
                                // lowered by half the lateral offset, in the contour's plane.
                                var c1 = new Circle3D(new Point3D(h.P0.X - retenteWidth / 2, result1.Y - lateralOffset / 2, c.Path3D.Curves[0].StartPoint.Z), retenteDistance);
                                var c2 = new Circle3D(new Point3D(h.P0.X + retenteWidth / 2, result1.Y - lateralOffset / 2, c.Path3D.Curves[0].StartPoint.Z), retenteDistance);
                                List<Point3D> pts = null;

                                int k = 0;
                                while (k < c.Path3D.Curves.Count)
                                {
                                    var cc = (Segment3D)c.Path3D.Curves[k];
                                    if (Circle3D.Intersection(c1, new Line3D(cc), out pts) == CircleLineIntersectionType.TwoPoints)
                                    {
                                        // A circle counts as reaching a contour segment when its
                                        // line intersection has two points and at least one lies
                                        // on the segment within 0.01. Here both results are
                                        // cleared, so the second position is not tried either.
                                        if (pts != null && pts.Count == 2 && (pts[0].IsOn(cc, 0.01) || pts[1].IsOn(cc, 0.01)))
                                        {
                                            result1 = null;
                                            result2 = null;
                                            break;
                                        }
                                    }
                                    if (Circle3D.Intersection(c2, new Line3D(cc), out pts) == CircleLineIntersectionType.TwoPoints)
                                    {
                                        if (pts != null && pts.Count == 2 && (pts[0].IsOn(cc, 0.01) || pts[1].IsOn(cc, 0.01)))
                                        {
                                            result1 = null;
                                            result2 = null;
                                            break;
                                        }
                                    }
                                    k++;
                                }
                            }
                        }

                        // The same steps mirrored for result2, using the edge it was found on. It
                        // moves up and is dropped if it passes the remaining result1, or, when
                        // result1's edge fails the ContourTouchesSegment test, if it rises above
                        // that edge's lowest end.
                        if (result2 != null && maxIntR1 > -1)
                        {
                            double angle2 = Vector3D.AngleBetween((Vector3D)(Segment3D)c.Path3D.Curves[maxIntR1], Vector3D.AxisY, Vector3D.AxisZ);
                            if (angle2 > 1.5708963267948965) angle2 = Math.PI - angle2;
                            angle2 = Math.PI / 2 - angle2;
                            double distY = retenteDistance / Math.Cos(angle2);
                            result2.Y += distY;
                            if (result1 != null)
                            {
                                if (result2.Y > result1.Y) result2 = null;
                            }
                            if (lastInter > -1)
                            {
                                if (result2 != null)
                                {
                                    var c2 = (Segment3D)c.Path3D.Curves[lastInter];
                                    if (!ContourTouchesSegment(c, c2, true, true))
                                    {
                                        if (result2.Y + lateralOffset / 2 > Math.Min(c2.StartPoint.Y, c2.EndPoint.Y))
                                        {
                                            result2 = null;
                                        }
                                    }
                                }

                            }
                            if (result2 != null)
                            {
                                // These circles are centred at result2's Y raised by half the
                                // lateral offset; a hit on the contour clears only result2.
                                var c1 = new Circle3D(new Point3D(h.P0.X - retenteWidth / 2, result2.Y + lateralOffset / 2, c.Path3D.Curves[0].StartPoint.Z), retenteDistance);
                                var c2 = new Circle3D(new Point3D(h.P0.X + retenteWidth / 2, result2.Y + lateralOffset / 2, c.Path3D.Curves[0].StartPoint.Z), retenteDistance);
                                List<Point3D> pts = null;

                                int j = 0;
                                while (j < c.Path3D.Curves.Count)
                                {
                                    var cc = (Segment3D)c.Path3D.Curves[j];
                                    if (Circle3D.Intersection(c1, new Line3D(cc), out pts) == CircleLineIntersectionType.TwoPoints)
                                    {
                                        if (pts != null && pts.Count == 2 && (pts[0].IsOn(cc, 0.01) || pts[1].IsOn(cc, 0.01)))
                                        {
                                            result2 = null;
                                            break;
                                        }
                                    }
                                    if (Circle3D.Intersection(c2, new Line3D(cc), out pts) == CircleLineIntersectionType.TwoPoints)
                                    {
                                        if (pts != null && pts.Count == 2 && (pts[0].IsOn(cc, 0.01) || pts[1].IsOn(cc, 0.01)))
                                        {
                                            result2 = null;
                                            break;
                                        }
                                    }

                                    j++;
                                }
                            }
                        }
                    }

                    // Either element may be null when its position was rejected; with no positive
                    // retente distance, only the offset points are returned.
                    return (result1, result2);
                }
            }
            // Reached when the contour has no curves or two crossing pairs were not found; the
            // caller gets two default-constructed points, not nulls.
            return (new Point3D(), new Point3D());
        }
    }
}
