/*
 * Builds the display contour of a part hole as a Path3D at a given hole point. GetContour picks a
 * builder from the hole geometry: point, circle, slotted, rectangular and triangular shapes each
 * have one, and every other geometry gives null. Each builder reads the hole's own fields
 * (diameter, length, width, angle) and lays the shape on the face named by refPoints.Plane, using
 * the XY, YX, ZX or XZ surface. Slotted and triangular paths are then rotated by angle about a
 * plane normal through the hole point; sloped circles are first built flat and then passed to
 * EyeshotHelper.ComputeEllipsis.
 */
using Newtonsoft.Json;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using System;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    public sealed partial class PartHole : PartTooling, IEquatable<PartHole>
    {
        /// <summary>
        /// Gets a tooling path to be used during graphical representation
        /// </summary>
        /// <param name="holePoint">The hole point</param>
        /// <param name="slopped">A value indicating whether the hole is to be computed as sloped (represented drilled) or not</param>
        /// <returns>An instance of a <see cref="Path3D"/> representing the hole</returns>
        public Path3D GetContour(Point3D holePoint, bool slopped = false)
        {
            // Only the geometry field chooses the builder; slopped is passed on to the circle
            // builder alone and has no effect on the other shapes.
            switch (geometry)
            {
                case PartHoleGeometry.Point: return GetPointPath(holePoint);
                case PartHoleGeometry.Circle: return GetCirclePath(holePoint, slopped);
                case PartHoleGeometry.Slotted: return GetSlottedPath(holePoint);
                case PartHoleGeometry.Rectangle: return GetRectangularPath(holePoint);
                case PartHoleGeometry.Triangle:
                    return GetTrianglePath(holePoint);
                // Trapezoid, both banana shapes, mortise, cone, spring and any unlisted value
                // reach the null return below, so callers must expect null for them.
                case PartHoleGeometry.Trapezoid:
                    break;
                case PartHoleGeometry.RectangularBanana:
                    break; 
                case PartHoleGeometry.SlottedBanana:
                    break;
                case PartHoleGeometry.Mortise:
                    break;
                case PartHoleGeometry.Cone:
                    break;
                case PartHoleGeometry.Spring:
                    break;
                default:
                    break;
            }
            return null;
        }

        private Path3D GetPointPath(Point3D p)
        {
            var result = new Path3D();

            // The point hole is drawn as a zero-length segment whose two ends are separate clones
            // of p, so the path does not hold the caller's point object.
            var p1 = (Point3D)p.Clone();
            var p2 = (Point3D)p.Clone();

            result.Curves.Add(new Segment3D(p1, p2));

            return result;
        }

        private Path3D GetCirclePath(Point3D p, bool slopped = false)
        {
            Path3D result = null;
            // A zero or negative diameter yields null rather than an empty path.
            if (!(diameter > 0))
            {
                return result;
            }

            result = new Path3D();
            var actualDiameter = diameter;

            // Only the first tapping option whose pre-hole diameter is within 1e-06 of zero
            // counts, and it narrows the drawn hole by 2 once, whatever options follow; e.g. a
            // diameter of 20 gives a circle of radius 9. Tapping options with a set pre-hole
            // diameter leave the diameter unchanged.
            if (Options != null && Options.Count > 0)
            {
                foreach (PartHoleOption option in Options)
                {
                    if (option.Type == PartHoleOptionType.Tapping && Math.Abs(option.PreHoleDiameter) < 1e-06)
                    {
                        actualDiameter -= 2;
                        break;
                    }
                }
            }

            if (slopped == false)
            {
                // Each face takes its own surface: the back web uses YX and the bottom flange XZ,
                // the swapped axis order of the front web and top flange. A plane outside the four
                // faces returns the empty path created above.
                switch (refPoints.Plane)
                {
                    case PartPlane.FrontWeb:
                        result.Curves.Add(new Circle3D(PlanarSurface.XY, p, actualDiameter / 2));
                        break;
                    case PartPlane.BackWeb:
                        result.Curves.Add(new Circle3D(PlanarSurface.YX, p, actualDiameter / 2));
                        break;
                    case PartPlane.TopFlange:
                        result.Curves.Add(new Circle3D(PlanarSurface.ZX, p, actualDiameter / 2));
                        break;
                    case PartPlane.BottomFlange:
                        result.Curves.Add(new Circle3D(PlanarSurface.XZ, p, actualDiameter / 2));
                        break;
                    default:
                        break;
                }
                return result;
            }

            // The sloped case rebuilds the flat circle by calling this method with slopped false,
            // takes its single curve, and hands it with slopedAngle and slopedAngleStart to
            // EyeshotHelper.ComputeEllipsis, whose path replaces result. A plane outside the four
            // faces keeps the empty path.
            switch (refPoints.Plane)
            {
                case PartPlane.FrontWeb:
                    result = EyeshotHelper.ComputeEllipsis(GetCirclePath(p).Curves[0] as Circle3D, slopedAngle, slopedAngleStart);
                    break;
                case PartPlane.BackWeb:
                    result = EyeshotHelper.ComputeEllipsis(GetCirclePath(p).Curves[0] as Circle3D, slopedAngle, slopedAngleStart);
                    break;
                case PartPlane.TopFlange:
                    result = EyeshotHelper.ComputeEllipsis(GetCirclePath(p).Curves[0] as Circle3D, slopedAngle, slopedAngleStart);
                    break;
                case PartPlane.BottomFlange:
                    result = EyeshotHelper.ComputeEllipsis(GetCirclePath(p).Curves[0] as Circle3D, slopedAngle, slopedAngleStart);
                    break;
                default:
                    break;
            }

            return result;
        }

        private Path3D GetSlottedPath(Point3D p)
        {
            // The slot has two straight sides whose ends sit at p ± length / 2 along X, diameter
            // apart across the face, closed by arcs of radius diameter / 2 centred on those two
            // ends.
            var result = new Path3D();
            var plane = refPoints.Plane;
            switch (plane)
            {
                case PartPlane.FrontWeb:
                    // E.g. p at the origin, length 40, diameter 10: the first side runs from (-20,
                    // 5) to (20, 5), the arcs are centred at (20, 0) and (-20, 0) with radius 5,
                    // and the second side runs back from (20, -5) to (-20, -5).
                    result.Curves.Add(new Segment3D(p.X - length / 2, p.Y + diameter / 2, p.Z, p.X + length / 2, p.Y + diameter / 2, p.Z));
                    result.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(p.X + length / 2, p.Y, p.Z), diameter / 2, 0, Math.PI / 2));
                    result.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(p.X + length / 2, p.Y, p.Z), diameter / 2, 3 * Math.PI / 2, 2 * Math.PI));
                    result.Curves.Add(new Segment3D(p.X + length / 2, p.Y - diameter / 2, p.Z, p.X - length / 2, p.Y - diameter / 2, p.Z));
                    result.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(p.X - length / 2, p.Y, p.Z), diameter / 2, Math.PI, 3 * Math.PI / 2));
                    result.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(p.X - length / 2, p.Y, p.Z), diameter / 2, Math.PI / 2, Math.PI));
                    break;
                case PartPlane.BackWeb:
                    // NOTE: invert (mirror) Y as the back web is "mirrored" along the Y
                    result.Curves.Add(new Segment3D(p.X - length / 2, p.Y - diameter / 2, p.Z, p.X + length / 2, p.Y - diameter / 2, p.Z));
                    result.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(p.X + length / 2, p.Y, p.Z), diameter / 2, 0, Math.PI / 2));
                    result.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(p.X + length / 2, p.Y, p.Z), diameter / 2, 3 * Math.PI / 2, 2 * Math.PI));
                    result.Curves.Add(new Segment3D(p.X + length / 2, p.Y + diameter / 2, p.Z, p.X - length / 2, p.Y + diameter / 2, p.Z));
                    result.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(p.X - length / 2, p.Y, p.Z), diameter / 2, Math.PI, 3 * Math.PI / 2));
                    result.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(p.X - length / 2, p.Y, p.Z), diameter / 2, Math.PI / 2, Math.PI));
                    break;
                case PartPlane.TopFlange:
                    // On the flanges the slot's width runs along Z; the top flange puts the first
                    // side at -Z and the bottom flange at +Z, with arcs on ZX and XZ respectively.
                    result.Curves.Add(new Segment3D(p.X - length / 2, p.Y, p.Z - diameter / 2, p.X + length / 2, p.Y, p.Z - diameter / 2));
                    result.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(p.X + length / 2, p.Y, p.Z), diameter / 2, 0, Math.PI / 2));
                    result.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(p.X + length / 2, p.Y, p.Z), diameter / 2, 3 * Math.PI / 2, 2 * Math.PI));
                    result.Curves.Add(new Segment3D(p.X + length / 2, p.Y, p.Z + diameter / 2, p.X - length / 2, p.Y, p.Z + diameter / 2));
                    result.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(p.X - length / 2, p.Y, p.Z), diameter / 2, Math.PI, 3 * Math.PI / 2));
                    result.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(p.X - length / 2, p.Y, p.Z), diameter / 2, Math.PI / 2, Math.PI));
                    break;
                case PartPlane.BottomFlange:
                    result.Curves.Add(new Segment3D(p.X - length / 2, p.Y, p.Z + diameter / 2, p.X + length / 2, p.Y, p.Z + diameter / 2));
                    result.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(p.X + length / 2, p.Y, p.Z), diameter / 2, 0, Math.PI / 2));
                    result.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(p.X + length / 2, p.Y, p.Z), diameter / 2, 3 * Math.PI / 2, 2 * Math.PI));
                    result.Curves.Add(new Segment3D(p.X + length / 2, p.Y, p.Z - diameter / 2, p.X - length / 2, p.Y, p.Z - diameter / 2));
                    result.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(p.X - length / 2, p.Y, p.Z), diameter / 2, Math.PI, 3 * Math.PI / 2));
                    result.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(p.X - length / 2, p.Y, p.Z), diameter / 2, Math.PI / 2, Math.PI));
                    break;
                default:
                    break;
            }
            // Any non-zero angle, read in degrees, turns the finished slot about the normal of the
            // plane returned by Cam3DHelper.GetPlane for the Plane member, pivoting on the hole
            // point so the slot stays centred there.
            if (Math.Abs(angle) > 0)
            {
                var a = Utility.DegreesToRadians(angle);
                var normal = Cam3DHelper.GetPlane(Plane).Normal;
                var r = new Rotation3D(normal, a, new Point3D(p.X, p.Y, p.Z));
                result.Rotate(r);
            }
            if (result != null)
            {
                // UpdateCurves(true) is called only after every curve is added and any rotation
                // applied.
                result.UpdateCurves(true);
            }
            return result;
        }

        /// <summary>
        /// An isosceles triangle centred on the hole point: its base is length long along X, at
        /// -width / 2 across, and its apex sits at +width / 2 across. The face layout and the
        /// rotation by angle follow GetSlottedPath. A plane outside the four faces gives an empty
        /// path.
        /// </summary>
        private Path3D GetTrianglePath(Point3D p)
        {
            var result = new Path3D();
            // a and b are the half length and half width, shared by every vertex below.
            double a = length / 2, b = width / 2;
            Point3D p1, p2, p3;
            switch (refPoints.Plane)
            {
                // Front and back web share one layout, so the apex points to +Y on both faces.
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    // E.g. p at the origin, length 30, width 20: base vertices (-15, -10, 0) and
                    // (15, -10, 0), apex (0, 10, 0).
                    p1 = new Point3D(p.X - a, p.Y - b, p.Z); p2 = new Point3D(p.X + a, p.Y - b, p.Z); p3 = new Point3D(p.X, p.Y + b, p.Z);
                    break;
                case PartPlane.TopFlange:
                    // The top flange places the base at +Z and the apex at -Z; the bottom flange
                    // swaps these two sides.
                    p1 = new Point3D(p.X - a, p.Y, p.Z + b); p2 = new Point3D(p.X + a, p.Y, p.Z + b); p3 = new Point3D(p.X, p.Y, p.Z - b);
                    break;
                case PartPlane.BottomFlange:
                    p1 = new Point3D(p.X - a, p.Y, p.Z - b); p2 = new Point3D(p.X + a, p.Y, p.Z - b); p3 = new Point3D(p.X, p.Y, p.Z + b);
                    break;
                default:
                    return result;
            }
            // The three segments run p1 to p2 to p3 and back to p1, closing the outline.
            result.Curves.Add(new Segment3D(p1, p2));
            result.Curves.Add(new Segment3D(p2, p3));
            result.Curves.Add(new Segment3D(p3, p1));
            // Same rotation as the slot: angle converted from degrees to radians, about the normal
            // of the plane given by Plane, pivoting on p.
            if (Math.Abs(angle) > 0)
            {
                var normal = Cam3DHelper.GetPlane(Plane).Normal;
                result.Rotate(new Rotation3D(normal, Utility.DegreesToRadians(angle), new Point3D(p.X, p.Y, p.Z)));
            }
            result.UpdateCurves(true);
            return result;
        }
    }
}
