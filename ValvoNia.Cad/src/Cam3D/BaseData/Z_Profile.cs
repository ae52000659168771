/*
 * Models a Z-shaped section from five numbers: web thickness A, flange thickness E, height H,
 * bottom flange width B and top flange width C. From them it derives the section contour,
 * hidden-line positions, face coordinate systems and extruded tooling solids. The section lies in
 * the YZ plane at X = 0, centered on Y = 0, with the web centered on Z = 0. The top flange reaches
 * toward negative Z and the bottom flange toward positive Z. Every geometric method repeats the
 * same ±H/2, ±A/2, H/2 − E and B − A/2 / −C + A/2 offsets, so a change to the layout must be made
 * in all of them together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;

namespace ValvoNia.Cad.Cam3D.BaseData
{
	/// <summary>
	/// Profile subclass whose dimensions are plain fields with no validation: any value, including
	/// zero or negative, is accepted and flows straight into the geometry.
	/// </summary>
	public class Z_Profile : Profile
    {
        #region Members

		/// <summary>
		/// Webs thickness
		/// </summary>
		protected double a;

		/// <summary>
		/// Flange thickness
		/// </summary>
		protected double e;

		/// <summary>
		/// Height
		/// </summary>
		protected double h; // maintaining official designation of H beams

		/// <summary>
		/// Bottom width
		/// </summary>
		protected double b;

		/// <summary>
		/// Top width
		/// </summary>
		protected double c;

		#endregion Members





		#region Properties
		/// <summary>
		/// Webs thickness
		/// </summary>

		public double A
        {
            // The web is centered on Z = 0, so changing A moves both web faces by A/2 and shifts
            // the inner ends of both flanges in GetContour and in the tooling outlines.
            get { return a; }
            set { a = value; }
        }


        public double E
        {
            // A single flange thickness is shared by both flanges; it is used for the minimum,
            // maximum and nominal flange thickness alike.
            get { return e; }
            set { e = value; }
        }


        public double H
        {
            // The contour spans Y from −H/2 to +H/2, so H sets the top and bottom face positions
            // symmetrically.
            get { return h; }
            set { h = value; }
        }


        public double B
        {
            // The bottom flange runs from the web toward positive Z, ending at Z = B − A/2.
            get { return b; }
            set { b = value; }
        }


        public double C
        {
            // The top flange runs from the web toward negative Z, ending at Z = −C + A/2.
            get { return c; }
            set { c = value; }
        }

        #endregion Properties





        #region Constructors
        /// <summary>
        /// All constructors set the section type to be Z.
        /// </summary>
        public Z_Profile() : base()
        {
            // The section type is fixed here, and the other constructors chain to this one or to
            // the base copy constructor, so a new instance starts with zero dimensions and an
            // Unknown subtype.
            type = SectionType.Z;
            a = 0;
            e = 0;
            h = 0;
            b = 0;
            c = 0;
            subType = SectionSubType.Unknown;
        }


        /// <summary>
        /// Values are taken in the order height, bottom width, web thickness, flange thickness, top width.
        /// </summary>
        /// <param name="values"></param>
        public Z_Profile(params double[] values) : this()
        {
            // A null or empty array leaves every dimension at the zero set by the parameterless
            // constructor.
            if ((values != null) && (values.Length != 0))
            {
                // Entries are read by position in the documented order, not by field order:
                // values[0] is H, values[1] is B, values[2] is A, values[3] is E and values[4] is
                // C.
                h = (values.Length > 0 ? values[0] : 0);
                b = (values.Length > 1 ? values[1] : 1);
                a = (values.Length > 2 ? values[2] : 2);
                e = (values.Length > 3 ? values[3] : 3);
                c = (values.Length > 4 ? values[4] : 4);
            }
        }

        /// <summary>
        /// base(clone) copies the shared Profile state first, and the five Z dimensions are then
        /// copied through their properties.
        /// </summary>
        public Z_Profile(Z_Profile clone) : base(clone)
        {
            a = clone.A;
            e = clone.E;
            h = clone.H;
            b = clone.B;
            c = clone.C;
        }


        #endregion Constructors





        #region Methods
        public override double GetHeight()
        {
            return H;
        }


        public override double GetWidth()
        {
            // The overall width spans from the top flange tip to the bottom flange tip, counting
            // the web only once. For example, B = 60, C = 50 and A = 5 give 105, which matches the
            // contour's Z range from −C + A/2 = −47.5 to B − A/2 = 57.5.
            return B + C - A;
        }


        public override double GetBottomWidth()
        {
            return B;
        }


        public override double GetTopWidth()
        {
            return C;
        }


        public override double GetWebThickness(bool includeRadius)
        {
            // The web thickness is returned as stored, whatever the flag.
            return a;
        }


        public override double GetFlangeThickness(bool removeRadius)
        {
            return e;
        }


        public override double GetMinFlangeThickness(bool removeRadius)
        {
            // Because there is one flange thickness, the minimum, maximum and nominal values are
            // all E.
            return e;
        }


        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            return e;
        }


        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            // Only another Z_Profile can match. Each dimension must differ by strictly less than
            // precision, so with the default 0.0001, heights of 200 and 200.0001 compare unequal.
            if (otherProfile is Z_Profile other)
            {
                if (Math.Abs(B - other.B) >= precision) { return false; }
                if (Math.Abs(C - other.C) >= precision) { return false; }
                if (Math.Abs(E - other.E) >= precision) { return false; }
                if (Math.Abs(H - other.H) >= precision) { return false; }
                if (Math.Abs(A - other.A) >= precision) { return false; }

                return true;
            }
            return false;
        }


        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-06)
        {
            Face3D zProfileContour = new Face3D();

            List<ICurve3D> segments = new List<ICurve3D>();
            // The half sizes are rounded to 1e-06 before the corner coordinates are built, so that
            // shared corners computed from different sums land on the same values.
            double halfHeight = ValvoNia.Base.Tools.Math.Round(H / 2.0, 1e-06, false);
            double bottomWidth = ValvoNia.Base.Tools.Math.Round(B, 1e-06, false);
            double topWidth = ValvoNia.Base.Tools.Math.Round(C, 1e-06, false);
            double halfWebThickness = ValvoNia.Base.Tools.Math.Round(A / 2.0, 1e-06, false);
            double flangeThickness = ValvoNia.Base.Tools.Math.Round(E, 1e-06, false);

            // The outline is closed and has eight segments. It starts at the bottom of the web's
            // −Z face, rises to the underside of the top flange, runs out to the top flange tip,
            // climbs to the top face and returns across it to the web's +Z face. It then descends
            // to the top of the bottom flange, runs out to its tip, drops to the bottom face and
            // returns to the start. With H = 200, A = 10, E = 12 and C = 80, the second segment
            // runs at Y = 88 from Z = −5 to Z = −75.
            segments.Add(new Segment3D(0, -halfHeight, -halfWebThickness, 0, halfHeight - flangeThickness, -halfWebThickness));
            segments.Add(new Segment3D(0, halfHeight - flangeThickness, -halfWebThickness, 0, halfHeight - flangeThickness, -topWidth + halfWebThickness));
            segments.Add(new Segment3D(0, halfHeight - flangeThickness, -topWidth + halfWebThickness, 0, halfHeight, -topWidth + halfWebThickness));
            segments.Add(new Segment3D(0, halfHeight, -topWidth + halfWebThickness, 0, halfHeight, halfWebThickness));
            segments.Add(new Segment3D(0, halfHeight, halfWebThickness, 0, -halfHeight + flangeThickness, halfWebThickness));
            segments.Add(new Segment3D(0, -halfHeight + flangeThickness, halfWebThickness, 0, -halfHeight + flangeThickness, bottomWidth - halfWebThickness));
            segments.Add(new Segment3D(0, -halfHeight + flangeThickness, bottomWidth - halfWebThickness, 0, -halfHeight, bottomWidth - halfWebThickness));
            segments.Add(new Segment3D(0, -halfHeight, bottomWidth - halfWebThickness, 0, -halfHeight, -halfWebThickness));

            // The outline is rounded again to the caller's precision after the path is built.
            zProfileContour.Outline = new Path3D(segments);
            // Each segment starts where the previous one ends, so rounding keeps the path closed
            // only if equal coordinates round alike, which the 1e-06 pre-rounding above supports.
            zProfileContour.Outline.Round(precision);
            return zProfileContour;
        }


        /// <summary>
        /// Returns null if the specified part plane to show hidden lines for is not part of the section (ex: WIF, DIN, Z type sections).
        /// </summary>
        /// <param name="plane"></param>
        /// <returns></returns>
        public override List<Tuple<LineType, double, double>> GetHiddenLinesAxis(PartPlane plane)
        {
            // Planes that HasFace rejects get null rather than an empty list. Each of the four
            // accepted planes adds at least one entry.
            List<Tuple<LineType, double, double>> ret = null;
            if (HasFace(plane))
            {
                ret = new List<Tuple<LineType, double, double>>();
                switch (plane)
                {
                    // The front web face is at Z = +A/2. The top flange junction at Y = H/2 − E
                    // lies on the −Z side, behind this face, so it is dashed. The bottom flange
                    // junction at Y = −H/2 + E is on this face's side, so it is continuous.
                    case PartPlane.FrontWeb:
                        ret.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight() / 2.0 - GetFlangeThickness(false), GetWebThickness(false) / 2.0));
                        ret.Add(new Tuple<LineType, double, double>(LineType.Continuous, -GetHeight() / 2.0 + GetFlangeThickness(false), GetWebThickness(false) / 2.0));
                        break;
                    // The back web face at Z = −A/2 mirrors the front web: the top flange is on
                    // its side and is drawn continuous, while the bottom flange is behind it and
                    // is dashed.
                    case PartPlane.BackWeb:
                        ret.Add(new Tuple<LineType, double, double>(LineType.Continuous, GetHeight() / 2.0 - GetFlangeThickness(false), -GetWebThickness(false) / 2.0));
                        ret.Add(new Tuple<LineType, double, double>(LineType.Dashed, -GetHeight() / 2.0 + GetFlangeThickness(false), -GetWebThickness(false) / 2.0));
                        break;
                    // Each flange plane gets one dashed line, at its outer face height ±H/2,
                    // offset by half the web thickness.
                    case PartPlane.TopFlange:
                        ret.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight() / 2.0, -GetWebThickness(false) / 2.0));
                        break;
                    case PartPlane.BottomFlange:
                        ret.Add(new Tuple<LineType, double, double>(LineType.Dashed, -GetHeight() / 2.0, GetWebThickness(false) / 2.0));
                        break;
                }
            }
            return ret;
        }


        public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0)
        {
            Point3D origin = null;
            Vector3D yAxis = null;
            Vector3D zAxis = null;
            switch (plane)
            {
                case PartPlane.FrontWeb:
                case PartPlane.TopFlange:
                case PartPlane.BottomFlange:
                case PartPlane.BackWeb:
                    // All four faces share the half height. Each origin sits at the edge of a web
                    // face (Z = ±A/2) on the top or bottom face (Y = ±H/2).
                    double hh = GetHeight() / 2.0;
                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            // The front web origin is the bottom of the +Z web face, and its
                            // in-plane Y direction points up the web.
                            origin = new Point3D(0, -hh, GetWebThickness(false) / 2.0);
                            yAxis = Vector3D.AxisY;
                            zAxis = Vector3D.AxisX;
                            break;
                        case PartPlane.TopFlange:
                            // The top flange origin is at the top face above the +Z web face, with
                            // Y pointing toward −Z, where the top flange extends.
                            origin = new Point3D(0, hh, GetWebThickness(false) / 2.0);
                            yAxis = Vector3D.NegativeAxisZ;
                            zAxis = Vector3D.AxisX;
                            break;
                        case PartPlane.BottomFlange:
                            // The bottom flange origin uses -A/2 on Z, matching GetContour, which
                            // puts the bottom flange on positive Z (up to B - A/2). Any change to the
                            // face origins should be checked against the contour.
                            origin = new Point3D(0, -hh, -GetWebThickness(false) / 2.0);
                            yAxis = Vector3D.AxisZ;
                            zAxis = Vector3D.AxisX;
                            break;
                        case PartPlane.BackWeb:
                            // The back web origin is the top of the −Z face, with Y pointing
                            // downward, so its local Y runs opposite to the front web's.
                            origin = new Point3D(0, hh, -GetWebThickness(false) / 2.0);
                            yAxis = Vector3D.NegativeAxisY;
                            zAxis = Vector3D.AxisX;
                            break;
                    }
                    // Each of the four handled planes assigns all three values, so this check
                    // passes for them. Other planes skip the outer switch and return null.
                    if ((origin != null) && (yAxis != null) && (zAxis != null))
                    {
                        CoordinateSystem3D partFaceCS = new CoordinateSystem3D(origin, zAxis, yAxis);
                        // The result maps the XY planar surface's coordinate system onto the face
                        // system, with X along the profile length in every case.
                        return PlanarSurface.XY.CS.ToAnotherCS(partFaceCS);
                    }
                    break;
            }
            return null;
        }


        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.Z;
        }


        public override bool HasFace(PartPlane face)
        {
            // These four planes are the only faces a Z section reports. The same four drive
            // GetHiddenLinesAxis and GetTransformation2D.
            switch (face)
            {
                case PartPlane.FrontWeb:
                case PartPlane.TopFlange:
                case PartPlane.BottomFlange:
                case PartPlane.BackWeb:
                    return true;
                default:
                    return false;
            }
        }


        public override List<ToolingSolid> GetToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> ret = new List<ToolingSolid>();
            // Surface tooling is added first and through tooling after, and a null list from
            // either base method is skipped. The result is therefore never null, but it may be
            // empty.
            List<ToolingSolid> surfaceTooling = GetSurfaceToolingSolids(length, edgeGap, wsGap, precision);
            if (surfaceTooling != null)
            {
                foreach (ToolingSolid add in surfaceTooling)
                {
                    ret.Add(add);
                }
            }
            List<ToolingSolid> throughTooling = GetThroughToolingSolids(length, edgeGap, wsGap, precision);
            if (throughTooling != null)
            {
                foreach (ToolingSolid add in throughTooling)
                {
                    ret.Add(add);
                }
            }
            return ret;
        }


        protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid>
                ret = new List<ToolingSolid>();

            ToolingSolid sts = new ToolingSolid(PartPlane.FrontWeb);
            sts.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid tms = new ExtrudedSolid();
            // The outline lies on the front web face Z = +A/2 and is extruded by −A, so the solid
            // fills the web thickness down to Z = −A/2.
            tms.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            tms.Extrusion.Round(precision);

            double halfHeight = H / 2.0;
            // On the front side, only the bottom flange sits next to the web face, so only the
            // lower limit also clears the flange thickness. With H = 200, E = 12, edgeGap = 5 and
            // wsGap = 10: outsideGap = 10 and insideGap = 17, so the face runs from Y = −83 to Y =
            // 90.
            double outsideGap = Math.Max(edgeGap, wsGap);
            double insideGap = Math.Max(edgeGap + E, wsGap);

            Path3D outline = new Path3D();
            // The rectangle spans X from edgeGap to length − edgeGap and is traced top, right,
            // bottom, left, so the last segment ends where the first begins.
            outline.Curves.Add(new Segment3D(0 + edgeGap, halfHeight - outsideGap, A / 2, length - edgeGap, halfHeight - outsideGap, A / 2));
            outline.Curves.Add(new Segment3D(length - edgeGap, halfHeight - outsideGap, A / 2, length - edgeGap, -halfHeight + insideGap, A / 2));
            outline.Curves.Add(new Segment3D(length - edgeGap, -halfHeight + insideGap, A / 2, 0 + edgeGap, -halfHeight + insideGap, A / 2));
            outline.Curves.Add(new Segment3D(0 + edgeGap, -halfHeight + insideGap, A / 2, 0 + edgeGap, halfHeight - outsideGap, A / 2));

            outline.Round(precision);
            tms.Face = new Face3D(outline);

            sts.Solid = tms;
            ret.Add(sts);
            return ret;
        }


        protected override List<ToolingSolid> GetBackWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid>
                ret = new List<ToolingSolid>();

            ToolingSolid sts = new ToolingSolid(PartPlane.BackWeb);
            sts.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid tms = new ExtrudedSolid();
            // The back web outline lies at Z = −A/2 and is extruded by +A, the mirror image of the
            // front web.
            tms.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            tms.Extrusion.Round(precision);

            double halfHeight = H / 2.0;
            // The top flange sits on the back side of the web, so here the upper limit clears E
            // and the lower limit does not, the reverse of the front web.
            double outsideGap = Math.Max(edgeGap + E, wsGap);
            double insideGap = Math.Max(edgeGap, wsGap);

            Path3D outline = new Path3D();
            outline.Curves.Add(new Segment3D(0 + edgeGap, halfHeight - outsideGap, -A / 2, length - edgeGap, halfHeight - outsideGap, -A / 2));
            outline.Curves.Add(new Segment3D(length - edgeGap, halfHeight - outsideGap, -A / 2, length - edgeGap, -halfHeight + insideGap, -A / 2));
            outline.Curves.Add(new Segment3D(length - edgeGap, -halfHeight + insideGap, -A / 2, 0 + edgeGap, -halfHeight + insideGap, -A / 2));
            outline.Curves.Add(new Segment3D(0 + edgeGap, -halfHeight + insideGap, -A / 2, 0 + edgeGap, halfHeight - outsideGap, -A / 2));

            outline.Round(precision);
            tms.Face = new Face3D(outline);

            sts.Solid = tms;
            ret.Add(sts);
            return ret;
        }


        protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid>
                ret = new List<ToolingSolid>();

            ToolingSolid sts = new ToolingSolid(PartPlane.TopFlange);
            sts.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid tms = new ExtrudedSolid();
            // The outline lies on the top face Y = H/2 and is extruded downward by the flange
            // thickness.
            tms.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            tms.Extrusion.Round(precision);

            double halfHeight = H / 2.0;

            Path3D outline = new Path3D();
            outline.Curves.Add(new Segment3D(0 + edgeGap, halfHeight, -C + A / 2 + edgeGap, length - edgeGap, halfHeight, -C + A / 2 + edgeGap));
            outline.Curves.Add(new Segment3D(length - edgeGap, halfHeight, -C + A / 2 + edgeGap, length - edgeGap, halfHeight, +A / 2 + edgeGap));
            outline.Curves.Add(new Segment3D(length - edgeGap, halfHeight, +A / 2 + edgeGap, 0 + edgeGap, halfHeight, +A / 2 + edgeGap));
            outline.Curves.Add(new Segment3D(0 + edgeGap, halfHeight, +A / 2 + edgeGap, 0 + edgeGap, halfHeight, -C + A / 2 + edgeGap));

            outline.Round(precision);
            tms.Face = new Face3D(outline);

            sts.Solid = tms;
            ret.Add(sts);
            return ret;
        }


        protected override List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid>
                ret = new List<ToolingSolid>();

            ToolingSolid sts = new ToolingSolid(PartPlane.BottomFlange);
            sts.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid tms = new ExtrudedSolid();
            // The outline lies on the bottom face Y = −H/2 and is extruded upward by the flange
            // thickness.
            tms.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            tms.Extrusion.Round(precision);

            double halfHeight = H / 2.0;

            Path3D outline = new Path3D();
            outline.Curves.Add(new Segment3D(0 + edgeGap, -halfHeight, -A / 2 - edgeGap, length - edgeGap, -halfHeight, -A / 2 - edgeGap));
            outline.Curves.Add(new Segment3D(length - edgeGap, -halfHeight, -A / 2 - edgeGap, length - edgeGap, -halfHeight, +B - A / 2 - edgeGap));
            outline.Curves.Add(new Segment3D(length - edgeGap, -halfHeight, +B - A / 2 - edgeGap, 0 + edgeGap, -halfHeight, +B - A / 2 - edgeGap));
            outline.Curves.Add(new Segment3D(0 + edgeGap, -halfHeight, +B - A / 2 - edgeGap, 0 + edgeGap, -halfHeight, -A / 2 - edgeGap));

            outline.Round(precision);
            tms.Face = new Face3D(outline);

            sts.Solid = tms;
            ret.Add(sts);
            return ret;
        }


        protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid>
                ret = new List<ToolingSolid>();

            ToolingSolid sts = new ToolingSolid(PartPlane.FrontWeb);
            // Web through tooling is marked All rather than ThroughTooling. The flange through
            // methods below use ThroughTooling.
            sts.ToolingType = ToolingSolidType.All;
            ExtrudedSolid tms = new ExtrudedSolid();
            tms.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            tms.Extrusion.Round(precision);

            double halfHeight = H / 2.0;
            // Both vertical limits clear a flange thickness, so the region stays between the two
            // flanges. With H = 200, E = 12, edgeGap = 5 and wsGap = 10, the gap is 17 and the
            // face runs from Y = −83 to Y = 83.
            double gap = Math.Max(edgeGap + E, wsGap);

            Path3D outline = new Path3D();
            outline.Curves.Add(new Segment3D(0 + edgeGap, halfHeight - gap, A / 2, length - edgeGap, halfHeight - gap, A / 2));
            outline.Curves.Add(new Segment3D(length - edgeGap, halfHeight - gap, A / 2, length - edgeGap, -halfHeight + gap, A / 2));
            outline.Curves.Add(new Segment3D(length - edgeGap, -halfHeight + gap, A / 2, 0 + edgeGap, -halfHeight + gap, A / 2));
            outline.Curves.Add(new Segment3D(0 + edgeGap, -halfHeight + gap, A / 2, 0 + edgeGap, halfHeight - gap, A / 2));

            outline.Round(precision);
            tms.Face = new Face3D(outline);

            sts.Solid = tms;
            ret.Add(sts);
            return ret;
        }


        protected override List<ToolingSolid> GetBackWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid>
                ret = new List<ToolingSolid>();

            ToolingSolid sts = new ToolingSolid(PartPlane.BackWeb);
            sts.ToolingType = ToolingSolidType.All;
            ExtrudedSolid tms = new ExtrudedSolid();
            tms.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            tms.Extrusion.Round(precision);

            double halfHeight = H / 2.0;
            // The gap rule and the rectangle match the front web through tooling, placed on the
            // −A/2 face and extruded toward +Z.
            double gap = Math.Max(edgeGap + E, wsGap);

            Path3D outline = new Path3D();
            outline.Curves.Add(new Segment3D(0 + edgeGap, halfHeight - gap, -A / 2, length - edgeGap, halfHeight - gap, -A / 2));
            outline.Curves.Add(new Segment3D(length - edgeGap, halfHeight - gap, -A / 2, length - edgeGap, -halfHeight + gap, -A / 2));
            outline.Curves.Add(new Segment3D(length - edgeGap, -halfHeight + gap, -A / 2, 0 + edgeGap, -halfHeight + gap, -A / 2));
            outline.Curves.Add(new Segment3D(0 + edgeGap, -halfHeight + gap, -A / 2, 0 + edgeGap, halfHeight - gap, -A / 2));
            
            outline.Round(precision);
            tms.Face = new Face3D(outline);

            sts.Solid = tms;
            ret.Add(sts);
            return ret;
        }


        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid>
                ret = new List<ToolingSolid>();

            ToolingSolid sts = new ToolingSolid(PartPlane.TopFlange);
            sts.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid tms = new ExtrudedSolid();
            tms.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            tms.Extrusion.Round(precision);

            double halfHeight = H / 2.0;

            Path3D outline = new Path3D();
            // Only the overhanging part of the top flange is covered, from the tip at −C + A/2 +
            // edgeGap to −A/2 − edgeGap, which is edgeGap short of the web face. With C = 80, A =
            // 10 and edgeGap = 5, that is Z from −70 to −10.
            outline.Curves.Add(new Segment3D(0 + edgeGap, halfHeight, -C + A / 2 + edgeGap, length - edgeGap, halfHeight, -C + A / 2 + edgeGap));
            outline.Curves.Add(new Segment3D(length - edgeGap, halfHeight, -C + A / 2 + edgeGap, length - edgeGap, halfHeight, -A / 2 - edgeGap));
            outline.Curves.Add(new Segment3D(length - edgeGap, halfHeight, -A / 2 - edgeGap, 0 + edgeGap, halfHeight, -A / 2 - edgeGap));
            outline.Curves.Add(new Segment3D(0 + edgeGap, halfHeight, -A / 2 - edgeGap, 0 + edgeGap, halfHeight, -C + A / 2 + edgeGap));

            outline.Round(precision);
            tms.Face = new Face3D(outline);

            sts.Solid = tms;
            ret.Add(sts);
            return ret;
        }


        protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid>
                ret = new List<ToolingSolid>();

            ToolingSolid sts = new ToolingSolid(PartPlane.BottomFlange);
            sts.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid tms = new ExtrudedSolid();
            tms.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            tms.Extrusion.Round(precision);

            double halfHeight = H / 2.0;

            Path3D outline = new Path3D();
            // Only the overhanging part of the bottom flange is covered, from A/2 + edgeGap at the
            // web to B − A/2 − edgeGap at the tip. With B = 80, A = 10 and edgeGap = 5, that is Z
            // from 10 to 70.
            outline.Curves.Add(new Segment3D(0 + edgeGap, -halfHeight, +A / 2 + edgeGap, length - edgeGap, -halfHeight, +A / 2 + edgeGap));
            outline.Curves.Add(new Segment3D(length - edgeGap, -halfHeight, +A / 2 + edgeGap, length - edgeGap, -halfHeight, +B - A / 2 - edgeGap));
            outline.Curves.Add(new Segment3D(length - edgeGap, -halfHeight, +B - A / 2 - edgeGap, 0 + edgeGap, -halfHeight, +B - A / 2 - edgeGap));
            outline.Curves.Add(new Segment3D(0 + edgeGap, -halfHeight, +B - A / 2 - edgeGap, 0 + edgeGap, -halfHeight, +A / 2 + edgeGap));

            outline.Round(precision);
            tms.Face = new Face3D(outline);

            sts.Solid = tms;
            ret.Add(sts);
            return ret;
        }

        public override object Clone()
        {
            // Cloning goes through the copy constructor, so the base Profile state and all five
            // dimensions are carried over.
            return new Z_Profile(this);
        }


        #endregion Methods
    }
}
