/*
 * Finds the starting point to attach to a contour, and turns bottom-plane scribing, milling and
 * leadcut paths into profiles. FindStartingPoint walks a contour's curves in order. It stops at
 * the first curve whose shape-specific test accepts one of the supplied start locations and wraps
 * that start point together with the curve. Later entries at the same location then fill in any
 * lead-in or lead-out still at BYANGLE 0, the value both CreateStartingPoint overloads use for a
 * plain lead-out. The Convert methods filter items by plane and status and pass each path to
 * createProfile with fixed tooling choices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;
using BoundingBox3D = ValvoNia.Cad.Geometry.Geometry3D.BoundingBox3D;
using CurveType = ValvoNia.Cad.Geometry.CurveType;
using Line3D = ValvoNia.Cad.Geometry.Geometry3D.Line3D;
using Point = System.Drawing.Point;
using StartingPointType = ValvoNia.Base.Enums.StartingPointType;

// ReSharper disable PossibleUnintendedReferenceComparison

#pragma warning disable 162

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Returns null when no curve accepts any start location, which includes a contour with no
        /// curves. The third constructor argument of the result is true only when type is Outline.
        /// </summary>
        private StartingPointSolrozo FindStartingPoint(PartContour partContour, List<StartingPoint> startingPoints, PartContourType type)
        {
            #region Prepare

            var returnValue = default(StartingPointSolrozo);
            var matchedIndex = default(int);

            var segment = default(Segment3D);
            var summation = default(Point2D);

            var curveType = default(CurveType);

            #endregion

            #region Conversion

            var setting = new
            {
                startPoints2D = new List<Point2D>(),
            };

            // Only X and Y are kept, and in the same order as startingPoints, so an index found in
            // this list also indexes the original list.
            startingPoints.ForEach(startingPoint => setting.startPoints2D.Add(new Point2D(startingPoint.Location.X, startingPoint.Location.Y)));

            foreach (var curve3D in partContour.Contour.Curves)
            {
                // Reset for every curve, so curve types not handled by the switch, and searches
                // that throw before assigning, leave -1 and the curve is skipped.
                matchedIndex = -1;
                curveType = curve3D.CurveType;

                switch (curveType)
                {
                    case CurveType.Segment:
                        // The local function reads summation through the closure when it is
                        // called, so it uses the start point assigned just before the search and
                        // not the value summation had when the function was declared.
                        bool MatchesLineStart(Point2D point)
                        {
                            var boundingBox2D = new
                            {
                                BoundingBox = new BoundingBox2D(summation, summation),
                            };

                            ///bbox 여유값 사용;;

                            var bEqualHorizontalityWithStartLocation = Math.Abs(summation.X - point.X) < (boundingBox2D.BoundingBox.Max.X - boundingBox2D.BoundingBox.Min.X);
                            var bEqualVerticalityWithStartLocation = Math.Abs(summation.Y - point.Y) < (boundingBox2D.BoundingBox.Max.Y - boundingBox2D.BoundingBox.Min.Y);

                            return bEqualHorizontalityWithStartLocation && bEqualVerticalityWithStartLocation;
                        }
                        ;

                        var linePredicate = new
                        {
                            comparer = (Predicate<Point2D>)MatchesLineStart,
                        };

                        segment = curve3D as Segment3D;
                        if (segment is null) break;

                        summation = segment.StartPoint.ToPoint2D();

                        try
                        {
                            // Find returns the first accepted point, and IndexOf then returns the
                            // index of the first element equal to it. With duplicate locations
                            // this is always the earliest one.
                            matchedIndex = setting.startPoints2D.IndexOf(setting.startPoints2D.Find(linePredicate.comparer));
                        }
                        catch (ArgumentNullException e)
                        {
                            // Exceptions are only logged; matchedIndex keeps -1, so control falls
                            // through to the bounding-box test below.
                            SpInformer.ExceptionCatch(e);
                        }
                        catch (ArgumentException e)
                        {
                            SpInformer.ExceptionCatch(e);
                        }
                        catch (Exception e)
                        {
                            SpInformer.ExceptionCatch(e);
                        }

                        // The segment's own bounding box is tried only when the start-point test
                        // found nothing.
                        if (matchedIndex != -1) break;

                        var segment2D = curve3D.ToCurve2D() as Segment2D;
                        if (segment2D is null) break;

                        var segment2DPredicate = new
                        {
                            comparer = (Predicate<Point2D>)(point =>
                            {
                                // The segment's box is widened by 0.01 on every side. For a
                                // segment from (0,0) to (10,0) this gives X in [-0.01, 10.01] and
                                // Y in [-0.01, 0.01], so (5, 0.005) matches and (5, 0.02) does
                                // not.
                                var minimumX = Math.Min(segment2D.StartPoint.X, segment2D.EndPoint.X) - 0.01;
                                var maximumX = Math.Max(segment2D.StartPoint.X, segment2D.EndPoint.X) + 0.01;
                                var minimumY = Math.Min(segment2D.StartPoint.Y, segment2D.EndPoint.Y) - 0.01;
                                var maximumY = Math.Max(segment2D.StartPoint.Y, segment2D.EndPoint.Y) + 0.01;

                                return point.X >= minimumX && point.X <= maximumX && point.Y >= minimumY && point.Y <= maximumY;
                            }),
                        };

                        try
                        {
                            matchedIndex = setting.startPoints2D.IndexOf(setting.startPoints2D.Find(segment2DPredicate.comparer));
                        }
                        catch (ArgumentNullException e)
                        {
                            SpInformer.ExceptionCatch(e);
                        }
                        catch (ArgumentException e)
                        {
                            SpInformer.ExceptionCatch(e);
                        }
                        catch (Exception e)
                        {
                            SpInformer.ExceptionCatch(e);
                        }
                        break;
                    case CurveType.Arc:
                        // If the cast fails, the curve is skipped with matchedIndex still -1.
                        var arc3D = curve3D as Arc3D;
                        if (arc3D is null) break;

                        var arcvalue = new
                        {
                            azimuth = arc3D.StartAngleInDegrees,
                            elevation = arc3D.Center.Z,
                        };

                        bool MatchesArcStart(Point2D point)
                        {

                            // The arc test uses the bounding box of the whole contour, not the box
                            // of the arc alone, and rebuilds it for every candidate point.
                            var boundingBox3D = new
                            {
                                BoundingBox3D = partContour.Contour.BoundingBox,
                            };

                            var boundingBox2D = new
                            {
                                BoundingBox = boundingBox3D.BoundingBox3D.GetPlaneBoundingBox2D(),
                            };

                            ///bbox 여유값 사용;;

                            if (arcvalue.azimuth == 90 || arcvalue.azimuth == -270)
                            {
                                // The azimuth is compared exactly, so 89.999 falls through to the
                                // last branch. At 90 or -270 a point matches when its distance
                                // from the top edge is less than the box height. For Y from 0 to
                                // 20, a point at Y 5 gives |20 - 5| = 15 < 20 and matches.
                                return Math.Abs(boundingBox2D.BoundingBox.Max.Y - point.Y) < (boundingBox2D.BoundingBox.Max.Y - boundingBox2D.BoundingBox.Min.Y);
                            }
                            else if (arcvalue.azimuth == -90 || arcvalue.azimuth == 270)
                            {
                                // At -90 or 270 the distance is measured from the bottom edge,
                                // with the box height as the limit.
                                return Math.Abs(boundingBox2D.BoundingBox.Min.Y - point.Y) < (boundingBox2D.BoundingBox.Max.Y - boundingBox2D.BoundingBox.Min.Y);
                            }
                            else if (arcvalue.azimuth == 0 || arcvalue.azimuth == -360)
                            {
                                // At 0 or -360 the distance is measured from the right edge, with
                                // the box width as the limit.
                                return Math.Abs(boundingBox2D.BoundingBox.Max.X - point.X) < (boundingBox2D.BoundingBox.Max.X - boundingBox2D.BoundingBox.Min.X);
                            }
                            else
                            {
                                // Every other start angle, including 180 and angles off the axes,
                                // is tested against the left edge.
                                return Math.Abs(boundingBox2D.BoundingBox.Min.X - point.X) < (boundingBox2D.BoundingBox.Max.X - boundingBox2D.BoundingBox.Min.X);
                            }
                        }
                        ;

                        var arcPredicate = new
                        {
                            comparer = (Predicate<Point2D>)MatchesArcStart,
                        };

                        try
                        {
                            // ReSharper disable once AssignNullToNotNullAttribute
                            matchedIndex = setting.startPoints2D.IndexOf(setting.startPoints2D.Find(arcPredicate.comparer));
                        }
                        catch (ArgumentNullException e)
                        {
                            SpInformer.ExceptionCatch(e);
                        }
                        catch (ArgumentException e)
                        {
                            SpInformer.ExceptionCatch(e);
                        }
                        catch (Exception e)
                        {
                            SpInformer.ExceptionCatch(e);
                        }

                        break;
                    case CurveType.Circle:
                        var circle = curve3D as Circle3D;
                        if (circle is null) break;

                        var circleEqualityComparer = new
                        {
                            Point2DMatch = (Predicate<Point2D>)(point =>
                            {
                                var boundingBox2D = new
                                {
                                    BoundingBox = circle.BoundingBox.GetPlaneBoundingBox2D(),
                                };

                                // Both axes are limited by half the box width, so the accepted
                                // area is a square centred on the box. For a box from (-5,-5) to
                                // (5,5) the half width is 5: (3,4) matches, but (5,0) does not
                                // because the comparison is strict.
                                var inHorizontalRange = Math.Abs(boundingBox2D.BoundingBox.GetCenter().X - point.X) <
                                        ((boundingBox2D.BoundingBox.Max.X - boundingBox2D.BoundingBox.Min.X) / 2);
                                var inVerticalRange = Math.Abs(boundingBox2D.BoundingBox.GetCenter().Y - point.Y) <
                                        ((boundingBox2D.BoundingBox.Max.X - boundingBox2D.BoundingBox.Min.X) / 2);

                                var bEqualCenterWithStartLocation = inHorizontalRange && inVerticalRange;

                                return bEqualCenterWithStartLocation;
                            }),
                        };

                        var circlePredicate = new
                        {
                            comparer = circleEqualityComparer.Point2DMatch,
                        };

                        try
                        {
                            matchedIndex = setting.startPoints2D.IndexOf(setting.startPoints2D.Find(circlePredicate.comparer));
                        }
                        catch (ArgumentNullException e)
                        {
                            SpInformer.ExceptionCatch(e);
                        }
                        catch (ArgumentException e)
                        {
                            SpInformer.ExceptionCatch(e);
                        }
                        catch (Exception e)
                        {
                            SpInformer.ExceptionCatch(e);
                        }
                        break;
                }

                if (matchedIndex < 0) continue;

                // The located start point is paired with the curve that accepted it.
                returnValue = new StartingPointSolrozo(startingPoints[matchedIndex], curve3D, type == PartContourType.Outline);

                // With one start point there are no later entries to merge, so the search ends
                // here.
                if (startingPoints.Count <= 1) break;

                // Only entries after the match are scanned. An entry counts as a duplicate when
                // both X and Y are within 0.01 of the result's location.
                while (++matchedIndex < startingPoints.Count)
                {
                    var location = returnValue.Location;

                    if (!(Math.Abs(location.X - startingPoints[matchedIndex].Location.X) < 0.01)) continue;

                    location = returnValue.Location;

                    if (!(Math.Abs(location.Y - startingPoints[matchedIndex].Location.Y) < 0.01)) continue;

                    // BYANGLE with value 0 is treated as unset. The lead-in is filled first, and
                    // the continue means one duplicate fills at most one of lead-in and lead-out,
                    // so a second duplicate is needed to fill the lead-out.
                    if (returnValue.LeadIn.Type == StartingPointType.BYANGLE && returnValue.LeadIn.Value == 0.0)
                    {
                        returnValue.LeadIn.Type = startingPoints[matchedIndex].LeadIn.Type;
                        returnValue.LeadIn.Value = startingPoints[matchedIndex].LeadIn.Value;
                        continue;
                    }

                    if (returnValue.LeadOut.Type == StartingPointType.BYANGLE && returnValue.LeadOut.Value == 0.0)
                    {
                        returnValue.LeadOut.Type = startingPoints[matchedIndex].LeadOut.Type;
                        returnValue.LeadOut.Value = startingPoints[matchedIndex].LeadOut.Value;
                    }
                }
                // Only the first accepted curve is used. Later curves are never examined once one
                // has produced a result.
                break;

            }

            return returnValue;

            #endregion
        }

        /// <summary>
        /// Null or empty lists do nothing. Each bottom-plane scribing becomes a Mark/Cut profile
        /// with zero depth, no starting point and an automatic cut side.
        /// </summary>
        private void ConvertScribings(IContext context, List<PartScribing> items)
        {
            #region Prepare

            #endregion

            #region Conversion

            if (items != null && items.Count > 0)
            {
                foreach (var item in items)
                {
                    // Scribings on any plane other than Bottom are ignored.
                    if (item.Plane != PartPlane.Bottom)
                        continue;

                    createProfile(context, item.Path.Curves, SolrozoCamDrafterConstants.Tooling.Mark,
                        SolrozoCamDrafterConstants.SubTooling.Cut, 0, null, item.ToolDescription, 0, null,
                        SolrozoCamDrafter.CutSide.Auto, null);
                }
            }

            #endregion
        }

        private void ConvertMillings(IContext context, List<PartMilling> items, double corotatingAngle)
        {
            #region Prepare

            #endregion

            #region Conversion

            if (items != null && items.Count > 0)
            {
                foreach (var item in items)
                {
                    // A milling is skipped unless it is on the bottom plane, is not disabled and
                    // names a tool.
                    if (item.Plane != PartPlane.Bottom ||
                        item.Status == ToolingStatus.DISABLED ||
                        string.IsNullOrEmpty(item.ToolDescription))
                        continue;

                    // Pocketing millings use the Pocketing sub-tooling and every other type uses
                    // Cut. Both pass the milling's depth and let the cut side be chosen
                    // automatically.
                    if (item.Type == PartMillingType.Pocketing)
                        createProfile(context, item.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL,
                            SolrozoCamDrafterConstants.SubTooling.Pocketing, 0, null, item.ToolDescription, item.Depth,
                            null, SolrozoCamDrafter.CutSide.Auto, null);
                    else
                        createProfile(context, item.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL,
                            SolrozoCamDrafterConstants.SubTooling.Cut, 0, null, item.ToolDescription, item.Depth,
                            null, SolrozoCamDrafter.CutSide.Auto, null);
                }
            }

            #endregion
        }

        /// <summary>
        /// Each bottom-plane leadcut becomes a MILL/Cut profile with zero depth and no tool
        /// description. The cut side and starting point depend on whether the path is closed.
        /// </summary>
        private void ConvertLeadcuts(IContext context, List<PartLeadcut> items)
        {
            #region Prepare

            var startingPoint = default(StartingPointSolrozo);
            var drillDirection = default(CutSide);

            #endregion

            #region Conversion

            if (items != null && items.Count > 0)
            {

                foreach (var item in items)
                {
                    // Cleared on every pass so that an open path's starting point is not handed to
                    // a later closed path.
                    startingPoint = null;

                    if (item.Plane != PartPlane.Bottom)
                        continue;

                    drillDirection = CutSide.Auto;

                    // With a closing tolerance of 1e-06, an open path is given a fixed starting
                    // point at its own start and a neutral cut side. A closed path keeps a null
                    // starting point and an automatic side.
                    if (!item.Path.IsClosed(1e-06))
                    {
                        startingPoint = CreateStartingPoint(item.Path.StartPoint.X, item.Path.StartPoint.Y, false);
                        drillDirection = CutSide.Neutral;
                    }

                    createProfile(context, item.Path.Curves, SolrozoCamDrafterConstants.Tooling.MILL,
                        SolrozoCamDrafterConstants.SubTooling.Cut, 0, null, null, 0, startingPoint,
                        drillDirection, null);
                }
            }

            #endregion
        }

        /// <summary>
        /// Both leads are BYANGLE with value 0, the state FindStartingPoint treats as unset. The
        /// match flag sets both Align values and is also passed as the constructor's third
        /// argument.
        /// </summary>
        private static StartingPointSolrozo CreateStartingPoint(double x, double y, bool match)
        {
            #region Prepare

            #endregion

            #region Conversion

            var leadIn = new StartingPointInfo
            {
                Type = StartingPointType.BYANGLE, Value = 0, Align = match
            };
            var leadOut = new StartingPointInfo
            {
                Type = StartingPointType.BYANGLE, Value = 0, Align = match
            };
            // Coordinates are narrowed to float for PointF, and no curve is attached.
            return new StartingPointSolrozo(new StartingPoint
            {
                Location = new PointF((float) x, (float) y), LeadIn = leadIn, LeadOut = leadOut
            }, (ICurve3D) null, match);

            #endregion
        }

        /// <summary>
        /// Builds a start point at the curve's start with a 5-unit by-length lead-in, a BYANGLE 0
        /// lead-out and no alignment.
        /// </summary>
        private static StartingPointSolrozo CreateStartingPoint(ICurve3D curve)
        {
            #region Prepare

            #endregion

            #region Conversion

            var leadIn = new StartingPointInfo
            {
                Type = StartingPointType.BYLENGTH, Value = 5, Align = false
            };
            var leadOut = new StartingPointInfo
            {
                Type = StartingPointType.BYANGLE, Value = 0, Align = false
            };
            // The curve's start point is cast to Point2D, so only its X and Y are kept, narrowed
            // to float, and the curve itself is stored with the start point.
            return new StartingPointSolrozo(new StartingPoint
            {
                Location = new PointF(
                    (float) ((Point2D) curve.StartPoint).X,
                    (float) ((Point2D) curve.StartPoint).Y),
                LeadIn = leadIn,
                LeadOut = leadOut
            },
                curve, false);

            #endregion
        }
    }
}
