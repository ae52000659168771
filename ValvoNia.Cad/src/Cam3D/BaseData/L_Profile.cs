using ValvoNia.Base.Enums;
using ValvoNia.Base.Profile;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Graphics.Solids;
using ValvoNia.Base.Tools;
using System.Drawing.Design;
using Math = System.Math;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Class for BaseData.L section
    /// </summary>
    public class L_Profile : Profile
    {
        #region Members

        /// <summary>
        /// Leg thickness. Both legs share it, so every web and flange thickness getter returns this
        /// value.
        /// </summary>
        protected double a;
        protected double h;
        protected double b;
        /// <summary>
        /// Leg angle in degrees. GetContour treats both 90 and 0 as a right-angle section.
        /// </summary>
        protected double angle;



        #endregion // Members

        #region Properties

        
        /// <summary>
        /// Gets or sets the L thickness dimension
        /// </summary>
        public double A
        {
            get { return a; }
            set
            {
                a = value;    
            }
        }

       
        /// <summary>
        /// Gets or sets the H dimension
        /// </summary>
        public double H
        {
            get { return h; }
            set
            {
                h = value;
            }

        }

        /// <summary>
        /// Gets or sets the Wide dimension
        /// </summary>
        public double B
        {
            get { return b; }
            set
            {
                b = value;
            }
        }

       
        /// <summary>
        /// Gets or sets the angle in degree
        /// </summary>
        public double Angle
        {
            get { return angle; }
            set
            {
                angle = value;
            }
        }
        #endregion // Properties

        /// <summary>
        /// Constructor without parameters
        /// Dimensions will be initialized by zero and the angle by 90 degrees
        /// </summary>
        public L_Profile() : base()
        {
            // Defaults are zero dimensions and a 90 degree angle. GetContour draws the right-angle
            // outline for this angle.
            this.type = SectionType.L;
            this.subType = SectionSubType.Unknown;
            this.h = 0;
            this.a = 0;
            this.b = 0;
            this.angle = 90;
        }

        /// <summary>
        /// Constructor for L_Profile
        /// </summary>
        /// <param name="values">Values array {h, b, a, angle}</param>
        public L_Profile(params double[] values) : this()
        {
            // A null or empty array keeps the defaults from the parameterless constructor.
            if (values != null && values.Length > 0)
            {
                // The order is h, b, a, angle. Missing trailing values keep their defaults, so
                // {100, 80} gives A = 0 and a 90 degree angle.
                this.h = values.Length > 0 ? values[0] : 0;
                this.b = values.Length > 1 ? values[1] : this.b;
                this.a = values.Length > 2 ? values[2] : this.a;
                this.angle = values.Length > 3 ? values[3] : this.angle;

            }
        }

        /// <summary>
        /// Constructor for L_Profile with clone profile
        /// </summary>
        /// <param name="clone">The object to clone from</param>
        public L_Profile(L_Profile clone) : base(clone)
        {
            // All four fields are doubles, so the copy shares no state with the source except what
            // the base copy constructor shares.
            this.a = clone.A;
            this.b = clone.B;
            this.h = clone.H;
            this.angle = clone.Angle;
        }

        /// <summary>
        /// Gets the height of the section
        /// </summary>
        /// <returns></returns>
        public override double GetHeight()
        {
            return H;
        }

        /// <summary>
        /// Gets the width of the section
        /// </summary>
        /// <returns></returns>
        public override double GetWidth()
        {
            return B;
        }

        /// <summary>
        /// Gets the web thickness
        /// if includes radius then return minimum dimension
        /// </summary>
        /// <param name="includeRadius">If true add fillet radius</param>
        /// <returns></returns>
        public override double GetWebThickness(bool includeRadius)
        {
            // The radius flag is ignored because this section has no fillet term. The thickness is
            // always A.
            return A;
        }
        /// <summary>
        /// Gets the flange thickness
        /// If removeRadius is true remove the max radius height from dimension
        /// </summary>
        /// <param name="removeRadius">If true remove fillet radius</param>
        /// <returns></returns>
        public override double GetFlangeThickness(bool removeRadius)
        {
            // The radius flag is ignored. Both legs have thickness A.
            return A; 
        }

        /// <summary>
        /// Gets the minimum flange thickness
        /// If removeRadius is true remove the min radius height from dimension
        /// </summary>
        /// <param name="removeRadius">If true remove fillet radius</param>
        /// <returns></returns>
        public override double GetMinFlangeThickness(bool removeRadius)
        {
            // The radius flag is ignored. Both legs have thickness A.
            return A; 
        }

        /// <summary>
        /// Gets the maximum flange thickness 
        /// If includeRadius is false return max flange thickness
        /// If includeRadius is true return includes the max radius height to dimension
        /// </summary>
        /// <param name="includeRadius">If true add fillet radius</param>
        /// <returns></returns>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            // The radius flag is ignored. Both legs have thickness A.
            return A;
        }

        /// <summary>
        /// Gets the height of the bundling rectangle
        /// Considers the min radius
        /// </summary>
        /// <returns></returns>
        public override double GetBundleHeight()
        {
            // This is the tilt of the section inside its bundling rectangle, taken from the leg
            // lengths minus thickness. For H = B = 100 and A = 10 it is atan(90/90) = 45 degrees.
            double angle = Math.Atan((B - A) / (H - A)); //in radians

            double hBprime = Math.Sin(angle) * H;
            double aBprime = Math.Cos(angle) * A;

            // For H = B = 100, A = 10 and 45 degrees: 100*0.7071 + 10*0.7071 = 77.78.
            return hBprime + aBprime;
        }

        /// <summary>
        /// Gets the width of the bundling rectangle
        /// Considers the min radius
        /// </summary>
        /// <returns></returns>
        public override double GetBundleWidth()
        {
            // This uses the same tilt as GetBundleHeight, so both bundle sides describe one
            // rotated rectangle.
            double angle = Math.Atan((B - A) / (H - A)); //in radians

            double aBprime = Math.Cos(angle) *  H;
            double hBprime = Math.Sin(angle) * B;

            // For H = B = 100, A = 10 and 45 degrees: 100*0.7071 + 100*0.7071 = 141.42.
            return aBprime + hBprime;
        }

        /// <summary>
        /// Gets the profile thickness in A coordinate
        /// If the result have fillet will return its radius
        /// </summary>
        /// <returns></returns>
        public override double GetThickness()
        {
            return A;
        }


        /// <summary>
        /// is equal to the otherProfile
        /// </summary>
        /// <param name="otherProfile"></param>
        /// <returns></returns>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            // A profile of any other type never compares equal.
            if (otherProfile is L_Profile)
            {
                L_Profile otherH = (L_Profile)otherProfile;

                // All four values must differ by strictly less than the precision, including the
                // angle in degrees.
                if (Math.Abs(this.H - otherH.H) < precision)
                    if (Math.Abs(this.B - otherH.B) < precision)
                        if (Math.Abs(this.A - otherH.A) < precision)
                            return Math.Abs(this.angle - otherH.Angle) < precision;
               

            }

            return false;
        }

        /// <summary>
        /// Gets the profile contour path considering the profile dimensions at "X = 0" plane
        /// </summary>
        /// <returns></returns>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-06)
        {
            Face3D contour = new Face3D();

            List<ICurve3D> curves = new List<ICurve3D>();

            // The half sizes are rounded so that the outline vertices land on the same grid as the
            // Round(precision) applied to the outline.
            double H2 = ValvoNia.Base.Tools.Math.Round(this.H / 2, 1e-06, false);
            double B2 = ValvoNia.Base.Tools.Math.Round(this.B / 2, 1e-06, false);
            double a = ValvoNia.Base.Tools.Math.Round(this.A, 1e-06, false);
            // This is the deviation of the top leg from a right angle, in radians. At 90 degrees
            // it is 0, and at 60 degrees it is pi/6.
            double angleProfile = (Math.PI / 2 - ValvoNia.Cad.Geometry.Utility.DegreesToRadians(this.angle));

            // Right-angle case. The section lies in the X = 0 plane and is centred on the origin,
            // with Y as height and Z as width. The top leg spans the full width between Y = H2 - a
            // and Y = H2. The upright leg spans the full height between Z = B2 - a and Z = B2. For
            // H = 100, B = 80 and a = 10, the corner is at (50, 40) and the inner corner is at
            // (40, 30).
            if (this.angle == 0 || this.angle == 90)
            {
                // The six segments run in order from end to start, so the path is a closed loop
                // even though the Path3D is built with false.
                curves.Add(new Segment3D(0, H2 - a, -B2, 0, H2, -B2));
                curves.Add(new Segment3D(0, H2, -B2, 0, H2, +B2));
                curves.Add(new Segment3D(0, H2, +B2, 0, -H2, +B2));
                curves.Add(new Segment3D(0, -H2, +B2, 0, -H2, +B2 - a));
                curves.Add(new Segment3D(0, -H2, +B2 - a, 0, H2 - a, +B2 - a));
                curves.Add(new Segment3D(0, H2 - a, +B2 - a, 0, H2 - a, -B2));
            }
            else
            {
                // This is the fallback inner corner height. It is used when the two lines below do
                // not meet in a single point.
                double H1 = H2 - a;
                // This is the outer edge of the top leg, rotated about the outer corner (H2, B2)
                // by angleProfile.
                Segment2D ry = new Segment2D(H2 - 2 * B2 * Math.Sin(angleProfile), -1 * (-B2 + 2 * B2 * Math.Cos(angleProfile)), H2, B2);
                // This is the inner face of the upright leg, at B2 - a.
                Segment2D ea = new Segment2D(-H2, B2 - a, +H2, B2 - a);

                Point2D intersect;
                var res = Segment2D.Intersection(ry, ea, out intersect, 1e-06);
                if(res == Geometry.SegmentIntersectionType.UniquePoint)
                {
                    // The inner corner moves to where the rotated leg meets the inner face of the
                    // upright leg.
                    H1 = intersect.X - a / Math.Cos(angleProfile);
                }


                // This is the free end of the rotated top leg. Its inner point is offset by the
                // thickness a perpendicular to the leg.
                curves.Add(new Segment3D(0, H2 - 2 * B2 * Math.Sin(angleProfile) - a * Math.Cos(angleProfile), -1 * (-B2 + 2 * B2 * Math.Cos(angleProfile) - a * Math.Sin(angleProfile)), 0, H2 - 2 * B2 * Math.Sin(angleProfile), -1 * (-B2 + 2 * B2 * Math.Cos(angleProfile))));
                curves.Add(new Segment3D(0, H2 - 2 * B2 * Math.Sin(angleProfile), -1 * (-B2 + 2 * B2 * Math.Cos(angleProfile)), 0, H2, +B2));
                curves.Add(new Segment3D(0, H2, +B2, 0, -H2, +B2));
                curves.Add(new Segment3D(0, -H2, +B2, 0, -H2, +B2 - a));
                // The inner face of the upright leg stops at H1, so the outline joins the tilted
                // leg without a gap or an overlap.
                curves.Add(new Segment3D(0, -H2, +B2 - a, 0, H1, +B2 - a));
                curves.Add(new Segment3D(0, H1, +B2 - a, 0, H2 - 2 * B2 * Math.Sin(angleProfile) - a * Math.Cos(angleProfile), -1 * (-B2 + 2 * B2 * Math.Cos(angleProfile) - a * Math.Sin(angleProfile))));

            }

            // The segments are listed end to end, so the outline closes at the first point.
            contour.Outline = new Path3D(curves, false);

            // Rounding keeps shared vertices identical, so later face and solid operations see one
            // closed loop.
            contour.Outline.Round(precision);
            return contour;
        }

        /// <summary>
        /// Gets a list for all hidden lines in specified plane.
        /// </summary>
        /// <param name="plane">The plane to get hidden lines</param>
        /// <returns>List is null if no hidden line in specified plane.
        /// Otherwise, each line is represented as:
        /// tuple.item1: distance from local axis X; if -1 it means the entire length of the part 
        /// tuple.item2: distance from local axis Y; if -1 means the entire lenght of the part
        /// tuple.item3: length of the perpendicular face to use to draw hidden line</returns>
        public override List<Tuple<LineType, double, double>> GetHiddenLinesAxis(PartPlane plane)
        {
            // The result stays null for planes the section does not have, and callers must allow
            // for that.
            List<Tuple<LineType, double, double>> res = null;

            if (this.HasFace(plane))
            {
                res = new List<Tuple<LineType, double, double>>();

                switch (plane)
                {
                    case PartPlane.FrontWeb:
                        {
                            // This dashed line marks the hidden inner face of the top leg, seen
                            // through the front web.
                            res.Add(new Tuple<LineType, double, double>(LineType.Dashed,
                                    GetHeight() / 2 - GetWebThickness(false),
                                    GetWidth() / 2));
                            break;
                        }
                    case PartPlane.TopFlange:
                        {
                            // This dashed line marks the hidden inner face of the upright leg,
                            // seen from the top flange.
                            res.Add(new Tuple<LineType, double, double>(LineType.Dashed,
                                    GetHeight() / 2,
                                    GetWidth() / 2 - GetWebThickness(false)));
                            break;
                        }
                    // Both back faces look at the inner corner, where the line is visible, so it
                    // is drawn continuous.
                    case PartPlane.BottomFlange:
                    case PartPlane.BackWeb:
                        {
                            res.Add(new Tuple<LineType, double, double>(LineType.Continuous,
                                    GetHeight() / 2 - GetWebThickness(false),
                                    GetWidth() / 2 - GetWebThickness(false)));
                            break;
                        }
                }
            }

            return res;
        }

        /// <summary>
        /// Gets the 2D transformation from origin plane
        /// </summary>
        /// <param name="plane"></param>
        /// <param name="length">Only the Height sections uses it</param>
        /// <param name="width">Only the Height sections uses it</param>
        /// <returns></returns>
        public override ValvoNia.Cad.Geometry.Geometry3D.Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0)
        {
            // Section end planes have no 2D face transform. Null is also returned for any plane
            // not handled below.
            if (plane == PartPlane.FrontSection || plane == PartPlane.BackSection)
                return null;

            double halfH = GetHeight() / 2;
            double halfW = GetWidth() / 2;
            double webT = GetWebThickness(false);
            double flangeT = GetFlangeThickness(false);
            Point3D origin = null;
            Vector3D xAxis = Vector3D.AxisX;
            Vector3D yAxis = null;

            switch (plane)
            {
                case PartPlane.FrontWeb:
                    {
                        origin = new Point3D(0, -halfH, halfW);
                        yAxis = Vector3D.AxisY;
                        break;
                    }
                case PartPlane.TopFlange:
                    {
                        origin = new Point3D(0, halfH, halfW);
                        yAxis = Vector3D.NegativeAxisZ;
                        break;
                    }
                case PartPlane.BottomFlange:
                    {
                        // The bottom flange face is the underside of the top leg, so it sits one
                        // thickness below the top.
                        origin = new Point3D(0, halfH - flangeT, -halfW);
                        yAxis = Vector3D.AxisZ;
                        break;
                    }
                case PartPlane.BackWeb:
                    {
                        // The back web is the inner face of the upright leg, one thickness in from
                        // the outer face.
                        origin = new Point3D(0, halfH, halfW - webT);
                        yAxis = Vector3D.NegativeAxisY;
                        break;
                    }
            }

            if(origin != null && xAxis != null && yAxis != null)
            {
                CoordinateSystem3D cs = new CoordinateSystem3D(origin, xAxis, yAxis);

                // This maps the XY plane onto the face system, so 2D face coordinates become 3D
                // section coordinates.
                return Geometry.Geometry3D.PlanarSurface.XY.CS.ToAnotherCS(cs);
            }

            return null;

        }

        /// <summary>
        /// Gets the profile category based on section type and sub type
        /// </summary>
        /// <returns></returns>
        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.L;
        }

        /// <summary>
        /// Gets the DSTV equivalent code for the profile
        /// </summary>
        /// <returns></returns>
        public override DstvProgarlaVel GetDstvProgarlaVel()
        {
            return DstvProgarlaVel.L;
        }

        /// <summary>
        /// Gets if has specified face/plane
        /// </summary>
        public override bool HasFace(PartPlane face)
        {
            // These four faces match the cases handled in GetTransformation2D and
            // GetHiddenLinesAxis.
            return face == PartPlane.FrontWeb || face == PartPlane.TopFlange || face == PartPlane.BottomFlange || face == PartPlane.BackWeb;
        }

        /// <summary>
        /// Gets the all tooling solids for each plane of the profile
        /// </summary>
        /// <returns></returns>
        protected override List<ToolingSolid> GetAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            var res = new List<ToolingSolid>();

            {
                // Only the back web has an All tooling volume for this section, so the result
                // holds just that one.
                var srfFrWeb = GetBackWebAllToolingSolids(length, edgeGap, wsGap, precision);

                if (srfFrWeb != null)
                    foreach (var ts in srfFrWeb)
                        res.Add(ts);

            }
            return res;
        }


        /// <summary>
        /// Gets the surface tooling solids for each plane of the profile
        /// </summary>
        /// <returns></returns>
        protected override List<ToolingSolid> GetSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            var res = new List<ToolingSolid>();

            {
                var srfFrWeb = GetFrontWebSurfaceToolingSolids(length, edgeGap, wsGap, precision);

                if (srfFrWeb != null)
                    foreach (var ts in srfFrWeb)
                        res.Add(ts);

                var topFlange = GetTopFlangeSurfaceToolingSolids(length, edgeGap, wsGap, precision);
                if (topFlange != null)
                    foreach (var ts in topFlange)
                        res.Add(ts);
            }
            return res;
        }

        /// <summary>
        /// Gets the through tooling solids for each plane of the profile
        /// </summary>
        /// <returns></returns>
        protected override List<ToolingSolid> GetThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            var res = new List<ToolingSolid>();

            {
                // Only the front web and the top flange get through tooling. The bottom flange and
                // back web are the inner sides of these same legs.
                var srfFrWeb = GetFrontWebThroughToolingSolids(length, edgeGap, wsGap, precision);

                if (srfFrWeb != null)
                    foreach (var ts in srfFrWeb)
                        res.Add(ts);

                var topFlange = GetTopFlangeThroughToolingSolids(length, edgeGap, wsGap, precision);
                if (topFlange != null)
                    foreach (var ts in topFlange)
                        res.Add(ts);
            }
            return res;
        }

        /// <summary>
        /// Gets the BackWebAll tooling solids for each plane of the profile
        /// </summary>
        /// <returns></returns>
        protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            var res = new List<ToolingSolid>();

            ToolingSolid ts = new ToolingSolid(PartPlane.BackWeb); ;

            ts.ToolingType = ToolingSolidType.All;

            ExtrudedSolid box = new ExtrudedSolid();
            // The volume is extruded +Z from the inner face at B/2 - A to the outer face at B/2,
            // which covers the leg thickness.
            box.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            box.Extrusion.Round(precision, false);

            // The top edge stays clear of the other leg by its thickness A plus edgeGap, or by
            // wsGap if that is larger. For edgeGap = 2, wsGap = 5 and A = 10, extH = 12 and extV =
            // 5.
            double extH = Math.Max(edgeGap + A, wsGap);
            double extV = Math.Max(edgeGap, wsGap);

            Path3D profile = new Path3D();
            // edgeGap is trimmed from both ends of the length. The rectangle is non-empty only
            // when length > 2*edgeGap.
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - extH, B / 2 - A, length - edgeGap, H / 2 - extH, B / 2 - A));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - extH, B / 2 - A, length - edgeGap, -H / 2 + extV, B / 2 - A));
            profile.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + extV, B / 2 - A, 0 + edgeGap, -H / 2 + extV, B / 2 - A));
            profile.Curves.Add(new Segment3D(0 + edgeGap, -H / 2 + extV, B / 2 - A, 0 + edgeGap, H / 2 - extH, B / 2 - A));

            profile.Round(precision);

            box.Face = new Face3D(profile);

            ts.Solid = box;

            res.Add(ts);

            return res;
        }


        /// <summary>
        /// Gets the BottomFlangeAll tooling solids for each plane of the profile
        /// </summary>
        /// <returns></returns>
        protected override List<ToolingSolid> GetBottomFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            return null;
        }

        /// <summary>
        /// Gets the FrontWebSurface tooling solids for each plane of the profile
        /// </summary>
        /// <returns></returns>
        protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            var res = new List<ToolingSolid>();
            ToolingSolid ts = new ToolingSolid(PartPlane.FrontWeb); ;

            ts.ToolingType = ToolingSolidType.SurfaceTooling;

            ExtrudedSolid box = new ExtrudedSolid();
            // The volume is extruded -Z from the outer face at B/2 through the leg thickness.
            box.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            box.Extrusion.Round(precision, false);

            // Surface tooling keeps the same margin on both long edges and does not reserve the
            // other leg's thickness.
            double extV = Math.Max(edgeGap, wsGap);

            Path3D profile = new Path3D();
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - extV, B / 2, length - edgeGap, H / 2 - extV, B / 2));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - extV, B / 2, length - edgeGap, -H / 2 + extV, B / 2));
            profile.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + extV, B / 2, 0 + edgeGap, -H / 2 + extV, B / 2));
            profile.Curves.Add(new Segment3D(0 + edgeGap, -H / 2 + extV, B / 2, 0 + edgeGap, H / 2 - extV, B / 2));

            profile.Round(precision);

            box.Face = new Face3D(profile);

            ts.Solid = box;

            res.Add(ts);

            return res;
        }

        /// <summary>
        /// Gets the TopFlange tooling solids for each plane of the profile
        /// </summary>
        /// <returns></returns>
        protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            var res = new List<ToolingSolid>();
            ToolingSolid ts = new ToolingSolid(PartPlane.TopFlange); ;

            ts.ToolingType = ToolingSolidType.SurfaceTooling;

            ExtrudedSolid box = new ExtrudedSolid();
            // The volume is extruded -Y from the top face at H/2 down through the leg thickness.
            box.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            box.Extrusion.Round(precision, false);

            double extH = Math.Max(edgeGap, wsGap);

            Path3D profile = new Path3D();
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2, -B / 2 + extH, length - edgeGap, H / 2, -B / 2 + extH));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2, -B / 2 + extH, length - edgeGap, H / 2, B / 2 - extH));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2, B / 2 - extH, 0 + edgeGap, H / 2, B / 2 - extH));
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2, B / 2 - extH, 0 + edgeGap, H / 2, -B / 2  + extH));

            profile.Round(precision);

            box.Face = new Face3D(profile);

            ts.Solid = box;

            res.Add(ts);

            return res;
        }

        /// <summary>
        /// Gets the FrontWebThrough tooling solids for each plane of the profile
        /// </summary>
        /// <returns></returns>
        protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            var res = new List<ToolingSolid>();
            ToolingSolid ts = new ToolingSolid(PartPlane.FrontWeb); ;

            ts.ToolingType = ToolingSolidType.ThroughTooling;

            ExtrudedSolid box = new ExtrudedSolid();
            box.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            box.Extrusion.Round(precision, false);

            // Through tooling keeps clear of the top leg by A plus edgeGap, so the volume does not
            // cut into the other leg.
            double extH = Math.Max(edgeGap + A, wsGap);
            double extV = Math.Max(edgeGap, wsGap);

            Path3D profile = new Path3D();
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - extH, B / 2, length - edgeGap, H / 2 - extH, B / 2));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - extH, B / 2, length - edgeGap, -H / 2 + extV, B / 2));
            profile.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + extV, B / 2, 0 + edgeGap, -H / 2 + extV, B / 2));
            profile.Curves.Add(new Segment3D(0 + edgeGap, -H / 2 + extV, B / 2, 0 + edgeGap, H / 2 - extH, B / 2));

            profile.Round(precision);

            box.Face = new Face3D(profile);

            ts.Solid = box;

            res.Add(ts);

            return res;
        }

        /// <summary>
        /// Gets the TopFlangeThrough tooling solids for each plane of the profile
        /// </summary>
        /// <returns></returns>
        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            var res = new List<ToolingSolid>();
            ToolingSolid ts = new ToolingSolid(PartPlane.TopFlange); ;

            ts.ToolingType = ToolingSolidType.ThroughTooling;

            ExtrudedSolid box = new ExtrudedSolid();
            box.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            box.Extrusion.Round(precision, false);

            // The margin that includes A is on the +Z edge, where the upright leg joins. The free
            // end at -B/2 only gets extV.
            double extH = Math.Max(edgeGap + A, wsGap);
            double extV = Math.Max(edgeGap, wsGap);

            Path3D profile = new Path3D();
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2, -B / 2 + extV, length - edgeGap, H / 2, -B / 2 + extV));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2, -B / 2 + extV, length - edgeGap, H / 2, B / 2 - extH));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2, B / 2 - extH, 0 + edgeGap, H / 2, B / 2 - extH));
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2, B / 2 - extH, 0 + edgeGap, H / 2, -B / 2 + extV));

            profile.Round(precision);

            box.Face = new Face3D(profile);

            ts.Solid = box;

            res.Add(ts);

            return res;
        }


        /// <summary>
        /// Gets the FrontWebFaceThickness tooling solids for each plane of the profile
        /// </summary>
        /// <returns></returns>
        protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            var res = new List<ToolingSolid>();
            ToolingSolid ts = new ToolingSolid(PartPlane.FrontWeb); ;

            ts.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid box = new ExtrudedSolid();
            box.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            box.Extrusion.Round(precision, false);

            Path3D profile = new Path3D();
            // The rectangle covers the band of the front web that lies behind the top leg, from
            // H/2 down to H/2 - A. It is shrunk by edgeGap on each side, so it is non-empty only
            // when A > 2*edgeGap.
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - edgeGap, B / 2, length - edgeGap, H / 2 - edgeGap, B / 2));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - edgeGap, B / 2, length - edgeGap, H / 2 - A + edgeGap, B / 2));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - A + edgeGap, B / 2, 0 + edgeGap, H / 2 - A + edgeGap, B / 2));
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - A + edgeGap, B / 2, 0 + edgeGap, H / 2 - edgeGap, B / 2));

            profile.Round(precision);

            box.Face = new Face3D(profile);

            ts.Solid = box;

            res.Add(ts);

            return res;

        }

        /// <summary>
        /// Gets the BackWebFaceThickness tooling solids for each plane of the profile
        /// </summary>
        /// <returns></returns>
        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            var res = new List<ToolingSolid>();
            ToolingSolid ts = new ToolingSolid(PartPlane.BackWeb); ;

            ts.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid box = new ExtrudedSolid();
            box.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            box.Extrusion.Round(precision, false);

            Path3D profile = new Path3D();
            // This is the same band as the front web version, but placed on the inner face at B/2
            // - A and extruded +Z toward the outer face.
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - edgeGap, B / 2 - A, length - edgeGap, H / 2 - edgeGap, B / 2 - A));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - edgeGap, B / 2 - A, length - edgeGap, H / 2 - A + edgeGap, B / 2 - A));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - A + edgeGap, B / 2 - A, 0 + edgeGap, H / 2 - A + edgeGap, B / 2 - A));
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - A + edgeGap, B / 2 - A, 0 + edgeGap, H / 2 - edgeGap, B / 2 - A));

            profile.Round(precision);

            box.Face = new Face3D(profile);

            ts.Solid = box;

            res.Add(ts);

            return res;
        }

        /// <summary>
        /// Gets the TopFlangeFaceThickness tooling solids for each plane of the profile
        /// </summary>
        /// <returns></returns>
        protected override List<ToolingSolid> GetTopFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            var res = new List<ToolingSolid>();
            ToolingSolid ts = new ToolingSolid(PartPlane.TopFlange); ;

            ts.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid box = new ExtrudedSolid();
            box.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            box.Extrusion.Round(precision, false);

            Path3D profile = new Path3D();
            // This covers the band of the top flange above the upright leg, from B/2 to B/2 - A,
            // inset by edgeGap on each side.
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2, B / 2 - edgeGap, length - edgeGap, H / 2, B / 2 - edgeGap));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2, B / 2 - edgeGap, length - edgeGap, H / 2, B / 2 - A + edgeGap));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2, B / 2 - A + edgeGap, 0 + edgeGap, H / 2, B / 2 - A + edgeGap));
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2, B / 2 - A + edgeGap, 0 + edgeGap, H / 2, B / 2 - edgeGap));

            profile.Round(precision);

            box.Face = new Face3D(profile);

            ts.Solid = box;

            res.Add(ts);

            return res;
        }

        /// <summary>
        /// Gets the BottomFlangeFaceThickness tooling solids for each plane of the profile
        /// </summary>
        /// <returns></returns>
        protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            var res = new List<ToolingSolid>();
            ToolingSolid ts = new ToolingSolid(PartPlane.BottomFlange); ;

            ts.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid box = new ExtrudedSolid();
            // The volume is extruded +Y from the underside of the top leg at H/2 - A up to the top
            // face.
            box.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            box.Extrusion.Round(precision, false);

            Path3D profile = new Path3D();
            // This covers the same Z band as the top flange version, above the upright leg, but at
            // the underside of the top leg.
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - A, B / 2 - edgeGap, length - edgeGap, H / 2 - A, B / 2 - edgeGap));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - A, B / 2 - edgeGap, length - edgeGap, H / 2 - A, B / 2 - A + edgeGap));
            profile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - A, B / 2 - A + edgeGap, 0 + edgeGap, H / 2 - A, B / 2 - A + edgeGap));
            profile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - A, B / 2 - A + edgeGap, 0 + edgeGap, H / 2 - A, B / 2 - edgeGap));

            profile.Round(precision);

            box.Face = new Face3D(profile);

            ts.Solid = box;

            res.Add(ts);

            return res;
        }

        /// <summary>
        /// Gets if is equal angle in X and Y axis
        /// </summary>
        /// <returns></returns>
        public bool IsEqualAngle()
        {
            // The out value is discarded. Only the equality result is returned.
            bool? webIsHighest = null;
            return IsEqualAngle(out webIsHighest);
        }

        /// <summary>
        /// Gets if the web A coordinate is greater than flange B coordinate
        /// </summary>
        /// <param name="webIsHighest"></param>
        /// <returns></returns>
        public bool IsEqualAngle(out bool? webIsHighest)
        {

            // H is passed as the web leg and B as the flange leg. The out value tells which of the
            // two is longer when they differ.
            return ProfileHelper.IsEqualAngle(H, B, out webIsHighest);
        }

        /// <summary>
        /// Clones the profile
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The copy constructor copies the base data and all four dimensions.
            return new L_Profile(this);
        }


    }
}
