/*
 * Geometric helpers of BenchWithMagnetsHelper that relate X positions, spans and part contours to
 * the bench's rails. LocateRail sorts a point's X into a rail band or the gap after it,
 * IsGapWideEnough compares a span with a required clearance, and ContourTouchesSegment checks a
 * segment against two point pairs derived from a part contour.
 */
using System;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Services.Cad.Plate
{
    public static partial class BenchWithMagnetsHelper
    {
        /// <summary>
        /// To determine if the point sits at a rail
        /// </summary>
        /// <param name="bench">The bench whose rails are tested</param>
        /// <param name="point">The point to locate</param>
        /// <returns>The kind of area the point sits in and its index</returns>
        private static (string, int) LocateRail(BenchWithMagnets bench, Point3D point)
        {
            double railWidth = bench.configuration.RailWidth;
            double railsDistance = bench.configuration.RailsDistance;
            double sectionDistance = bench.configuration.SectionDistance;
            double firstRail = bench.configuration.FirstRail;
            int index = 0;
            // Two rails per section, so indices run over every rail of the bench.
            int count = bench.configuration.NumberOfSection * 2;
            while (index < count)
            {
                // Same X as Rail.XCoordinate, shifted left by half a rail width so [start, end] is
                // the rail's band.
                double start = (index % 2 == 0) ? 
                                    index / 2 * sectionDistance - railWidth / 2 + firstRail :
                                    (index - 1) / 2 * sectionDistance - railWidth / 2 + railsDistance + firstRail;
                double end = start + railWidth;
                // Each index tests its own band before the gap after it, so a point exactly on a
                // gap's upper bound, which equals the next rail's start, is reported as that gap
                // with index + 1.
                if (point.X >= start && point.X <= end) return (ResourceStrings.GetString(14307), index);
                else if (index % 2 == 1)
                {
                    // An odd rail is followed by the gap up to the next section's first rail, of
                    // length SectionDistance - RailsDistance - RailWidth; the index returned is
                    // the rail after the gap.
                    if (point.X > end && point.X <= end + (sectionDistance - railsDistance - railWidth)) return (ResourceStrings.GetString(14312), index + 1);
                }
                else
                {
                    // With FirstRail 50, RailWidth 20 and RailsDistance 100, rail 0 spans 40..60
                    // and this gap spans 60..140, so X = 100 returns index 1.
                    if (point.X > end && point.X <= end + (railsDistance - railWidth)) return (ResourceStrings.GetString(14278), index + 1);
                }
                index++;
            }
            // Reached when X lies left of the first band or beyond the last gap.
            return ("", 0);
        }
        static private bool IsGapWideEnough(double upper, double lower, double clearance, double width)
        {
            // Returns true only when the span upper - lower is less than the width plus clearance
            // on both sides.
            if (upper - lower >= 2 * clearance + width) return false;
            return true;
        }
        static private bool ContourTouchesSegment(PartContour contour, Segment3D segment, bool checkFirstPair = true, bool checkSecondPair = true)
        {
            if (contour != null && contour.Contour?.Curves?.Count > 0 && segment != null)
            {
                // Only the four points of the returned tuple are used, as two pairs (Item1, Item2)
                // and (Item3, Item4); any null point makes the method return false.
                var origin = GetPartOriginAndTranslation(contour.Path3D, null);
                if (origin.Item1 != null && origin.Item2 != null && origin.Item3 != null && origin.Item4 != null)
                {
                    Point3D start, end;
                    start = new Point3D(segment.P0.X, segment.P0.Y, 0);
                    end = new Point3D(segment.P1.X, segment.P1.Y, 0);
                    // Segment ends are flattened to z = 0 and matched in either order with a
                    // 0.0001 tolerance; the flags let a caller skip either pair.
                    if (checkFirstPair && ((start.Equals(origin.Item1, 0.0001) && end.Equals(origin.Item2, 0.0001)) || (start.Equals(origin.Item2, 0.0001) && end.Equals(origin.Item1, 0.0001)))) return true;
                    if (checkSecondPair && ((start.Equals(origin.Item3, 0.0001) && end.Equals(origin.Item4, 0.0001)) || (start.Equals(origin.Item4, 0.0001) && end.Equals(origin.Item3, 0.0001)))) return true;
                }
            }
            return false;
        }
    }
}
