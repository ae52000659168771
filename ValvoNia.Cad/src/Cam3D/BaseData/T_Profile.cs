/*
 * Describes a T section by four dimensions (depth h, flange width b, web thickness a, flange
 * thickness e) and turns them into geometry for a CAM model of a bar whose length runs along X.
 * The cross-section lies in the plane X = 0 and is centred on the origin, with Y as the depth axis
 * (flange top at +h/2, web foot at -h/2) and Z across the width. The contour, hidden-line,
 * 2D-transformation and tooling methods all use that same frame. Each tooling method builds one or
 * two ExtrudedSolid objects from a four-segment rectangle on a face plane, trimmed by edgeGap at
 * both bar ends and extruded through the web or flange thickness. GetAllToolingSolids,
 * GetSurfaceToolingSolids and GetThroughToolingSolids only collect the per-face lists. The
 * dimensions are plain mutable fields with no checks, so they must hold the final values before
 * any geometry is requested.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// T Profile
    /// </summary>
    /// <remarks>    
    ///        <![CDATA[          
    ///                             ____|_|_ 
    ///            ^               |         |       
    ///    Flange  |               |_|__|__|_|    
    ///            v                    |       
    ///                                 |       
    ///                                 |       
    ///                                 |       
    ///                                 |       
    ///                                 |       
    ///                                 |       
    ///            ^                  __|__     
    ///    Web     h                  |   |       
    ///            v                  |   |       
    ///                                 
    ///                                 A    
    ///                                 <-->
    ///            <-------->           e    
    ///                  b      
    /// ]]>
    /// </remarks>  
    public class T_Profile : Profile
    {
        #region Properties

        /// <summary>
        /// The profile a. (web thickness)
        /// </summary>
        protected double a;

        /// <summary>
        /// The profile e. (flange thickness)
        /// </summary>
        protected double e;

        /// <summary>
        /// The profile h. (depth)
        /// </summary>
        protected double h;

        /// <summary>
        /// The profile b (width, flange width)
        /// </summary>
        protected double b;

        /// <summary>
        /// Gets or sets the profile a. (web thickness)
        /// </summary>
        /// <value>
        /// A.
        /// </value>
        public double A
        {
            // A plain accessor with no validation: zero or negative values are accepted and go
            // straight into the contour and tooling coordinates.
            get => a;
            set => a = value;
        }

        /// <summary>
        /// Gets or sets the profile e. (flange thickness)
        /// </summary>
        /// <value>
        /// E.
        /// </value>
        public double E
        {
            get => e;
            set => e = value;
        }

        /// <summary>
        /// Gets or sets the profile h. (depth)
        /// </summary>
        /// <value>
        /// H.
        /// </value>
        public double H
        {
            get => h;
            set => h = value;
        }

        /// <summary>
        /// Gets or sets the profile b. (width, flange width)
        /// </summary>
        /// <value>
        /// B.
        /// </value>
        public double B
        {
            get => b;
            set => b = value;
        }
        #endregion
        #region Costructor

        /// <summary>
        /// Initializes a new instance of the <see cref="T_Profile"/> class.
        /// </summary>
        public T_Profile()
        {
            // Every construction path through this constructor tags the section as a T with no
            // subtype; the params constructor chains here first.
            type = SectionType.T;
            subType = SectionSubType.Unknown;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T_Profile"/> class.
        /// </summary>
        /// <param name="values">The values.</param>
        public T_Profile(params double[] values) : this()
        {
            // Null or empty input skips assignment, so all four dimensions keep the double default
            // of 0.
            if (values != null && values.Length > 0)
            {
                // Values are taken positionally in the order h, b, a, e, for example new
                // T_Profile(100, 80, 6, 8) gives depth 100, flange width 80, web 6 and flange 8.
                h = values.Length > 0 ? values[0] : 0;
                b = values.Length > 1 ? values[1] : 1;
                a = values.Length > 2 ? values[2] : 2;
                e = values.Length > 3 ? values[3] : 3;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T_Profile"/> class.
        /// </summary>
        /// <param name="clone">The clone.</param>
        public T_Profile(T_Profile clone) : base(clone)
        {
            // The base constructor runs first with the same source, then the four T dimensions are
            // copied through the source's properties.
            a = clone.A;
            e = clone.E;
            h = clone.H;
            b = clone.B;
        }
        #endregion Costructor

        #region Public Methods
        /// <summary>
        /// Gets the height of the profile.
        /// </summary>
        /// <returns></returns>
        public override double GetHeight()
        {
            // Depth is the full h, measured from the flange top to the web foot.
            return H;
        }
        /// <summary>
        /// Gets the width of the profile.
        /// </summary>
        /// <returns></returns>
        public override double GetWidth()
        {
            // Width is the flange width b, the widest part of the section.
            return B;
        }
        /// <summary>
        /// Get web thickness
        /// </summary>
        /// <param name="includeRadius">if set to <c>true</c> [include radius].</param>
        /// <returns></returns>
        public override double GetWebThickness(bool includeRadius)
        {
            // The flag is ignored because this section has no root radius, so the web thickness is
            // always a.
            return a;
        }
        /// <summary>
        /// Get flange thickness
        /// </summary>
        /// <param name="removeRadius">if set to <c>true</c> [remove radius].</param>
        /// <returns></returns>
        public override double GetFlangeThickness(bool removeRadius)
        {
            // The flag is ignored; the flange has no radius or taper, so e is returned.
            return e;
        }
        /// <summary>
        /// Get minimum flange thickness
        /// </summary>
        /// <param name="removeRadius">if set to <c>true</c> [remove radius].</param>
        /// <returns></returns>
        public override double GetMinFlangeThickness(bool removeRadius)
        {
            // Minimum, maximum and nominal flange thickness all equal e for this
            // constant-thickness flange.
            return e;
        }
        /// <summary>
        /// Get maximum flange thickness
        /// </summary>
        /// <param name="includeRadius">if set to <c>true</c> [include radius].</param>
        /// <returns></returns>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            // Same value as the minimum, since the flange thickness does not vary across the
            // width.
            return e;
        }
        /// <summary>
        /// Compare the current profile with another profile
        /// </summary>
        /// <param name="otherProfile">Profile to compare</param>
        /// <param name="precision">precision to use</param>
        /// <returns>
        /// True if two profiles are equals, otherwise false
        /// </returns>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            // Only another T_Profile can match; any other type, and a null argument, falls through
            // to false.
            if (otherProfile is T_Profile)
            {
                T_Profile profile = (T_Profile)otherProfile;
                // Each of the four dimensions must differ by strictly less than precision: with
                // the default 0.0001, a gap of 0.00005 matches but a gap of exactly 0.0001 does
                // not.
                return (Math.Abs(h - profile.H) < precision && Math.Abs(b - profile.B) < precision && Math.Abs(a - profile.A) < precision && Math.Abs(e - profile.E) < precision);
            }
            return false;
        }
        /// <summary>
        /// Gets the contour.
        /// </summary>
        /// <param name="precision">The physicaldata used tolerance.</param>
        /// <returns></returns>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-06)
        {
            // Builds the closed outline of the section in the X = 0 plane, Y up and Z across.
            Face3D mainBrep = new Face3D();

            List<ICurve3D> loop = new List<ICurve3D>();

            // Half depth and half widths are used because the outline is centred on the origin;
            // the flange thickness is kept whole since it is measured down from the top edge.
            double midHeight = ValvoNia.Base.Tools.Math.Round(H * 0.5, 1e-06, false);
            double midWidth = ValvoNia.Base.Tools.Math.Round(B * 0.5, 1e-06, false);
            double midA = ValvoNia.Base.Tools.Math.Round(A * 0.5, 1e-06, false);
            double midE = ValvoNia.Base.Tools.Math.Round(E, 1e-06, false);

            // The eight segments run from the right flange tip down, in along the flange
            // underside, down the right web face, across the foot, up the left web face, out under
            // the left flange, up the left tip and back across the top. With h=100, b=80, a=6, e=8
            // the (Y, Z) corners are (50,40), (42,40), (42,3), (-50,3), (-50,-3), (42,-3),
            // (42,-40), (50,-40).
            loop.Add(new Segment3D(0, midHeight, midWidth, 0, midHeight - midE, midWidth));
            loop.Add(new Segment3D(0, midHeight - midE, midWidth, 0, midHeight - midE, midA));
            loop.Add(new Segment3D(0, midHeight - midE, midA, 0, -midHeight, midA));
            loop.Add(new Segment3D(0, -midHeight, midA, 0, -midHeight, -midA));
            loop.Add(new Segment3D(0, -midHeight, -midA, 0, midHeight - midE, -midA));
            loop.Add(new Segment3D(0, midHeight - midE, -midA, 0, midHeight - midE, -midWidth));
            loop.Add(new Segment3D(0, midHeight - midE, -midWidth, 0, midHeight, -midWidth));
            // This top edge ends where the first segment starts, which closes the loop.
            loop.Add(new Segment3D(0, midHeight, -midWidth, 0, midHeight, midWidth));

            // The outline is assigned before rounding, so the rounding with precision acts on the
            // path the face holds.
            mainBrep.Outline = new Path3D(loop, false);
            mainBrep.Outline.Round(precision);

            return mainBrep;
        }
        /// <summary>
        /// Gets the hidden lines axis.
        /// </summary>
        /// <param name="plane">The plane.</param>
        /// <returns></returns>
        public override List<Tuple<LineType, double, double>> GetHiddenLinesAxis(PartPlane plane)
        {
            // Stays null for planes this section has no face on, so callers get null rather than
            // an empty list for those planes.
            List<Tuple<LineType, double, double>> lines = null;
            if (HasFace(plane))
            {
                lines = new List<Tuple<LineType, double, double>>();
                switch (plane)
                {
                    // Two dashed lines at the web foot level -h/2, at Z = +a/2 and -a/2, one for
                    // each web face.
                    case PartPlane.BottomFlange:
                        lines.Add(new Tuple<LineType, double, double>(LineType.Dashed,
                            -GetHeight() * 0.5, GetWebThickness(false) * 0.5));
                        lines.Add(new Tuple<LineType, double, double>(LineType.Dashed,
                            -GetHeight() * 0.5, -GetWebThickness(false) * 0.5));
                        break;
                    // Two dashed lines at the flange top level +h/2, at Z = ±a/2, where the web
                    // faces meet the flange.
                    case PartPlane.TopFlange:
                        lines.Add(new Tuple<LineType, double, double>(LineType.Dashed,
                            GetHeight() * 0.5, GetWebThickness(false) * 0.5));
                        lines.Add(new Tuple<LineType, double, double>(LineType.Dashed,
                            GetHeight() * 0.5, -GetWebThickness(false) * 0.5));
                        break;
                    // One continuous line at the flange underside level h/2 - e on the +a/2 side;
                    // with h=100, e=8, a=6 that is (42, 3).
                    case PartPlane.FrontWeb:
                        lines.Add(new Tuple<LineType, double, double>(LineType.Continuous,
                            GetHeight() * 0.5 - GetFlangeThickness(false), GetWebThickness(false) * 0.5));
                        break;
                    // Lines on the -a/2 side, the first at the flange underside level h/2 - e.
                    case PartPlane.BackWeb:
                        lines.Add(new Tuple<LineType, double, double>(LineType.Continuous,
                            GetHeight() * 0.5 - GetFlangeThickness(false), -GetWebThickness(false) * 0.5));
                        lines.Add(new Tuple<LineType, double, double>(LineType.Continuous,
                            -GetHeight() * 0.5 + GetFlangeThickness(false), -GetWebThickness(false) * 0.5));
                        break;
                }
            }
            // A listed plane that matches no case, if any, would return an empty list rather than
            // null.
            return lines;
        }
        /// <summary>
        /// Gets the transformation to 2D.
        /// </summary>
        /// <param name="plane">The plane.</param>
        /// <param name="length">The length.</param>
        /// <param name="width">The width.</param>
        /// <returns></returns>
        public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0)
        {
            //T Profile
            if (plane != PartPlane.FrontSection && plane != PartPlane.BackSection)
            {
                // Sections return null; for the face planes the origin sits at half depth above or
                // below the centre.
                double midHeight = (GetHeight() * 0.5);

                double midWidth = 0;
                double midWeb = 0;

                Point3D point = null;
                Vector3D vectorX = Vector3D.AxisX;
                Vector3D vectorY = null;

                switch (plane)
                {
                    // Front web view: origin at the web foot on the +a/2 face, X along the bar and
                    // Y upward along the depth.
                    case PartPlane.FrontWeb:
                        midWeb = GetWebThickness(false) * 0.5;
                        point = new Point3D(0, -midHeight, midWeb);
                        vectorY = Vector3D.AxisY;
                        break;
                    // Back web view: origin at the flange top on the -a/2 face with Y pointing
                    // down, so that face is seen from the other side.
                    case PartPlane.BackWeb:
                        midWeb = GetWebThickness(false) * 0.5;
                        point = new Point3D(0, midHeight, -midWeb);
                        vectorY = Vector3D.NegativeAxisY;
                        break;
                    // Top flange view: origin at the +b/2 edge of the flange top with Y pointing
                    // toward -Z, across the flange.
                    case PartPlane.TopFlange:
                        midWidth = GetWidth() * 0.5;
                        point = new Point3D(0, midHeight, midWidth);
                        vectorY = Vector3D.NegativeAxisZ;
                        break;
                    case PartPlane.BottomFlange:
                        GetFlangeThickness(false);
                        break;
                }

                // Any plane whose case left point or vectorY unset ends at the null return below.
                if (point != null && vectorX != null && vectorY != null)
                {
                    // The coordinate system is built from the face origin and its two in-plane
                    // axes, and the XY plane's coordinate system is mapped to it through
                    // ToAnotherCS.
                    CoordinateSystem3D cs3D = new CoordinateSystem3D(point, vectorX, vectorY);
                    return PlanarSurface.XY.CS.ToAnotherCS(cs3D);
                }
            }
            // Reached for the front and back sections and for planes that produced no coordinate
            // system.
            return null;
        }
        /// <summary>
        /// Gets the profile category.
        /// </summary>
        /// <returns></returns>
        public override Profile_Category GetProfileCategory()
        {
            // Fixed category for this shape; it does not depend on the dimensions.
            return Profile_Category.T;
        }
        /// <summary>
        /// Gets the DSTV profile code.
        /// </summary>
        /// <returns></returns>
        public override DstvProgarlaVel GetDstvProgarlaVel()
        {
            // Fixed DSTV code T for every instance.
            return DstvProgarlaVel.T;
        }
        /// <summary>
        /// Determines whether [has face] [the specified plane].
        /// </summary>
        /// <param name="face">The flange position.</param>
        /// <returns>
        ///   <c>true</c> if [has face] [the specified plane]; otherwise, <c>false</c>.
        /// </returns>
        public override bool HasFace(PartPlane face)
        {
            // Four planes count as faces; the front and back sections and any other plane, such as
            // InternalTopFlange, return false and so get no hidden lines.
            switch (face)
            {
                case PartPlane.BottomFlange:
                case PartPlane.TopFlange:
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        #region Protected Toolings Methods
        /// <summary>
        /// Gets the tooling solids.
        /// </summary>
        /// <param name="precision">The physicaldata.</param>
        /// <param name="length">The length.</param>
        /// <param name="edgeGap">The edge gap.</param>
        /// <param name="wsGap">The ws gap.</param>
        /// <returns></returns>
        protected override List<ValvoNia.Cad.Graphics.ToolingSolid> GetAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<ValvoNia.Cad.Cam3D.Toolings.PartBreak> breaks = null)
        {
            // Results are gathered in order: front web, back web, then the inner flange underside
            // when that option is enabled.
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            // These calls are virtual, so a null list from an override is skipped rather than
            // dereferenced.
            List<ToolingSolid> surfacesFrontWeb = GetFrontWebAllToolingSolids(length, edgeGap, wsGap, precision);
            if (surfacesFrontWeb != null)
            {
                foreach (ToolingSolid solid in surfacesFrontWeb)
                {
                    toolingSolids.Add(solid);
                }
            }

            List<ToolingSolid> surfacesBackWeb = GetBackWebAllToolingSolids(length, edgeGap, wsGap, precision);
            if (surfacesBackWeb != null)
            {
                foreach (var surface in surfacesBackWeb)
                {
                    toolingSolids.Add(surface);
                }
            }
            // The flange underside solids are added only when the IntenalFaceManagement setting is
            // true; otherwise the result holds just the two web solids.
            if (Param.IntenalFaceManagement)
            {
                List<ToolingSolid> surfacesTopFlange = GetInternalTopFlangeAllToolingSolids(length, edgeGap: edgeGap, wsGap: wsGap, precision: precision);
                if (surfacesTopFlange != null)
                {
                    foreach (var surface in surfacesTopFlange)
                    {
                        toolingSolids.Add(surface);
                    }
                }
            }

            // Can be empty only if every contributing call returns null or an empty list.
            return toolingSolids;
        }
        /// <summary>
        /// Gets the surface toolings solids.
        /// </summary>
        /// <param name="precision">The physicaldata.</param>
        /// <param name="length">The length.</param>
        /// <param name="edgeGap">The edge gap.</param>
        /// <param name="wsGap">The ws gap.</param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<ValvoNia.Cad.Cam3D.Toolings.PartBreak> breaks = null)
        {
            // Surface tooling for this section comes only from the top flange.
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            //Top flange
            List<ToolingSolid> surfacesTopFlange = GetTopFlangeSurfaceToolingSolids(length, edgeGap, wsGap, precision);
            if (surfacesTopFlange != null)
            {
                foreach (var surface in surfacesTopFlange)
                {
                    toolingSolids.Add(surface);
                }
            }
            return toolingSolids;
        }
        /// <summary>
        /// Gets the through toolings solids.
        /// </summary>
        /// <param name="precision">The physicaldata.</param>
        /// <param name="length">The length.</param>
        /// <param name="edgeGap">The edge gap.</param>
        /// <param name="wsGap">The ws gap.</param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<ValvoNia.Cad.Cam3D.Toolings.PartBreak> breaks = null)
        {
            // Through tooling for this section comes only from the top flange, which yields two
            // solids, one per side of the web.
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            List<ToolingSolid> surfacesTopFlange = GetTopFlangeThroughToolingSolids(length, edgeGap, wsGap, precision);
            if (surfacesTopFlange != null)
            {
                foreach (var surface in surfacesTopFlange)
                {
                    toolingSolids.Add(surface);
                }
            }

            return toolingSolids;
        }
        /// <summary>
        /// Gets the front web all toolings solids.
        /// </summary>
        /// <param name="precision">The physicaldata.</param>
        /// <param name="length">The length.</param>
        /// <param name="edgeGap">The edge gap.</param>
        /// <param name="wsGap">The ws gap.</param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetFrontWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<ValvoNia.Cad.Cam3D.Toolings.PartBreak> breaks = null)
        {
            //Initialization
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            //Create toolingSolid
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
            // A solid of type All marks a tooling that may cover the whole face area.
            toolingSolid.ToolingType = ToolingSolidType.All;

            //Create solid
            ExtrudedSolid solid = new ExtrudedSolid();
            // The rectangle sits on the +a/2 web face and is pushed by -a along Z, so the solid
            // passes through the full web to the -a/2 face.
            solid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            solid.Extrusion.Round(precision, false);

            // The top limit keeps clear of the flange by e plus edgeGap or by wsGap, whichever is
            // larger; the foot only by the larger gap. With h=100, e=8, edgeGap=2 and wsGap=5,
            // offset is 10 and offsetEnd is 5, so Y runs from 40 down to -45.
            double offset = Math.Max(edgeGap + e, wsGap);
            double offsetEnd = Math.Max(edgeGap, wsGap);

            Path3D path = new Path3D();

            // Four segments trace the rectangle from the start end along the top limit, down the
            // far end, back along the bottom and up to close, with X from edgeGap to length -
            // edgeGap.
            path.Curves.Add(new Segment3D(0 + edgeGap, h * 0.5 - offset, a * 0.5, length - edgeGap, h * 0.5 - offset, a * 0.5));
            path.Curves.Add(new Segment3D(length - edgeGap, h * 0.5 - offset, a * 0.5, length - edgeGap, -h * 0.5 + offsetEnd, a * 0.5));
            path.Curves.Add(new Segment3D(length - edgeGap, -h * 0.5 + offsetEnd, a * 0.5, 0 + edgeGap, -h * 0.5 + offsetEnd, a * 0.5));
            path.Curves.Add(new Segment3D(0 + edgeGap, -h * 0.5 + offsetEnd, a * 0.5, 0 + edgeGap, h * 0.5 - offset, a * 0.5));
            path.Round(precision);
            solid.Face = new Face3D(path);
            toolingSolid.Solid = solid;

            toolingSolids.Add(toolingSolid);

            return toolingSolids;
        }
        /// <summary>
        /// Gets the back web all toolings solids.
        /// </summary>
        /// <param name="precision">The physicaldata.</param>
        /// <param name="length">The length.</param>
        /// <param name="edgeGap">The edge gap.</param>
        /// <param name="wsGap">The ws gap.</param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<ValvoNia.Cad.Cam3D.Toolings.PartBreak> breaks = null)
        {
            //Initialization
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            //Create toolingSolid
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BackWeb);
            toolingSolid.ToolingType = ToolingSolidType.All;

            //Create solid
            ExtrudedSolid solid = new ExtrudedSolid();
            // Mirror of the front web solid: the rectangle sits on the -a/2 face and is pushed by
            // +a, through the web toward +Z.
            solid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            solid.Extrusion.Round(precision, false);

            // Same clearances as the front web, e plus edgeGap (or wsGap) below the flange and the
            // larger gap above the foot.
            double offset = Math.Max(edgeGap + e, wsGap);
            double offsetEnd = Math.Max(edgeGap, wsGap);
            Path3D path = new Path3D();
            // Same rectangle as the front web with Z negated, traced in the same order.
            path.Curves.Add(new Segment3D(0 + edgeGap, h * 0.5 - offset, -a * 0.5, length - edgeGap, h * 0.5 - offset, -a * 0.5));
            path.Curves.Add(new Segment3D(length - edgeGap, h * 0.5 - offset, -a * 0.5, length - edgeGap, -h * 0.5 + offsetEnd, -a * 0.5));
            path.Curves.Add(new Segment3D(length - edgeGap, -h * 0.5 + offsetEnd, -a * 0.5, 0 + edgeGap, -h * 0.5 + offsetEnd, -a * 0.5));
            path.Curves.Add(new Segment3D(0 + edgeGap, -h * 0.5 + offsetEnd, -a * 0.5, 0 + edgeGap, h * 0.5 - offset, -a * 0.5));

            path.Round(6);

            solid.Face = new Face3D(path);
            toolingSolid.Solid = solid;

            toolingSolids.Add(toolingSolid);

            return toolingSolids;
        }
        /// <summary>
        /// Gets the top flange surface toolings solids.
        /// </summary>
        /// <param name="precision">The physicaldata.</param>
        /// <param name="length">The length.</param>
        /// <param name="edgeGap">The edge gap.</param>
        /// <param name="wsGap">The ws gap.</param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<ValvoNia.Cad.Cam3D.Toolings.PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            //Create toolingSolid
            ToolingSolid toolingSolid2 = new ToolingSolid(PartPlane.TopFlange);
            // One solid covering the flange top surface across its whole usable width, web zone
            // included.
            toolingSolid2.ToolingType = ToolingSolidType.SurfaceTooling;
            //Create solid
            ExtrudedSolid solid2 = new ExtrudedSolid();
            // The rectangle lies on the flange top at Y = h/2 and is pushed down by e, through the
            // flange to its underside.
            solid2.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            solid2.Extrusion.Round(precision, false);

            // Both long edges are pulled in from the flange tips by the larger gap; with b=80,
            // edgeGap=2 and wsGap=5 the rectangle spans Z from -35 to 35.
            double offset = Math.Max(edgeGap, wsGap);

            Path3D path = new Path3D();

            // Traced from the start end along the -Z side, across the far end, back along the +Z
            // side and across the start end to close.
            path.Curves.Add(new Segment3D(
                    0 + edgeGap, h * 0.5, -b * 0.5 + offset,
                    length - edgeGap, h * 0.5, -b * 0.5 + offset));
            path.Curves.Add(new Segment3D(
                    length - edgeGap, h * 0.5, -b * 0.5 + offset,
                    length - edgeGap, h * 0.5, b * 0.5 - offset));
            path.Curves.Add(new Segment3D(
                    length - edgeGap, h * 0.5, b * 0.5 - offset,
                    0 + edgeGap, h * 0.5, b * 0.5 - offset));
            path.Curves.Add(new Segment3D(
                    0 + edgeGap, h * 0.5, b * 0.5 - offset,
                    0 + edgeGap, h * 0.5, -b * 0.5 + offset));
            path.Round(precision);
            solid2.Face = new Face3D(path);
            toolingSolid2.Solid = solid2;
            toolingSolids.Add(toolingSolid2);

            return toolingSolids;
        }
        /// <summary>
        /// Gets the top flange through toolings solids.
        /// </summary>
        /// <param name="precision">The physicaldata.</param>
        /// <param name="length">The length.</param>
        /// <param name="edgeGap">The edge gap.</param>
        /// <param name="wsGap">The ws gap.</param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<ValvoNia.Cad.Cam3D.Toolings.PartBreak> breaks = null)
        {
            // First solid covers the flange top on the -Z side of the web, from the trimmed tip up
            // to -a/2 + edgeGap.
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            //Create toolingSolid
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.TopFlange);
            toolingSolid.ToolingType = ToolingSolidType.ThroughTooling;

            //Create solid
            ExtrudedSolid solid = new ExtrudedSolid();
            // Pushed down by e from the flange top so the solid spans the whole flange thickness.
            solid.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);

            double offset = Math.Max(edgeGap, wsGap);

            Path3D path = new Path3D();

            // The outer edge is at -b/2 + offset and the inner edge at -a/2 + edgeGap, with X from
            // edgeGap to length - edgeGap.
            path.Curves.Add(new Segment3D(
                    0 + edgeGap, h * 0.5, -b * 0.5 + offset,
                    length - edgeGap, h * 0.5, -b * 0.5 + offset));
            path.Curves.Add(new Segment3D(
                    length - edgeGap, h * 0.5, -b * 0.5 + offset,
                    length - edgeGap, h * 0.5, -a * 0.5 + edgeGap));
            path.Curves.Add(new Segment3D(
                    length - edgeGap, h * 0.5, -a * 0.5 + edgeGap,
                    0 + edgeGap, h * 0.5, -a * 0.5 + edgeGap));
            path.Curves.Add(new Segment3D(
                    0 + edgeGap, h * 0.5, -a * 0.5 + edgeGap,
                    0 + edgeGap, h * 0.5, -b * 0.5 + offset));
            path.Round(precision);
            solid.Face = new Face3D(path);
            toolingSolid.Solid = solid;
            toolingSolids.Add(toolingSolid);

            //Create toolingSolid
            ToolingSolid toolingSolid1 = new ToolingSolid(PartPlane.TopFlange);
            // Second solid mirrors the first on the +Z side, from a/2 - edgeGap out to b/2 -
            // offset, with the same downward extrusion.
            toolingSolid1.ToolingType = ToolingSolidType.ThroughTooling;

            //Create solid
            ExtrudedSolid solid1 = new ExtrudedSolid();
            solid1.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            solid1.Extrusion.Round(precision, false);

            Path3D path1 = new Path3D();

            // Same rectangle as the first through solid with Z negated.
            path1.Curves.Add(new Segment3D(
                    0 + edgeGap, h * 0.5, b * 0.5 - offset,
                    length - edgeGap, h * 0.5, b * 0.5 - offset));
            path1.Curves.Add(new Segment3D(
                    length - edgeGap, h * 0.5, b * 0.5 - offset,
                    length - edgeGap, h * 0.5, a * 0.5 - edgeGap));
            path1.Curves.Add(new Segment3D(
                    length - edgeGap, h * 0.5, a * 0.5 - edgeGap,
                    0 + edgeGap, h * 0.5, a * 0.5 - edgeGap));
            path1.Curves.Add(new Segment3D(
                    0 + edgeGap, h * 0.5, a * 0.5 - edgeGap,
                    0 + edgeGap, h * 0.5, b * 0.5 - offset));
            path1.Round(precision);
            solid1.Face = new Face3D(path1);
            toolingSolid1.Solid = solid1;
            toolingSolids.Add(toolingSolid1);

            return toolingSolids;
        }
        /// <summary>
        /// Gets the internal top flange all toolings solids.
        /// </summary>
        /// <param name="precision">The physicaldata.</param>
        /// <param name="length">The length.</param>
        /// <param name="edgeGap">The edge gap.</param>
        /// <param name="wsGap">The ws gap.</param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<ValvoNia.Cad.Cam3D.Toolings.PartBreak> breaks = null)
        {
            // Both solids start at the flange underside, Y = h/2 - e, one on each side of the web,
            // tagged with the internal top flange plane.
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            //Create toolingSolid
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.InternalTopFlange);
            toolingSolid.ToolingType = ToolingSolidType.All;

            //Create solid
            ExtrudedSolid solid = new ExtrudedSolid();
            // Extruded upward by e so each solid fills the flange from its underside to its top.
            solid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);

            double offset = Math.Max(edgeGap, wsGap);

            Path3D path = new Path3D();

            // -Z side: outer edge at -b/2 + offset, inner edge at -a/2 + edgeGap; with h=100 and
            // e=8 the plane is Y = 42.
            path.Curves.Add(new Segment3D(
                    0 + edgeGap, h * 0.5 - e, -b * 0.5 + offset,
                    length - edgeGap, h * 0.5 - e, -b * 0.5 + offset));
            path.Curves.Add(new Segment3D(
                    length - edgeGap, h * 0.5 - e, -b * 0.5 + offset,
                    length - edgeGap, h * 0.5 - e, -a * 0.5 + edgeGap));
            path.Curves.Add(new Segment3D(
                    length - edgeGap, h * 0.5 - e, -a * 0.5 + edgeGap,
                    0 + edgeGap, h * 0.5 - e, -a * 0.5 + edgeGap));
            path.Curves.Add(new Segment3D(
                    0 + edgeGap, h * 0.5 - e, -a * 0.5 + edgeGap,
                    0 + edgeGap, h * 0.5 - e, -b * 0.5 + offset));
            path.Round(precision);
            solid.Face = new Face3D(path);
            toolingSolid.Solid = solid;
            toolingSolids.Add(toolingSolid);

            //Create toolingSolid
            ToolingSolid toolingSolid1 = new ToolingSolid(PartPlane.InternalTopFlange);
            toolingSolid1.ToolingType = ToolingSolidType.All;

            //Create solid
            ExtrudedSolid solid1 = new ExtrudedSolid();
            solid1.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            solid1.Extrusion.Round(precision, false);

            Path3D path1 = new Path3D();

            // +Z side mirror, from b/2 - offset in to a/2 - edgeGap on the same underside plane.
            path1.Curves.Add(new Segment3D(
                    0 + edgeGap, h * 0.5 - e, b * 0.5 - offset,
                    length - edgeGap, h * 0.5 - e, b * 0.5 - offset));
            path1.Curves.Add(new Segment3D(
                    length - edgeGap, h * 0.5 - e, b * 0.5 - offset,
                    length - edgeGap, h * 0.5 - e, a * 0.5 - edgeGap));
            path1.Curves.Add(new Segment3D(
                    length - edgeGap, h * 0.5 - e, a * 0.5 - edgeGap,
                    0 + edgeGap, h * 0.5 - e, a * 0.5 - edgeGap));
            path1.Curves.Add(new Segment3D(
                    0 + edgeGap, h * 0.5 - e, a * 0.5 - edgeGap,
                    0 + edgeGap, h * 0.5 - e, b * 0.5 - offset));
            path1.Round(precision);
            solid1.Face = new Face3D(path1);
            toolingSolid1.Solid = solid1;
            toolingSolids.Add(toolingSolid1);

            return toolingSolids;
        }
        /// <summary>
        /// Gets the front web tooling surface from a face thickness.
        /// </summary>
        /// <param name="precision"></param>
        /// <param name="length"></param>
        /// <param name="edgeGap"></param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<ValvoNia.Cad.Cam3D.Toolings.PartBreak> breaks = null)
        {
            // Covers the band of the web face that lies level with the flange thickness, shrunk by
            // edgeGap on every side.
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            //Create toolingSolid
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
            // Face-thickness tooling is kept apart from surface and through tooling by this type
            // tag.
            toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;

            //Create solid
            ExtrudedSolid solid = new ExtrudedSolid();
            // Pushed by -a from the +a/2 face, so the band solid crosses the whole web.
            solid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            solid.Extrusion.Round(precision, false);

            Path3D path = new Path3D();

            // Y runs from h/2 - edgeGap down to h/2 - e + edgeGap; with h=100, e=8, edgeGap=1 that
            // is 49 to 43. If edgeGap exceeds e/2 the two limits swap order.
            path.Curves.Add(new Segment3D(0 + edgeGap, h * 0.5 - edgeGap, a * 0.5, length - edgeGap, h * 0.5 - edgeGap, a * 0.5));
            path.Curves.Add(new Segment3D(length - edgeGap, h * 0.5 - edgeGap, a * 0.5, length - edgeGap, h * 0.5 - e + edgeGap, a * 0.5));
            path.Curves.Add(new Segment3D(length - edgeGap, h * 0.5 - e + edgeGap, a * 0.5, 0 + edgeGap, h * 0.5 - e + edgeGap, a * 0.5));
            path.Curves.Add(new Segment3D(0 + edgeGap, h * 0.5 - e + edgeGap, a * 0.5, 0 + edgeGap, h * 0.5 - edgeGap, a * 0.5));
            path.Round(precision);
            solid.Face = new Face3D(path);
            toolingSolid.Solid = solid;

            toolingSolids.Add(toolingSolid);

            return toolingSolids;
        }
        /// <summary>
        /// Gets the back web tooling surface from a face thickness.
        /// </summary>
        /// <param name="precision"></param>
        /// <param name="length"></param>
        /// <param name="edgeGap"></param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<ValvoNia.Cad.Cam3D.Toolings.PartBreak> breaks = null)
        {
            // Mirror of the front web band on the -a/2 face.
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            //Create toolingSolid
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BackWeb);
            toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;

            //Create solid
            ExtrudedSolid solid = new ExtrudedSolid();
            // Pushed by +a from the -a/2 face, back through the web toward +Z.
            solid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            solid.Extrusion.Round(precision, false);

            Path3D path = new Path3D();

            // Same Y band as the front web version, h/2 - edgeGap down to h/2 - e + edgeGap, at Z
            // = -a/2.
            path.Curves.Add(new Segment3D(0 + edgeGap, h * 0.5 - edgeGap, -a * 0.5, length - edgeGap, h * 0.5 - edgeGap, -a * 0.5));
            path.Curves.Add(new Segment3D(length - edgeGap, h * 0.5 - edgeGap, -a * 0.5, length - edgeGap, h * 0.5 - e + edgeGap, -a * 0.5));
            path.Curves.Add(new Segment3D(length - edgeGap, h * 0.5 - e + edgeGap, -a * 0.5, 0 + edgeGap, h * 0.5 - e + edgeGap, -a * 0.5));
            path.Curves.Add(new Segment3D(0 + edgeGap, h * 0.5 - e + edgeGap, -a * 0.5, 0 + edgeGap, h * 0.5 - edgeGap, -a * 0.5));
            path.Round(precision);
            solid.Face = new Face3D(path);
            toolingSolid.Solid = solid;
            toolingSolids.Add(toolingSolid);

            return toolingSolids;
        }
        /// <summary>
        /// Gets the top flange tooling surface from a face thickness.
        /// </summary>
        /// <param name="precision"></param>
        /// <param name="length"></param>
        /// <param name="edgeGap"></param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetTopFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<ValvoNia.Cad.Cam3D.Toolings.PartBreak> breaks = null)
        {
            // Covers the flange top strip that lies directly over the web, shrunk by edgeGap on
            // each side.
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            //Create toolingSolid
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.TopFlange);
            toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;

            //Create solid
            ExtrudedSolid solid = new ExtrudedSolid();
            // Pushed down by e through the flange from its top surface.
            solid.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);

            Path3D path = new Path3D();

            // Z runs from -a/2 + edgeGap to a/2 - edgeGap; with a=6 and edgeGap=1 that is -2 to 2,
            // and for edgeGap above a/2 the edges cross.
            path.Curves.Add(new Segment3D(0 + edgeGap, h * 0.5, -a * 0.5 + edgeGap, length - edgeGap, h * 0.5, -a * 0.5 + edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, h * 0.5, -a * 0.5 + edgeGap, length - edgeGap, h * 0.5, a * 0.5 - edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, h * 0.5, a * 0.5 - edgeGap, 0 + edgeGap, h * 0.5, a * 0.5 - edgeGap));
            path.Curves.Add(new Segment3D(0 + edgeGap, h * 0.5, a * 0.5 - edgeGap, 0 + edgeGap, h * 0.5, -a * 0.5 + edgeGap));
            path.Round(precision);
            solid.Face = new Face3D(path);
            toolingSolid.Solid = solid;
            toolingSolids.Add(toolingSolid);

            return toolingSolids;
        }
        /// <summary>
        /// Gets the bottom flange tooling surface from a face thickness.
        /// </summary>
        /// <param name="precision"></param>
        /// <param name="length"></param>
        /// <param name="edgeGap"></param>
        /// <returns></returns>
        protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<ValvoNia.Cad.Cam3D.Toolings.PartBreak> breaks = null)
        {
            // The rectangle is built on the plane Y = h/2 - e over the web width and tagged with
            // the bottom flange plane.
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            //Create toolingSolid
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BottomFlange);
            toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;

            //Create solid
            ExtrudedSolid solid = new ExtrudedSolid();
            // Extruded upward by e from that plane.
            solid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);

            Path3D path = new Path3D();

            // Z spans -a/2 + edgeGap to a/2 - edgeGap, the same strip as the top flange
            // face-thickness solid, one flange thickness lower.
            path.Curves.Add(new Segment3D(0 + edgeGap, h * 0.5 - e, -a * 0.5 + edgeGap, length - edgeGap, h * 0.5 - e, -a * 0.5 + edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, h * 0.5 - e, -a * 0.5 + edgeGap, length - edgeGap, h * 0.5 - e, a * 0.5 - edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, h * 0.5 - e, a * 0.5 - edgeGap, 0 + edgeGap, h * 0.5 - e, a * 0.5 - edgeGap));
            path.Curves.Add(new Segment3D(0 + edgeGap, h * 0.5 - e, a * 0.5 - edgeGap, 0 + edgeGap, h * 0.5 - e, -a * 0.5 + edgeGap));
            path.Round(precision);
            solid.Face = new Face3D(path);
            toolingSolid.Solid = solid;
            toolingSolids.Add(toolingSolid);

            return toolingSolids;
        }
        #endregion Protected Toolings Methods
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Goes through the copy constructor, so the base state and all four dimensions come
            // from this instance.
            return new T_Profile(this);
        }
    }
}
