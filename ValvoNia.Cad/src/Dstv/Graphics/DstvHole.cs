/*
 * Turns one hole record (center, face of the part, shape kind, diameters, width, height, depth and
 * rotation angle) into 3D solid data. GetSolids calls GetGeometry3D, which returns null unless
 * both the shape kind and the face are known. Otherwise GetGeometry3D builds a closed planar
 * outline with one of four profile builders and pairs it with an extrusion vector pointing against
 * the face normal, scaled by depth. GetSolids then wraps that outline and vector in an extruded,
 * cone or planar solid according to the shape kind and tags each result as red hole tooling. The
 * profile builders read only the instance fields, so all relevant fields must be set before either
 * public method is called.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ValvoNia.Cad.Dstv.Graphics
{
    /// <summary>
    /// Mutable holder of one hole's parameters. Every property is a plain read/write wrapper over
    /// its field with no validation, so zero or negative sizes pass straight through to the
    /// geometry builders.
    /// </summary>
    internal class DstvHole
    {
        /// <summary>
        /// Reference point of the hole. It is the circle center, the midpoint between a slot's two
        /// cap centers, or the middle of a rectangle. For Point holes the profile is a zero-length
        /// segment at this point.
        /// </summary>
        Point3D center;
        public Point3D Center
        {
            get { return center; }
            set { center = value; }
        }

        /// <summary>
        /// Face the hole sits on. Only FrontWeb, BackWeb, TopFlange and BottomFlange produce
        /// curves, and Unknown makes GetGeometry3D return null. It also chooses the coordinate pair
        /// the profile lies in (X/Y for webs, X/Z for flanges) and, through DstvHelper, the
        /// extrusion direction.
        /// </summary>
        PartPlane plane;
        public PartPlane Plane
        {
            get { return plane; }
            set { plane = value; }
        }

        /// <summary>
        /// Shape kind. It selects both the profile builder in GetGeometry3D and the solid type in
        /// GetSolids; Unknown disables all geometry.
        /// </summary>
        PartHoleGeometry geometry;
        public PartHoleGeometry Geometry
        {
            get { return geometry; }
            set { geometry = value; }
        }

        /// <summary>
        /// Always halved where used. It is the circle diameter, the slot width across its straight
        /// edges, the rectangle corner diameter (0 gives sharp corners) and the cone base diameter.
        /// </summary>
        double diameter;
        public double Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }

        /// <summary>
        /// Read only by the Cone branch of GetSolids, where it is halved into the cone's top
        /// radius.
        /// </summary>
        double diameter2;
        public double Diameter2
        {
            get { return diameter2; }
            set { diameter2 = value; }
        }

        /// <summary>
        /// For slots and rectangles, the straight length between arc centers along the hole's own
        /// long axis. The overall extent along that axis is width + diameter; for example, width 30
        /// and diameter 10 give a slot 40 long.
        /// </summary>
        double width;
        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// Rectangle only. It is the straight length of the short sides between corner-arc centers,
        /// so the total extent across is height + diameter.
        /// </summary>
        double height;
        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// Scales the extrusion vector in GetGeometry3D and is the cone height in GetSolids.
        /// </summary>
        double depth;
        public double Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        /// <summary>
        /// Rotation of slots and rectangles about the center, in degrees. Exactly 0 selects the
        /// axis-aligned branches and any other value the rotated ones; circles and points ignore
        /// it.
        /// </summary>
        double angle;
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        /// <summary>
        /// Defaults leave geometry and plane Unknown, so a newly built hole yields no solids until
        /// both are assigned.
        /// </summary>
        internal DstvHole()
        {
            center = Point3D.Origin;
            geometry = PartHoleGeometry.Unknown;
            angle = 0;
            plane = PartPlane.Unknown;
            depth = 0;
            diameter2 = 0;
            width = 0;
            height = 0;
            diameter = 0;
        }

        /// <summary>
        /// Chains to the default constructor first, so every other field is reset before center and
        /// diameter are set. Geometry and plane still have to be assigned afterwards for any
        /// geometry to appear.
        /// </summary>
        internal DstvHole(Point3D center, double diameter) : this()
        {
            this.center = center;
            this.diameter = diameter;
        }

        /// <summary>
        /// Builds the outline and extrusion that describe the hole, or returns null when the shape
        /// kind or face is Unknown. Circle, Cone and Spring all share the circular profile, so a
        /// cone's outline is its base circle.
        /// </summary>
        public PartSolid3D GetGeometry3D()
        {
            if (geometry != PartHoleGeometry.Unknown && plane != PartPlane.Unknown)
            {
                // Point holes are typed Pointing rather than Hole; in that case the first object
                // is simply replaced.
                PartSolid3D ph3D = new PartSolid3D(GeometryType.Hole);
                if(geometry == PartHoleGeometry.Point)
                    ph3D = new PartSolid3D(GeometryType.Pointing);

                Path3D p3d = null;
                switch (geometry)
                {
                    case PartHoleGeometry.Point:
                        p3d = GetPointProfile();
                        break;
                    case PartHoleGeometry.Circle:
                    case PartHoleGeometry.Cone:
                    case PartHoleGeometry.Spring:
                        p3d = GetCircleProfile();
                        break;
                    case PartHoleGeometry.Slotted:
                        p3d = GetSlottedProfile();
                        break;
                    case PartHoleGeometry.Rectangle:
                        p3d = GetRectangularProfile();
                        break;
                }

                // The extrusion goes into the part, opposite to the face normal that DstvHelper
                // returns for this plane.
                Vector3D normal = -1d * DstvHelper.GetPlaneNormal(plane);
                // Multiplies the vector's length by depth. If the helper's normal has length 1,
                // the extrusion is exactly depth long; for example, depth 12 gives a 12-unit
                // vector.
                normal.Length *= depth;
                ph3D.Solid.Face = new Face3D(p3d);
                // Wraps the depth vector as a single-segment path, which GetSolids reads back with
                // ToVector for cone and spring directions.
                ph3D.Solid.Extrusion = new Path3D((Segment3D)normal, true);

                return ph3D;
            }

            // Unknown shape or face gives null here, and callers such as GetSolids must check for
            // it.
            return null;
        }

        /// <summary>
        /// Zero-length segment from center to itself, giving the outline a position but no area.
        /// GetSolids draws Point holes as a fixed small cone instead of extruding this.
        /// </summary>
        private Path3D GetPointProfile()
        {
            return new Path3D
            {
                Curves =
                {
                    new Segment3D(center, center)
                }
            };
        }

        /// <summary>
        /// Single full circle of radius diameter / 2 around center. Each face uses its own surface:
        /// XY and YX for the webs, ZX and XZ for the flanges, each pair naming the same two axes in
        /// swapped order. Any other plane yields a path with no curves.
        /// </summary>
        private Path3D GetCircleProfile()
        {
            double d = 0;
            // Locals d and plane copy the fields; inside this method plane shadows the field of
            // the same name.
            PartPlane plane = PartPlane.Unknown;

            Path3D p = new Path3D();
            d = diameter;
            plane = this.plane;

            switch (plane)
            {
                case PartPlane.FrontWeb:
                    p.Curves.Add(new Circle3D(PlanarSurface.XY, center, d / 2));
                    break;
                case PartPlane.BackWeb:
                    p.Curves.Add(new Circle3D(PlanarSurface.YX, center, d / 2));
                    break;
                case PartPlane.TopFlange:
                    p.Curves.Add(new Circle3D(PlanarSurface.ZX, center, d / 2));
                    break;
                case PartPlane.BottomFlange:
                    p.Curves.Add(new Circle3D(PlanarSurface.XZ, center, d / 2));
                    break;
            }

            return p;
        }

        /// <summary>
        /// Outline of a slot: two straight edges of length width, each offset diameter / 2 from the
        /// slot axis, joined by half-circle caps of radius diameter / 2 centered width / 2 to
        /// either side of center. Curves are added in path order: one long edge, the cap at its
        /// end, the opposite edge, then the other cap.
        /// </summary>
        private Path3D GetSlottedProfile()
        {
            Path3D p = new Path3D();
            // Rotated branch. Each point is a local slot point (u along the axis, v across) turned
            // by angle into u·cos − v·sin and u·sin + v·cos; FrontWeb uses exactly this and the
            // other faces change signs. Example, FrontWeb, angle 90, width 10, diameter 4, center
            // at origin: cos≈0 and sin=1, so the first edge runs from (−2, −5) to (−2, 5) and the
            // slot lies along Y.
            if (angle != 0)
            {
                double cos = 0, sin = 0;
                Arc3D arc = null;
                List<AngleInRadiansInterval> intervals;
                // Converts the stored degrees. The cap intervals below are offset by this same rad
                // so the caps turn together with the edges.
                double rad = Utility.DegreesToRadians(angle);
                cos = Math.Cos(rad);
                sin = Math.Sin(rad);

                // Planes outside these four cases return an empty path.
                switch (plane)
                {
                    case PartPlane.FrontWeb:
                        // First long edge, from local (−width/2, diameter/2) to (width/2,
                        // diameter/2), turned by angle.
                        p.Curves.Add(new Segment3D(center.X - cos * (width / 2) - sin * (diameter / 2), center.Y + cos * (diameter / 2) - sin * (width / 2), center.Z, center.X + cos * (width / 2) - sin * (diameter / 2), center.Y + cos * (diameter / 2) + sin * (width / 2), center.Z));
                        // The right cap spans from 3π/2 + rad to π/2 + rad, so its start value is
                        // above its end. Split returns the span as a list of intervals, and each
                        // interval becomes its own arc of radius diameter / 2.
                        new AngleInRadiansInterval(4.71238898038469 + rad, 1.5707963267948966 + rad).Split(out intervals);
                        // On this face the pieces are added last to first. The loop direction sets
                        // the order of these arcs in the path and differs by face: reverse here
                        // and on BottomFlange, forward on BackWeb and TopFlange.
                        for (int i = intervals.Count - 1; i >= 0; i--)
                        {
                            AngleInRadiansInterval interval = intervals[i];
                            // The cap is centered on the slot's right end, center + (cos,
                            // sin)·width/2.
                            arc = new Arc3D(PlanarSurface.XY, new Point3D(center.X + cos * (width / 2), center.Y + sin * (width / 2), center.Z), diameter / 2, interval.T0, interval.T1);
                            p.Curves.Add(arc);
                        }
                        // Opposite edge, running from the right end back to the left, offset
                        // diameter / 2 on the other side of the axis.
                        p.Curves.Add(new Segment3D(center.X + cos * (width / 2) + sin * (diameter / 2), center.Y - cos * (diameter / 2) + sin * (width / 2), center.Z, center.X - cos * (width / 2) + sin * (diameter / 2), center.Y - cos * (diameter / 2) - sin * (width / 2), center.Z));
                        // Left cap, the complementary half from π/2 + rad to 3π/2 + rad, centered
                        // at center − (cos, sin)·width/2.
                        new AngleInRadiansInterval(1.5707963267948966 + rad, 4.71238898038469 + rad).Split(out intervals);
                        for (int i = intervals.Count - 1; i >= 0; i--)
                        {
                            AngleInRadiansInterval interval = intervals[i];
                            arc = new Arc3D(PlanarSurface.XY, new Point3D(center.X - cos * (width / 2), center.Y - sin * (width / 2), center.Z), diameter / 2, interval.T0, interval.T1);
                            p.Curves.Add(arc);
                        }
                        break;
                    // BackWeb uses the YX surface and flips the sign of the sin terms, so the
                    // rotation about center runs the other way from FrontWeb. For example, the
                    // right cap center is at center + (cos·width/2, −sin·width/2).
                    case PartPlane.BackWeb:
                        p.Curves.Add(new Segment3D(center.X - cos * (width / 2) + sin * (diameter / 2), center.Y + cos * (diameter / 2) + sin * (width / 2), center.Z, center.X + cos * (width / 2) + sin * (diameter / 2), center.Y + cos * (diameter / 2) - sin * (width / 2), center.Z));
                        // The cap intervals are swapped relative to FrontWeb: here the right end
                        // gets π/2 + rad to 3π/2 + rad and the left end the other half.
                        new AngleInRadiansInterval(1.5707963267948966 + rad, 4.71238898038469 + rad).Split(out intervals);
                        for (int i = 0; i < intervals.Count; i++)
                        {
                            AngleInRadiansInterval interval = intervals[i];
                            arc = new Arc3D(PlanarSurface.YX, new Point3D(center.X + cos * (width / 2), center.Y - sin * (width / 2), center.Z), diameter / 2, interval.T0, interval.T1);
                            p.Curves.Add(arc);
                        }
                        p.Curves.Add(new Segment3D(center.X + cos * (width / 2) - sin * (diameter / 2), center.Y - cos * (diameter / 2) - sin * (width / 2), center.Z, center.X - cos * (width / 2) - sin * (diameter / 2), center.Y - cos * (diameter / 2) + sin * (width / 2), center.Z));
                        new AngleInRadiansInterval(4.71238898038469 + rad, 1.5707963267948966 + rad).Split(out intervals);
                        for (int i = 0; i < intervals.Count; i++)
                        {
                            AngleInRadiansInterval interval = intervals[i];
                            arc = new Arc3D(PlanarSurface.YX, new Point3D(center.X - cos * (width / 2), center.Y + sin * (width / 2), center.Z), diameter / 2, interval.T0, interval.T1);
                            p.Curves.Add(arc);
                        }
                        break;
                    // Flange faces work in X and Z with Y held at center.Y. TopFlange uses the ZX
                    // surface and starts on the −Z side of the axis.
                    case PartPlane.TopFlange:
                        p.Curves.Add(new Segment3D(center.X - cos * (width / 2) - sin * (diameter / 2), center.Y, center.Z - cos * (diameter / 2) + sin * (width / 2), center.X + cos * (width / 2) - sin * (diameter / 2), center.Y, center.Z - cos * (diameter / 2) - sin * (width / 2)));
                        new AngleInRadiansInterval(4.71238898038469 + rad, 1.5707963267948966 + rad).Split(out intervals);
                        for (int i = 0; i < intervals.Count; i++)
                        {
                            AngleInRadiansInterval interval = intervals[i];
                            // On TopFlange the right end moves toward −Z as the angle grows; for
                            // example, angle 90 puts this cap center at center.Z − width/2.
                            arc = new Arc3D(PlanarSurface.ZX, new Point3D(center.X + cos * (width / 2), center.Y, center.Z - sin * (width / 2)), diameter / 2, interval.T0, interval.T1);
                            p.Curves.Add(arc);
                        }
                        p.Curves.Add(new Segment3D(center.X + cos * (width / 2) + sin * (diameter / 2), center.Y, center.Z + cos * (diameter / 2) - sin * (width / 2), center.X - cos * (width / 2) + sin * (diameter / 2), center.Y, center.Z + cos * (diameter / 2) + sin * (width / 2)));
                        new AngleInRadiansInterval(1.5707963267948966 + rad, 4.71238898038469 + rad).Split(out intervals);
                        for (int i = 0; i < intervals.Count; i++)
                        {
                            AngleInRadiansInterval interval = intervals[i];
                            arc = new Arc3D(PlanarSurface.ZX, new Point3D(center.X - cos * (width / 2), center.Y, center.Z + sin * (width / 2)), diameter / 2, interval.T0, interval.T1);
                            p.Curves.Add(arc);
                        }
                        break;
                    // BottomFlange uses the XZ surface and mirrors TopFlange across the axis. The
                    // first edge is on the +Z side, and the right end moves toward +Z for positive
                    // angles.
                    case PartPlane.BottomFlange:
                        p.Curves.Add(new Segment3D(center.X - cos * (width / 2) - sin * (diameter / 2), center.Y, center.Z + cos * (diameter / 2) - sin * (width / 2), center.X + cos * (width / 2) - sin * (diameter / 2), center.Y, center.Z + cos * (diameter / 2) + sin * (width / 2)));
                        new AngleInRadiansInterval(4.71238898038469 + rad, 1.5707963267948966 + rad).Split(out intervals);
                        for (int i = intervals.Count - 1; i >= 0; i--)
                        {
                            AngleInRadiansInterval interval = intervals[i];
                            arc = new Arc3D(PlanarSurface.XZ, new Point3D(center.X + cos * (width / 2), center.Y, center.Z + sin * (width / 2)), diameter / 2, interval.T0, interval.T1);
                            p.Curves.Add(arc);
                        }
                        p.Curves.Add(new Segment3D(center.X + cos * (width / 2) + sin * (diameter / 2), center.Y, center.Z - cos * (diameter / 2) + sin * (width / 2), center.X - cos * (width / 2) + sin * (diameter / 2), center.Y, center.Z - cos * (diameter / 2) - sin * (width / 2)));
                        new AngleInRadiansInterval(1.5707963267948966 + rad, 4.71238898038469 + rad).Split(out intervals);
                        for (int i = intervals.Count - 1; i >= 0; i--)
                        {
                            AngleInRadiansInterval interval = intervals[i];
                            arc = new Arc3D(PlanarSurface.XZ, new Point3D(center.X - cos * (width / 2), center.Y, center.Z - sin * (width / 2)), diameter / 2, interval.T0, interval.T1);
                            p.Curves.Add(arc);
                        }
                        break;
                }

                // The rotated branch returns here, so the axis-aligned code below runs only when
                // angle is exactly 0.
                return p;
            }

            // Axis-aligned slot. Each cap is written as two quarter arcs (for FrontWeb, 0–π/2 and
            // 3π/2–2π on the right, π–3π/2 and π/2–π on the left), so no arc crosses angle zero
            // and Split is not needed.
            switch (plane)
            {
                case PartPlane.FrontWeb:
                    // Example, FrontWeb, width 10, diameter 4, center at origin. This edge runs
                    // (−5, 2) to (5, 2) and the right cap is centered at (5, 0). The lower edge
                    // runs (5, −2) to (−5, −2) and the left cap is centered at (−5, 0), giving a
                    // slot 14 long and 4 wide.
                    p.Curves.Add(new Segment3D(center.X - width / 2, center.Y + diameter / 2, center.Z, center.X + width / 2, center.Y + diameter / 2, center.Z));
                    p.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X + width / 2, center.Y, center.Z), diameter / 2, 0, 1.5707963267948966));
                    p.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X + width / 2, center.Y, center.Z), diameter / 2, 4.71238898038469, 6.283185307179586));
                    p.Curves.Add(new Segment3D(center.X + width / 2, center.Y - diameter / 2, center.Z, center.X - width / 2, center.Y - diameter / 2, center.Z));
                    p.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X - width / 2, center.Y, center.Z), diameter / 2, 3.141592653589793, 4.71238898038469));
                    p.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X - width / 2, center.Y, center.Z), diameter / 2, 1.5707963267948966, 3.141592653589793));
                    break;
                // BackWeb starts with the −Y edge and uses the YX surface. Its quarter intervals
                // are assigned to the opposite caps from FrontWeb: π/2–3π/2 on the right, the rest
                // on the left.
                case PartPlane.BackWeb:
                    p.Curves.Add(new Segment3D(center.X - width / 2, center.Y - diameter / 2, center.Z, center.X + width / 2, center.Y - diameter / 2, center.Z));
                    p.Curves.Add(new Arc3D(PlanarSurface.YX, new Point3D(center.X + width / 2, center.Y, center.Z), diameter / 2, 3.141592653589793, 4.71238898038469));
                    p.Curves.Add(new Arc3D(PlanarSurface.YX, new Point3D(center.X + width / 2, center.Y, center.Z), diameter / 2, 1.5707963267948966, 3.141592653589793));
                    p.Curves.Add(new Segment3D(center.X + width / 2, center.Y + diameter / 2, center.Z, center.X - width / 2, center.Y + diameter / 2, center.Z));
                    p.Curves.Add(new Arc3D(PlanarSurface.YX, new Point3D(center.X - width / 2, center.Y, center.Z), diameter / 2, 0, 1.5707963267948966));
                    p.Curves.Add(new Arc3D(PlanarSurface.YX, new Point3D(center.X - width / 2, center.Y, center.Z), diameter / 2, 4.71238898038469, 6.283185307179586));
                    break;
                // Flange versions keep Y at center.Y and put the straight edges at center.Z ∓
                // diameter / 2. TopFlange starts on the −Z side and BottomFlange on the +Z side.
                case PartPlane.TopFlange:
                    p.Curves.Add(new Segment3D(center.X - width / 2, center.Y, center.Z - diameter / 2, center.X + width / 2, center.Y, center.Z - diameter / 2));
                    p.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X + width / 2, center.Y, center.Z), diameter / 2, 0, 1.5707963267948966));
                    p.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X + width / 2, center.Y, center.Z), diameter / 2, 4.71238898038469, 6.283185307179586));
                    p.Curves.Add(new Segment3D(center.X + width / 2, center.Y, center.Z + diameter / 2, center.X - width / 2, center.Y, center.Z + diameter / 2));
                    p.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X - width / 2, center.Y, center.Z), diameter / 2, 3.141592653589793, 4.71238898038469));
                    p.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X - width / 2, center.Y, center.Z), diameter / 2, 1.5707963267948966, 3.141592653589793));
                    break;
                case PartPlane.BottomFlange:
                    p.Curves.Add(new Segment3D(center.X - width / 2, center.Y, center.Z + diameter / 2, center.X + width / 2, center.Y, center.Z + diameter / 2));
                    p.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X + width / 2, center.Y, center.Z), diameter / 2, 0, 1.5707963267948966));
                    p.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X + width / 2, center.Y, center.Z), diameter / 2, 4.71238898038469, 6.283185307179586));
                    p.Curves.Add(new Segment3D(center.X + width / 2, center.Y, center.Z - diameter / 2, center.X - width / 2, center.Y, center.Z - diameter / 2));
                    p.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X - width / 2, center.Y, center.Z), diameter / 2, 3.141592653589793, 4.71238898038469));
                    p.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X - width / 2, center.Y, center.Z), diameter / 2, 1.5707963267948966, 3.141592653589793));
                    break;
            }

            return p;
        }

        /// <summary>
        /// Outline of a rectangle with rounded corners. The corner centers sit at center ± width/2
        /// and ± height/2, the corner radius is diameter / 2, and the overall size is (width +
        /// diameter) by (height + diameter). Curves are added in path order: top edge, corner,
        /// side, corner, bottom edge, corner, side, corner.
        /// </summary>
        private Path3D GetRectangularProfile()
        {
            Path3D p = new Path3D();
            // Rotated branch, using the same local-point rotation as the slot. It is applied to
            // corner centers at (±width/2, ±height/2) and to edge ends pushed out by diameter / 2.
            // Side edges are added for any height, while each corner is skipped when diameter is
            // not positive.
            if (angle != 0)
            {
                double cos = 0, sin = 0;
                Arc3D arc = null;
                List<AngleInRadiansInterval> intervals;
                double rad = Utility.DegreesToRadians(angle);
                cos = Math.Cos(rad);
                sin = Math.Sin(rad);

                switch (plane)
                {
                    // Example, FrontWeb, angle 90, width 20, height 10, diameter 4, center at
                    // origin: cos≈0 and sin=1. The first edge therefore runs from (−7, −10) to
                    // (−7, 10), and the rectangle's long side now lies along Y.
                    case PartPlane.FrontWeb:
                        p.Curves.Add(new Segment3D(center.X - cos * (width / 2) - sin * (diameter / 2 + height / 2), center.Y + cos * (diameter / 2 + height / 2) - sin * (width / 2), center.Z, center.X + cos * (width / 2) - sin * (diameter / 2 + height / 2), center.Y + cos * (diameter / 2 + height / 2) + sin * (width / 2), center.Z));
                        // Corner arcs exist only for a positive diameter. With diameter 0 each
                        // edge's end coincides with the next edge's start, so the corners are
                        // sharp.
                        if (diameter > 0)
                        {
                            // Top-right corner: a quarter turn from rad to π/2 + rad around local
                            // (width/2, height/2).
                            new AngleInRadiansInterval(0 + rad, 1.5707963267948966 + rad).Split(out intervals);
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.XY, new Point3D(center.X + cos * (width / 2) - sin * (height / 2), center.Y + sin * (width / 2) + cos * (height / 2), center.Z), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        // Right side, from local (width/2 + r, height/2) to (width/2 + r,
                        // −height/2) with r = diameter / 2, rotated.
                        p.Curves.Add(new Segment3D(center.X + cos * (width / 2) + cos * (diameter / 2) - sin * (height / 2), center.Y + sin * (width / 2 + diameter / 2) + cos * (height / 2), center.Z, center.X + cos * (width / 2 + diameter / 2) + sin * (height / 2), center.Y + sin * (width / 2 + diameter / 2) - cos * (height / 2), center.Z));
                        if (diameter > 0)
                        {
                            // Bottom-right corner, from 3π/2 + rad to rad. The start value is
                            // above the end, and Split turns the span into the list of intervals
                            // added below.
                            new AngleInRadiansInterval(4.71238898038469 + rad, 0 + rad).Split(out intervals);
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.XY, new Point3D(center.X + cos * (width / 2) + sin * (height / 2), center.Y + sin * (width / 2) - cos * (height / 2), center.Z), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        // Bottom edge, running right to left, offset height/2 + diameter/2 below
                        // the axis before rotation.
                        p.Curves.Add(new Segment3D(center.X + cos * (width / 2) + sin * (diameter / 2 + height / 2), center.Y - cos * (diameter / 2 + height / 2) + sin * (width / 2), center.Z, center.X - cos * (width / 2) + sin * (diameter / 2 + height / 2), center.Y - cos * (diameter / 2 + height / 2) - sin * (width / 2), center.Z));
                        if (diameter > 0)
                        {
                            // Bottom-left corner, π + rad to 3π/2 + rad, around local (−width/2,
                            // −height/2).
                            new AngleInRadiansInterval(3.141592653589793 + rad, 4.71238898038469 + rad).Split(out intervals);
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.XY, new Point3D(center.X - cos * (width / 2) + sin * (height / 2), center.Y - sin * (width / 2) - cos * (height / 2), center.Z), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        // Left side, running upward at local u = −(width/2 + diameter/2), rotated.
                        p.Curves.Add(new Segment3D(center.X - cos * (width / 2 + diameter / 2) + sin * (height / 2), center.Y - sin * (width / 2 + diameter / 2) - cos * (height / 2), center.Z, center.X - cos * (width / 2) - cos * (diameter / 2) - sin * (height / 2), center.Y - sin * (width / 2 + diameter / 2) + cos * (height / 2), center.Z));
                        if (diameter > 0)
                        {
                            // Top-left corner, π/2 + rad to π + rad. It closes the outline back at
                            // the start of the top edge.
                            new AngleInRadiansInterval(1.5707963267948966 + rad, 3.141592653589793 + rad).Split(out intervals);
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.XY, new Point3D(center.X - cos * (width / 2) - sin * (height / 2), center.Y - sin * (width / 2) + cos * (height / 2), center.Z), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        break;
                    // BackWeb flips the signs of the sin terms to mirror the rotation, uses the YX
                    // surface and starts on the −Y side. It visits the corners in the opposite
                    // order to FrontWeb.
                    case PartPlane.BackWeb:
                        p.Curves.Add(new Segment3D(center.X - cos * (width / 2) - sin * (diameter / 2 + height / 2), center.Y - cos * (diameter / 2 + height / 2) + sin * (width / 2), center.Z, center.X + cos * (width / 2) - sin * (diameter / 2 + height / 2), center.Y - cos * (diameter / 2 + height / 2) - sin * (width / 2), center.Z));
                        if (diameter > 0)
                        {
                            new AngleInRadiansInterval(3.141592653589793 + rad, 4.71238898038469 + rad).Split(out intervals);
                            // Forward loops here and on TopFlange, and reverse loops on FrontWeb
                            // and BottomFlange, decide the order in which split pieces enter the
                            // path.
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.YX, new Point3D(center.X + cos * (width / 2) - sin * (height / 2), center.Y - sin * (width / 2) - cos * (height / 2), center.Z), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        p.Curves.Add(new Segment3D(center.X + cos * (width / 2) + cos * (diameter / 2) - sin * (height / 2), center.Y - sin * (width / 2) - sin * (diameter / 2) - cos * (height / 2), center.Z, center.X + cos * (width / 2) + cos * (diameter / 2) + sin * (height / 2), center.Y - sin * (width / 2) - sin * (diameter / 2) + cos * (height / 2), center.Z));
                        if (diameter > 0)
                        {
                            new AngleInRadiansInterval(1.5707963267948966 + rad, 3.141592653589793 + rad).Split(out intervals);
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.YX, new Point3D(center.X + cos * (width / 2) + sin * (height / 2), center.Y - sin * (width / 2) + cos * (height / 2), center.Z), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        p.Curves.Add(new Segment3D(center.X + cos * (width / 2) + sin * (diameter / 2 + height / 2), center.Y + cos * (diameter / 2 + height / 2) - sin * (width / 2), center.Z, center.X - cos * (width / 2) + sin * (diameter / 2 + height / 2), center.Y + cos * (diameter / 2 + height / 2) + sin * (width / 2), center.Z));
                        if (diameter > 0)
                        {
                            new AngleInRadiansInterval(0 + rad, 1.5707963267948966 + rad).Split(out intervals);
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.YX, new Point3D(center.X - cos * (width / 2) + sin * (height / 2), center.Y + sin * (width / 2) + cos * (height / 2), center.Z), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        p.Curves.Add(new Segment3D(center.X - cos * (width / 2) - cos * (diameter / 2) + sin * (height / 2), center.Y + sin * (width / 2) + sin * (diameter / 2) + cos * (height / 2), center.Z, center.X - cos * (width / 2) - cos * (diameter / 2) - sin * (height / 2), center.Y + sin * (width / 2) + sin * (diameter / 2) - cos * (height / 2), center.Z));
                        if (diameter > 0)
                        {
                            new AngleInRadiansInterval(4.71238898038469 + rad, 0 + rad).Split(out intervals);
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.YX, new Point3D(center.X - cos * (width / 2) - sin * (height / 2), center.Y + sin * (width / 2) - cos * (height / 2), center.Z), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        break;
                    // TopFlange works in X and Z with Y held at center.Y and uses the ZX surface.
                    // It starts on the −Z side, and corner centers move toward −Z as the angle
                    // grows.
                    case PartPlane.TopFlange:
                        p.Curves.Add(new Segment3D(center.X - cos * (width / 2) - sin * (diameter / 2 + height / 2), center.Y, center.Z - cos * (diameter / 2 + height / 2) + sin * (width / 2), center.X + cos * (width / 2) - sin * (diameter / 2 + height / 2), center.Y, center.Z - cos * (diameter / 2 + height / 2) - sin * (width / 2)));
                        if (diameter > 0)
                        {
                            new AngleInRadiansInterval(0 + rad, 1.5707963267948966 + rad).Split(out intervals);
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.ZX, new Point3D(center.X + cos * (width / 2) - sin * (height / 2), center.Y, center.Z - sin * (width / 2) - cos * (height / 2)), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        p.Curves.Add(new Segment3D(center.X + cos * (width / 2) + cos * (diameter / 2) - sin * (height / 2), center.Y, center.Z - sin * (width / 2) - sin * (diameter / 2) - cos * (height / 2), center.X + cos * (width / 2) + cos * (diameter / 2) + sin * (height / 2), center.Y, center.Z - sin * (width / 2) - sin * (diameter / 2) + cos * (height / 2)));
                        if (diameter > 0)
                        {
                            new AngleInRadiansInterval(4.71238898038469 + rad, 0 + rad).Split(out intervals);
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.ZX, new Point3D(center.X + cos * (width / 2) + sin * (height / 2), center.Y, center.Z - sin * (width / 2) + cos * (height / 2)), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        p.Curves.Add(new Segment3D(center.X + cos * (width / 2) + sin * (diameter / 2 + height / 2), center.Y, center.Z + cos * (diameter / 2 + height / 2) - sin * (width / 2), center.X - cos * (width / 2) + sin * (diameter / 2 + height / 2), center.Y, center.Z + cos * (diameter / 2 + height / 2) + sin * (width / 2)));
                        if (diameter > 0)
                        {
                            new AngleInRadiansInterval(3.141592653589793 + rad, 4.71238898038469 + rad).Split(out intervals);
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.ZX, new Point3D(center.X - cos * (width / 2) + sin * (height / 2), center.Y, center.Z + sin * (width / 2) + cos * (height / 2)), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        p.Curves.Add(new Segment3D(center.X - cos * (width / 2) - cos * (diameter / 2) + sin * (height / 2), center.Y, center.Z + sin * (width / 2) + sin * (diameter / 2) + cos * (height / 2), center.X - cos * (width / 2) - cos * (diameter / 2) - sin * (height / 2), center.Y, center.Z + sin * (width / 2) + sin * (diameter / 2) - cos * (height / 2)));
                        if (diameter > 0)
                        {
                            new AngleInRadiansInterval(1.5707963267948966 + rad, 3.141592653589793 + rad).Split(out intervals);
                            for (int i = 0; i < intervals.Count; i++)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.ZX, new Point3D(center.X - cos * (width / 2) - sin * (height / 2), center.Y, center.Z + sin * (width / 2) - cos * (height / 2)), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        break;
                    // BottomFlange uses the XZ surface, starts on the +Z side and mirrors the
                    // rotation relative to TopFlange.
                    case PartPlane.BottomFlange:
                        p.Curves.Add(new Segment3D(center.X - cos * (width / 2) - sin * (diameter / 2 + height / 2), center.Y, center.Z + cos * (diameter / 2 + height / 2) - sin * (width / 2), center.X + cos * (width / 2) - sin * (diameter / 2 + height / 2), center.Y, center.Z + cos * (diameter / 2 + height / 2) + sin * (width / 2)));
                        if (diameter > 0)
                        {
                            new AngleInRadiansInterval(0 + rad, 1.5707963267948966 + rad).Split(out intervals);
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.XZ, new Point3D(center.X + cos * (width / 2) - sin * (height / 2), center.Y, center.Z + sin * (width / 2) + cos * (height / 2)), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        p.Curves.Add(new Segment3D(center.X + cos * (width / 2) + cos * (diameter / 2) - sin * (height / 2), center.Y, center.Z + sin * (width / 2 + diameter / 2) + cos * (height / 2), center.X + cos * (width / 2 + diameter / 2) + sin * (height / 2), center.Y, center.Z + sin * (width / 2 + diameter / 2) - cos * (height / 2)));
                        if (diameter > 0)
                        {
                            new AngleInRadiansInterval(4.71238898038469 + rad, 0 + rad).Split(out intervals);
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.XZ, new Point3D(center.X + cos * (width / 2) + sin * (height / 2), center.Y, center.Z + sin * (width / 2) - cos * (height / 2)), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        p.Curves.Add(new Segment3D(center.X + cos * (width / 2) + sin * (diameter / 2 + height / 2), center.Y, center.Z - cos * (diameter / 2 + height / 2) + sin * (width / 2), center.X - cos * (width / 2) + sin * (diameter / 2 + height / 2), center.Y, center.Z - cos * (diameter / 2 + height / 2) - sin * (width / 2)));
                        if (diameter > 0)
                        {
                            new AngleInRadiansInterval(3.141592653589793 + rad, 4.71238898038469 + rad).Split(out intervals);
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.XZ, new Point3D(center.X - cos * (width / 2) + sin * (height / 2), center.Y, center.Z - sin * (width / 2) - cos * (height / 2)), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        p.Curves.Add(new Segment3D(center.X - cos * (width / 2 + diameter / 2) + sin * (height / 2), center.Y, center.Z - sin * (width / 2 + diameter / 2) - cos * (height / 2), center.X - cos * (width / 2) - cos * (diameter / 2) - sin * (height / 2), center.Y, center.Z - sin * (width / 2 + diameter / 2) + cos * (height / 2)));
                        if (diameter > 0)
                        {
                            new AngleInRadiansInterval(1.5707963267948966 + rad, 3.141592653589793 + rad).Split(out intervals);
                            for (int i = intervals.Count - 1; i >= 0; i--)
                            {
                                AngleInRadiansInterval interval = intervals[i];
                                arc = new Arc3D(PlanarSurface.XZ, new Point3D(center.X - cos * (width / 2) - sin * (height / 2), center.Y, center.Z - sin * (width / 2) + cos * (height / 2)), diameter / 2, interval.T0, interval.T1);
                                p.Curves.Add(arc);
                            }
                        }
                        break;
                }

                // Only an angle of exactly 0 reaches the axis-aligned code below.
                return p;
            }

            // Axis-aligned rectangle: each corner is a single quarter arc within 0–2π, and both
            // corners and side edges are optional. A non-positive diameter drops the corners, and
            // a non-positive height drops the side edges, leaving only the top and bottom edges.
            switch (plane)
            {
                case PartPlane.FrontWeb:
                    // Example, width 20, height 10, diameter 4, center at origin. The top edge
                    // runs (−10, 7) to (10, 7), and the top-right corner is centered at (10, 5)
                    // with radius 2 over 0–π/2. The right side runs (12, 5) to (12, −5) and the
                    // bottom edge (10, −7) to (−10, −7), giving a 24 by 14 outline.
                    p.Curves.Add(new Segment3D(center.X - width / 2, center.Y + height / 2 + diameter / 2, center.Z, center.X + width / 2, center.Y + height / 2 + diameter / 2, center.Z));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X + width / 2, center.Y + height / 2, center.Z), diameter / 2, 0, 1.5707963267948966));
                    // The right side is added only when height > 0. With height 0 the two right
                    // corners share a center and together form a half circle, as in a slot.
                    if (height > 0)
                        p.Curves.Add(new Segment3D(center.X + width / 2 + diameter / 2, center.Y + height / 2, center.Z, center.X + width / 2 + diameter / 2, center.Y - height / 2, center.Z));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X + width / 2, center.Y - height / 2, center.Z), diameter / 2, 4.71238898038469, 6.283185307179586));
                    p.Curves.Add(new Segment3D(center.X + width / 2, center.Y - height / 2 - diameter / 2, center.Z, center.X - width / 2, center.Y - height / 2 - diameter / 2, center.Z));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X - width / 2, center.Y - height / 2, center.Z), diameter / 2, 3.141592653589793, 4.71238898038469));
                    if (height > 0)
                        p.Curves.Add(new Segment3D(center.X - width / 2 - diameter / 2, center.Y - height / 2, center.Z, center.X - width / 2 - diameter / 2, center.Y + height / 2, center.Z));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X - width / 2, center.Y + height / 2, center.Z), diameter / 2, 1.5707963267948966, 3.141592653589793));
                    break;
                case PartPlane.BackWeb:
                    p.Curves.Add(new Segment3D(center.X - width / 2, center.Y + height / 2 + diameter / 2, center.Z, center.X + width / 2, center.Y + height / 2 + diameter / 2, center.Z));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X + width / 2, center.Y + height / 2, center.Z), diameter / 2, 0, 1.5707963267948966));
                    if (height > 0)
                        p.Curves.Add(new Segment3D(center.X + width / 2 + diameter / 2, center.Y + height / 2, center.Z, center.X + width / 2 + diameter / 2, center.Y - height / 2, center.Z));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X + width / 2, center.Y - height / 2, center.Z), diameter / 2, 4.71238898038469, 6.283185307179586));
                    p.Curves.Add(new Segment3D(center.X + width / 2, center.Y - height / 2 - diameter / 2, center.Z, center.X - width / 2, center.Y - height / 2 - diameter / 2, center.Z));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X - width / 2, center.Y - height / 2, center.Z), diameter / 2, 3.141592653589793, 4.71238898038469));
                    if (height > 0)
                        p.Curves.Add(new Segment3D(center.X - width / 2 - diameter / 2, center.Y - height / 2, center.Z, center.X - width / 2 - diameter / 2, center.Y + height / 2, center.Z));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.XY, new Point3D(center.X - width / 2, center.Y + height / 2, center.Z), diameter / 2, 1.5707963267948966, 3.141592653589793));
                    break;
                // Flange faces place the height along Z. TopFlange starts at center.Z − height/2 −
                // diameter/2 on the ZX surface, and BottomFlange mirrors it on the XZ surface,
                // starting on the +Z side.
                case PartPlane.TopFlange:
                    p.Curves.Add(new Segment3D(center.X - width / 2, center.Y, center.Z - height / 2 - diameter / 2, center.X + width / 2, center.Y, center.Z - height / 2 - diameter / 2));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X + width / 2, center.Y, center.Z - height / 2), diameter / 2, 0, 1.5707963267948966));
                    if (height > 0)
                        p.Curves.Add(new Segment3D(center.X + width / 2 + diameter / 2, center.Y, center.Z - height / 2, center.X + width / 2 + diameter / 2, center.Y, center.Z + height / 2));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X + width / 2, center.Y, center.Z + height / 2), diameter / 2, 4.71238898038469, 6.283185307179586));
                    p.Curves.Add(new Segment3D(center.X + width / 2, center.Y, center.Z + height / 2 + diameter / 2, center.X - width / 2, center.Y, center.Z + height / 2 + diameter / 2));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X - width / 2, center.Y, center.Z + height / 2), diameter / 2, 3.141592653589793, 4.71238898038469));
                    if (height > 0)
                        p.Curves.Add(new Segment3D(center.X - width / 2 - diameter / 2, center.Y, center.Z + height / 2, center.X - width / 2 - diameter / 2, center.Y, center.Z - height / 2));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.ZX, new Point3D(center.X - width / 2, center.Y, center.Z - height / 2), diameter / 2, 1.5707963267948966, 3.141592653589793));
                    break;
                case PartPlane.BottomFlange:
                    p.Curves.Add(new Segment3D(center.X - width / 2, center.Y, center.Z + height / 2 + diameter / 2, center.X + width / 2, center.Y, center.Z + height / 2 + diameter / 2));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X + width / 2, center.Y, center.Z + height / 2), diameter / 2, 0, 1.5707963267948966));
                    if (height > 0)
                        p.Curves.Add(new Segment3D(center.X + width / 2 + diameter / 2, center.Y, center.Z + height / 2, center.X + width / 2 + diameter / 2, center.Y, center.Z - height / 2));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X + width / 2, center.Y, center.Z - height / 2), diameter / 2, 4.71238898038469, 6.283185307179586));
                    p.Curves.Add(new Segment3D(center.X + width / 2, center.Y, center.Z - height / 2 - diameter / 2, center.X - width / 2, center.Y, center.Z - height / 2 - diameter / 2));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X - width / 2, center.Y, center.Z - height / 2), diameter / 2, 3.141592653589793, 4.71238898038469));
                    if (height > 0)
                        p.Curves.Add(new Segment3D(center.X - width / 2 - diameter / 2, center.Y, center.Z - height / 2, center.X - width / 2 - diameter / 2, center.Y, center.Z + height / 2));
                    if (diameter > 0)
                        p.Curves.Add(new Arc3D(PlanarSurface.XZ, new Point3D(center.X - width / 2, center.Y, center.Z + height / 2), diameter / 2, 1.5707963267948966, 3.141592653589793));
                    break;
            }
            // In either branch, planes outside the four cases return an empty path.
            return p;
        }

        /// <summary>
        /// Converts the hole into SolidData entries for its shape kind, or returns null when
        /// GetGeometry3D does. Spring holes yield two entries and each other kind handled here
        /// yields one.
        /// </summary>
        public List<SolidData> GetSolids()
        {
            PartSolid3D ph3D = GetGeometry3D();
            if (ph3D != null)
            {
                List<SolidData> solids = new List<SolidData>();
                SolidData sd = new SolidData();
                SolidData sd2 = null;

                // sd is added to the list in every case below; sd2 is filled only by the Spring
                // case.
                switch (geometry)
                {
                    // Plain holes extrude the profile along the depth path built in GetGeometry3D.
                    case PartHoleGeometry.Rectangle:
                    case PartHoleGeometry.Circle:
                    case PartHoleGeometry.Slotted:
                        ExtrudedSolid extruded = new ExtrudedSolid(ph3D.Solid);
                        sd.Solid = extruded;
                        break;
                    // Cone holes build a frustum instead of an extrusion: base radius diameter /
                    // 2, top radius diameter2 / 2, height depth. Example: diameter 20, diameter2
                    // 10 and depth 8 give radii 10 and 5 over 8 units.
                    case PartHoleGeometry.Cone:
                        ConeSolid cone = new ConeSolid();
                        // The cone center is taken from the midpoint of the circular outline
                        // rather than read directly from the center field.
                        cone.Center = ph3D.Solid.Face.Outline.MidPoint;
                        cone.BottomRadius = diameter / 2;
                        cone.TopRadius = diameter2 / 2;
                        cone.Height = depth;
                        // Direction is the depth-scaled vector into the part from GetGeometry3D.
                        cone.Direction = ph3D.Solid.Extrusion.ToVector();
                        sd.Solid = cone;
                        break;
                    // Spring holes get two solids: a planar three-quarter arc marker and the
                    // extruded circular hole.
                    case PartHoleGeometry.Spring:
                        PlanarSolid planar = new PlanarSolid();
                        planar.Curves = new Path3D(true);
                        // Arc of radius Diameter / 2 + 1 from 0 to 3π/2, three quarters of a turn.
                        // It lies on a plane through the outline midpoint whose normal is the
                        // reversed extrusion, which for a positive depth points back along the
                        // face normal. Example: Diameter 20 gives radius 11.
                        planar.Curves.Curves.Add(new Arc3D(new PlanarSurface(ph3D.Solid.Face.Outline.MidPoint, -1d * ph3D.Solid.Extrusion.ToVector()), ph3D.Solid.Face.Outline.MidPoint, Diameter / 2 + 1, 0, 4.71238898038469));
                        sd.Solid = planar;
                        // Second solid: the ordinary extrusion of the circular profile, added
                        // after the marker.
                        ExtrudedSolid springHole = new ExtrudedSolid(ph3D.Solid);
                        sd2 = new SolidData();
                        sd2.Solid = springHole;
                        break;
                    // Point holes are drawn as a fixed-size cone whatever the diameter and depth.
                    // It has radius 2 narrowing to 0 over height 3 and points along the extrusion.
                    case PartHoleGeometry.Point:
                        ConeSolid point = new ConeSolid();
                        point.Center = ph3D.Solid.Face.Outline.MidPoint;
                        point.BottomRadius = 2;
                        point.TopRadius = 0;
                        point.Height = 3;
                        point.Direction = ph3D.Solid.Extrusion.ToVector();
                        sd.Solid = point;
                        break;
                }

                // Shared tagging: each entry is marked as Tooling of subtype HoleTooling and
                // colored red.
                sd.ElementData.Type = ElementType.Tooling;
                sd.ElementData.Subtype = ElementSubtype.HoleTooling;
                sd.ElementData.Precision = PrecisionType.High;
                // The Spring marker in sd gets no precision, while its extruded hole in sd2 keeps
                // High.
                if (geometry == PartHoleGeometry.Spring)
                    sd.ElementData.Precision = PrecisionType.None;
                sd.ElementData.Color = Color.Red;
                solids.Add(sd);

                // sd2 is added second, so for springs the list holds the marker first and then the
                // hole.
                if (sd2 != null)
                {
                    sd2.ElementData.Type = ElementType.Tooling;
                    sd2.ElementData.Subtype = ElementSubtype.HoleTooling;
                    sd2.ElementData.Precision = PrecisionType.High;
                    sd2.ElementData.Color = Color.Red;
                    solids.Add(sd2);
                }

                return solids;
            }

            // Same null contract as GetGeometry3D: an Unknown shape or face gives no list at all,
            // not an empty one.
            return null;
        }
    }
}
