/*
 * Collects a 2D outline for one part plane as an ordered list of curves, plus bevel (chamfer)
 * records that point back at curves by their index in that list. The Draw methods turn coordinates
 * into lines, arcs and circles, and all of them funnel through AddToPath. AddToPath appends the
 * curve and, when a bevel angle is given, classifies the bevel and records it. A region can be
 * chained to a parent, and building the child writes it into the parent's LinkedRegion. The static
 * GetArcFromLines helpers compute a fillet arc tangent to two lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Geometry;
using ValvoNia;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    internal class MacroRegion
    {
        /// <summary>
        /// Plane given at construction. Unlike Plane it has no setter, so it keeps that value even
        /// after Plane is reassigned.
        /// </summary>
        protected PartPlane drawingPlane;
        protected PartPlane plane;
        protected OriginType origin;
        protected Path2D path;
        protected bool originUpdated;
        /// <summary>
        /// Each chamfer holds the index of its curve in path.Curves, taken as Count - 1 right after
        /// the append, so removing or reordering curves would make those indexes point at the wrong
        /// curves.
        /// </summary>
        protected List<PartChamfer> chamfers;
        protected bool forceDrawingAsLine;
        /// <summary>
        /// Set by the parent-taking constructor of another region, so it refers to the most
        /// recently built child of this region.
        /// </summary>
        protected MacroRegion linkedRegion;
        internal PartPlane DrawingPlane { get { return drawingPlane; } }
        internal PartPlane Plane { get { return plane; } set { plane = value; } }
        internal Path2D Path { get { return path; } }
        internal List<PartChamfer> Chamfers { get { return chamfers; } }
        internal OriginType Origin { get { return origin; } set { origin = value; } }
        internal MacroRegion LinkedRegion { get { return linkedRegion; } private set { linkedRegion = value; } }
        protected MacroRegion parent;
        internal MacroRegion Parent { get { return parent; } }
        internal bool HasParent { get { return parent != null; } }
        protected double depth;
        internal double Depth { get { return depth; } }
        internal bool OriginUpdated { get { return originUpdated; } set { originUpdated = value; } }
        internal bool ForceDrawingAsLine { get { return forceDrawingAsLine; } set { forceDrawingAsLine = value; } }

        /// <summary>
        /// Both drawingPlane and plane start as the given plane. If that is PartPlane.Unknown,
        /// AddToPath ignores every Draw call until Plane is set.
        /// </summary>
        internal MacroRegion(PartPlane plane)
        {
            this.drawingPlane = plane;
            this.origin = OriginType.Default;
            this.path = new Path2D();
            this.originUpdated = false;
            this.forceDrawingAsLine = false;
            this.depth = 0;
            this.plane = plane;
            this.chamfers = new List<PartChamfer>();
            this.parent = null;
       }

        internal MacroRegion(PartPlane plane, OriginType origin) : this(plane)
        {
            this.origin = origin;
        }

        /// <summary>
        /// parent must not be null: it is dereferenced to register this region as its LinkedRegion,
        /// replacing any earlier child. Chained regions keep a depth of zero.
        /// </summary>
        internal MacroRegion(PartPlane plane, OriginType origin, MacroRegion parent) : this(plane, origin)
        {
            this.parent = parent;
            parent.linkedRegion = this;
            depth = 0;
        }

        internal MacroRegion(PartPlane plane, OriginType origin, double depth) : this(plane, origin)
        {
            this.parent = null;
            this.depth = depth;
        }      

        internal void DrawLine(double x1, double y1, double x2, double y2, double angleTop = 0, double angleBot = 0, double heelHeight = 0, double heelPosition = 0)
        {
            DrawLine(new Point2D(x1, y1), new Point2D(x2, y2), angleTop, angleBot, heelHeight, heelPosition);
        }

        internal void DrawLine(Point2D p1, Point2D p2, double angleTop = 0, double angleBot = 0, double heelHeight = 0, double heelPosition = 0)
        {
            // Segments shorter than 1e-6 are dropped, so no zero-length line or chamfer entry is
            // added. Clones are stored, not the caller's point instances.
            if (Point2D.Distance(p1, p2, 8) > 0.000001)
            {
                AddToPath(new Line2D(p1.Clone() as Point2D, p2.Clone() as Point2D), angleTop, angleBot, heelHeight, heelPosition);
            }
        }
        internal void DrawArc(double x1, double y1, double x2, double y2, double radius, bool complementary = false, double angleTop = 0, double angleBot = 0, double heelHeight = 0, double heelPosition = 0, bool clockWise = false)
        {
            DrawArc(new Point2D(x1, y1), new Point2D(x2, y2), radius, complementary, angleTop, angleBot, heelHeight, heelPosition, clockWise);
        }

        /// <summary>
        /// When complementary, the negated radius picks the centre on the other side of the chord;
        /// that arc is stored as two halves split at its midpoint, both with the same bevel.
        /// A positive radius puts the centre left of p1-p2 (a counter-clockwise turn); clockWise puts
        /// it on the right and gives the clockwise turn from p1 to p2.
        /// </summary>
        internal void DrawArc(Point2D p1, Point2D p2, double radius, bool complementary = false, double angleTop = 0, double angleBot = 0, double heelHeight = 0, double heelPosition = 0, bool clockWise = false)
        {
            Point2D center = null;
            // With both clockWise and complementary set, the radius is negated twice, so GetCenter
            // sees the original value: radius 5 gives GetCenter(p1, p2, 5).
            if (clockWise)
                radius = -radius;

            if (!complementary)
            {
                center = Arc2D.GetCenter(p1, p2, radius);
                // When GetCenter returns null, nothing is drawn and no error is raised.
                if (center != null)
                {
                    // Arc2D runs counter-clockwise, so a clockwise arc from p1 to p2 is built from p2 to p1.
                    Arc2D arc = clockWise ? new Arc2D(center, p2, p1, 0.01) : new Arc2D(center, p1, p2, 0.01);
                    AddToPath(arc, angleTop, angleBot, heelHeight, heelPosition);
                }
            }
            else
            {
                center = Arc2D.GetCenter(p1, p2, -radius);
                if (center != null)
                {
                    // The midpoint is taken on the full complementary arc, so each half spans half
                    // of it. Both halves run from p1 towards p2 whatever clockWise is.
                    Point2D middle = new Arc2D(center, p1, p2, 0.01).PointAt(0.5);
                    Arc2D arc1 = new Arc2D(center, p1, middle, 0.01);
                    AddToPath(arc1, angleTop, angleBot, heelHeight, heelPosition);
                    Arc2D arc2 = new Arc2D(center, middle, p2, 0.01);
                    // Each half is a separate curve, so a beveled complementary arc adds two
                    // curves and two chamfers, each with its own index.
                    AddToPath(arc2, angleTop, angleBot, heelHeight, heelPosition);
                }
            }
        }

        internal void DrawCircle(double x1, double y1, double radius, double angleTop = 0, double angleBot = 0, double heelHeight = 0, double heelPosition = 0)
        {
            DrawCircle(new Point2D(x1, y1), radius, angleTop, angleBot, heelHeight, heelPosition);
        }

        internal void DrawCircle(Point2D center, double radius, double angleTop = 0, double angleBot = 0, double heelHeight = 0, double heelPosition = 0)
        {
            // A null centre is ignored, and the radius is not checked.
            if (center != null)
            {
                Circle2D circle = new Circle2D(center.Clone() as Point2D, radius);
                AddToPath(circle, angleTop, angleBot, heelHeight, heelPosition);
            }
        }
       
        /// <summary>
        /// Nonzero here means an absolute value above 1e-6. A top angle gives V on the top side,
        /// and a bottom angle alone gives V on the bottom side. A heel height turns V into Y, and Y
        /// becomes K when heel position and both angles are nonzero. Heel position with both angles
        /// and no heel height gives X. K and X keep both angles and have side None.
        /// </summary>
        private void AddToPath(ICurve2D curve, double angleTop = 0, double angleBot = 0, double heelHeight = 0, double heelPosition = 0)
        {
            PartChamferType type;
            PartChamferSide side;
            // A curve on an unknown plane is neither added nor beveled.
            if (plane != PartPlane.Unknown)
            {
                if (curve != null)
                {
                    path.Curves.Add(curve);
                    if (Math.Abs(angleTop) > 0.000001 || Math.Abs(angleBot) > 0.000001)
                    {
                        side = PartChamferSide.None;
                        if (Math.Abs(angleTop) > 0.000001)
                        {
                            type = PartChamferType.V;
                            side = PartChamferSide.Top;
                        }
                        else
                        {
                            type = PartChamferType.V;
                            side = PartChamferSide.Bottom;
                        }
                        if (Math.Abs(heelHeight) > 0.000001)
                        {
                            type = PartChamferType.Y;
                            if (Math.Abs(heelPosition) > 0.000001 && Math.Abs(angleTop) > 0.000001 && Math.Abs(angleBot) > 0.000001)
                            {
                                type = PartChamferType.K;
                                side = PartChamferSide.None;
                            }
                        }
                        else if (Math.Abs(heelPosition) > 0.000001 && Math.Abs(angleTop) > 0.000001 && Math.Abs(angleBot) > 0.000001)
                        {
                            type = PartChamferType.X;
                            side = PartChamferSide.None;
                        }
                        if (type != PartChamferType.Unknown)
                        {
                            double _angleTop = angleTop, _angleBot = angleBot;
                            // V and Y are single-sided, so only one angle is kept, always in
                            // Angle. A bottom-only bevel of 30 gives side Bottom, Angle 30, Angle2
                            // 0. A top of 30 and bottom of 45 with no heel position gives a
                            // top-sided bevel that keeps only 30.
                            if (type == PartChamferType.V || type == PartChamferType.Y)
                            {
                                if (side == PartChamferSide.Top)
                                    _angleBot = 0;
                                else
                                {
                                    _angleTop = angleBot;
                                    _angleBot = 0;
                                }
                            }
                            // CurvesId is the index of the curve just appended. For example, top
                            // 30, bottom 45, heel height 2 and heel position 1 give K, side None,
                            // Angle 30, Angle2 45.
                            PartChamfer chamfer = new PartChamfer(type, side)
                            {
                                Angle = _angleTop,
                                Angle2 = _angleBot,
                                HeelHeight = heelHeight,
                                HeelPosition = heelPosition,
                                CurvesId = new List<int>() { path.Curves.Count - 1 }
                            };
                            chamfers.Add(chamfer);
                        }
                    }
                }
            }
        }

        #region Static methods

        /// <summary>
        /// Returns a fillet arc of the given radius touching both lines. It returns null when the
        /// radius is not positive, the lines do not cross at a single point, or a tangent point
        /// cannot be found.
        /// </summary>
        internal static Arc2D GetArcFromLines(Line2D l1, Line2D l2, double radius)
        {
            Arc2D arc = null;
            if (radius > 0)
            {
                Point2D center = null;

                // Rotated copies supply a direction perpendicular to each line, scaled to the
                // radius. The input lines themselves are not moved.
                Line2D ll1 = l1.Clone() as Line2D;
                ll1.Rotate(Math.PI / 2);
                Vector2D dir1 = ll1.Direction * radius;
                Line2D ll2 = l2.Clone() as Line2D;
                ll2.Rotate(Math.PI / 2);
                Vector2D dir2 = ll2.Direction * radius;

                Point2D startPoint = null;
                // The crossing point itself is not used again; the call only checks that the lines
                // meet at exactly one point.
                if (Line2D.Intersection(l1, l2, out startPoint) == LineIntersectionType.UniquePoint)
                {
                    // Shifting each line by the radius along its perpendicular gives two parallels
                    // whose crossing lies one radius from both originals, which is the fillet
                    // centre. Both shifts use the same +π/2 turn relative to each line's own
                    // direction, so the side of the corner depends on the lines' directions.
                    Line2D li1 = l1.Clone() as Line2D;
                    li1.Translate(dir1);
                    Line2D li2 = l2.Clone() as Line2D;
                    li2.Translate(dir2);
                    center = null;
                    Point2D p1 = null;
                    Point2D p2 = null;
                    if (Line2D.Intersection(li1, li2, out center) == LineIntersectionType.UniquePoint)
                    {
                        if (center != null)
                        {

                            // An exactly tangent circle can miss the line through rounding, so the
                            // radius is enlarged by 0.0001, then 0.001, then 0.01. Two close
                            // crossings are averaged into one tangent point.
                            Circle2D circle = new Circle2D(center, radius + 0.0001);
                            List<Point2D> points = null;
                            Circle2D.Intersection(circle, l1, out points);
                            if (points == null || (points != null && points.Count == 0))
                            {
                                Circle2D.Intersection(new Circle2D(center, radius + 0.001), l1, out points);
                            }
                            if (points == null || (points != null && points.Count == 0))
                            {
                                Circle2D.Intersection(new Circle2D(center, radius + 0.01), l1, out points);
                            }
                            if (points != null && points.Count > 0)
                            {
                                if (points != null && points.Count == 1)
                                    p1 = points.First();
                                else
                                    p1 = (new Segment2D(points[0], points[1])).MidPoint;
                            }
                            circle = new Circle2D(center, radius + 0.0001);
                            points = null;
                            Circle2D.Intersection(circle, l2, out points);
                            if (points == null || (points != null && points.Count == 0))
                            {
                                Circle2D.Intersection(new Circle2D(center, radius + 0.001), l2, out points);
                            }
                            if (points == null || (points != null && points.Count == 0))
                            {
                                Circle2D.Intersection(new Circle2D(center, radius + 0.01), l2, out points);
                            }
                            if (points != null && points.Count > 0)
                            {
                                if (points != null && points.Count == 1)
                                    p2 = points.First();
                                else
                                    p2 = (new Segment2D(points[0], points[1])).MidPoint;
                            }
                            // The arc runs around the centre from the tangent point on l1 to the
                            // one on l2.
                            if (p1 != null && p2 != null)
                            {
                                arc = new Arc2D(center, p1, p2, 0.01);
                            }
                        }
                    }
                }
            }
            return arc;
        }
        /// <summary>
        /// Fillet for the corner at p2 between lines p1-p2 and p2-p3. A non-positive radius gives
        /// null without building any line.
        /// </summary>
        internal static Arc2D GetArcFromLines(Point2D p1, Point2D p2, Point2D p3, double radius)
        {
            Arc2D arc = null;
            if (radius > 0)
            {
                arc = GetArcFromLines(new Line2D(p1, p2), new Line2D(p2, p3), radius);
            }
            return arc;
        }
        /// <summary>
        /// Coordinate form of the three-point overload, with the corner at (p2x, p2y).
        /// </summary>
        internal static Arc2D GetArcFromLines(double p1x, double p1y, double p2x, double p2y, double p3x, double p3y, double radius)
        {
            Arc2D arc = null;
            if (radius > 0)
            {
                Point2D p1 = new Point2D(p1x, p1y);
                Point2D p2 = new Point2D(p2x, p2y);
                Point2D p3 = new Point2D(p3x, p3y);
                arc = GetArcFromLines(new Line2D(p1, p2), new Line2D(p2, p3), radius);
            }
            return arc;
        }

        #endregion
    }
}
