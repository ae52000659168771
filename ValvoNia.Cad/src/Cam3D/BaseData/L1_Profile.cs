/*
 * Models an L-section whose two legs share thickness a, with three radii: r at the root between
 * the legs, r1 at both leg toes and r2 at the outer corner. The thickness getters derive web and
 * flange values from a and these radii, and GetThickness picks between them by how close a point
 * lies to the root. GetContour traces the radiused cross-section in the YZ plane at X = 0, with
 * its bounding box centred on the origin and the outer corner at (H/2, B/2). The tooling-solid
 * methods build box-shaped extrusions along X from 0 to length, each lying on one leg face and
 * inset by edge and radius gaps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using Tools = ValvoNia.Base.Tools;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Extends L_Profile with the radii r, r1 and r2; h, b, a, angle and their H, B, A properties
    /// come from the base.
    /// </summary>
    public class L1_Profile :L_Profile
    {
        #region Constructors, Destructors

        /// <summary>
        /// Tags the instance as SectionSubType.L1; the radii keep the default 0 until set.
        /// </summary>
        public L1_Profile()
        {
            subType = SectionSubType.L1;
        }

        /// <summary>
        /// Reads dimensions by position as h, b, a, angle, r, r1, r2. A null or empty array leaves
        /// every field as the parameterless constructor set it. A shorter array still assigns all
        /// seven fields, giving each missing position the literal after its colon rather than
        /// keeping the prior value.
        /// </summary>
        public L1_Profile(params double[] values) : this()
        {
            if (values != null)
            {
                if (values.Length != 0)
                {
                    this.h = (values.Length > 0 ? values[0] : 0.0);
                    this.b = (values.Length > 1 ? values[1] : 1.0);
                    this.a = (values.Length > 2 ? values[2] : 2.0);
                    this.angle = (values.Length > 3 ? values[3] : 3.0);
                    this.r = (values.Length > 4 ? values[4] : 4.0);
                    this.r1 = (values.Length > 5 ? values[5] : 5.0);
                    this.r2 = (values.Length > 6 ? values[6] : 6.0);
                }
            }
        }

        /// <summary>
        /// The base constructor copies the inherited dimensions; only the three radii are copied
        /// here, so any new radius field must be added here too or Clone will drop it.
        /// </summary>
        public L1_Profile(L1_Profile clone) : base(clone)
        {
            this.r = clone.R;
            this.r1 = clone.R1;
            this.r2 = clone.R2;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Root radius, the arc joining the inner faces of the two legs.
        /// </summary>
        protected double r;

        public double R
        {
            get { return r; }
            set { r = value; }
        }

        /// <summary>
        /// Toe radius, used at the free end of both legs.
        /// </summary>
        protected double r1;

        public double R1
        {
            get { return r1; }
            set { r1 = value; }
        }

        /// <summary>
        /// Outer corner radius where the two outer faces meet.
        /// </summary>
        protected double r2;

        public double R2
        {
            get { return r2; }
            set { r2 = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Always true: this section has a radiused outline, which GetContour builds when
        /// useRealProfile is set.
        /// </summary>
        public override bool HasRealProfile()
        {
            return true;
        }

        /// <summary>
        /// Both legs share thickness a. With includeRadius the root radius is added; for example, a
        /// = 10 and r = 8 give 18, the depth of material beside the root.
        /// </summary>
        public override double GetWebThickness(bool includeRadius)
        {
            if (includeRadius) return (this.a + this.r);
            return this.a;
        }
        
        /// <summary>
        /// With removeRadius the toe radius is subtracted; for example, a = 10 and r1 = 4 give 6.
        /// The result goes negative when r1 exceeds a.
        /// </summary>
        public override double GetFlangeThickness(bool removeRadius)
        {
            if (removeRadius) return (this.a - this.r1);
            return this.a;
        }

        /// <summary>
        /// Gives the same result as GetFlangeThickness, since the leg has constant thickness a.
        /// </summary>
        public override double GetMinFlangeThickness(bool removeRadius)
        {
            if (removeRadius) return (this.a - this.r1);
            return this.a;
        }

        public override double GetFlangeRadius()
        {
            return r1;
        }

        public override double GetExternalRadius()
        {
            return r2;
        }
        
        /// <summary>
        /// Gives the same value as GetWebThickness: a, plus r when includeRadius is set.
        /// </summary>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            if (includeRadius) return (this.a + this.r);
            return this.a;
        }

        public override double GetWebRadius()
        {
            return r;
        }

        /// <summary>
        /// Returns a for points whose circle of the given radius stays clear of the root zone, and
        /// a + r once it reaches that zone. Any plane other than the two web and two flange planes
        /// yields 0.
        /// </summary>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
        {
            double thickness = 0.0;

            switch (plane)
            {
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    if (useRealProfile)
                    {
                        // Web check on Y: with H = 100, a = 10 and r = 8 the limit is 50 - 18 =
                        // 32. So Y = 20 with radius 10 (sum 30) gets 10, and Y = 25 with radius 10
                        // (sum 35) gets 18.
                        if (point.Y + radius <= H / 2.0 - GetMaxFlangeThickness(true))
                        {
                            thickness = GetWebThickness(false);
                        }
                        else
                        {
                            thickness = GetWebThickness(true);
                        }
                    }
                    else
                    {
                        thickness = GetWebThickness(false);
                    }
                    break;

                case PartPlane.TopFlange:
                case PartPlane.BottomFlange:
                    if (useRealProfile)
                    {
                        // Flange check on Z against B / 2 - (a + r), where the root zone begins
                        // when coming from the toe side; beyond that limit the thicker a + r is
                        // returned.
                        if (point.Z + radius <= B / 2.0 - GetWebThickness(true))
                        {
                            thickness = GetFlangeThickness(false);
                        }
                        else
                        {
                            thickness = GetMaxFlangeThickness(true);
                        }
                    }
                    else
                    {
                        thickness = GetFlangeThickness(false);
                    }
                    break;
            }

            return thickness;
        }

        /// <summary>
        /// Only another L1_Profile can match. Base dimensions are compared first, then each radius
        /// must differ by strictly less than precision, so a difference exactly equal to precision
        /// counts as unequal.
        /// </summary>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is L1_Profile otherL)
            {
                if (!base.IsEqual(otherL, precision)) return false;

                if (Math.Abs(r - otherL.R) >= precision) return false;

                if (Math.Abs(r1 - otherL.R1) >= precision) return false;

                if (Math.Abs(r2 - otherL.R2) >= precision) return false;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Without useRealProfile the base outline is returned. Otherwise the dimensions are halved
        /// where needed and snapped to 1e-06. Curves are then appended in order around the section,
        /// so consecutive curves share end points: flange toe end, outer flange face, corner arc,
        /// outer web face, web toe end, web toe arc, inner web face, root arc, inner flange face
        /// and flange toe arc.
        /// </summary>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-06)
        {
            if (!useRealProfile)
            {
                return base.GetContour(useRealProfile, precision);
            }

            Face3D face = new Face3D();
            
            List<ICurve3D> curves = new List<ICurve3D>();

            // These locals shadow the fields: h and b here are half of H and B, so the outline
            // spans Y from -h to h and Z from -b to b.
            double h = Tools.Math.Round(this.H / 2, 1e-06);
            double b = Tools.Math.Round(this.B / 2, 1e-06);
            double a = Tools.Math.Round(this.A, 1e-06);
            double r = Tools.Math.Round(this.R, 1e-06);
            double r1 = Tools.Math.Round(this.R1, 1e-06);
            double r2 = Tools.Math.Round(this.R2, 1e-06);

            double x1 = 0;
            double y1 = 0;
            
            // When the toe radius exceeds the leg thickness, x1 is how far along the inner face
            // the toe arc reaches. For example, r1 = 10 and a = 6 give sqrt(100 - 16) ≈ 9.165. y1
            // takes the same value for the flange leg, and both stay 0 otherwise.
            if (r1 > a)
            {
                x1 =  Tools.Math.Round(System.Math.Sqrt(Math.Pow(r1, 2) - Math.Pow((-a) + r1, 2)), 1e-06);
                y1 = Tools.Math.Round(x1, 1e-06);
            }
            
            // The toe end face only has a straight part when r1 < a; with r1 >= a the toe arc
            // spans the whole end.
            if (r1 < a)  curves.Add(new Segment3D(0, (h - a) + r1, -b, 0, h, -b));
            // With r2 = 0 the else branch leaves the outer corner sharp, using two segments that
            // meet at (h, b).
            if (r2 > 0)
            {
                curves.Add(new Segment3D(0, h, -b, 0, h, b - r2));
                curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - r2, b - r2), r2, 0, Math.PI / 2));
                curves.Add(new Segment3D(0, h - r2, b, 0, -h, b));
            }
            else
            {
                curves.Add(new Segment3D(0, h, -b, 0, h, b));
                curves.Add(new Segment3D(0, h, b, 0, -h, b));
            }
            if (r1 < a) curves.Add(new Segment3D(0, -h, b, 0, -h, b - a + r1));
            

            // With r1 = 0 no toe arc is added, and the inner-face segments below start directly at
            // the end face.
            if (r1 > 0)
            {
                if (r1 <= a) curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + r1, b - a + r1), r1, Math.PI, 1.5 *Math.PI));
                else
                {
                    // For r1 > a, two circles of radius r1 are centred on the end corner (-h, b)
                    // and on the start of the inner web face. Each intersection lies r1 from both
                    // points. The one with Z > b, outside the outer face, is passed with those two
                    // points to build the toe arc.
                    Circle3D circle = new Circle3D(new PlanarSurface(Point3D.Origin, Vector3D.AxisX), new Point3D(0, -h + x1, b - a), r1);
                    Circle3D webCircle = new Circle3D(new PlanarSurface(Point3D.Origin, Vector3D.AxisX), new Point3D(0, -h, b), r1);
                    Point3D point1 = null;
                    Point3D point2 = null;
                    if (Circle3D.Intersection(circle, webCircle, out point1, out point2) ==
                        CircleIntersectionType.TwoPoints)
                    {
                        if (point1.Z > b || point2.Z > b)
                        {
                            if (point1.Z > b)
                            {
                                curves.Add(new Arc3D(point1, new Point3D(0, -h, b), new Point3D(0, -h + x1, b - a), .1));
                            }
                            else
                            {
                                curves.Add(new Arc3D(point2, new Point3D(0, -h, b), new Point3D(0, -h + x1, b - a), .1));
                            }
                        }
                        else
                        {
                            // Neither intersection lies beyond the outer face, so a quarter arc of
                            // radius a centred on (-h + a, b) is used instead.
                            curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + a, b), a, Math.PI, 1.5 * Math.PI));
                        }
                    }
                    else
                    {
                        // The same quarter-arc fallback applies when the two circles do not meet
                        // in two points.
                        curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + a, b), a, Math.PI, 1.5 * Math.PI));
                    }
                }
            }
            // The inner web face runs from the toe, x1 or r1 above -h, up to the start of the root
            // arc at h - a - r.
            if (r1 > a) curves.Add(new Segment3D(0, -h + x1, b - a, 0, h - a - r, b - a));
            else curves.Add(new Segment3D(0, -h + r1, b - a, 0, h - a - r, b - a));
            // With r = 0 no arc is needed: the inner web segment ends and the inner flange segment
            // starts at (h - a, b - a).
            if (r > 0) curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - a - r, (b - a) - r), r, 0, Math.PI / 2));

            // The inner flange face runs from the root toward the toe and stops y1 or r1 short of
            // -b.
            if (r1 > a) curves.Add(new Segment3D(0, h - a, (b - a) - r, 0, h - a, -b + y1));
            else curves.Add(new Segment3D(0, h - a, (b - a) - r, 0, h - a, -b + r1));

            if (r1 > 0)
            {
                if (r1 <= a) curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - a + r1, -b + r1), r1, Math.PI, 1.5 * Math.PI));
                else
                {
                    // Mirrors the web toe for the flange leg with Y and Z swapped. The centres are
                    // the inner-face end (h - a, -b + y1) and the end corner (h, -b), and the
                    // intersection with Y > h is chosen.
                    Circle3D circle = new Circle3D(new PlanarSurface(Point3D.Origin, Vector3D.AxisX), new Point3D(0, h - a, -b + y1), r1);
                    Circle3D webCircle = new Circle3D(new PlanarSurface(Point3D.Origin, Vector3D.AxisX), new Point3D(0, h, -b), r1);
                    Point3D point1 = null;
                    Point3D point2 = null;
                    if (Circle3D.Intersection(circle, webCircle, out point1, out point2) ==
                        CircleIntersectionType.TwoPoints)
                    {
                        if (point1.Y > h || point2.Y > h)
                        {
                            if (point1.Y > h)
                            {
                                curves.Add(new Arc3D(point1, new Point3D(0, h - a, -b + y1), new Point3D(0, h, -b), .1));
                            }
                            else
                            {
                                curves.Add(new Arc3D(point2, new Point3D(0, h - a, -b + y1), new Point3D(0, h, -b), .1));
                            }
                        }
                        else
                        {
                            curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h, -b + a), a, Math.PI, 1.5 * Math.PI));
                        }
                    }
                    else
                    {
                        curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h, -b + a), a, Math.PI, 1.5 * Math.PI));
                    }
                }
            } 
            
            // The assembled outline is rounded to the caller's precision, on top of the 1e-06
            // snapping of the inputs.
            face.Outline = new Path3D(curves, false);
            face.Outline.Round(precision);

            return face;
        }

        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.L;
        }

        /// <summary>
        /// Builds one solid over the whole web leg: its face lies on the inner web face Z = B / 2 -
        /// A and extrudes +a to the outer face. In Y it stops currentEdgeGap below the top,
        /// clearing the flange leg and root radius, and currentFlangeEdgeGap above the toe. wsGap
        /// acts as a floor for both gaps. For example, H = 100, A = 10, r = 8, r1 = 5, edgeGap = 2
        /// and wsGap = 0 give Y from -43 to 30.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> backWebToolingSolids = new List<ToolingSolid>();
            ToolingSolid wssts = new ToolingSolid(PartPlane.BackWeb);
            wssts.ToolingType = ToolingSolidType.All;
            ExtrudedSolid backWeb = new ExtrudedSolid();
            backWeb.Extrusion = new Vector3D(0, 0, this.GetWebThickness(false));
            backWeb.Extrusion.Round(precision, false);

            double currentEdgeGap = Math.Max(edgeGap + A + r, wsGap);
            double currentFlangeEdgeGap = Math.Max(edgeGap + r1, wsGap);

            Path3D path = new Path3D();
            // Along X only edgeGap insets the rectangle; wsGap does not apply there.
            path.Curves.Add(new Segment3D(0.0 + edgeGap, H / 2 - (currentEdgeGap), B / 2 - A, length - edgeGap, H / 2 - currentEdgeGap, B / 2 - A));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2 - currentEdgeGap, B / 2 - A, length - edgeGap, -H / 2 + currentFlangeEdgeGap, B / 2 - A));
            path.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + currentFlangeEdgeGap, B / 2 - A, 0.0 + edgeGap, -H / 2 + currentFlangeEdgeGap, B / 2 - A));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, -H / 2 + currentFlangeEdgeGap, B / 2 - A, 0.0 + edgeGap, H / 2 - (currentEdgeGap), B / 2 - A));
            path.Round(precision);

            backWeb.Face = new Face3D(path);

            wssts.Solid = backWeb;
            backWebToolingSolids.Add(wssts);
            return backWebToolingSolids;
        }

        /// <summary>
        /// Yields no solids: null is returned rather than an empty list, so callers must check for
        /// null.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            return null;
        }

        /// <summary>
        /// Surface tooling on the outer web face Z = B / 2, extruding -a into the leg. No radius
        /// lies on this face, so Y is inset evenly by the larger of edgeGap and wsGap. For example,
        /// H = 100, edgeGap = 2 and wsGap = 5 give Y from -45 to 45.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision=1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> frontWebToolingSolids = new List<ToolingSolid>();
            ToolingSolid wsts = new ToolingSolid(PartPlane.FrontWeb);
            wsts.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid frontWeb = new ExtrudedSolid();
            frontWeb.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
            frontWeb.Extrusion.Round(precision, false);

            double currentEdgeGap = Math.Max(edgeGap, wsGap);
            
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0.0 + edgeGap, H / 2 - currentEdgeGap, B / 2, length - edgeGap, H / 2 - currentEdgeGap, B / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2 - currentEdgeGap, B / 2, length - edgeGap, -H / 2 + currentEdgeGap, B / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + currentEdgeGap, B / 2, 0.0 + edgeGap, -H / 2 + currentEdgeGap, B / 2));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, -H / 2 + currentEdgeGap, B / 2, 0.0 + edgeGap, H / 2 - currentEdgeGap, B / 2));
            path.Round(precision);

            frontWeb.Face = new Face3D(path);

            wsts.Solid = frontWeb;
            frontWebToolingSolids.Add(wsts);
            return frontWebToolingSolids;
        }

        /// <summary>
        /// Surface tooling on the outer flange face Y = H / 2, extruding -a downward. Z is inset
        /// evenly by the larger of edgeGap and wsGap, as in the front-web surface solid.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> topToolingSolids = new List<ToolingSolid>();
            ToolingSolid fsts = new ToolingSolid(PartPlane.TopFlange);
            fsts.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid top = new ExtrudedSolid();
            top.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
            top.Extrusion.Round(precision, false);

            double currentEdgeGap = Math.Max(edgeGap, wsGap);
            
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0.0 + edgeGap, H / 2, -B / 2 + currentEdgeGap, length - edgeGap, H / 2, -B / 2 + currentEdgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2, -B / 2 + currentEdgeGap, length - edgeGap, H / 2, B / 2 - currentEdgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2, B / 2 - currentEdgeGap, 0.0 + edgeGap, H / 2, B / 2 - currentEdgeGap));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, H / 2, B / 2 - currentEdgeGap, 0.0 + edgeGap, H / 2, -B / 2 + currentEdgeGap));
            path.Round(precision);

            top.Face = new Face3D(path);

            fsts.Solid = top;
            topToolingSolids.Add(fsts);
            return topToolingSolids;
        }

        /// <summary>
        /// Through tooling starts from the outer face Z = B / 2 and extrudes -a. It uses the
        /// back-web Y limits, so the cut stays off the root and toe radii instead of using the
        /// symmetric surface inset.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> frontWebToolingSolids = new List<ToolingSolid>();
            ToolingSolid wstts = new ToolingSolid(PartPlane.FrontWeb);
            wstts.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid frontWeb = new ExtrudedSolid();
            frontWeb.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
            frontWeb.Extrusion.Round(precision, false);
            
            double currentEdgeGap = Math.Max(edgeGap + A + r, wsGap);
            double currentFlangeEdgeGap = Math.Max(edgeGap + r1, wsGap);

            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0.0 + edgeGap, H / 2 - currentEdgeGap, B / 2, length - edgeGap, H / 2 - currentEdgeGap, B / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2 - currentEdgeGap, B / 2, length - edgeGap, -H / 2 + currentFlangeEdgeGap, B / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + currentFlangeEdgeGap, B / 2, 0.0 + edgeGap, -H / 2 + currentFlangeEdgeGap, B / 2));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, -H / 2 + currentFlangeEdgeGap, B / 2, 0.0 + edgeGap, H / 2 - currentEdgeGap, B / 2));
            path.Round(precision);

            frontWeb.Face = new Face3D(path);

            wstts.Solid = frontWeb;
            frontWebToolingSolids.Add(wstts);
            return frontWebToolingSolids;
        }

        /// <summary>
        /// Through tooling on the flange leg. The toe side Z = -B / 2 is inset by
        /// currentFlangeEdgeGap, and the web side Z = B / 2 by currentEdgeGap, which clears the web
        /// leg and root radius.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> topToolingSolids = new List<ToolingSolid>();
            ToolingSolid ftts = new ToolingSolid(PartPlane.TopFlange);
            ftts.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid top = new ExtrudedSolid();
            top.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
            top.Extrusion.Round(precision, false);

            double currentEdgeGap = Math.Max(edgeGap + A + r, wsGap);
            double currentFlangeEdgeGap = Math.Max(edgeGap + r1, wsGap);
            
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0.0 + edgeGap, H / 2, -B / 2 + currentFlangeEdgeGap, length - edgeGap, H / 2, -B / 2 + currentFlangeEdgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2, -B / 2 + currentFlangeEdgeGap, length - edgeGap, H / 2, B / 2 - currentEdgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2, B / 2 - currentEdgeGap, 0.0 + edgeGap, H / 2, B / 2 - currentEdgeGap));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, H / 2, B / 2 - currentEdgeGap, 0.0 + edgeGap, H / 2, -B / 2 + currentFlangeEdgeGap));
            path.Round(precision);

            top.Face = new Face3D(path);

            ftts.Solid = top;
            topToolingSolids.Add(ftts);
            return topToolingSolids;
        }

        /// <summary>
        /// Face-thickness strip on the inner web face Z = B / 2 - A, extruding +a. It spans Y from
        /// H / 2 - A - r + edgeGap to H / 2 - edgeGap, the band beside the flange leg and root. For
        /// example, H = 100, A = 10, r = 8 and edgeGap = 1 give 33 to 49, so edgeGap narrows the
        /// band from both ends.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> backWebFaceThicknessToolingSolids = new List<ToolingSolid>();
            ToolingSolid wftts = new ToolingSolid(PartPlane.BackWeb);
            wftts.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid backWeb = new ExtrudedSolid();
            backWeb.Extrusion = new Vector3D(0, 0, this.GetWebThickness(false));
            backWeb.Extrusion.Round(precision, false);

            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0.0 + edgeGap, H / 2-edgeGap,B / 2 - A, length - edgeGap, H/2-edgeGap, B / 2 - A));
            path.Curves.Add(new Segment3D(length-edgeGap, H / 2 - edgeGap, B / 2 - A, length - edgeGap, H / 2 - A -  r + edgeGap, B / 2 - A));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2 - A - r + edgeGap, B / 2 - A, 0.0 + edgeGap, H / 2 - A - r + edgeGap, B / 2 - A));            
            path.Curves.Add(new Segment3D(0.0 + edgeGap, H / 2 - A - r + edgeGap, B / 2 - A, 0.0 + edgeGap, H / 2 - edgeGap, B / 2 - A));            
            path.Round(precision);

            backWeb.Face = new Face3D(path);
            
            wftts.Solid = backWeb;
            backWebFaceThicknessToolingSolids.Add(wftts);
            return backWebFaceThicknessToolingSolids;
        }

        /// <summary>
        /// Face-thickness strip on the leg face at Y = H / 2 - A, extruding +a up to Y = H / 2. It
        /// spans Z from B / 2 - A - r + edgeGap to B / 2 - edgeGap, beside the web leg and root.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> bottomFlangeFaceThicknessToolingSolids = new List<ToolingSolid>();
            ToolingSolid fftts = new ToolingSolid(PartPlane.BottomFlange);
            fftts.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid bottomFlange = new ExtrudedSolid();
            bottomFlange.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
            bottomFlange.Extrusion.Round(precision, false);

            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0.0 + edgeGap, H / 2 - A, B / 2 - edgeGap, length - edgeGap, H / 2 - A, B / 2 - edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2 - A, B / 2 - edgeGap, length - edgeGap, H / 2 - A, B / 2 - A - r + edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2 - A, B / 2 - A - r + edgeGap, 0.0 + edgeGap, H / 2 - A, B / 2 - A - r + edgeGap));            
            path.Curves.Add(new Segment3D(0.0 + edgeGap, H / 2 - A, B / 2 - A - r + edgeGap, 0.0 + edgeGap, H / 2 - A, B / 2 - edgeGap));            
            path.Round(precision);

            bottomFlange.Face = new Face3D(path);
            
            fftts.Solid = bottomFlange;
            bottomFlangeFaceThicknessToolingSolids.Add(fftts);
            return bottomFlangeFaceThicknessToolingSolids;
        }
        
        /// <summary>
        /// Goes through the copy constructor, so the copy keeps the runtime type L1_Profile and
        /// carries the radii.
        /// </summary>
        public override object Clone()
        {
            return new L1_Profile(this);
        }

        #endregion
    }
}
