/*
 * Models an L-shaped section with an extra radius value, r, on top of the L_Profile base: its
 * thicknesses, a closed cross-section outline and rectangular tooling solids for its faces. The
 * constructors set the dimensions h, b, a, angle and r, and every other method reads them. The
 * thickness queries are built from a and a + r, and GetThickness picks between them by how close a
 * point lies to the corner. GetContour draws the real outline in the plane X = 0, with Y across
 * the height and Z across the width. Each tooling method returns a list holding one ExtrudedSolid
 * whose rectangular face spans the part length along X and is pushed through one leg thickness.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// The section has a leg in the Y direction, at Z from b/2 - a to b/2, and a top flange at Y =
    /// h/2 that runs across the full width. Both have the thickness a.
    /// </summary>
    public class L2_Profile : L_Profile
    {
        /// <summary>
        /// Serves as the arc radius in GetContour and as an extra clearance in the tooling
        /// rectangles. It is 0 by default, and with 0 no arcs are drawn.
        /// </summary>
        protected double r;

        /// <summary>
        /// Plain accessor. It is the value that IsEqual compares and that the copy constructor
        /// copies.
        /// </summary>
        public double R
        {
            get
            {
                return r;
            }
            set
            {
                r = value;
            }
        }

        #region Ctors

        /// <summary>
        /// Sets the sub type to L2 so that this section can be told apart from a plain L_Profile.
        /// Every other constructor chains through here.
        /// </summary>
        public L2_Profile()
            : base()
        {
            subType = SectionSubType.L2;
            r = 0;
        }

        /// <summary>
        /// Values are read by position as h, b, a, angle, r. Any position past the end of a shorter
        /// array gets the fallback written on its own line.
        /// </summary>
        public L2_Profile(params double[] values)
            : this()
        {
            // A null or empty array leaves every dimension as the parameterless constructor left
            // it.
            if (values != null)
            {
                if (values.Length > 0)
                {
                    h = values.Length > 0 ? values[0] : 0;
                    b = values.Length > 1 ? values[1] : 1;
                    a = values.Length > 2 ? values[2] : 2;
                    angle = values.Length > 3 ? values[3] : 3;
                    r = values.Length > 4 ? values[4] : 4;
                }
            }
        }

        /// <summary>
        /// Goes through the base copy constructor for the inherited dimensions, then copies R.
        /// </summary>
        public L2_Profile(L2_Profile clone)
            : base(clone)
        {
            R = clone.R;
        }

        #endregion

        #region Realizations

        /// <summary>
        /// Returns true for every instance of this class.
        /// </summary>
        public override bool HasRealProfile()
        {
            return true;
        }

        /// <summary>
        /// With includeRadius the web counts as a + r, the leg plus the corner allowance. Without
        /// it the web is just a. Example: a = 10, r = 8 gives 18 or 10.
        /// </summary>
        public override double GetWebThickness(bool includeRadius)
        {
            if (includeRadius)
            {
                return a + r;
            }
            else
            {
                return a;
            }
        }

        /// <summary>
        /// The flange thickness is a whatever the flag says, the same thickness as the leg.
        /// </summary>
        public override double GetFlangeThickness(bool removeRadius)
        {
            return a;
        }

        public override double GetMinFlangeThickness(bool removeRadius)
        {
            return a;
        }

        /// <summary>
        /// Mirrors GetWebThickness: a + r with the radius included, a without.
        /// </summary>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            if (includeRadius)
            {
                return a + r;
            }
            else
            {
                return a;
            }
        }

        /// <summary>
        /// The web radius and the external radius are both the single value r.
        /// </summary>
        public override double GetWebRadius()
        {
            return r;
        }

        public override double GetExternalRadius()
        {
            return r;
        }

        /// <summary>
        /// Chooses the thickness at a point on a face, given a tool radius. Only a real-profile
        /// query near the corner gets the extra r.
        /// </summary>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
        {
            double thickness = 0;
            // Any plane other than the four listed leaves thickness at 0.
            switch (plane)
            {
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    if (useRealProfile)
                    {
                        // The web is thin (a) when the tool's upper edge stays below h/2 - (a +
                        // r). Example: h = 100, a = 10, r = 8 gives a limit of 32, so Y = 30 with
                        // radius 2 returns 10, while Y = 31 returns 18.
                        if (point.Y + radius <= h / 2 - GetMaxFlangeThickness(true))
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
                        // The same test across the width: point.Z + radius is checked against b/2
                        // - (a + r). Crossing it gives a + r instead of a.
                        if (point.Z + radius <= b / 2 - GetWebThickness(true))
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
        /// Only another L2_Profile can match, so a plain L_Profile never equals this one. R must
        /// differ by strictly less than precision on top of the base comparison.
        /// </summary>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is L2_Profile)
            {
                L2_Profile profile = (L2_Profile)otherProfile;
                // The radius check comes after the base comparison and only runs if that passes.
                return (base.IsEqual(profile, precision) &&
                    Math.Abs(this.r - profile.R) < precision);
            }
            return false;
        }


        #endregion Realizations


        #region Methods

        /// <summary>
        /// With useRealProfile false the base outline is used. Otherwise the outline is built from
        /// half-dimensions, either square (angle 0 or 90) or with a slanted flange.
        /// </summary>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-06)
        {
            // With the simplified request, none of the local geometry below is built.
            if (!useRealProfile)
            {
                return base.GetContour(useRealProfile, precision);
            }
            var fc = new Face3D();
            var crvs = new List<ICurve3D>();
            // These locals shadow the fields. Here h and b are half of H and B, and all four
            // values are rounded to 1e-06 before they are used.
            var h = ValvoNia.Base.Tools.Math.Round(H / 2, 1e-06, false);
            var b = ValvoNia.Base.Tools.Math.Round(B / 2, 1e-06, false);
            var a = ValvoNia.Base.Tools.Math.Round(A, 1e-06, false);
            var r = ValvoNia.Base.Tools.Math.Round(R, 1e-06, false);
            // alpha is the complement of angle, in radians. Example: angle = 30 gives alpha = 60°.
            var alpha = (Math.PI / 2) - Utility.DegreesToRadians(angle);
            // Exactly 0 and exactly 90 use the square layout. Any other angle goes to the slanted
            // branch, including values very close to them.
            if (angle == 0 || angle == 90)
            {
                // The path starts at the inner edge of the flange tip at (h - a, -b), rises to the
                // top face and runs across it to just short of the corner.
                crvs.Add(new Segment3D(0, h - a, -b, 0, h, -b));
                crvs.Add(new Segment3D(0, h, -b, 0, h, b - r));
                // Each arc fills the r-long gap between two segment ends. With r = 0 the ends
                // meet: (h, b - r) and (h - r, b) are then both (h, b).
                if (r > 0)
                {
                    crvs.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - r, b - r), r, 0, Math.PI / 2));
                }
                // The outer leg face runs down to the bottom. Then the leg end closes it over its
                // thickness a.
                crvs.Add(new Segment3D(0, h - r, b, 0, -h, b));
                crvs.Add(new Segment3D(0, -h, b, 0, -h, b - a));
                crvs.Add(new Segment3D(0, -h, b - a, 0, h - a - r, b - a));
                if (r > 0)
                {
                    crvs.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - a - r, b - a - r), r, 0, Math.PI / 2));
                }
                // The underside of the flange closes the loop back to the starting point (h - a,
                // -b).
                crvs.Add(new Segment3D(0, h - a, b - a - r, 0, h - a, -b));

            }
            else
            {
                // xstart is where the inner leg face stops climbing. It falls back to h - a when
                // no single crossing point is found.
                var xstart = h - a;
                // A 2D line along the slanted outer flange face, from its tip to the corner (h,
                // b). Its length is always 2b, the full width B, whatever the angle. The 2D X
                // holds the 3D Y and the 2D Y holds the 3D Z.
                var sg1 = new Segment2D(h - (2 * b * Math.Sin(alpha)), -1 * (-b + (2 * b * Math.Cos(alpha))), h, b);
                // A line along the inner leg face, Z = b - a, over the full height.
                var sg2 = new Segment2D(-h, b - a, h, b - a);
                Point2D p1;
                // Only a single crossing point moves xstart. It is then set a below the crossing.
                if (Segment2D.Intersection(sg1, sg2, out p1, 1e-06) == SegmentIntersectionType.UniquePoint)
                {
                    xstart = p1.X - a;
                }
                // The flange tip edge: its inner end is the outer tip moved by a along (-cos
                // alpha, sin alpha), across the slanted flange.
                crvs.Add(new Segment3D(0, h - (2 * b * Math.Sin(alpha)) - a * Math.Cos(alpha), -1 * (-b + (2 * b * Math.Cos(alpha)) - (a * Math.Sin(alpha))), 0, h - (2 * b * Math.Sin(alpha)),
                    -1 * (-b + (2 * b * Math.Cos(alpha)))));
                crvs.Add(new Segment3D(0, h - (2 * b * Math.Sin(alpha)), -1 * (-b + (2 * b * Math.Cos(alpha))), 0, h, b));
                // Straight outer leg face from the corner (h, b) down to (-h, b), then the leg end
                // and the inner leg face up to xstart.
                crvs.Add(new Segment3D(0, h, b, 0, -h, b));
                crvs.Add(new Segment3D(0, -h, b, 0, -h, b - a));
                crvs.Add(new Segment3D(0, -h, b - a, 0, xstart, b - a));
                crvs.Add(new Segment3D(0, xstart, b - a, 0, h - (2 * b * Math.Sin(alpha)) - a * Math.Cos(alpha),
                    -1 * (-b + (2 * b * Math.Cos(alpha)) - (a * Math.Sin(alpha)))));
            }
            // The curve order above is the order of travel around the outline. Each segment starts
            // where the one before it ends.
            fc.Outline = new Path3D(crvs, false);
            // The outline is rounded to the caller's precision after it is built.
            fc.Outline.Round(precision);
            return fc;
        }
        #endregion Methods

        #region ProfileCAD

        /// <summary>
        /// Reported as an L category even though the sub type is L2.
        /// </summary>
        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.L;
        }

        /// <summary>
        /// The tooling region that covers the web through its whole depth. The face lies on the
        /// inner leg face at Z = b/2 - a.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0,
            double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolidsAll = new List<ToolingSolid>();
            var extrudedSolidAll = new ToolingSolid(PartPlane.BackWeb);
            extrudedSolidAll.ToolingType = ToolingSolidType.All;
            var ES = new ExtrudedSolid();
            // The solid is pushed +Z by a, from the inner leg face to the outer one at b/2.
            ES.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            ES.Extrusion.Round(precision, false);
            // we keeps the rectangle clear of the flange and corner at the top; fe keeps it off
            // the bottom end. Each is at least wsGap. Example: h = 100, a = 10, r = 8, edgeGap =
            // 5, wsGap = 0 gives we = 23 and fe = 5, so Y runs from -45 to 27.
            var we = Math.Max(edgeGap + a + r, wsGap);
            var fe = Math.Max(edgeGap, wsGap);
            var pthEA = new Path3D();
            // The rectangle's four edges are at X = edgeGap and X = length - edgeGap, and at Y =
            // -h/2 + fe and Y = h/2 - we.
            pthEA.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - we, b / 2 - a,
                length - edgeGap, h / 2 - we, b / 2 - a));
            pthEA.Curves.Add(new Segment3D(length - edgeGap, h / 2 - we, b / 2 - a,
                length - edgeGap, -h / 2 + fe, b / 2 - a));
            pthEA.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + fe, b / 2 - a,
                0 + edgeGap, -h / 2 + fe, b / 2 - a));
            pthEA.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + fe, b / 2 - a,
                0 + edgeGap, h / 2 - we, b / 2 - a));
            pthEA.Round(precision);
            ES.Face = new Face3D(pthEA);
            extrudedSolidAll.Solid = ES;
            toolingSolidsAll.Add(extrudedSolidAll);
            return toolingSolidsAll;
        }

        /// <summary>
        /// Returns null, not an empty list. A caller has to check for that before it iterates.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0,
            double precision = 1e-06, List<PartBreak> breaks = null)
        {
            return null;
        }

        /// <summary>
        /// Surface tooling on the outer leg face at Z = b/2, pushed -Z by a. Only r is kept clear
        /// at the top, not a.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0,
            double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolidsAll = new List<ToolingSolid>();
            var extrudedSolidF = new ToolingSolid(PartPlane.FrontWeb);
            extrudedSolidF.ToolingType = ToolingSolidType.SurfaceTooling;
            var ES = new ExtrudedSolid();
            // The negative Z pushes the solid inward from the front face to Z = b/2 - a.
            ES.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            ES.Extrusion.Round(precision, false);
            // Example: edgeGap = 5, r = 8, wsGap = 0 gives we = 13. The rectangle then tops out at
            // Y = h/2 - 13, which is 10 higher than in the through version.
            var we = Math.Max(edgeGap + r, wsGap);
            var fe = Math.Max(edgeGap, wsGap);
            var pthEF = new Path3D();
            pthEF.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - we, b / 2,
                length - edgeGap, h / 2 - we, b / 2));
            pthEF.Curves.Add(new Segment3D(length - edgeGap, h / 2 - we, b / 2,
                length - edgeGap, -h / 2 + fe, b / 2));
            pthEF.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + fe, b / 2,
                0 + edgeGap, -h / 2 + fe, b / 2));
            pthEF.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + fe, b / 2,
                0 + edgeGap, h / 2 - we, b / 2));
            pthEF.Round(precision);
            ES.Face = new Face3D(pthEF);
            extrudedSolidF.Solid = ES;
            toolingSolidsAll.Add(extrudedSolidF);
            return toolingSolidsAll;
        }

        /// <summary>
        /// Surface tooling on the top flange face at Y = h/2, pushed -Y by a. It spans Z from -b/2
        /// + fe to b/2 - we.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0,
            double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolidsAll = new List<ToolingSolid>();
            var extrudedSolidTK = new ToolingSolid(PartPlane.TopFlange);
            extrudedSolidTK.ToolingType = ToolingSolidType.SurfaceTooling;
            var ES = new ExtrudedSolid();
            // The negative Y sends the solid down into the flange from its top face.
            ES.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            ES.Extrusion.Round(precision, false);
            // Here we trims the Z edge next to the leg by edgeGap + r, and fe trims the free
            // flange tip.
            var we = Math.Max(edgeGap + r, wsGap);
            var fe = Math.Max(edgeGap, wsGap);
            var pthEC = new Path3D();
            // Each edge lies in the plane Y = h/2. X runs between the two edge gaps.
            pthEC.Curves.Add(new Segment3D(0 + edgeGap, h / 2, -b / 2 + fe,
                length - edgeGap, h / 2, -b / 2 + fe));
            pthEC.Curves.Add(new Segment3D(length - edgeGap, h / 2, -b / 2 + fe,
                length - edgeGap, h / 2, b / 2 - we));
            pthEC.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - we,
                0 + edgeGap, h / 2, b / 2 - we));
            pthEC.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - we,
                0 + edgeGap, h / 2, -b / 2 + fe));
            pthEC.Round(precision);
            ES.Face = new Face3D(pthEC);
            extrudedSolidTK.Solid = ES;
            toolingSolidsAll.Add(extrudedSolidTK);
            return toolingSolidsAll;
        }

        /// <summary>
        /// Through tooling on the front web: the same face and depth as the surface version, but we
        /// also keeps a clear, so the cut stays below the flange.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0,
            double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolidsAll = new List<ToolingSolid>();
            var extrudedSolidFP = new ToolingSolid(PartPlane.FrontWeb);
            extrudedSolidFP.ToolingType = ToolingSolidType.ThroughTooling;
            var ES = new ExtrudedSolid();
            ES.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            ES.Extrusion.Round(precision, false);
            // Example: edgeGap = 5, r = 8, a = 10, wsGap = 30 gives we = 30. Here wsGap wins over
            // the 23 from the edge sum.
            var we = Math.Max(edgeGap + r + a, wsGap);
            var fe = Math.Max(edgeGap, wsGap);
            var pthEFP = new Path3D();
            pthEFP.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - we, b / 2,
                length - edgeGap, h / 2 - we, b / 2));
            pthEFP.Curves.Add(new Segment3D(length - edgeGap, h / 2 - we, b / 2,
                length - edgeGap, -h / 2 + fe, b / 2));
            pthEFP.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + fe, b / 2,
                0 + edgeGap, -h / 2 + fe, b / 2));
            pthEFP.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + fe, b / 2,
                0 + edgeGap, h / 2 - we, b / 2));
            pthEFP.Round(precision);
            ES.Face = new Face3D(pthEFP);
            extrudedSolidFP.Solid = ES;
            toolingSolidsAll.Add(extrudedSolidFP);
            return toolingSolidsAll;
        }

        /// <summary>
        /// Through tooling on the top flange. It matches the surface version except that we adds a,
        /// so the cut keeps a further a away from the leg.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0,
            double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolidsAll = new List<ToolingSolid>();
            var extrudedSolidTPK = new ToolingSolid(PartPlane.TopFlange);
            extrudedSolidTPK.ToolingType = ToolingSolidType.ThroughTooling;
            var ES = new ExtrudedSolid();
            ES.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            ES.Extrusion.Round(precision, false);
            // Like the web case: we is the larger of edgeGap + r + a and wsGap.
            var we = Math.Max(edgeGap + r + a, wsGap);
            var fe = Math.Max(edgeGap, wsGap);
            var pthEK = new Path3D();
            pthEK.Curves.Add(new Segment3D(0 + edgeGap, h / 2, -b / 2 + fe,
                length - edgeGap, h / 2, -b / 2 + fe));
            pthEK.Curves.Add(new Segment3D(length - edgeGap, h / 2, -b / 2 + fe,
                length - edgeGap, h / 2, b / 2 - we));
            pthEK.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - we,
                0 + edgeGap, h / 2, b / 2 - we));
            pthEK.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - we,
                0 + edgeGap, h / 2, -b / 2 + fe));
            pthEK.Round(precision);
            ES.Face = new Face3D(pthEK);
            extrudedSolidTPK.Solid = ES;
            toolingSolidsAll.Add(extrudedSolidTPK);
            return toolingSolidsAll;
        }

        /// <summary>
        /// A thin strip along the top of the front leg face, reaching the larger of r and a down
        /// from h/2 and inset by edgeGap on each edge. It is pushed -Z by a.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0,
            double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolidsF = new List<ToolingSolid>();
            var extrudedSolidFF = new ToolingSolid(PartPlane.FrontWeb);
            extrudedSolidFF.ToolingType = ToolingSolidType.FaceThicknessTooling;
            var ES = new ExtrudedSolid();
            ES.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            ES.Extrusion.Round(precision, false);
            var pthEFF = new Path3D();
            // When r equals a the else branch runs, and it gives the same strip. Example: r = 8, a
            // = 10, edgeGap = 1, h = 100 puts the strip at Y from 41 to 49.
            if (r > a)
            {
                // This solid sits on the front face at Z = b/2, like the other front-web
                // solids.
                pthEFF.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, b / 2,
                    length - edgeGap, h / 2 - edgeGap, b / 2));
                pthEFF.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, b / 2,
                    length - edgeGap, h / 2 - r + edgeGap, b / 2));
                pthEFF.Curves.Add(new Segment3D(length - edgeGap, h / 2 - r + edgeGap, b / 2,
                    0 + edgeGap, h / 2 - r + edgeGap, b / 2));
                pthEFF.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - r + edgeGap, b / 2,
                    0 + edgeGap, h / 2 - edgeGap, b / 2));
            }
            else
            {
                pthEFF.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, b / 2,
                    length - edgeGap, h / 2 - edgeGap, b / 2));
                pthEFF.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, b / 2,
                    length - edgeGap, h / 2 - a + edgeGap, b / 2));
                pthEFF.Curves.Add(new Segment3D(length - edgeGap, h / 2 - a + edgeGap, b / 2,
                    0 + edgeGap, h / 2 - a + edgeGap, b / 2));
                pthEFF.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - a + edgeGap, b / 2,
                    0 + edgeGap, h / 2 - edgeGap, b / 2));
            }
            pthEFF.Round(precision);
            ES.Face = new Face3D(pthEFF);
            extrudedSolidFF.Solid = ES;
            toolingSolidsF.Add(extrudedSolidFF);
            return toolingSolidsF;
        }

        /// <summary>
        /// The same strip as the front version, but on the inner leg face at Z = b/2 - a and pushed
        /// +Z by a toward the front face.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0,
            double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolidsB = new List<ToolingSolid>();
            var extrudedSolidFB = new ToolingSolid(PartPlane.BackWeb);
            extrudedSolidFB.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid ES = new ExtrudedSolid();
            // The positive Z mirrors the front solid's -Z, so both solids fill the same slab of
            // the leg.
            ES.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            ES.Extrusion.Round(precision, false);
            var pthEFB = new Path3D();
            // The strip depth is the larger of r and a, as on the front face.
            if (r > a)
            {
                pthEFB.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, b / 2 - a,
                    length - edgeGap, h / 2 - edgeGap, b / 2 - a));
                pthEFB.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, b / 2 - a,
                    length - edgeGap, h / 2 - r + edgeGap, b / 2 - a));
                pthEFB.Curves.Add(new Segment3D(length - edgeGap, h / 2 - r + edgeGap, b / 2 - a,
                    0 + edgeGap, h / 2 - r + edgeGap, b / 2 - a));
                pthEFB.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - r + edgeGap, b / 2 - a,
                    0 + edgeGap, h / 2 - edgeGap, b / 2 - a));
            }
            else
            {
                pthEFB.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, b / 2 - a,
                    length - edgeGap, h / 2 - edgeGap, b / 2 - a));
                pthEFB.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, b / 2 - a,
                    length - edgeGap, h / 2 - a + edgeGap, b / 2 - a));
                pthEFB.Curves.Add(new Segment3D(length - edgeGap, h / 2 - a + edgeGap, b / 2 - a,
                    0 + edgeGap, h / 2 - a + edgeGap, b / 2 - a));
                pthEFB.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - a + edgeGap, b / 2 - a,
                    0 + edgeGap, h / 2 - edgeGap, b / 2 - a));
            }
            pthEFB.Round(precision);
            ES.Face = new Face3D(pthEFB);
            extrudedSolidFB.Solid = ES;
            toolingSolidsB.Add(extrudedSolidFB);
            return toolingSolidsB;
        }

        /// <summary>
        /// A strip along the top face at Y = h/2, next to the leg side of the width. It runs from Z
        /// = b/2 - max(r, a) + edgeGap to b/2 - edgeGap and is pushed -Y by a.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0,
            double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolidsFF = new List<ToolingSolid>();
            var extrudedSolidTFF = new ToolingSolid(PartPlane.TopFlange);
            extrudedSolidTFF.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid ES = new ExtrudedSolid();
            // The solid is pushed down into the material from the top face.
            ES.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            ES.Extrusion.Round(precision, false);
            var pthCFP = new Path3D();
            if (r > a)
            {
                // Every edge stays in the plane Y = h/2, and only Z and X change.
                pthCFP.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - edgeGap,
                    length - edgeGap, h / 2, b / 2 - edgeGap));
                pthCFP.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - edgeGap,
                    length - edgeGap, h / 2, b / 2 - r + edgeGap));
                pthCFP.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - r + edgeGap,
                    0 + edgeGap, h / 2, b / 2 - r + edgeGap));
                pthCFP.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - r + edgeGap,
                    0 + edgeGap, h / 2, b / 2 - edgeGap));
            }
            else
            {
                pthCFP.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - edgeGap,
                    length - edgeGap, h / 2, b / 2 - edgeGap));
                pthCFP.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - edgeGap,
                    length - edgeGap, h / 2, b / 2 - a + edgeGap));
                pthCFP.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - a + edgeGap,
                    0 + edgeGap, h / 2, b / 2 - a + edgeGap));
                pthCFP.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - a + edgeGap,
                    0 + edgeGap, h / 2, b / 2 - edgeGap));
            }
            pthCFP.Round(precision);
            ES.Face = new Face3D(pthCFP);
            extrudedSolidTFF.Solid = ES;
            toolingSolidsFF.Add(extrudedSolidTFF);
            return toolingSolidsFF;
        }


        /// <summary>
        /// The strip sits on the bottom plane at Y = -h/2, over the same Z band near b/2 as the
        /// top-flange strip. That band is the lower end of the leg.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0,
            double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolidsFF = new List<ToolingSolid>();
            var extrudedSolidTFF = new ToolingSolid(PartPlane.BottomFlange);
            extrudedSolidTFF.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid ES = new ExtrudedSolid();
            // The positive Y pushes the solid up from the bottom plane into the leg end, opposite
            // to the top-flange solid.
            ES.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            ES.Extrusion.Round(precision, false);
            var pthEFP = new Path3D();
            if (r > a)
            {
                // The Z band is b/2 - max(r, a) + edgeGap to b/2 - edgeGap, as on the top face.
                pthEFP.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - edgeGap,
                    length - edgeGap, -h / 2, b / 2 - edgeGap));
                pthEFP.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - edgeGap,
                    length - edgeGap, -h / 2, b / 2 - r + edgeGap));
                pthEFP.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - r + edgeGap,
                    0 + edgeGap, -h / 2, b / 2 - r + edgeGap));
                pthEFP.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - r + edgeGap,
                    0 + edgeGap, -h / 2, b / 2 - edgeGap));
            }
            else
            {
                pthEFP.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - edgeGap,
                    length - edgeGap, -h / 2, b / 2 - edgeGap));
                pthEFP.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - edgeGap,
                    length - edgeGap, -h / 2, b / 2 - a + edgeGap));
                pthEFP.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - a + edgeGap,
                    0 + edgeGap, -h / 2, b / 2 - a + edgeGap));
                pthEFP.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - a + edgeGap,
                    0 + edgeGap, -h / 2, b / 2 - edgeGap));
            }
            pthEFP.Round(precision);
            ES.Face = new Face3D(pthEFP);
            extrudedSolidTFF.Solid = ES;
            toolingSolidsFF.Add(extrudedSolidTFF);
            return toolingSolidsFF;
        }

        #endregion

        /// <summary>
        /// Returns a new L2_Profile made by the copy constructor.
        /// </summary>
        public override object Clone()
        {
            return new L2_Profile(this);
        }
    }
}
