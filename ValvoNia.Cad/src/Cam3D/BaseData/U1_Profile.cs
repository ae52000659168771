/*
 * Models a U channel section whose flange-to-web inner corners are rounded by a radius R, stored
 * in the added field r on top of the H, B, A and E dimensions inherited from U_Profile. The web
 * lies on the +Z side, between Z = B/2 - A and Z = B/2. The flanges lie at Y = ±H/2 and reach from
 * the web to their free tips at Z = -B/2. The thickness queries and the outline builder add r
 * wherever a point or region reaches into a fillet zone. Each tooling builder returns one
 * rectangle or two strips lying on a face of the section, spanning X from edgeGap to length -
 * edgeGap and extruded through that face's thickness.
 */
namespace ValvoNia.Cad.Cam3D.BaseData
{
    using ValvoNia.Base.Enums;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Cad.Graphics;
    using Jalvavel.Graphics.Solids;
    using System;
    using System.Collections.Generic;
    using ValvoNia.Cad.Cam3D.Toolings;

    /// <summary>
    /// Every override below reads the dimensions through the H, B, A, E properties or the fields,
    /// so R must be set before any geometry is built.
    /// </summary>
    public class U1_Profile : U_Profile
    {

        /// <summary>
        /// Root fillet radius; zero means sharp inner corners, which drops the arcs from the
        /// contour and the radius terms from every gap and thickness.
        /// </summary>
        protected double r;
        public double R
        {
            get { return r; }
            set { r = value; }
        }
        /// <summary>
        /// Sets the subtype to U1 and starts with sharp corners; the other dimensions keep whatever
        /// the base constructor gave them.
        /// </summary>
        public U1_Profile() : base()
        {
            subType = SectionSubType.U1;
            r = 0;
        }

        /// <summary>
        /// Values map by position to H, B, A, E and R, in that order, so new U1_Profile(200, 80, 6,
        /// 10, 8) sets r = 8.
        /// </summary>
        public U1_Profile(params double[] values) : this()
        {
            // A null or empty array leaves the profile as the parameterless constructor left it.
            if (values != null && values.Length > 0)
            {
                h = values.Length > 0 ? values[0] : 0;
                b = values.Length > 1 ? values[1] : 1;
                a = values.Length > 2 ? values[2] : 2;
                e = values.Length > 3 ? values[3] : 3;
                r = values.Length > 4 ? values[4] : 4;
            }
        }

        /// <summary>
        /// Copies the base dimensions through the base copy constructor, then the radius; Clone
        /// relies on this.
        /// </summary>
        public U1_Profile(U1_Profile clone) : base(clone)
        {
            r = clone.R;
        }

        /// <summary>
        /// Always true, so callers may ask for the filleted outline from GetContour and the
        /// radius-aware branches of GetThickness.
        /// </summary>
        public override bool HasRealProfile()
        {
            return true;
        }

        /// <summary>
        /// With the radius, the width covers the web plus the fillet band next to it: A = 6 and r =
        /// 8 give 14, otherwise 6.
        /// </summary>
        public override double GetWebThickness(bool includeRadius)
        {
            if (includeRadius) return A + r;
            else return A;
        }

        /// <summary>
        /// Flanges have constant thickness E here, so the flag has no effect.
        /// </summary>
        public override double GetFlangeThickness(bool removeRadius)
        {
            return E;
        }

        public override double GetMinFlangeThickness(bool removeRadius)
        {
            return GetFlangeThickness(removeRadius);
        }

        /// <summary>
        /// E + r is the thickness at the flange root, where the fillet adds material, for example
        /// 10 + 8 = 18.
        /// </summary>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            if (includeRadius) return E + r;
            else return GetFlangeThickness(false);
        }

        public override double GetWebRadius()
        {
            return R;
        }

