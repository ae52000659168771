/*
 * Builds the closed outline of a slot-shaped hole as a Path3D of straight segments and corner
 * arcs, centred on a given point and laid in the plane of the part face named by refPoints.Plane.
 * The outline is a length-by-width rectangle whose corners are rounded with radius diameter / 2,
 * so each straight side sits that radius outside the rectangle's edge. With width zero the shape
 * becomes a rounded slot, and with diameter zero it becomes a sharp rectangle. A nonzero angle
 * rotates the whole outline about the centre and sends each corner arc through
 * AngleInRadiansInterval.Split, while an angle of exactly zero uses fixed axis-aligned
 * coordinates. Both branches append four sides and four corners in a fixed sequence per plane,
 * then call UpdateCurves once on the finished path.
 */
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using Utility = ValvoNia.Cad.Geometry.Utility;
namespace ValvoNia.Cad.Cam3D.Toolings
{
    public sealed partial class PartHole : PartTooling, IEquatable<PartHole>
    {
        /// <summary>
        /// Creates a new Path3D on each call and only reads the instance's fields. The web planes
        /// keep every point at center.Z and vary X and Y, while the flange planes keep center.Y and
        /// vary X and Z. If refPoints.Plane matches none of the four cases, neither switch adds a
        /// curve, and the empty path still goes through UpdateCurves before it is returned.
        /// </summary>
        private Path3D GetRectangularPath(Point3D center)
        {
            Path3D path3D = new Path3D();
            // This is an exact comparison, so only an angle of precisely 0 takes the simpler
            // branch below. Any other value, however small, goes through the rotated formulas and
            // the Split calls.
            if (angle != 0.0)
            {
                // angle is held in degrees, but the trigonometry and the arc ranges work in
                // radians. Every quarter range below is shifted by this same value so the corner
                // arcs turn together with the sides.
                double radians = Utility.DegreesToRadians(angle);
                // Each point is a local offset (u, v), with u along the length and v across the
                // width, rotated as (u·cos − v·sin, u·sin + v·cos) and added to the centre. For
                // example, with angle 90, length 20, width 10 and diameter 4, cos is 0 and sin is
                // 1. The first FrontWeb side then starts at local (−10, 7) and lands at (center.X
                // − 7, center.Y − 10).
                double cos = Math.Cos(radians);
                double sin = Math.Sin(radians);
                // Shared by all corners. Each corner builds a fresh interval, and because
                // intervals is an out argument, Split must assign it before the loop reads it.
                List<AngleInRadiansInterval> intervals;
                AngleInRadiansInterval interval;
                // The four planes build the same shape but differ in the coordinate that carries
                // the across-width offset and in its sign. FrontWeb and BottomFlange add the
                // rotated v offset to Y or Z, while BackWeb and TopFlange subtract it, which gives
                // the mirror image in that coordinate.
                switch (refPoints.Plane)
                {
                    case PartPlane.FrontWeb:
                        // Long side on the +v edge, at v = width/2 + diameter/2, running from u =
                        // −length/2 to u = +length/2. Adding the corner radius to the half width
                        // makes the side meet the outer edge of the corner arcs.
                        path3D.Curves.Add(new Segment3D(center.X - cos * (length / 2.0) - sin * (diameter / 2.0 + width / 2.0), center.Y + cos * (diameter / 2.0 + width / 2.0) - sin * (length / 2.0), center.Z, center.X + cos * (length / 2.0) - sin * (diameter / 2.0 + width / 2.0), center.Y + cos * (diameter / 2.0 + width / 2.0) + sin * (length / 2.0), center.Z));
                        // With diameter zero, every arc block is skipped and consecutive sides
                        // meet directly at the rectangle's corners.
                        if (diameter > 0.0)
                        {
                            // Corner at local (+length/2, +width/2), covering the first quarter
                            // from 0 to π/2 shifted by the rotation.
                            interval = new AngleInRadiansInterval(0.0 + radians, 1.5707963267948966 + radians);
                            interval.Split(out intervals);
                            // In FrontWeb and BottomFlange, the pieces returned by Split are
                            // appended from last to first. BackWeb and TopFlange append them from
                            // first to last.
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                // The arc centre is the rotated corner point (length/2, width/2).
                                // Every arc uses radius diameter/2 and the piece's own T0 and T1
                                // bounds, placed on PlanarSurface.XY for this plane.
                                path3D.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X + cos * (length / 2.0) - sin * (width / 2.0), center.Y + sin * (length / 2.0) + cos * (width / 2.0), center.Z), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        // Short side at u = length/2 + diameter/2, running from v = +width/2 down
                        // to v = −width/2, so its length equals width.
                        path3D.Curves.Add(new Segment3D(center.X + cos * (length / 2.0) + cos * (diameter / 2.0) - sin * (width / 2.0), center.Y + sin * (length / 2.0 + diameter / 2.0) + cos * (width / 2.0), center.Z, center.X + cos * (length / 2.0 + diameter / 2.0) + sin * (width / 2.0), center.Y + sin * (length / 2.0 + diameter / 2.0) - cos * (width / 2.0), center.Z));
                        if (diameter > 0.0)
                        {
                            // Fourth quarter, at corner (+length/2, −width/2). The range is
                            // written from 3π/2 + r to r, so its end is numerically below its
                            // start, and Split receives it in that form.
                            interval = new AngleInRadiansInterval(4.71238898038469 + radians, 0.0 + radians);
                            interval.Split(out intervals);
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                path3D.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X + cos * (length / 2.0) + sin * (width / 2.0), center.Y + sin * (length / 2.0) - cos * (width / 2.0), center.Z), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        // Long side on the −v edge, running back from u = +length/2 to u =
                        // −length/2. Together the four sides go clockwise round the local (u, v)
                        // frame.
                        path3D.Curves.Add(new Segment3D(center.X + cos * (length / 2.0) + sin * (diameter / 2.0 + width / 2.0), center.Y - cos * (diameter / 2.0 + width / 2.0) + sin * (length / 2.0), center.Z, center.X - cos * (length / 2.0) + sin * (diameter / 2.0 + width / 2.0), center.Y - cos * (diameter / 2.0 + width / 2.0) - sin * (length / 2.0), center.Z));
                        if (diameter > 0.0)
                        {
                            // Third quarter, from π to 3π/2, centred on the corner (−length/2,
                            // −width/2).
                            interval = new AngleInRadiansInterval(3.1415926535897931 + radians, 4.71238898038469 + radians);
                            interval.Split(out intervals);
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                path3D.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X - cos * (length / 2.0) + sin * (width / 2.0), center.Y - sin * (length / 2.0) - cos * (width / 2.0), center.Z), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        // Short side at u = −(length/2 + diameter/2), climbing from v = −width/2
                        // to +width/2 toward the start of the first side.
                        path3D.Curves.Add(new Segment3D(center.X - cos * (length / 2.0 + diameter / 2.0) + sin * (width / 2.0), center.Y - sin * (length / 2.0 + diameter / 2.0) - cos * (width / 2.0), center.Z, center.X - cos * (length / 2.0) - cos * (diameter / 2.0) - sin * (width / 2.0), center.Y - sin * (length / 2.0 + diameter / 2.0) + cos * (width / 2.0), center.Z));
                        if (diameter > 0.0)
                        {
                            // Second quarter, from π/2 to π, at corner (−length/2, +width/2). It
                            // closes the outline where the first side began.
                            interval = new AngleInRadiansInterval(1.5707963267948966 + radians, 3.1415926535897931 + radians);
                            interval.Split(out intervals);
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                path3D.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X - cos * (length / 2.0) - sin * (width / 2.0), center.Y - sin * (length / 2.0) + cos * (width / 2.0), center.Z), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        break;
                    // Same sides and corners as FrontWeb, but with the rotated Y offset negated.
                    // Arcs go on PlanarSurface.YX, and each corner takes the quarter range that
                    // matches its mirrored position, starting with π to 3π/2 for the corner after
                    // the first side.
                    case PartPlane.BackWeb:
                        path3D.Curves.Add(new Segment3D(center.X - cos * (length / 2.0) - sin * (diameter / 2.0 + width / 2.0), center.Y - cos * (diameter / 2.0 + width / 2.0) + sin * (length / 2.0), center.Z, center.X + cos * (length / 2.0) - sin * (diameter / 2.0 + width / 2.0), center.Y - cos * (diameter / 2.0 + width / 2.0) - sin * (length / 2.0), center.Z));
                        if (diameter > 0.0)
                        {
                            interval = new AngleInRadiansInterval(3.1415926535897931 + radians, 4.71238898038469 + radians);
                            interval.Split(out intervals);
                            // In this plane, the pieces are appended in the order Split returns
                            // them.
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                // Centre of the corner at local (length/2, width/2) after
                                // rotation, with its Y offset negated.
                                path3D.Curves.Add(new Arc3D(PlanarSurface.YX, new Point3D(center.X + cos * (length / 2.0) - sin * (width / 2.0), center.Y - sin * (length / 2.0) - cos * (width / 2.0), center.Z), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        // Short side at u = length/2 + diameter/2, spanning local v from +width/2
                        // to −width/2 before the Y offset is negated.
                        path3D.Curves.Add(new Segment3D(center.X + cos * (length / 2.0) + cos * (diameter / 2.0) - sin * (width / 2.0), center.Y - sin * (length / 2.0) - sin * (diameter / 2.0) - cos * (width / 2.0), center.Z, center.X + cos * (length / 2.0) + cos * (diameter / 2.0) + sin * (width / 2.0), center.Y - sin * (length / 2.0) - sin * (diameter / 2.0) + cos * (width / 2.0), center.Z));
                        if (diameter > 0.0)
                        {
                            interval = new AngleInRadiansInterval(1.5707963267948966 + radians, 3.1415926535897931 + radians);
                            interval.Split(out intervals);
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                path3D.Curves.Add(new Arc3D(PlanarSurface.YX, new Point3D(center.X + cos * (length / 2.0) + sin * (width / 2.0), center.Y - sin * (length / 2.0) + cos * (width / 2.0), center.Z), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        // Long side on the local −v edge, which the negation places on the +Y side
                        // of the centre. It runs from u = +length/2 back to u = −length/2.
                        path3D.Curves.Add(new Segment3D(center.X + cos * (length / 2.0) + sin * (diameter / 2.0 + width / 2.0), center.Y + cos * (diameter / 2.0 + width / 2.0) - sin * (length / 2.0), center.Z, center.X - cos * (length / 2.0) + sin * (diameter / 2.0 + width / 2.0), center.Y + cos * (diameter / 2.0 + width / 2.0) + sin * (length / 2.0), center.Z));
                        if (diameter > 0.0)
                        {
                            // The first-quarter range is used here for the corner at local
                            // (−length/2, −width/2), once that corner is mirrored.
                            interval = new AngleInRadiansInterval(0.0 + radians, 1.5707963267948966 + radians);
                            interval.Split(out intervals);
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                path3D.Curves.Add(new Arc3D(PlanarSurface.YX, new Point3D(center.X - cos * (length / 2.0) + sin * (width / 2.0), center.Y + sin * (length / 2.0) + cos * (width / 2.0), center.Z), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        // Short side at u = −(length/2 + diameter/2), running from local v =
                        // −width/2 to +width/2, then negated in Y.
                        path3D.Curves.Add(new Segment3D(center.X - cos * (length / 2.0) - cos * (diameter / 2.0) + sin * (width / 2.0), center.Y + sin * (length / 2.0) + sin * (diameter / 2.0) + cos * (width / 2.0), center.Z, center.X - cos * (length / 2.0) - cos * (diameter / 2.0) - sin * (width / 2.0), center.Y + sin * (length / 2.0) + sin * (diameter / 2.0) - cos * (width / 2.0), center.Z));
                        if (diameter > 0.0)
                        {
                            // Wrapping quarter from 3π/2 + r to r, for the last corner at local
                            // (−length/2, +width/2).
                            interval = new AngleInRadiansInterval(4.71238898038469 + radians, 0.0 + radians);
                            interval.Split(out intervals);
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                path3D.Curves.Add(new Arc3D(PlanarSurface.YX, new Point3D(center.X - cos * (length / 2.0) - sin * (width / 2.0), center.Y + sin * (length / 2.0) - cos * (width / 2.0), center.Z), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        break;
                    // TopFlange repeats the BackWeb point formulas with the negated offset moved
                    // from Y to Z, and Y held at center.Y. Its arcs on PlanarSurface.ZX take
                    // FrontWeb's quarter ranges in FrontWeb's corner sequence, not BackWeb's.
                    case PartPlane.TopFlange:
                        path3D.Curves.Add(new Segment3D(center.X - cos * (length / 2.0) - sin * (diameter / 2.0 + width / 2.0), center.Y, center.Z - cos * (diameter / 2.0 + width / 2.0) + sin * (length / 2.0), center.X + cos * (length / 2.0) - sin * (diameter / 2.0 + width / 2.0), center.Y, center.Z - cos * (diameter / 2.0 + width / 2.0) - sin * (length / 2.0)));
                        if (diameter > 0.0)
                        {
                            interval = new AngleInRadiansInterval(0.0 + radians, 1.5707963267948966 + radians);
                            interval.Split(out intervals);
                            // Pieces are appended in the order Split returns them, as in BackWeb.
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                // Centre of the corner at local (length/2, width/2), rotated and
                                // then negated in Z.
                                path3D.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X + cos * (length / 2.0) - sin * (width / 2.0), center.Y, center.Z - sin * (length / 2.0) - cos * (width / 2.0)), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        // Short side at u = length/2 + diameter/2, from local v = +width/2 to
                        // −width/2, mapped onto X and negated Z.
                        path3D.Curves.Add(new Segment3D(center.X + cos * (length / 2.0) + cos * (diameter / 2.0) - sin * (width / 2.0), center.Y, center.Z - sin * (length / 2.0) - sin * (diameter / 2.0) - cos * (width / 2.0), center.X + cos * (length / 2.0) + cos * (diameter / 2.0) + sin * (width / 2.0), center.Y, center.Z - sin * (length / 2.0) - sin * (diameter / 2.0) + cos * (width / 2.0)));
                        if (diameter > 0.0)
                        {
                            interval = new AngleInRadiansInterval(4.71238898038469 + radians, 0.0 + radians);
                            interval.Split(out intervals);
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                path3D.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X + cos * (length / 2.0) + sin * (width / 2.0), center.Y, center.Z - sin * (length / 2.0) + cos * (width / 2.0)), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        // Long side on the local −v edge, which lies on the +Z side of the centre
                        // after negation.
                        path3D.Curves.Add(new Segment3D(center.X + cos * (length / 2.0) + sin * (diameter / 2.0 + width / 2.0), center.Y, center.Z + cos * (diameter / 2.0 + width / 2.0) - sin * (length / 2.0), center.X - cos * (length / 2.0) + sin * (diameter / 2.0 + width / 2.0), center.Y, center.Z + cos * (diameter / 2.0 + width / 2.0) + sin * (length / 2.0)));
                        if (diameter > 0.0)
                        {
                            // Third-quarter range, centred on the corner at local (−length/2,
                            // −width/2).
                            interval = new AngleInRadiansInterval(3.1415926535897931 + radians, 4.71238898038469 + radians);
                            interval.Split(out intervals);
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                path3D.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X - cos * (length / 2.0) + sin * (width / 2.0), center.Y, center.Z + sin * (length / 2.0) + cos * (width / 2.0)), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        // Last short side, at u = −(length/2 + diameter/2), which leads into the
                        // final corner.
                        path3D.Curves.Add(new Segment3D(center.X - cos * (length / 2.0) - cos * (diameter / 2.0) + sin * (width / 2.0), center.Y, center.Z + sin * (length / 2.0) + sin * (diameter / 2.0) + cos * (width / 2.0), center.X - cos * (length / 2.0) - cos * (diameter / 2.0) - sin * (width / 2.0), center.Y, center.Z + sin * (length / 2.0) + sin * (diameter / 2.0) - cos * (width / 2.0)));
                        if (diameter > 0.0)
                        {
                            // Second-quarter range, for the final corner at local (−length/2,
                            // +width/2).
                            interval = new AngleInRadiansInterval(1.5707963267948966 + radians, 3.1415926535897931 + radians);
                            interval.Split(out intervals);
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                path3D.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X - cos * (length / 2.0) - sin * (width / 2.0), center.Y, center.Z + sin * (length / 2.0) - cos * (width / 2.0)), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        break;
                    // BottomFlange is FrontWeb with Y replaced by Z. It keeps the same signs, the
                    // same quarter ranges and the reverse piece order, with arcs on
                    // PlanarSurface.XZ.
                    case PartPlane.BottomFlange:
                        path3D.Curves.Add(new Segment3D(center.X - cos * (length / 2.0) - sin * (diameter / 2.0 + width / 2.0), center.Y, center.Z + cos * (diameter / 2.0 + width / 2.0) - sin * (length / 2.0), center.X + cos * (length / 2.0) - sin * (diameter / 2.0 + width / 2.0), center.Y, center.Z + cos * (diameter / 2.0 + width / 2.0) + sin * (length / 2.0)));
                        if (diameter > 0.0)
                        {
                            interval = new AngleInRadiansInterval(0.0 + radians, 1.5707963267948966 + radians);
                            interval.Split(out intervals);
                            // Reverse order, as in FrontWeb.
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                // Centre of the corner at local (length/2, width/2), rotated into
                                // X and Z.
                                path3D.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X + cos * (length / 2.0) - sin * (width / 2.0), center.Y, center.Z + sin * (length / 2.0) + cos * (width / 2.0)), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        // Short side at u = length/2 + diameter/2, from v = +width/2 to −width/2.
                        path3D.Curves.Add(new Segment3D(center.X + cos * (length / 2.0) + cos * (diameter / 2.0) - sin * (width / 2.0), center.Y, center.Z + sin * (length / 2.0 + diameter / 2.0) + cos * (width / 2.0), center.X + cos * (length / 2.0 + diameter / 2.0) + sin * (width / 2.0), center.Y, center.Z + sin * (length / 2.0 + diameter / 2.0) - cos * (width / 2.0)));
                        if (diameter > 0.0)
                        {
                            // Wrapping fourth quarter, from 3π/2 + r to r.
                            interval = new AngleInRadiansInterval(4.71238898038469 + radians, 0.0 + radians);
                            interval.Split(out intervals);
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                path3D.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X + cos * (length / 2.0) + sin * (width / 2.0), center.Y, center.Z + sin * (length / 2.0) - cos * (width / 2.0)), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        // Long side on the −v edge, running back from u = +length/2 to −length/2.
                        path3D.Curves.Add(new Segment3D(center.X + cos * (length / 2.0) + sin * (diameter / 2.0 + width / 2.0), center.Y, center.Z - cos * (diameter / 2.0 + width / 2.0) + sin * (length / 2.0), center.X - cos * (length / 2.0) + sin * (diameter / 2.0 + width / 2.0), center.Y, center.Z - cos * (diameter / 2.0 + width / 2.0) - sin * (length / 2.0)));
                        if (diameter > 0.0)
                        {
                            // Third quarter, at corner (−length/2, −width/2).
                            interval = new AngleInRadiansInterval(3.1415926535897931 + radians, 4.71238898038469 + radians);
                            interval.Split(out intervals);
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                path3D.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X - cos * (length / 2.0) + sin * (width / 2.0), center.Y, center.Z - sin * (length / 2.0) - cos * (width / 2.0)), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        // Short side at u = −(length/2 + diameter/2), heading back toward the
                        // first side.
                        path3D.Curves.Add(new Segment3D(center.X - cos * (length / 2.0 + diameter / 2.0) + sin * (width / 2.0), center.Y, center.Z - sin * (length / 2.0 + diameter / 2.0) - cos * (width / 2.0), center.X - cos * (length / 2.0) - cos * (diameter / 2.0) - sin * (width / 2.0), center.Y, center.Z - sin * (length / 2.0 + diameter / 2.0) + cos * (width / 2.0)));
                        if (diameter > 0.0)
                        {
                            // Second quarter, at corner (−length/2, +width/2), which closes the
                            // outline.
                            interval = new AngleInRadiansInterval(1.5707963267948966 + radians, 3.1415926535897931 + radians);
                            interval.Split(out intervals);
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval part = intervals[i];
                                path3D.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X - cos * (length / 2.0) - sin * (width / 2.0), center.Y, center.Z - sin * (length / 2.0) + cos * (width / 2.0)), diameter / 2.0, part.T0, part.T1));
                            }
                        }
                        break;
                }
            }
            else
            {
                // Axis-aligned branch. With no rotation, each corner is a single fixed quarter
                // range that needs no Split, and each coordinate is the local offset added
                // directly to the centre.
                switch (refPoints.Plane)
                {
                    case PartPlane.FrontWeb:
                        // Example with center (0, 0, 0), length 20, width 10 and diameter 4. This
                        // side runs from (−10, 7) to (10, 7), the next arc is centred at (10, 5)
                        // with radius 2 over 0 to π/2, and the right side runs from (12, 5) to
                        // (12, −5).
                        path3D.Curves.Add(new Segment3D(center.X - length / 2.0, center.Y + width / 2.0 + diameter / 2.0, center.Z, center.X + length / 2.0, center.Y + width / 2.0 + diameter / 2.0, center.Z));
                        if (diameter > 0.0)
                        {
                            path3D.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X + length / 2.0, center.Y + width / 2.0, center.Z), diameter / 2.0, 0.0, 1.5707963267948966));
                        }
                        // Short sides are added only for positive width. With width zero and a
                        // positive diameter, the two arcs at each end share a centre and form a
                        // semicircle, giving a rounded slot.
                        if (width > 0.0)
                        {
                            path3D.Curves.Add(new Segment3D(center.X + length / 2.0 + diameter / 2.0, center.Y + width / 2.0, center.Z, center.X + length / 2.0 + diameter / 2.0, center.Y - width / 2.0, center.Z));
                        }
                        if (diameter > 0.0)
                        {
                            // The fourth quarter is given here as 3π/2 to 2π, not in the wrapping
                            // form used in the rotated branch.
                            path3D.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X + length / 2.0, center.Y - width / 2.0, center.Z), diameter / 2.0, 4.71238898038469, 6.2831853071795862));
                        }
                        // Bottom side at Y − width/2 − diameter/2, running back from +length/2 to
                        // −length/2.
                        path3D.Curves.Add(new Segment3D(center.X + length / 2.0, center.Y - width / 2.0 - diameter / 2.0, center.Z, center.X - length / 2.0, center.Y - width / 2.0 - diameter / 2.0, center.Z));
                        if (diameter > 0.0)
                        {
                            // Third quarter, from π to 3π/2, at the lower-left corner (−length/2,
                            // −width/2).
                            path3D.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X - length / 2.0, center.Y - width / 2.0, center.Z), diameter / 2.0, 3.1415926535897931, 4.71238898038469));
                        }
                        if (width > 0.0)
                        {
                            // Left side at X − length/2 − diameter/2, climbing from −width/2 to
                            // +width/2.
                            path3D.Curves.Add(new Segment3D(center.X - length / 2.0 - diameter / 2.0, center.Y - width / 2.0, center.Z, center.X - length / 2.0 - diameter / 2.0, center.Y + width / 2.0, center.Z));
                        }
                        if (diameter > 0.0)
                        {
                            // Second quarter, from π/2 to π, at the upper-left corner, which ends
                            // where the first side starts.
                            path3D.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X - length / 2.0, center.Y + width / 2.0, center.Z), diameter / 2.0, 1.5707963267948966, 3.1415926535897931));
                        }
                        break;
                    // BackWeb mirrors FrontWeb in Y, so the first side lies at Y − width/2 −
                    // diameter/2. Arcs use PlanarSurface.YX, and each corner takes the quarter
                    // range of its mirrored position, starting with π to 3π/2.
                    case PartPlane.BackWeb:
                        path3D.Curves.Add(new Segment3D(center.X - length / 2.0, center.Y - width / 2.0 - diameter / 2.0, center.Z, center.X + length / 2.0, center.Y - width / 2.0 - diameter / 2.0, center.Z));
                        if (diameter > 0.0)
                        {
                            path3D.Curves.Add(new Arc3D(PlanarSurface.YX, new Point3D(center.X + length / 2.0, center.Y - width / 2.0, center.Z), diameter / 2.0, 3.1415926535897931, 4.71238898038469));
                        }
                        if (width > 0.0)
                        {
                            // Right side, going from −width/2 up to +width/2 because of the
                            // mirroring.
                            path3D.Curves.Add(new Segment3D(center.X + length / 2.0 + diameter / 2.0, center.Y - width / 2.0, center.Z, center.X + length / 2.0 + diameter / 2.0, center.Y + width / 2.0, center.Z));
                        }
                        if (diameter > 0.0)
                        {
                            path3D.Curves.Add(new Arc3D(PlanarSurface.YX, new Point3D(center.X + length / 2.0, center.Y + width / 2.0, center.Z), diameter / 2.0, 1.5707963267948966, 3.1415926535897931));
                        }
                        // Top side at Y + width/2 + diameter/2, running back toward −length/2.
                        path3D.Curves.Add(new Segment3D(center.X + length / 2.0, center.Y + width / 2.0 + diameter / 2.0, center.Z, center.X - length / 2.0, center.Y + width / 2.0 + diameter / 2.0, center.Z));
                        if (diameter > 0.0)
                        {
                            // First quarter, from 0 to π/2, at the upper-left corner (−length/2,
                            // +width/2).
                            path3D.Curves.Add(new Arc3D(PlanarSurface.YX, new Point3D(center.X - length / 2.0, center.Y + width / 2.0, center.Z), diameter / 2.0, 0.0, 1.5707963267948966));
                        }
                        if (width > 0.0)
                        {
                            path3D.Curves.Add(new Segment3D(center.X - length / 2.0 - diameter / 2.0, center.Y + width / 2.0, center.Z, center.X - length / 2.0 - diameter / 2.0, center.Y - width / 2.0, center.Z));
                        }
                        if (diameter > 0.0)
                        {
                            // Final corner at (−length/2, −width/2), covering 3π/2 to 2π.
                            path3D.Curves.Add(new Arc3D(PlanarSurface.YX, new Point3D(center.X - length / 2.0, center.Y - width / 2.0, center.Z), diameter / 2.0, 4.71238898038469, 6.2831853071795862));
                        }
                        break;
                    // TopFlange uses BackWeb's layout moved into X and Z, starting at Z − width/2
                    // − diameter/2. Its arcs on PlanarSurface.ZX take FrontWeb's quarter ranges in
                    // FrontWeb's sequence.
                    case PartPlane.TopFlange:
                        path3D.Curves.Add(new Segment3D(center.X - length / 2.0, center.Y, center.Z - width / 2.0 - diameter / 2.0, center.X + length / 2.0, center.Y, center.Z - width / 2.0 - diameter / 2.0));
                        if (diameter > 0.0)
                        {
                            path3D.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X + length / 2.0, center.Y, center.Z - width / 2.0), diameter / 2.0, 0.0, 1.5707963267948966));
                        }
                        if (width > 0.0)
                        {
                            // Right side, from Z − width/2 to Z + width/2, added only for positive
                            // width.
                            path3D.Curves.Add(new Segment3D(center.X + length / 2.0 + diameter / 2.0, center.Y, center.Z - width / 2.0, center.X + length / 2.0 + diameter / 2.0, center.Y, center.Z + width / 2.0));
                        }
                        if (diameter > 0.0)
                        {
                            path3D.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X + length / 2.0, center.Y, center.Z + width / 2.0), diameter / 2.0, 4.71238898038469, 6.2831853071795862));
                        }
                        // Side at Z + width/2 + diameter/2, running back from +length/2 to
                        // −length/2.
                        path3D.Curves.Add(new Segment3D(center.X + length / 2.0, center.Y, center.Z + width / 2.0 + diameter / 2.0, center.X - length / 2.0, center.Y, center.Z + width / 2.0 + diameter / 2.0));
                        if (diameter > 0.0)
                        {
                            path3D.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X - length / 2.0, center.Y, center.Z + width / 2.0), diameter / 2.0, 3.1415926535897931, 4.71238898038469));
                        }
                        if (width > 0.0)
                        {
                            // Left side, from Z + width/2 back to Z − width/2.
                            path3D.Curves.Add(new Segment3D(center.X - length / 2.0 - diameter / 2.0, center.Y, center.Z + width / 2.0, center.X - length / 2.0 - diameter / 2.0, center.Y, center.Z - width / 2.0));
                        }
                        if (diameter > 0.0)
                        {
                            path3D.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X - length / 2.0, center.Y, center.Z - width / 2.0), diameter / 2.0, 1.5707963267948966, 3.1415926535897931));
                        }
                        break;
                    // BottomFlange is FrontWeb with Y replaced by Z, with the same ranges and
                    // sequence and arcs on PlanarSurface.XZ.
                    case PartPlane.BottomFlange:
                        path3D.Curves.Add(new Segment3D(center.X - length / 2.0, center.Y, center.Z + width / 2.0 + diameter / 2.0, center.X + length / 2.0, center.Y, center.Z + width / 2.0 + diameter / 2.0));
                        if (diameter > 0.0)
                        {
                            path3D.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X + length / 2.0, center.Y, center.Z + width / 2.0), diameter / 2.0, 0.0, 1.5707963267948966));
                        }
                        if (width > 0.0)
                        {
                            // Right side, from Z + width/2 down to Z − width/2, added only for
                            // positive width.
                            path3D.Curves.Add(new Segment3D(center.X + length / 2.0 + diameter / 2.0, center.Y, center.Z + width / 2.0, center.X + length / 2.0 + diameter / 2.0, center.Y, center.Z - width / 2.0));
                        }
                        if (diameter > 0.0)
                        {
                            path3D.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X + length / 2.0, center.Y, center.Z - width / 2.0), diameter / 2.0, 4.71238898038469, 6.2831853071795862));
                        }
                        // Side at Z − width/2 − diameter/2, running back from +length/2 to
                        // −length/2.
                        path3D.Curves.Add(new Segment3D(center.X + length / 2.0, center.Y, center.Z - width / 2.0 - diameter / 2.0, center.X - length / 2.0, center.Y, center.Z - width / 2.0 - diameter / 2.0));
                        if (diameter > 0.0)
                        {
                            path3D.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X - length / 2.0, center.Y, center.Z - width / 2.0), diameter / 2.0, 3.1415926535897931, 4.71238898038469));
                        }
                        if (width > 0.0)
                        {
                            // Left side, from Z − width/2 up to Z + width/2, before the last
                            // corner.
                            path3D.Curves.Add(new Segment3D(center.X - length / 2.0 - diameter / 2.0, center.Y, center.Z - width / 2.0, center.X - length / 2.0 - diameter / 2.0, center.Y, center.Z + width / 2.0));
                        }
                        if (diameter > 0.0)
                        {
                            path3D.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X - length / 2.0, center.Y, center.Z + width / 2.0), diameter / 2.0, 1.5707963267948966, 3.1415926535897931));
                        }
                        break;
                }
            }
            // Runs once, after every curve of the chosen plane has been appended. This includes
            // the case where no plane matched and the path is still empty.
            path3D.UpdateCurves(true);
            return path3D;
        }
    }
}
