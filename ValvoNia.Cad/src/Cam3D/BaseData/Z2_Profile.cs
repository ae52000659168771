using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Z2 profile object
    /// </summary>
    public class Z2_Profile : Z_Profile
    {
        /// <summary>
        /// Fillet radius at the inner corners where the web meets each flange. Zero means sharp
        /// corners with no arcs in the contour.
        /// </summary>
        protected double r;

        /// <summary>
        /// Radius.
        /// </summary>
        public double R
        {
            get { return r; }
            set
            {
                r = value;
            }
        }

        /// <summary>
        /// Base constructor
        /// </summary>
        public Z2_Profile() : base()
        {
            // The base constructor runs first. This then marks the subtype as Z2 and starts with
            // no fillet.
            subType = SectionSubType.Z2;
            r = 0;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="values">Parameters of the profile.</param>
        public Z2_Profile(params double[] values)
            : this()
        {
            // A null or empty array leaves every dimension at the values set by the parameterless
            // constructor, so r stays 0.
            if ((values != null) && (values.Length > 0))
            {
                // Values are read by position as h, b, a, e, c, r. A shorter array only assigns
                // the leading entries, so Z2_Profile(200, 80, 6) sets h, b and a and leaves e, c
                // and r untouched.
                h = (values.Length > 0) ? values[0] : 0;
                b = (values.Length > 1) ? values[1] : b;
                a = (values.Length > 2) ? values[2] : a;
                e = (values.Length > 3) ? values[3] : e;
                c = (values.Length > 4) ? values[4] : c;
                r = (values.Length > 5) ? values[5] : r;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public Z2_Profile(Z2_Profile clone)
            : base(clone)
        {
            // The base copy constructor copies the shared Z dimensions, and only the radius is
            // copied here.
            r = clone.R;
        }

        /// <summary>
        /// Indicates whether the profile is a simple profile or a profile that needs to be drawn using the different profile elements
        /// </summary>
        /// <returns>True: Profile needs to be drawn using the different profile elements. False overwise.</returns>
        public override bool HasRealProfile()
        {
            // Returning true makes callers use the real outline built by GetContour rather than
            // the base approximation.
            return true;
        }

        /// <summary>
        /// Web thickness
        /// </summary>
        /// <param name="includeRadius">True to include radius, false overwise.</param>
        /// <returns>Web thickness with our without corner radius.</returns>
        public override double GetWebThickness(bool includeRadius)
        {
            if (includeRadius)
            {
                // Web thickness including the fillet. With a = 6 and r = 8 this gives 14, the
                // distance from the web centre line past which the fillet no longer thickens the
                // material.
                return a + r;
            }
            else
            {
                return a;
            }
        }

        /// <summary>
        /// Returns the flange thickness.
        /// </summary>
        /// <param name="removeRadius">True to subtract the radius of the ex section (b), false overwise.</param>
        /// <returns></returns>
        public override double GetFlangeThickness(bool removeRadius)
        {
            return a;
        }

        /// <summary>
        /// Returns the minimum flange thickness anywhere along the perimeter of the profile: References[10] Art.2.1.4.
        /// </summary>
        /// <param name="removeRadius">True to subtract the radius of the ex section (b), false overwise.</param>
        /// <returns></returns>
        public override double GetMinFlangeThickness(bool removeRadius)
        {
            return a;
        }

        /// <summary>
        /// Returns the flange thickness.
        /// </summary>
        /// <param name="includeRadius">True to include the radius (b), false overwise.</param>
        /// <returns></returns>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            if (includeRadius)
            {
                // Flange thickness at the web root, where the fillet adds r to a. With a = 6 and r
                // = 8 this gives 14.
                return a + r;
            }
            else
            {
                return a;
            }
        }

        /// <summary>
        /// Gets the web radius.
        /// </summary>
        /// <returns>Radius.</returns>
        public override double GetWebRadius()
        {
            return r;
        }

        /// <summary>
        /// Returns the thickness of the section in a given point and plane.
        /// </summary>
        /// <param name="point">Point to analyze.</param>
        /// <param name="radius">Tool radius.</param>
        /// <param name="plane">Plane of the section that contains the point.</param>
        /// <param name="useRealProfile">True to use the 'real' plane profile, false to use the approaximation.</param>
        /// <returns>Profile thickness.</returns>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
        {
            // Remains 0 for any plane other than the two flanges and two webs.
            double t = 0;
            switch (plane)
            {
                case PartPlane.BottomFlange:
                    if (useRealProfile)
                    {
                        // The bottom flange lies on the positive Z side of the web. The tool edge
                        // nearest the web is at point.Z - radius. If that edge is clear of the web
                        // plus fillet, the plain thickness applies. With a = 6, r = 8 and radius =
                        // 5, point.Z = 20 gives 15 >= 14, so the result is a. Point.Z = 18 gives
                        // 13, so the result is a + r.
                        if (point.Z - radius >= GetWebThickness(true))
                        {
                            t = GetFlangeThickness(false);
                        }
                        else
                        {
                            t = GetMaxFlangeThickness(true);
                        }
                    }
                    else
                    {
                        t = GetFlangeThickness(false);
                    }
                    break;
                case PartPlane.TopFlange:
                    if (useRealProfile)
                    {
                        // Mirror of the bottom flange check. The top flange lies on the negative Z
                        // side, so the tool edge nearest the web is at point.Z + radius and must
                        // be at or below -(a + r).
                        if (point.Z + radius <= -GetWebThickness(true))
                        {
                            t = GetFlangeThickness(false);
                        }
                        else
                        {
                            t = GetMaxFlangeThickness(true);
                        }
                    }
                    else
                    {
                        t = GetFlangeThickness(false);
                    }
                    break;
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    if (useRealProfile)
                    {
                        // Web points are compared against both flanges. With h = 200, a = 6
                        // and r = 8 the limit is 100 - 14 = 86. A point at Y = 80 with radius 5
                        // reaches 85 and gets a, while Y = 82 reaches 87 and gets a + r.
                        if ((point.Y + radius <= ((h / 2) - GetMaxFlangeThickness(true))) && (point.Y - radius >= (-(h / 2) + GetMaxFlangeThickness(true))))
                        {
                            t = GetWebThickness(false);
                        }
                        else
                        {
                            t = GetWebThickness(true);
                        }
                    }
                    else
                    {
                        t = GetWebThickness(false);
                    }
                    break;
            }
            return t;
        }

        /// <summary>
        /// Indicates if one profile is equal to another.
        /// </summary>
        /// <param name="otherProfile">Profile to check.</param>
        /// <param name="precision">Precision of the check.</param>
        /// <returns>True: Profiles are equal. False overwise.</returns>
        public override bool IsEqual(Profile otherProfile, double precision = 1e-4)
        {
            if (otherProfile is Z2_Profile)
            {
                Z2_Profile profile = (Z2_Profile)otherProfile;
                // Requires the same concrete type, so a plain Z_Profile with equal dimensions is
                // not equal. The radius must differ by strictly less than precision.
                if (base.IsEqual(profile, precision) && (System.Math.Abs(r - profile.R) < precision))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the contour of the section as a planar face.
        /// </summary>
        /// <param name="useRealProfile">True to use the actual profile line (polycurve), false to use its boundaries.</param>
        /// <param name="precision">Precision of the calculations.</param>
        /// <returns>Planar face with the contour of the profile.</returns>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-06)
        {
            // Without the real profile the base rectangle-style contour is used and the radius is
            // ignored.
            if (!useRealProfile)
            {
                return base.GetContour(useRealProfile, precision);
            }

            Face3D contour = new Face3D();
            List<ICurve3D> pointsContour = new List<ICurve3D>();
            // These locals shadow the fields with half-height and half web thickness, so h and d
            // below are offsets from the centre. With H = 200 and A = 6, h = 100 and d = 3.
            double h = ValvoNia.Base.Tools.Math.Round(H / 2, 1e-06, false);
            double b = ValvoNia.Base.Tools.Math.Round(B, 1e-06, false);
            double c = ValvoNia.Base.Tools.Math.Round(C, 1e-06, false);
            double d = ValvoNia.Base.Tools.Math.Round(A / 2, 1e-06, false);
            double e = ValvoNia.Base.Tools.Math.Round(E, 1e-06, false);
            double r = ValvoNia.Base.Tools.Math.Round(R, 1e-06, false);

            // The outline lies in the plane X = 0 with Y as height and Z as width. This first
            // segment is the web face at Z = -d, running from just above the bottom fillet to just
            // below the top fillet. With h = 100, d = 3, r = 8 it starts at Y = -92.
            pointsContour.Add(new Segment3D(0, -h + r, -d, 0, h - e - r, -d));
            // Top Radius
            if (r > 0)
            {
                // Each arc is added between the two segments whose endpoints it joins, so the
                // curves form a continuous loop in order. When r = 0 the arcs are skipped and the
                // neighbouring segment endpoints coincide directly.
                pointsContour.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - e - r, -d - r), r, 0, (System.Math.PI / 2)));
            }
            // The top flange underside at Y = h - e, running outward in negative Z to the flange
            // tip at -c.
            pointsContour.Add(new Segment3D(0, h - e, -d - r, 0, h - e, -c));
            pointsContour.Add(new Segment3D(0, h - e, -c, 0, h, -c));
            // The top flange outer face at Y = h, returning across the web toward Z = d - r.
            pointsContour.Add(new Segment3D(0, h, -c, 0, h, d - r));
            // Bottom Radius
            if (r > 0)
            {
                pointsContour.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - r, d - r), r, 0, (System.Math.PI / 2)));
            }
            // The opposite web face at Z = +d, running down to just above the bottom flange.
            pointsContour.Add(new Segment3D(0, h - r, d, 0, -h + e + r, d));
            // Top Radius
            if (r > 0)
            {
                pointsContour.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + e + r, d + r), r, (System.Math.PI), (3 * System.Math.PI / 2)));
            }
            // The bottom flange mirrors the top one but extends in positive Z to b, ending back at
            // the starting corner near Z = -d.
            pointsContour.Add(new Segment3D(0, -h + e, d + r, 0, -h + e, b));
            pointsContour.Add(new Segment3D(0, -h + e, b, 0, -h, b));
            pointsContour.Add(new Segment3D(0, -h, b, 0, -h, -d + r));
            // Bottom Radius
            if (r > 0)
            {
                pointsContour.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + r, -d + r), r, (System.Math.PI), (3 * System.Math.PI / 2)));
            }
            // The path is built from the curve list in the order added. Changing the insertion
            // order breaks the contour continuity.
            contour.Outline = new Path3D(pointsContour, false);
            // Rounds the outline coordinates to the given precision.
            contour.Outline.Round(precision);
            return contour;
        }

        /// <summary>
        /// Returns the type of the profile category.
        /// </summary>
        /// <returns>The profile category.</returns>
        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.Z;
        }

        /// <summary>
        /// Returns a list of surface forming surfaces (no regular cut into web plane with web height)
        /// </summary>
        /// <param name="length">Length.</param>
        /// <param name="edgeGap">Web gap distance.</param>
        /// <param name="wsGap">Flange gap distance.</param>
        /// <param name="precision">Precision.</param>
        /// <param name="breaks">List of breaks (None for none)</param>
        /// <returns>List of surface forming surfaces</returns>
        protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.FrontWeb);
            solid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid extruded = new ExtrudedSolid();
            // The face is drawn on the front web surface at Z = a/2 and pushed back by the web
            // thickness, so the solid spans the whole web from +a/2 to -a/2.
            extruded.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            extruded.Extrusion.Round(precision, false);
            Path3D contour = new Path3D();
            // The front surface region stops r below the top and e + r above the bottom. With h =
            // 200, e = 10 and r = 8 it covers Y from -82 to 92 over the given length.
            contour.Curves.Add(new Segment3D(0, (h / 2) - r, a / 2, length, (h / 2) - r, a / 2));
            contour.Curves.Add(new Segment3D(length, h / 2 - r, a / 2, length, -h / 2 + e + r, a / 2));
            contour.Curves.Add(new Segment3D(length, -h / 2 + e + r, a / 2, 0, -h / 2 + e + r, a / 2));
            contour.Curves.Add(new Segment3D(0, -h / 2 + e + r, a / 2, 0, h / 2 - r, a / 2));
            contour.Round(precision);

            extruded.Face = new Face3D(contour);
            solid.Solid = extruded;
            solids.Add(solid);
            return solids;
        }

        /// <summary>
        /// Returns a list of surface forming surfaces (no regular cut into web plane with web height)
        /// </summary>
        /// <param name="length">Length.</param>
        /// <param name="edgeGap">Web gap distance.</param>
        /// <param name="wsGap">Flange gap distance.</param>
        /// <param name="precision">Precision.</param>
        /// <param name="breaks">List of breaks (None for none)</param>
        /// <returns>List of surface forming surfaces</returns>
        protected override List<ToolingSolid> GetBackWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.BackWeb);
            solid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid extruded = new ExtrudedSolid();
            // Extrudes the back web face, placed at Z = -a/2, in positive Z toward the front face.
            extruded.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            extruded.Extrusion.Round(precision, false);

            Path3D contour = new Path3D();
            // The back web region runs from e + r below the top to r above the bottom, the mirror
            // of the front web band.
            contour.Curves.Add(new Segment3D(0, (h / 2) - e - r, -a / 2, length, (h / 2) - e - r, -a / 2));
            contour.Curves.Add(new Segment3D(length, h / 2 - e - r, -a / 2, length, -h / 2 + r, -a / 2));
            contour.Curves.Add(new Segment3D(length, -h / 2 + r, -a / 2, 0, -h / 2 + r, -a / 2));
            contour.Curves.Add(new Segment3D(0, -h / 2 + r, -a / 2, 0, h / 2 - e - r, -a / 2));
            contour.Round(precision);

            extruded.Face = new Face3D(contour);
            solid.Solid = extruded;
            solids.Add(solid);
            return solids;
        }

        /// <summary>
        /// Returns a list of surface forming surfaces (no regular cut into web plane with web height)
        /// </summary>
        /// <param name="length">Length.</param>
        /// <param name="edgeGap">Web gap distance.</param>
        /// <param name="wsGap">Flange gap distance.</param>
        /// <param name="precision">Precision.</param>
        /// <param name="breaks">List of breaks (None for none)</param>
        /// <returns>List of surface forming surfaces</returns>
        protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.TopFlange);
            solid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid extruded = new ExtrudedSolid();
            // Top flange solids are drawn on the outer face Y = h/2 and extruded downward by a
            // into the flange.
            extruded.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            extruded.Extrusion.Round(precision, false);
            Path3D contour = new Path3D();
            // The surface region spans Z from the flange tip at -c + a/2 to a/2 - r, which reaches
            // across the web centre line.
            contour.Curves.Add(new Segment3D(0, h / 2, -c + a / 2, length, h / 2, -c + a / 2));
            contour.Curves.Add(new Segment3D(length, h / 2, -c + a / 2, length, h / 2, a / 2 - r));
            contour.Curves.Add(new Segment3D(length, h / 2, a / 2 - r, 0, h / 2, a / 2 - r));
            contour.Curves.Add(new Segment3D(0, h / 2, a / 2 - r, 0, h / 2, -c + a / 2));
            contour.Round(precision);

            extruded.Face = new Face3D(contour);
            solid.Solid = extruded;
            solids.Add(solid);
            return solids;
        }

        /// <summary>
        /// Returns a list of surface forming surfaces (no regular cut into web plane with web height)
        /// </summary>
        /// <param name="length">Length.</param>
        /// <param name="edgeGap">Web gap distance.</param>
        /// <param name="wsGap">Flange gap distance.</param>
        /// <param name="precision">Precision.</param>
        /// <param name="breaks">List of breaks (None for none)</param>
        /// <returns>List of surface forming surfaces</returns>
        protected override List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.BottomFlange);
            solid.ToolingType = ToolingSolidType.SurfaceTooling;
            ExtrudedSolid extruded = new ExtrudedSolid();
            // Bottom flange solids are drawn on Y = -h/2 and extruded upward by a.
            extruded.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            extruded.Extrusion.Round(precision, false);

            Path3D contour = new Path3D();
            // The surface region spans Z from -a/2 + r to the flange tip at b - a/2.
            contour.Curves.Add(new Segment3D(0, -h / 2, -a / 2 + r, length, -h / 2, -a / 2 + r));
            contour.Curves.Add(new Segment3D(length, -h / 2, -a / 2 + r, length, -h / 2, b - a / 2));
            contour.Curves.Add(new Segment3D(length, -h / 2, b - a / 2, 0, -h / 2, b - a / 2));
            contour.Curves.Add(new Segment3D(0, -h / 2, b - a / 2, 0, -h / 2, -a / 2 + r));
            contour.Round(precision);

            extruded.Face = new Face3D(contour);
            solid.Solid = extruded;
            solids.Add(solid);
            return solids;
        }

        /// <summary>
        /// Returns a list of through forming surfaces (must be removed after drilling)
        /// </summary>
        /// <param name="length">Length.</param>
        /// <param name="edgeGap">Web gap distance.</param>
        /// <param name="wsGap">Flange gap distance.</param>
        /// <param name="precision">Precision.</param>
        /// <param name="breaks">List of breaks (None for none)</param>
        /// <returns>List of through forming surfaces</returns>
        protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.FrontWeb);
            solid.ToolingType = ToolingSolidType.All;
            ExtrudedSolid extruded = new ExtrudedSolid();
            extruded.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            extruded.Extrusion.Round(precision, false);
            Path3D contour = new Path3D();
            // The through region is trimmed by e + r at both ends. With h = 200, e = 10 and r = 8
            // it covers Y from -82 to 82.
            contour.Curves.Add(new Segment3D(0, (h / 2) - e - r, a / 2, length, (h / 2) - e - r, a / 2));
            contour.Curves.Add(new Segment3D(length, h / 2 - e - r, a / 2, length, -h / 2 + e + r, a / 2));
            contour.Curves.Add(new Segment3D(length, -h / 2 + e + r, a / 2, 0, -h / 2 + e + r, a / 2));
            contour.Curves.Add(new Segment3D(0, -h / 2 + e + r, a / 2, 0, h / 2 - e - r, a / 2));
            contour.Round(precision);

            extruded.Face = new Face3D(contour);
            solid.Solid = extruded;
            solids.Add(solid);
            return solids;
        }

        /// <summary>
        /// Returns a list of through forming surfaces (must be removed after drilling)
        /// </summary>
        /// <param name="length">Length.</param>
        /// <param name="edgeGap">Web gap distance.</param>
        /// <param name="wsGap">Flange gap distance.</param>
        /// <param name="precision">Precision.</param>
        /// <param name="breaks">List of breaks (None for none)</param>
        /// <returns>List of through forming surfaces</returns>
        protected override List<ToolingSolid> GetBackWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.BackWeb);
            solid.ToolingType = ToolingSolidType.All;
            ExtrudedSolid extruded = new ExtrudedSolid();
            extruded.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            extruded.Extrusion.Round(precision, false);

            Path3D contour = new Path3D();
            // Same band as the front web through solid, but drawn on the back face and extruded
            // forward.
            contour.Curves.Add(new Segment3D(0, (h / 2) - e - r, -a / 2, length, (h / 2) - e - r, -a / 2));
            contour.Curves.Add(new Segment3D(length, h / 2 - e - r, -a / 2, length, -h / 2 + e + r, -a / 2));
            contour.Curves.Add(new Segment3D(length, -h / 2 + e + r, -a / 2, 0, -h / 2 + e + r, -a / 2));
            contour.Curves.Add(new Segment3D(0, -h / 2 + e + r, -a / 2, 0, h / 2 - e - r, -a / 2));
            contour.Round(precision);

            extruded.Face = new Face3D(contour);
            solid.Solid = extruded;
            solids.Add(solid);
            return solids;
        }


        /// <summary>
        /// Returns a list of through forming surfaces (must be removed after drilling)
        /// </summary>
        /// <param name="length">Length.</param>
        /// <param name="edgeGap">Web gap distance.</param>
        /// <param name="wsGap">Flange gap distance.</param>
        /// <param name="precision">Precision.</param>
        /// <param name="breaks">List of breaks (None for none)</param>
        /// <returns>List of through forming surfaces</returns>
        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.TopFlange);
            solid.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid extruded = new ExtrudedSolid();
            extruded.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            extruded.Extrusion.Round(precision, false);
            Path3D contour = new Path3D();
            contour.Curves.Add(new Segment3D(0, h / 2, -c + a / 2, length, h / 2, -c + a / 2));
            // The through region stops at -a/2 - r, which is beyond the web face and its fillet,
            // so only the free flange between the fillet and the tip is cut.
            contour.Curves.Add(new Segment3D(length, h / 2, -c + a / 2, length, h / 2, -a / 2 - r));
            contour.Curves.Add(new Segment3D(length, h / 2, -a / 2 - r, 0, h / 2, -a / 2 - r));
            contour.Curves.Add(new Segment3D(0, h / 2, -a / 2 - r, 0, h / 2, -c + a / 2));
            contour.Round(precision);

            extruded.Face = new Face3D(contour);
            solid.Solid = extruded;
            solids.Add(solid);
            return solids;
        }

        /// <summary>
        /// Returns a list of through forming surfaces (must be removed after drilling)
        /// </summary>
        /// <param name="length">Length.</param>
        /// <param name="edgeGap">Web gap distance.</param>
        /// <param name="wsGap">Flange gap distance.</param>
        /// <param name="precision">Precision.</param>
        /// <param name="breaks">List of breaks (None for none)</param>
        /// <returns>List of through forming surfaces</returns>
        protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();
            ToolingSolid solid = new ToolingSolid(PartPlane.BottomFlange);
            solid.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid extruded = new ExtrudedSolid();
            extruded.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            extruded.Extrusion.Round(precision, false);

            Path3D contour = new Path3D();
            // The through region starts at a/2 + r, clear of the web face and fillet on the bottom
            // flange side.
            contour.Curves.Add(new Segment3D(0, -h / 2, a / 2 + r, length, -h / 2, a / 2 + r));
            contour.Curves.Add(new Segment3D(length, -h / 2, a / 2 + r, length, -h / 2, b - a / 2));
            contour.Curves.Add(new Segment3D(length, -h / 2, b - a / 2, 0, -h / 2, b - a / 2));
            contour.Curves.Add(new Segment3D(0, -h / 2, b - a / 2, 0, -h / 2, a / 2 + r));
            contour.Round(precision);

            extruded.Face = new Face3D(contour);
            solid.Solid = extruded;
            solids.Add(solid);
            return solids;
        }


        /// <summary>
        /// Clones the profile.
        /// </summary>
        /// <returns>A clon of the profile.</returns>
        public override object Clone()
        {
            // Delegates to the copy constructor, so the clone carries the base dimensions and the
            // radius.
            return new Z2_Profile(this);
        }

    }
}