        /// <summary>
        /// Returns the material thickness met by a circle of the given radius at point on the given
        /// plane; planes not handled in the switch give 0.
        /// </summary>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
        {
            double result = 0;
            switch (plane)
            {
                case PartPlane.BackWeb:
                case PartPlane.FrontWeb:
                    if (useRealProfile)
                    {
                        // The circle stays on the plain web only if its farthest Y reach is below
                        // the flange and fillet band; H = 200, E = 10, r = 8 give a limit of 82,
                        // so Y = 70 with radius 10 (80) gets A, while Y = 75 (85) gets A + r.
                        if (Math.Abs(point.Y) + radius <= H / 2 - GetMaxFlangeThickness(true))
                        {
                            result = GetWebThickness(false);
                        }
                        else
                        {
                            result = GetWebThickness(true);
                        }
                    }
                    else
                    {
                        result = GetWebThickness(false);
                    }
                    break;
                case PartPlane.TopFlange:
                case PartPlane.BottomFlange:
                    if (useRealProfile)
                    {
                        double webThickness = GetWebThickness(true);
                        // Z is compared without Abs because the flange runs from its tip at -B/2
                        // to the web at +B/2; B = 80, A = 6, r = 8 give a limit of 26, so Z = 20
                        // with radius 5 gets E, and Z = 24 gets E + r.
                        if (point.Z + radius <= B / 2 - webThickness)
                        {
                            result = GetFlangeThickness(false);
                        }
                        else
                        {
                            result = GetMaxFlangeThickness(true);
                        }
                    }
                    else
                    {
                        result = GetFlangeThickness(false);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns false for any other profile type, including null, because the is test fails;
        /// otherwise the base dimensions and r must each agree within precision.
        /// </summary>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is U1_Profile)
            {
                U1_Profile other = (U1_Profile)otherProfile;
                return base.IsEqual(other, precision) &&
                       Math.Abs(this.r - other.R) < precision;
            }
            return false;
        }

        /// <summary>
        /// Without the real profile the base outline is used; otherwise builds a closed outline in
        /// the plane X = 0 (Y up, Z across) that includes the inner fillets.
        /// </summary>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-06)
        {
            if (!useRealProfile) return base.GetContour(useRealProfile, precision);
            Face3D result = new Face3D();
            List<ICurve3D> curves = new List<ICurve3D>();
            // Rounds the half height, half width, thicknesses and radius to 1e-06 before use, so
            // every shared corner is computed from the same values; these locals shadow the
            // fields.
            double h = ValvoNia.Base.Tools.Math.Round(H / 2, 1e-06, false);
            double b = ValvoNia.Base.Tools.Math.Round(B / 2, 1e-06, false);
            double a = ValvoNia.Base.Tools.Math.Round(A, 1e-06, false);
            double e = ValvoNia.Base.Tools.Math.Round(E, 1e-06, false);
            double r = ValvoNia.Base.Tools.Math.Round(R, 1e-06, false);

            // The outline starts at the bottom flange tip (-h, -b), runs up the tip edge, then
            // along the inner face of the bottom flange toward the web.
            curves.Add(new Segment3D(0, -h, -b, 0, -h + e, -b));
            // This face stops r short of the web inner face so that the fillet arc can join it;
            // with r = 0 it ends exactly at the corner.
            curves.Add(new Segment3D(0, -h + e, -b, 0, -h + e, b - a - r));
            // Bottom inner fillet, centred r above the flange inner face and r before the web
            // inner face, so it is tangent to both.
            if (r > 0) curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + e + r, b - a - r), r, 3 * Math.PI / 2, 2 * Math.PI));
            // Inner face of the web at Z = b - a, between the two fillets.
            curves.Add(new Segment3D(0, -h + e + r, b - a, 0, h - e - r, b - a));
            // Top inner fillet, mirrored about Y = 0 from the bottom one.
            if (r > 0) curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - e - r, b - a - r), r, 0, Math.PI / 2));
            // Inner face of the top flange out to the tip, then the tip edge up to the top outer
            // face.
            curves.Add(new Segment3D(0, h - e, b - a - r, 0, h - e, -b));
            curves.Add(new Segment3D(0, h - e, -b, 0, h, -b));
            // The last three segments trace the top outer face, the back of the web at Z = b and
            // the bottom outer face back to the start, closing the loop.
            curves.Add(new Segment3D(0, h, -b, 0, h, b));
            curves.Add(new Segment3D(0, h, b, 0, -h, b));
            curves.Add(new Segment3D(0, -h, b, 0, -h, -b));

            result.Outline = new Path3D(curves);
            result.Round(precision);
            return result;
        }

        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.U;
        }

        /// <summary>
        /// One rectangle on the web inner face Z = B/2 - A, extruded +Z by A through the web to its
        /// back face.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();
            ToolingSolid tooling = new ToolingSolid(PartPlane.BackWeb);
            tooling.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            // Rounds extrusion to avoid machining error
            solid.Extrusion.Round(precision);
            // The gap keeps the rectangle off the flanges and fillets unless wsGap is larger; H =
            // 200, E = 10, r = 8, edgeGap = 2, wsGap = 5 give gap = 20 and Y from -80 to 80.
            double gap = Math.Max(edgeGap + E + r, wsGap);
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - gap, B / 2 - A, length - edgeGap, H / 2 - gap, B / 2 - A));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2 - gap, B / 2 - A, length - edgeGap, -H / 2 + gap, B / 2 - A));
            path.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + gap, B / 2 - A, 0 + edgeGap, -H / 2 + gap, B / 2 - A));
            path.Curves.Add(new Segment3D(0 + edgeGap, -H / 2 + gap, B / 2 - A, 0 + edgeGap, H / 2 - gap, B / 2 - A));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tooling.Solid = solid;
            result.Add(tooling);
            return result;
        }

        /// <summary>
        /// One rectangle on the web back face Z = B/2, extruded -Z by A into the web.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();
            ToolingSolid tooling = new ToolingSolid(PartPlane.FrontWeb);
            tooling.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            // Rounds extrusion to avoid machining error
            solid.Extrusion.Round(precision);
            // The back face is flat over the full height, so only edgeGap or wsGap is kept clear,
            // not E + r.
            double gap = Math.Max(edgeGap, wsGap);
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - gap, B / 2, length - edgeGap, H / 2 - gap, B / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2 - gap, B / 2, length - edgeGap, -H / 2 + gap, B / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + gap, B / 2, 0 + edgeGap, -H / 2 + gap, B / 2));
            path.Curves.Add(new Segment3D(0 + edgeGap, -H / 2 + gap, B / 2, 0 + edgeGap, H / 2 - gap, B / 2));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tooling.Solid = solid;
            result.Add(tooling);
            return result;
        }

        /// <summary>
        /// Rectangle on the top flange outer face Y = H/2, extruded down by E, covering the full
        /// width less the gap at both sides.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();
            ToolingSolid tooling = new ToolingSolid(PartPlane.TopFlange);
            tooling.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            // Rounds extrusion to avoid machining error
            solid.Extrusion.Round(precision);
            double gap = Math.Max(edgeGap, wsGap);
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, H / 2, -B / 2 + gap, length - edgeGap, H / 2, -B / 2 + gap));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2, -B / 2 + gap, length - edgeGap, H / 2, B / 2 - gap));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2, B / 2 - gap, 0 + edgeGap, H / 2, B / 2 - gap));
            path.Curves.Add(new Segment3D(0 + edgeGap, H / 2, B / 2 - gap, 0 + edgeGap, H / 2, -B / 2 + gap));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tooling.Solid = solid;
            result.Add(tooling);
            return result;
        }

        /// <summary>
        /// Mirror of the top flange surface tooling on the bottom outer face Y = -H/2, extruded up
        /// by E.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();
            ToolingSolid tooling = new ToolingSolid(PartPlane.BottomFlange);
            tooling.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            // Rounds extrusion to avoid machining error
            solid.Extrusion.Round(precision);
            double gap = Math.Max(edgeGap, wsGap);
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, -H / 2, -B / 2 + gap, length - edgeGap, -H / 2, -B / 2 + gap));
            path.Curves.Add(new Segment3D(length - edgeGap, -H / 2, -B / 2 + gap, length - edgeGap, -H / 2, B / 2 - gap));
            path.Curves.Add(new Segment3D(length - edgeGap, -H / 2, B / 2 - gap, 0 + edgeGap, -H / 2, B / 2 - gap));
            path.Curves.Add(new Segment3D(0 + edgeGap, -H / 2, B / 2 - gap, 0 + edgeGap, -H / 2, -B / 2 + gap));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tooling.Solid = solid;
            result.Add(tooling);
            return result;
        }

        /// <summary>
        /// Same plane and direction as the front web surface tooling, but the gap includes E + r,
        /// so a cut through the web stays between the fillets.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();
            ToolingSolid tooling = new ToolingSolid(PartPlane.FrontWeb);
            tooling.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            // Rounds extrusion to avoid machining error
            solid.Extrusion.Round(precision);
            // With H = 200, E = 10, r = 8, edgeGap = 2 and a small wsGap, gap = 20 and Y spans -80
            // to 80.
            double gap = Math.Max(edgeGap + E + r, wsGap);
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - gap, B / 2, length - edgeGap, H / 2 - gap, B / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2 - gap, B / 2, length - edgeGap, -H / 2 + gap, B / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + gap, B / 2, 0 + edgeGap, -H / 2 + gap, B / 2));
            path.Curves.Add(new Segment3D(0 + edgeGap, -H / 2 + gap, B / 2, 0 + edgeGap, H / 2 - gap, B / 2));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tooling.Solid = solid;
            result.Add(tooling);
            return result;
        }

        /// <summary>
        /// Rectangle on the top flange outer face, extruded by E through the flange; the two sides
        /// use different gaps because only the web side has a fillet.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();
            ToolingSolid tooling = new ToolingSolid(PartPlane.TopFlange);
            tooling.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            // Rounds extrusion to avoid machining error
            solid.Extrusion.Round(precision);
            // gap1 clears the web and fillet, gap2 only the tip; B = 80, A = 6, r = 8, edgeGap =
            // 2, wsGap = 5 give gap1 = 16 and gap2 = 5, so Z runs from -35 to 24.
            double gap1 = Math.Max(edgeGap + A + r, wsGap);
            double gap2 = Math.Max(edgeGap, wsGap);
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, H / 2, -B / 2 + gap2, length - edgeGap, H / 2, -B / 2 + gap2));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2, -B / 2 + gap2, length - edgeGap, H / 2, B / 2 - gap1));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2, B / 2 - gap1, 0 + edgeGap, H / 2, B / 2 - gap1));
            path.Curves.Add(new Segment3D(0 + edgeGap, H / 2, B / 2 - gap1, 0 + edgeGap, H / 2, -B / 2 + gap2));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tooling.Solid = solid;
            result.Add(tooling);
            return result;
        }

        /// <summary>
        /// Mirror of the top flange through tooling at Y = -H/2, extruded up by E.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();
            ToolingSolid tooling = new ToolingSolid(PartPlane.BottomFlange);
            tooling.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            // Rounds extrusion to avoid machining error
            solid.Extrusion.Round(precision);
            double gap1 = Math.Max(edgeGap + A + r, wsGap);
            double gap2 = Math.Max(edgeGap, wsGap);
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, -H / 2, -B / 2 + gap2, length - edgeGap, -H / 2, -B / 2 + gap2));
            path.Curves.Add(new Segment3D(length - edgeGap, -H / 2, -B / 2 + gap2, length - edgeGap, -H / 2, B / 2 - gap1));
            path.Curves.Add(new Segment3D(length - edgeGap, -H / 2, B / 2 - gap1, 0 + edgeGap, -H / 2, B / 2 - gap1));
            path.Curves.Add(new Segment3D(0 + edgeGap, -H / 2, B / 2 - gap1, 0 + edgeGap, -H / 2, -B / 2 + gap2));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tooling.Solid = solid;
            result.Add(tooling);
            return result;
        }

        /// <summary>
        /// Same Z span as the top flange through tooling, but drawn on the flange inner face and
        /// extruded outward.
        /// </summary>
        protected override List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();
            ToolingSolid tooling = new ToolingSolid(PartPlane.InternalTopFlange);
            tooling.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            // Rounds extrusion to avoid machining error
            solid.Extrusion.Round(precision);
            double gap1 = Math.Max(edgeGap + A + r, wsGap);
            double gap2 = Math.Max(edgeGap, wsGap);
            Path3D path = new Path3D();
            // Y = H/2 - E is the inner face; extruding +E reaches the outer face at H/2.
            path.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - E, -B / 2 + gap2, length - edgeGap, H / 2 - E, -B / 2 + gap2));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2 - E, -B / 2 + gap2, length - edgeGap, H / 2 - E, B / 2 - gap1));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2 - E, B / 2 - gap1, 0 + edgeGap, H / 2 - E, B / 2 - gap1));
            path.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - E, B / 2 - gap1, 0 + edgeGap, H / 2 - E, -B / 2 + gap2));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tooling.Solid = solid;
            result.Add(tooling);
            return result;
        }

        /// <summary>
        /// Mirror of the internal top flange tooling: drawn at Y = -H/2 + E and extruded down to
        /// -H/2.
        /// </summary>
        protected override List<ToolingSolid> GetInternalBottomFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();
            ToolingSolid tooling = new ToolingSolid(PartPlane.InternalBottomFlange);
            tooling.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            // Rounds extrusion to avoid machining error
            solid.Extrusion.Round(precision);
            double gap1 = Math.Max(edgeGap + A + r, wsGap);
            double gap2 = Math.Max(edgeGap, wsGap);
            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, -H / 2 + E, -B / 2 + gap2, length - edgeGap, -H / 2 + E, -B / 2 + gap2));
            path.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + E, -B / 2 + gap2, length - edgeGap, -H / 2 + E, B / 2 - gap1));
            path.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + E, B / 2 - gap1, 0 + edgeGap, -H / 2 + E, B / 2 - gap1));
            path.Curves.Add(new Segment3D(0 + edgeGap, -H / 2 + E, B / 2 - gap1, 0 + edgeGap, -H / 2 + E, -B / 2 + gap2));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tooling.Solid = solid;
            result.Add(tooling);
            return result;
        }

        /// <summary>
        /// Returns two strips on the web inner face, each covering the height band taken by a
        /// flange and its fillet, extruded +Z by A; wsGap plays no part here.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> result = new List<ToolingSolid>();
            ToolingSolid tooling = new ToolingSolid(PartPlane.BackWeb);
            tooling.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            // Rounds extrusion to avoid machining error
            solid.Extrusion.Round(precision);
            Path3D path = new Path3D();
            // Top strip: Y runs from H/2 - edgeGap down to H/2 - E - r + edgeGap, so edgeGap
            // narrows the band at both ends; H = 200, E = 10, r = 8, edgeGap = 1 give 99 down to
            // 83.
            path.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - edgeGap, B / 2 - A, length - edgeGap, H / 2 - edgeGap, B / 2 - A));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2 - edgeGap, B / 2 - A, length - edgeGap, H / 2 - E - r + edgeGap, B / 2 - A));
            path.Curves.Add(new Segment3D(length - edgeGap, H / 2 - E - r + edgeGap, B / 2 - A, 0 + edgeGap, H / 2 - E - r + edgeGap, B / 2 - A));
            path.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - E - r + edgeGap, B / 2 - A, 0 + edgeGap, H / 2 - edgeGap, B / 2 - A));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tooling.Solid = solid;
            result.Add(tooling);
            // Second strip for the bottom band, built the same way as the first.
            ToolingSolid tooling2 = new ToolingSolid(PartPlane.BackWeb);
            tooling2.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid solid2 = new ExtrudedSolid();
            // The second strip extrudes in +Z, the same way as the first, through the web
            // material.
            solid2.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            // Rounds extrusion to avoid machining error
            solid2.Extrusion.Round(precision);
            Path3D path2 = new Path3D();
            // Bottom strip mirrors the top one: with the same numbers Y runs from -99 to -83.
            path2.Curves.Add(new Segment3D(0 + edgeGap, -H / 2 + edgeGap, B / 2 - A, length - edgeGap, -H / 2 + edgeGap, B / 2 - A));
            path2.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + edgeGap, B / 2 - A, length - edgeGap, -H / 2 + E + r - edgeGap, B / 2 - A));
            path2.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + E + r - edgeGap, B / 2 - A, 0 + edgeGap, -H / 2 + E + r - edgeGap, B / 2 - A));
            path2.Curves.Add(new Segment3D(0 + edgeGap, -H / 2 + E + r - edgeGap, B / 2 - A, 0 + edgeGap, -H / 2 + edgeGap, B / 2 - A));
            path2.Round(precision);
            solid2.Face = new Face3D(path2);
            tooling2.Solid = solid2;
            result.Add(tooling2);
            return result;
        }

        /// <summary>
        /// Returns a separate U1_Profile built by the copy constructor, so the radius is carried
        /// along with the base dimensions.
        /// </summary>
        public override object Clone()
        {
            return new U1_Profile(this);
        }
    }
}
