/*
 * Models a U (channel) section: four dimensions, its closed cross-section outline, per-face
 * drawing data and the extruded tooling solids for each machining face. The section is centred on
 * the Y-Z origin with X along the bar, height along Y, width along Z, the web on the +Z side
 * between z = B/2 - A and B/2, and the open side at z = -B/2. Every geometric method reads the
 * same four fields, so changing H, B, A or E changes all outlines, transforms and tooling volumes
 * produced afterwards. The tooling methods each build one or two four-segment rectangles on a face
 * plane and extrude them by the face thickness into the material, and the three aggregate methods
 * concatenate those results in a fixed order.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using Math = System.Math;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Channel profile whose thickness getters ignore their radius flags, since no root radius is
    /// modelled: web thickness is always A and every flange thickness query returns E.
    /// </summary>
    public class U_Profile : Profile
    {
        /// <summary>
        /// Web thickness, returned by GetWebThickness and used as the Z depth of every web
        /// extrusion.
        /// </summary>
        protected double a;
        public double A
        {
            get { return a; }
            set { a = value; }
        }
        /// <summary>
        /// Flange thickness, returned by all three flange thickness getters and used as the Y depth
        /// of every flange extrusion.
        /// </summary>
        protected double e;
        public double E
        {
            get { return e; }
            set { e = value; }
        }
        /// <summary>
        /// Overall height along Y; the section spans y from -H/2 to H/2.
        /// </summary>
        protected double h;
        public double H
        {
            get { return h; }
            set { h = value; }
        }
        /// <summary>
        /// Overall width along Z; the section spans z from -B/2 (open side) to B/2 (web outer
        /// face).
        /// </summary>
        protected double b;
        public double B
        {
            get { return b; }
            set { b = value; }
        }

        /// <summary>
        /// Sets only the section type and subtype; all four dimensions stay at 0 until assigned.
        /// </summary>
        public U_Profile() : base()
        {
            this.type = SectionType.U;
            this.subType = SectionSubType.Unknown;
        }
        /// <summary> Crea un U_Profilo. </summary><param name="values">
        /// ORDINE: H;B;A;E</param>
        public U_Profile(params double[] values) : this()
        {
            // A null or empty array leaves all dimensions at 0. Otherwise values are read in the
            // order H, B, A, E, and any missing trailing ones take the literal fallbacks in the
            // ternaries, so {200, 75} yields H = 200, B = 75, A = 2, E = 3.
            if (values != null && values.Length > 0)
            {
                h = values.Length > 0 ? values[0] : 0;
                b = values.Length > 1 ? values[1] : 1;
                a = values.Length > 2 ? values[2] : 2;
                e = values.Length > 3 ? values[3] : 3;

            }
        }
        /// <summary>
        /// Copies the base state through base(clone), then the four dimensions through their
        /// properties.
        /// </summary>
        public U_Profile(U_Profile clone) : base(clone)
        {
            this.a = clone.A;
            this.h = clone.H;
            this.b = clone.B;
            this.e = clone.E;
        }

        /// <summary>
        /// Height is H, the Y extent used by the contour and all face placements.
        /// </summary>
        public override double GetHeight()
        {
            return this.H;
        }

        public override double GetWidth()
        {
            return this.B;
        }
        /// <summary>
        /// includeRadius has no effect because the section carries no radius.
        /// </summary>
        public override double GetWebThickness(bool includeRadius)
        {
            return this.a;
        }

        /// <summary>
        /// removeRadius has no effect; the flange has the single uniform thickness E.
        /// </summary>
        public override double GetFlangeThickness(bool removeRadius)
        {
            return this.e;
        }

        public override double GetMinFlangeThickness(bool removeRadius)
        {
            return this.e;
        }

        /// <summary>
        /// Same value as the other two flange getters; GetContour uses this one for the flange
        /// thickness.
        /// </summary>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            return e;
        }
        /// <summary>
        /// Only another U_Profile can match; any other type, including null, returns false.
        /// Base-class state is not compared.
        /// </summary>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is U_Profile)
            {
                U_Profile other = (otherProfile as U_Profile);
                // Each dimension must differ by strictly less than precision, so with the default
                // 0.0001 a difference of exactly 0.0001 counts as unequal.
                if (!(Math.Abs(this.H - other.H) < precision)) return false;
                if (!(Math.Abs(this.B - other.B) < precision)) return false;
                if (!(Math.Abs(this.A - other.A) < precision)) return false;
                if (!(Math.Abs(this.E - other.E) < precision)) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the cross-section outline in the plane x = 0 as one closed path of eight
        /// segments, running counterclockwise when viewed with Y up and Z to the right.
        /// useRealProfile does not change the result.
        /// </summary>
        protected internal override Geometry.Geometry3D.Face3D GetContour(bool useRealProfile, double precision = 1E-06)
        {
            Face3D result = new Face3D();
            List<ICurve3D> curves = new List<ICurve3D>();

            // Height, width and web are rounded to a fixed 1E-06, while the flange thickness below
            // uses the precision argument.
            double halfHeigt = ValvoNia.Base.Tools.Math.Round(this.H / 2, 1E-06);
            double halfWidth = ValvoNia.Base.Tools.Math.Round(this.B / 2, 1E-06);
            double web = ValvoNia.Base.Tools.Math.Round(this.A, 1E-06);
            double flange = ValvoNia.Base.Tools.Math.Round(this.GetMaxFlangeThickness(false), precision);
            // Walks from the open tip of the bottom flange (y = -H/2, z = -B/2) up to the inner
            // face of the bottom flange, then along it to the web.
            curves.Add(new Segment3D(0, -halfHeigt, -halfWidth, 0, -halfHeigt + flange, -halfWidth));
            curves.Add(new Segment3D(0, -halfHeigt + flange, -halfWidth, 0, -halfHeigt + flange, halfWidth - web));
            // Inner face of the web at z = B/2 - A, running between the two flange inner faces.
            // For H = 200, B = 75, A = 6, E = 10 this runs from y = -90 to y = 90 at z = 31.5.
            curves.Add(new Segment3D(0, -halfHeigt + flange, halfWidth - web, 0, halfHeigt - flange, halfWidth - web));
            curves.Add(new Segment3D(0, halfHeigt - flange, halfWidth - web, 0, halfHeigt - flange, -halfWidth));
            curves.Add(new Segment3D(0, halfHeigt - flange, -halfWidth, 0, halfHeigt, -halfWidth));
            // Outer top face, then the outer web face, then the outer bottom face, which closes
            // back at the starting point (-H/2, -B/2).
            curves.Add(new Segment3D(0, halfHeigt, -halfWidth, 0, halfHeigt, halfWidth));
            curves.Add(new Segment3D(0, halfHeigt, halfWidth, 0, -halfHeigt, halfWidth));
            curves.Add(new Segment3D(0, -halfHeigt, halfWidth, 0, -halfHeigt, -halfWidth));


            // The eight segments form the face outline, rounded to precision after assembly.
            result.Outline = new Path3D(curves);
            result.Outline.Round(precision);
            return result;
        }

        /// <summary>
        /// Returns null for any plane HasFace rejects; otherwise a list of (line type, y, z) pairs
        /// that locate where the other plates meet the requested face. An accepted plane with no
        /// case below would yield an empty list.
        /// </summary>
        public override List<Tuple<LineType, double, double>> GetHiddenLinesAxis(PartPlane plane)
        {
            List<Tuple<LineType, double, double>> output = null;
            if (this.HasFace(plane))
            {
                output = new List<Tuple<LineType, double, double>>();
                switch (plane)
                {
                    // Dashed lines at the two inner flange faces, seen through the web from its
                    // outer face at z = B/2. For H = 200, E = 10, B = 75 this gives (90, 37.5) and
                    // (-90, 37.5).
                    case PartPlane.FrontWeb:
                        //linea web
                        output.Add(new Tuple<LineType, double, double>(LineType.Dashed, this.GetHeight() / 2 - this.GetFlangeThickness(false), this.GetWidth() / 2));
                        //linea web
                        output.Add(new Tuple<LineType, double, double>(LineType.Dashed, -this.GetHeight() / 2 + this.GetFlangeThickness(false), this.GetWidth() / 2));
                        break;
                    // Same two flange inner faces, drawn continuous at the web inner face z = B/2
                    // - A, where the flange junctions are directly visible.
                    case PartPlane.BackWeb:
                        //linea web
                        output.Add(new Tuple<LineType, double, double>(LineType.Continuous, this.GetHeight() / 2 - this.GetFlangeThickness(false), this.GetWidth() / 2 - this.GetWebThickness(false)));
                        //linea web
                        output.Add(new Tuple<LineType, double, double>(LineType.Continuous, -this.GetHeight() / 2 + this.GetFlangeThickness(false), this.GetWidth() / 2 - this.GetWebThickness(false)));
                        break;
                    // A single dashed line at the outer top face, at the web mid-plane z = B/2 -
                    // A/2; with B = 75, A = 6 that is z = 34.5.
                    case PartPlane.TopFlange:
                        output.Add(new Tuple<LineType, double, double>(LineType.Dashed, this.GetHeight() / 2, this.GetWidth() / 2 - this.GetWebThickness(false) / 2));
                        break;
                    case PartPlane.BottomFlange:
                        output.Add(new Tuple<LineType, double, double>(LineType.Dashed, -this.GetHeight() / 2, this.GetWidth() / 2 - this.GetWebThickness(false) / 2));
                        break;

                    default:
                        break;
                }
            }

            return output;
        }

        /// <summary>
        /// Returns null for section planes, Unknown and any plane without a case below. Otherwise
        /// it builds a coordinate system lying on the face, with local X along the bar, and returns
        /// the transformation ToAnotherCS gives from the global XY plane system to it.
        /// </summary>
        public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0)
        {
            // Dimensions are read once here through the virtual getters, so every origin below
            // uses the same values.
            if (plane == PartPlane.Unknown || plane == PartPlane.FrontSection || plane == PartPlane.BackSection) return null;
            double halfHeht = this.GetHeight() / 2;
            double halfWidth = this.GetWidth() / 2;
            double webThick = this.GetWebThickness(false);
            Point3D origin = null;
            Vector3D xdir = null;
            Vector3D ydir = null;
            switch (plane)
            {
                // Origin at the bottom edge of the outer web face; local Y climbs the web toward
                // +Y.
                case PartPlane.FrontWeb:
                    {
                        origin = new Point3D(0, -halfHeht, halfWidth);
                        xdir = Vector3D.AxisX;
                        ydir = Vector3D.AxisY;
                    }
                    break;
                // Origin at the web edge of the outer top face; local Y runs toward -Z, across the
                // flange toward the open tip.
                case PartPlane.TopFlange:
                    {
                        origin = new Point3D(0, halfHeht, halfWidth);
                        xdir = Vector3D.AxisX;
                        ydir = Vector3D.NegativeAxisZ;
                    }
                    break;
                // Origin at the open tip of the outer bottom face; local Y runs toward +Z, toward
                // the web.
                case PartPlane.BottomFlange:
                    {
                        origin = new Point3D(0, -halfHeht, -halfWidth);
                        xdir = Vector3D.AxisX;
                        ydir = Vector3D.AxisZ;
                    }
                    break;
                // Origin at the top of the web inner face (z = B/2 - A); local Y runs down toward
                // -Y.
                case PartPlane.BackWeb:
                    {
                        origin = new Point3D(0, halfHeht, halfWidth - webThick);
                        xdir = Vector3D.AxisX;
                        ydir = Vector3D.NegativeAxisY;
                    }
                    break;
                default:
                    break;
            }

            // Only a matched plane sets all three values; otherwise execution falls through to the
            // null return.
            if (origin != null && xdir != null && ydir != null)
            {
                CoordinateSystem3D cs = new CoordinateSystem3D(origin, xdir, ydir);
                return PlanarSurface.XY.CS.ToAnotherCS(cs);
            }

            return null;
        }

        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.U;
        }

        public override DstvProgarlaVel GetDstvProgarlaVel()
        {
            return DstvProgarlaVel.U;
        }
        /// <summary>
        /// The four web and flange planes are the only faces of this section; every other plane,
        /// including internal flanges and section ends, returns false.
        /// </summary>
        public override bool HasFace(PartPlane face)
        {
            switch (face)
            {
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                case PartPlane.TopFlange:
                case PartPlane.BottomFlange:
                    return true;

                default:
                    return false;
            }
        }


        /// <summary>
        /// Concatenates the back web solids with, when the global internal-face setting is enabled,
        /// the internal top then internal bottom flange solids. A null result from any source is
        /// skipped, so the output is never null.
        /// </summary>
        protected override List<ToolingSolid> GetAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            List<ToolingSolid> back = this.GetBackWebAllToolingSolids(length, edgeGap, wsGap, precision);
            if (back != null)
            {
                foreach (var item in back)
                {
                    output.Add(item);
                }
            }
            // With this setting off, only the back web solid is returned.
            if (ValvoNia.Base.Param.IntenalFaceManagement)
            {
                List<ToolingSolid> topIntTooling = this.GetInternalTopFlangeAllToolingSolids(length, edgeGap, wsGap, precision);
                if (topIntTooling != null)
                {
                    foreach (var item in topIntTooling)
                    {
                        output.Add(item);
                    }
                }
                List<ToolingSolid> bottomIntTooling = this.GetInternalBottomFlangeAllToolingSolids(length, edgeGap, wsGap, precision);
                if (bottomIntTooling != null)
                {
                    foreach (var item in bottomIntTooling)
                    {
                        output.Add(item);
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Concatenates front web, top flange and bottom flange surface solids, in that order,
        /// skipping any that return null.
        /// </summary>
        protected override List<ToolingSolid> GetSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            List<ToolingSolid> frontWeb = this.GetFrontWebSurfaceToolingSolids(length, edgeGap, wsGap, precision);
            if (frontWeb != null)
            {
                foreach (var item in frontWeb)
                {
                    output.Add(item);
                }
            }
            List<ToolingSolid> frontF = this.GetTopFlangeSurfaceToolingSolids(length, edgeGap, wsGap, precision);
            if (frontF != null)
            {
                foreach (var item in frontF)
                {
                    output.Add(item);
                }
            }

            List<ToolingSolid> backF = this.GetBottomFlangeSurfaceToolingSolids(length, edgeGap, wsGap, precision);
            if (backF != null)
            {
                foreach (var item in backF)
                {
                    output.Add(item);
                }
            }
            return output;
        }

        /// <summary>
        /// Same concatenation order as the surface variant, with the through-tooling solids of each
        /// face.
        /// </summary>
        protected override List<ToolingSolid> GetThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            List<ToolingSolid> frontWeb = this.GetFrontWebThroughToolingSolids(length, edgeGap, wsGap, precision);
            if (frontWeb != null)
            {
                foreach (var item in frontWeb)
                {
                    output.Add(item);
                }
            }
            List<ToolingSolid> frontF = this.GetTopFlangeThroughToolingSolids(length, edgeGap, wsGap, precision);
            if (frontF != null)
            {
                foreach (var item in frontF)
                {
                    output.Add(item);
                }
            }

            List<ToolingSolid> backF = this.GetBottomFlangeThroughToolingSolids(length, edgeGap, wsGap, precision);
            if (backF != null)
            {
                foreach (var item in backF)
                {
                    output.Add(item);
                }
            }
            return output;
        }

        /// <summary>
        /// One solid on the web inner face (z = B/2 - A), extruded +Z by A so it fills the web
        /// thickness up to the outer face.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BackWeb);
            toolingSolid.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            // Positive Z extrusion, because the starting plane is the inner side of the web.
            solid.Extrusion = new Vector3D(0, 0, this.GetWebThickness(false));
            solid.Extrusion.Round(precision, false);

            // E is added to edgeGap so the rectangle stays clear of the flanges. For H = 200, E =
            // 10, edgeGap = 2, wsGap = 5: gap = max(12, 5) = 12, so y spans -88 to 88.
            double gap = Math.Max(edgeGap + e, wsGap);
            Geometry.Geometry3D.Path3D pathCurves = new Path3D();
            // Rectangle traced clockwise from (edgeGap, H/2 - gap): along X to length - edgeGap,
            // down Y, back along X, then up to close. For length = 1000 and edgeGap = 2, x spans 2
            // to 998.
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2 - gap, this.b / 2 - this.a, length - edgeGap, this.h / 2 - gap, this.b / 2 - this.a));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2 - gap, this.b / 2 - this.a, length - edgeGap, -this.h / 2 + gap, this.b / 2 - this.a));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2 + gap, this.b / 2 - this.a, 0 + edgeGap, -this.h / 2 + gap, this.b / 2 - this.a));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2 + gap, this.b / 2 - this.a, 0 + edgeGap, this.h / 2 - gap, this.b / 2 - this.a));
            pathCurves.Round(precision);

            solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
            toolingSolid.Solid = solid;
            output.Add(toolingSolid);


            return output;
        }

        /// <summary>
        /// One solid on the outer web face (z = B/2), extruded -Z by A into the web.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
            toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
            solid.Extrusion.Round(precision, false);

            // No flange thickness is added here, because the outer web face spans the full height.
            // For H = 200, edgeGap = 2, wsGap = 5, y spans -95 to 95.
            double gap = Math.Max(edgeGap, wsGap);
            Geometry.Geometry3D.Path3D pathCurves = new Path3D();
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2 - gap, this.b / 2, length - edgeGap, this.h / 2 - gap, this.b / 2));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2 - gap, this.b / 2, length - edgeGap, -this.h / 2 + gap, this.b / 2));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2 + gap, this.b / 2, 0 + edgeGap, -this.h / 2 + gap, this.b / 2));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2 + gap, this.b / 2, 0 + edgeGap, this.h / 2 - gap, this.b / 2));
            pathCurves.Round(precision);

            solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
            toolingSolid.Solid = solid;
            output.Add(toolingSolid);


            return output;
        }

        /// <summary>
        /// One solid on the outer top face (y = H/2), extruded -Y by E into the flange, covering
        /// the full width minus gap at both Z ends.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.TopFlange);
            toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);

            double gap = Math.Max(edgeGap, wsGap);
            Geometry.Geometry3D.Path3D pathCurves = new Path3D();
            // Both Z edges use the same gap. With B = 75, edgeGap = 2, wsGap = 5, z spans -32.5 to
            // 32.5.
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2, -this.b / 2 + gap, length - edgeGap, this.h / 2, -this.b / 2 + gap));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2, -this.b / 2 + gap, length - edgeGap, this.h / 2, this.b / 2 - gap));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2, this.b / 2 - gap, 0 + edgeGap, this.h / 2, this.b / 2 - gap));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2, this.b / 2 - gap, 0 + edgeGap, this.h / 2, -this.b / 2 + gap));
            pathCurves.Round(precision);

            solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
            toolingSolid.Solid = solid;
            output.Add(toolingSolid);


            return output;
        }
        /// <summary>
        /// Mirror of the top flange surface solid on the outer bottom face (y = -H/2), extruded +Y
        /// by E into the bottom flange.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BottomFlange);
            toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);

            double gap = Math.Max(edgeGap, wsGap);
            Geometry.Geometry3D.Path3D pathCurves = new Path3D();
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2, -this.b / 2 + gap, length - edgeGap, -this.h / 2, -this.b / 2 + gap));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2, -this.b / 2 + gap, length - edgeGap, -this.h / 2, this.b / 2 - gap));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2, this.b / 2 - gap, 0 + edgeGap, -this.h / 2, this.b / 2 - gap));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2, this.b / 2 - gap, 0 + edgeGap, -this.h / 2, -this.b / 2 + gap));
            pathCurves.Round(precision);

            solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
            toolingSolid.Solid = solid;
            output.Add(toolingSolid);


            return output;
        }

        /// <summary>
        /// Same plane and extrusion as the front web surface solid, but the Y range is limited to
        /// the web between the flanges.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
            toolingSolid.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
            solid.Extrusion.Round(precision, false);

            // Adding E keeps the through volume to the height where only web material lies behind
            // the face. For H = 200, E = 10, edgeGap = 2, wsGap = 5: y spans -88 to 88.
            double gap = Math.Max(edgeGap + e, wsGap);
            Geometry.Geometry3D.Path3D pathCurves = new Path3D();
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2 - gap, this.b / 2, length - edgeGap, this.h / 2 - gap, this.b / 2));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2 - gap, this.b / 2, length - edgeGap, -this.h / 2 + gap, this.b / 2));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2 + gap, this.b / 2, 0 + edgeGap, -this.h / 2 + gap, this.b / 2));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2 + gap, this.b / 2, 0 + edgeGap, this.h / 2 - gap, this.b / 2));
            pathCurves.Round(precision);

            solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
            toolingSolid.Solid = solid;
            output.Add(toolingSolid);


            return output;
        }

        /// <summary>
        /// Solid on the outer top face, extruded -Y by E, whose Z range stops short of the web so
        /// only flange material is crossed.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.TopFlange);
            toolingSolid.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);

            double gapBottom = Math.Max(edgeGap, wsGap);
            // gapBottom trims the open-tip side and gapW also excludes the web thickness A. With B
            // = 75, A = 6, edgeGap = 2, wsGap = 5: gapBottom = 5, gapW = 8, so z spans -32.5 to
            // 29.5.
            double gapW = Math.Max(edgeGap + a, wsGap);
            Geometry.Geometry3D.Path3D pathCurves = new Path3D();
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2, -this.b / 2 + gapBottom, length - edgeGap, this.h / 2, -this.b / 2 + gapBottom));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2, -this.b / 2 + gapBottom, length - edgeGap, this.h / 2, this.b / 2 - gapW));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2, this.b / 2 - gapW, 0 + edgeGap, this.h / 2, this.b / 2 - gapW));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2, this.b / 2 - gapW, 0 + edgeGap, this.h / 2, -this.b / 2 + gapBottom));
            pathCurves.Round(precision);

            solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
            toolingSolid.Solid = solid;
            output.Add(toolingSolid);


            return output;
        }
        /// <summary>
        /// Mirror of the top flange through solid at y = -H/2, extruded +Y by E, with the same
        /// gapBottom and gapW trimming along Z.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BottomFlange);
            toolingSolid.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);

            double gapBottom = Math.Max(edgeGap, wsGap);
            double gapW = Math.Max(edgeGap + a, wsGap);
            Geometry.Geometry3D.Path3D pathCurves = new Path3D();
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2, -this.b / 2 + gapBottom, length - edgeGap, -this.h / 2, -this.b / 2 + gapBottom));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2, -this.b / 2 + gapBottom, length - edgeGap, -this.h / 2, this.b / 2 - gapW));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2, this.b / 2 - gapW, 0 + edgeGap, -this.h / 2, this.b / 2 - gapW));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2, this.b / 2 - gapW, 0 + edgeGap, -this.h / 2, -this.b / 2 + gapBottom));
            pathCurves.Round(precision);

            solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
            toolingSolid.Solid = solid;
            output.Add(toolingSolid);


            return output;
        }


        /// <summary>
        /// Solid on the inner face of the top flange (y = H/2 - E), extruded +Y by E through the
        /// flange to the outer top face.
        /// </summary>
        protected override List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.InternalTopFlange);
            toolingSolid.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            // Positive Y extrusion, because the starting plane is the underside of the top flange.
            solid.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);

            double gapBottom = Math.Max(edgeGap, wsGap);
            double gapW = Math.Max(edgeGap + a, wsGap);
            Geometry.Geometry3D.Path3D pathCurves = new Path3D();
            // Z range matches the top flange through solid; for B = 75, A = 6, edgeGap = 2, wsGap
            // = 5 that is -32.5 to 29.5.
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2 - e, -this.b / 2 + gapBottom, length - edgeGap, this.h / 2 - e, -this.b / 2 + gapBottom));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2 - e, -this.b / 2 + gapBottom, length - edgeGap, this.h / 2 - e, this.b / 2 - gapW));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2 - e, this.b / 2 - gapW, 0 + edgeGap, this.h / 2 - e, this.b / 2 - gapW));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2 - e, this.b / 2 - gapW, 0 + edgeGap, this.h / 2 - e, -this.b / 2 + gapBottom));
            pathCurves.Round(precision);

            solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
            toolingSolid.Solid = solid;
            output.Add(toolingSolid);


            return output;
        }
        /// <summary>
        /// Solid on the inner face of the bottom flange (y = -H/2 + E), extruded -Y by E down to
        /// the outer bottom face.
        /// </summary>
        protected override List<ToolingSolid> GetInternalBottomFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.InternalBottomFlange);
            toolingSolid.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);

            double gapBottom = Math.Max(edgeGap, wsGap);
            double gapW = Math.Max(edgeGap + a, wsGap);
            Geometry.Geometry3D.Path3D pathCurves = new Path3D();
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2 + e, -this.b / 2 + gapBottom, length - edgeGap, -this.h / 2 + e, -this.b / 2 + gapBottom));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2 + e, -this.b / 2 + gapBottom, length - edgeGap, -this.h / 2 + e, this.b / 2 - gapW));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2 + e, this.b / 2 - gapW, 0 + edgeGap, -this.h / 2 + e, this.b / 2 - gapW));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2 + e, this.b / 2 - gapW, 0 + edgeGap, -this.h / 2 + e, -this.b / 2 + gapBottom));
            pathCurves.Round(precision);

            solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
            toolingSolid.Solid = solid;
            output.Add(toolingSolid);


            return output;
        }
        /// <summary>
        /// Two strips on the outer web face (z = B/2), each covering the band where a flange meets
        /// the web, extruded -Z by A.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            {
                ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
                toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
                ExtrudedSolid solid = new ExtrudedSolid();
                solid.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
                solid.Extrusion.Round(precision, false);

                Geometry.Geometry3D.Path3D pathCurves = new Path3D();
                // Top band, from y = H/2 - edgeGap down to H/2 - E + edgeGap. For H = 200, E = 10,
                // edgeGap = 1 that is 99 to 91. The strip keeps positive height only while
                // 2·edgeGap < E.
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2 - edgeGap, this.b / 2, length - edgeGap, this.h / 2 - edgeGap, this.b / 2));
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2 - edgeGap, this.b / 2, length - edgeGap, this.h / 2 - e + edgeGap, this.b / 2));
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2 - e + edgeGap, this.b / 2, 0 + edgeGap, this.h / 2 - e + edgeGap, this.b / 2));
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2 - e + edgeGap, this.b / 2, 0 + edgeGap, this.h / 2 - edgeGap, this.b / 2));
                pathCurves.Round(precision);

                solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
                toolingSolid.Solid = solid;
                output.Add(toolingSolid);
            }

            {
                // Bottom band, the mirror of the first strip about y = 0; for the same numbers it
                // spans -99 to -91.
                ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
                toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
                ExtrudedSolid solid = new ExtrudedSolid();
                solid.Extrusion = new Vector3D(0, 0, -this.GetWebThickness(false));
                solid.Extrusion.Round(precision, false);

                Geometry.Geometry3D.Path3D pathCurves = new Path3D();
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2 + edgeGap, this.b / 2, length - edgeGap, -this.h / 2 + edgeGap, this.b / 2));
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2 + edgeGap, this.b / 2, length - edgeGap, -this.h / 2 + e - edgeGap, this.b / 2));
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2 + e - edgeGap, this.b / 2, 0 + edgeGap, -this.h / 2 + e - edgeGap, this.b / 2));
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2 + e - edgeGap, this.b / 2, 0 + edgeGap, -this.h / 2 + edgeGap, this.b / 2));
                pathCurves.Round(precision);

                solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
                toolingSolid.Solid = solid;
                output.Add(toolingSolid);
            }
            return output;
        }
        /// <summary>
        /// These are the same two strips as on the front web, placed at z = B/2 - A. Both strips
        /// are extruded toward +Z, through the web to the outer face.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            // Both strips start on the web inner face, so their extrusion is +Z toward the outer
            // face rather than -Z as on the front web.
            List<ToolingSolid> output = new List<ToolingSolid>();
            {
                ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BackWeb);
                toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
                ExtrudedSolid solid = new ExtrudedSolid();
                solid.Extrusion = new Vector3D(0, 0, this.GetWebThickness(false));
                solid.Extrusion.Round(precision, false);

                Geometry.Geometry3D.Path3D pathCurves = new Path3D();
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2 - edgeGap, this.b / 2 - this.a, length - edgeGap, this.h / 2 - edgeGap, this.b / 2 - this.a));
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2 - edgeGap, this.b / 2 - this.a, length - edgeGap, this.h / 2 - e + edgeGap, this.b / 2 - this.a));
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2 - e + edgeGap, this.b / 2 - this.a, 0 + edgeGap, this.h / 2 - e + edgeGap, this.b / 2 - this.a));
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2 - e + edgeGap, this.b / 2 - this.a, 0 + edgeGap, this.h / 2 - edgeGap, this.b / 2 - this.a));
                pathCurves.Round(precision);

                solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
                toolingSolid.Solid = solid;
                output.Add(toolingSolid);
            }

            {
                ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BackWeb);
                toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
                ExtrudedSolid solid = new ExtrudedSolid();
                solid.Extrusion = new Vector3D(0, 0, this.GetWebThickness(false));
                solid.Extrusion.Round(precision, false);

                Geometry.Geometry3D.Path3D pathCurves = new Path3D();
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2 + edgeGap, this.b / 2 - this.a, length - edgeGap, -this.h / 2 + edgeGap, this.b / 2 - this.a));
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2 + edgeGap, this.b / 2 - this.a, length - edgeGap, -this.h / 2 + e - edgeGap, this.b / 2 - this.a));
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2 + e - edgeGap, this.b / 2 - this.a, 0 + edgeGap, -this.h / 2 + e - edgeGap, this.b / 2 - this.a));
                pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2 + e - edgeGap, this.b / 2 - this.a, 0 + edgeGap, -this.h / 2 + edgeGap, this.b / 2 - this.a));
                pathCurves.Round(precision);
                solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
                toolingSolid.Solid = solid;
                output.Add(toolingSolid);
            }
            return output;
        }
        /// <summary>
        /// One strip on the outer top face (y = H/2), over the band where the web meets the flange,
        /// extruded -Y by E.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.TopFlange);
            toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, -this.GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);

            Geometry.Geometry3D.Path3D pathCurves = new Path3D();
            // Z spans B/2 - edgeGap down to B/2 - A + edgeGap. For B = 75, A = 6, edgeGap = 1 that
            // is 36.5 to 32.5, and the strip has width only while 2·edgeGap < A.
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2, this.b / 2 - edgeGap, length - edgeGap, this.h / 2, this.b / 2 - edgeGap));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2, this.b / 2 - edgeGap, length - edgeGap, this.h / 2, this.b / 2 - a + edgeGap));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, this.h / 2, this.b / 2 - a + edgeGap, 0 + edgeGap, this.h / 2, this.b / 2 - a + edgeGap));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, this.h / 2, this.b / 2 - a + edgeGap, 0 + edgeGap, this.h / 2, this.b / 2 - edgeGap));
            pathCurves.Round(precision);
            solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
            toolingSolid.Solid = solid;
            output.Add(toolingSolid);
            return output;
        }

        /// <summary>
        /// Mirror of the top flange strip on the outer bottom face (y = -H/2), extruded +Y by E,
        /// over the same web band in Z.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> output = new List<ToolingSolid>();
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BottomFlange);
            toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, this.GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);

            Geometry.Geometry3D.Path3D pathCurves = new Path3D();
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2, this.b / 2 - edgeGap, length - edgeGap, -this.h / 2, this.b / 2 - edgeGap));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2, this.b / 2 - edgeGap, length - edgeGap, -this.h / 2, this.b / 2 - a + edgeGap));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(length - edgeGap, -this.h / 2, this.b / 2 - a + edgeGap, 0 + edgeGap, -this.h / 2, this.b / 2 - a + edgeGap));
            pathCurves.Curves.Add(new Geometry.Geometry3D.Segment3D(0 + edgeGap, -this.h / 2, this.b / 2 - a + edgeGap, 0 + edgeGap, -this.h / 2, this.b / 2 - edgeGap));
            pathCurves.Round(precision);
            solid.Face = new Geometry.Geometry3D.Face3D(pathCurves);
            toolingSolid.Solid = solid;
            output.Add(toolingSolid);
            return output;
        }
        /// <summary>
        /// Returns a new U_Profile built by the copy constructor, which copies the base state and
        /// all four dimensions.
        /// </summary>
        public override object Clone()
        {
            return new U_Profile(this);
        }
    }
}
