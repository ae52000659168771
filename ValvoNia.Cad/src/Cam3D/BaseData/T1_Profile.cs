/*
 * Describes a T-section beam that adds a fillet radius r between the web and the underside of the
 * flange to the base T profile's h, b, a and e. The thickness queries use r to decide when a point
 * falls on the thicker region of flange plus fillet. GetContour draws the real cross-section in
 * the X = 0 plane, with Y as height and Z as width. The tooling methods build rectangular
 * ExtrudedSolids along X, from edgeGap to length - edgeGap, and keep them clear of the fillet
 * region by e + r or by R.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValvoNia.Base.Attributes;
using Math = System.Math;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class T1_Profile : T_Profile
    {
        #region Properties

        /// <summary>
        /// Fillet radius between the web faces and the flange underside; 0 means sharp corners, and
        /// GetContour then leaves out both arcs.
        /// </summary>
        protected double r;

        /// <summary>
        /// Written to XML as an attribute, so a profile read back from XML gets its radius from the
        /// attribute and not from the values constructor.
        /// </summary>
        [XmlAttribute]
        public double R { get => r; set => r = value; }
        #endregion

        #region Constructors
        public T1_Profile()
        {
            // Sets the subtype tag for this profile; r starts at 0, so a profile built this way
            // has no fillet until R is set.
            subType = SectionSubType.T1;
            r = default;
        }

        /// <summary>
        /// Fills h, b, a, e and r in that order from the supplied values. A null or empty array
        /// keeps the defaults set by the parameterless constructor.
        /// </summary>
        public T1_Profile(params double[] values) : this()
        {
            if (values != null && values.Length != 0)
            {
                // Inside this branch Length is at least 1, so h always comes from values[0]. Any
                // later field whose index is missing takes the constant given on its own line.
                h = values.Length >= 1 ? values[0] : 0;
                b = values.Length >= 2 ? values[1] : 1;
                a = values.Length >= 3 ? values[2] : 2;
                e = values.Length >= 4 ? values[3] : 3;
                r = values.Length >= 5 ? values[4] : 0;
            }
        }

        public T1_Profile(T1_Profile clone) : base(clone)
        {
            // The base copy constructor copies the shared T fields; only the radius is copied
            // here.
            r = clone.R;
        }

        public override object Clone()
        {
            // Returns a new independent profile through the copy constructor, so any field added
            // later must also be copied there.
            return new T1_Profile(this);
        }
        #endregion

        #region Functions
        public override bool HasRealProfile()
        {
            return true;
        }

        public override double GetWebThickness(bool includeRadius)
        {
            // Including the radius adds one fillet on each side of the web. For example, a = 8 and
            // r = 10 give 28.
            return includeRadius ? a + 2 * r : a;
        }

        /// <summary>
        /// The flag is ignored; the nominal flange thickness e is returned in every case.
        /// </summary>
        public override double GetFlangeThickness(bool removeRadius)
        {
            return e;
        }


        public override double GetMinFlangeThickness(bool removeRadius)
        {
            return e;
        }

        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            // Just beside the web the fillet makes the flange look thicker by r, so e = 12 and r =
            // 10 give 22.
            return includeRadius ? e + r : e;
        }

        public override double GetWebRadius()
        {
            return r;
        }

        /// <summary>
        /// Picks the material thickness a tool of the given radius meets at the point. Any plane
        /// other than the four listed returns 0.
        /// </summary>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
        {
            double value = 0;
            switch (plane)
            {
                case PartPlane.TopFlange:
                case PartPlane.BottomFlange:
                    if (!useRealProfile)
                        value = GetFlangeThickness(false);
                    else
                    {
                        // The flange counts as plain e only when the whole tool circle lies
                        // outside the web and fillet zone, which is |Z| - radius >= a/2 + r. With
                        // a = 8 and r = 10 the limit is 14, so Z = 20 with radius 5 gives 15 and
                        // the result is e; with radius 7 it gives 13 and the result is e + r.
                        if (Math.Abs(point.Z) - radius >= a / 2 + r)
                            value = GetFlangeThickness(false);
                        else
                            value = GetMaxFlangeThickness(true);
                    }
                    break;
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    if (useRealProfile)
                    {
                        // The web counts as plain a only when the top of the tool circle stays
                        // below the start of the fillet, at h/2 - (e + r); otherwise the width of
                        // both fillets is added.
                        if (point.Y + radius <= h / 2 - GetMaxFlangeThickness(true))
                            value = GetWebThickness(false);
                        else
                            value = GetWebThickness(true);
                    }
                    else
                        value = GetWebThickness(false);
                    break;
            }
            return value;
        }

        public override bool IsEqual(Profile otherProfile, double precision = 1e-04)
        {
            // Any profile that is not a T1_Profile, including other T subtypes, is never equal to
            // this one.
            if (otherProfile is T1_Profile)
            {
                T1_Profile profile = (T1_Profile)otherProfile;
                // Compares the base dimensions first, then the radius, with the same absolute
                // tolerance.
                return base.IsEqual(profile, precision) && Math.Abs(r - profile.R) < precision;
            }

            return false;
        }

        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1E-06)
        {
            // When the real profile is not asked for, the base T outline is used, and the fillet
            // plays no part.
            if (!useRealProfile)
                return base.GetContour(useRealProfile, precision);

            Face3D contour = new Face3D();
            List<ICurve3D> curves = new List<ICurve3D>();

            // These locals hide the properties of the same names for the rest of the method. They
            // hold the half height, half flange width, half web thickness, the flange thickness
            // and the radius, each passed through the library Round with 1E-06.
            var H = ValvoNia.Base.Tools.Math.Round(this.H / 2, 1E-06, false);
            var B = ValvoNia.Base.Tools.Math.Round(this.B / 2, 1E-06, false);
            var A = ValvoNia.Base.Tools.Math.Round(this.A / 2, 1E-06, false);
            var E = ValvoNia.Base.Tools.Math.Round(this.E, 1E-06, false);
            var R = ValvoNia.Base.Tools.Math.Round(this.R, 1E-06, false);

            // The outline starts at the top corner on the +Z side and runs down the flange edge.
            // It then goes round the T in order, so each curve ends where the next one begins.
            curves.Add(new Segment3D(0, H, B, 0, H - E, B));
            // The flange underside stops at A + R, where the fillet starts, and not at the web
            // face.
            curves.Add(new Segment3D(0, H - E, B, 0, H - E, A + R));
            // The arc, centred at (H - E - R, A + R), joins the end of the flange underside to the
            // top of the web face at H - E - R. When R is 0 these two segments already meet at (H
            // - E, A), so the arc is skipped.
            if (R > 0)
                curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, H - E - R, A + R), R, Math.PI / 2, Math.PI));

            // Runs down the +Z web face from the bottom of the fillet to the free end of the web
            // at -H.
            curves.Add(new Segment3D(0, H - E - R, A, 0, -H, A));
            // Crosses the end of the web, then rises up the -Z web face to meet the second fillet.
            curves.Add(new Segment3D(0, -H, A, 0, -H, -A));
            curves.Add(new Segment3D(0, -H, -A, 0, H - E - R, -A));

            if (R > 0)
                curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, H - E - R, -A - R), R, 0, Math.PI / 2));
            // Mirrors the +Z side: flange underside, outer flange edge, then the top face back to
            // the starting corner.
            curves.Add(new Segment3D(0, H - E, -A - R, 0, H - E, -B));
            curves.Add(new Segment3D(0, H - E, -B, 0, H, -B));
            curves.Add(new Segment3D(0, H, -B, 0, H, B));

            // Sets the outline from the curve list built above, then rounds its points to the
            // requested precision.
            contour.Outline = new Path3D(curves, false);
            contour.Outline.Round(precision);
            return contour;
        }

        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.T;
        }

        /// <summary>
        /// Builds one through-web pocket with its face on the +Z web face at A/2, extruded by -a.
        /// It therefore spans the web thickness from A/2 to -A/2.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
            toolingSolid.ToolingType = ToolingSolidType.All;

            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            solid.Extrusion.Round(precision, false);

            // The top edge stays clear of the flange and fillet by edgeGap + e + r, or by wsGap if
            // that is larger. For example, h = 100, e = 10, r = 8, edgeGap = 2 and wsGap = 5 give
            // 20, so the top edge sits at Y = 30.
            double minWebGap = Math.Max(edgeGap + e + r, wsGap);
            // The bottom edge, near the free end of the web at -h/2, only needs the larger of
            // edgeGap and wsGap; with the numbers above that is 5, so it sits at Y = -45.
            double minFlangeGap = Math.Max(edgeGap, wsGap);

            Path3D contour = new Path3D();
            // Builds the rectangle as four segments in the plane Z = A/2, going along X, down,
            // back along X and up, so the path closes at its start point.
            contour.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - minWebGap, A / 2, length - edgeGap, h / 2 - minWebGap, A / 2));
            contour.Curves.Add(new Segment3D(length - edgeGap, h / 2 - minWebGap, A / 2, length - edgeGap, -h / 2 + minFlangeGap, A / 2));
            contour.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + minFlangeGap, A / 2, 0 + edgeGap, -h / 2 + minFlangeGap, A / 2));
            contour.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + minFlangeGap, A / 2, 0 + edgeGap, h / 2 - minWebGap, A / 2));

            contour.Round(precision);
            solid.Face = new Face3D(contour);

            toolingSolid.Solid = solid;
            toolingSolids.Add(toolingSolid);

            return toolingSolids;
        }

        /// <summary>
        /// Same rectangle and gaps as the front web version, but placed on the -Z web face at -A/2
        /// and extruded by +a. It covers the same web volume from the other side.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BackWeb);
            toolingSolid.ToolingType = ToolingSolidType.All;

            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            solid.Extrusion.Round(precision, false);

            double minWebGap = Math.Max(edgeGap + e + r, wsGap);
            double minFlangeGap = Math.Max(edgeGap, wsGap);

            Path3D contour = new Path3D();
            contour.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - minWebGap, -A / 2, length - edgeGap, h / 2 - minWebGap, -A / 2));
            contour.Curves.Add(new Segment3D(length - edgeGap, h / 2 - minWebGap, -A / 2, length - edgeGap, -h / 2 + minFlangeGap, -A / 2));
            contour.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + minFlangeGap, -A / 2, 0 + edgeGap, -h / 2 + minFlangeGap, -A / 2));
            contour.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + minFlangeGap, -A / 2, 0 + edgeGap, h / 2 - minWebGap, -A / 2));

            contour.Round(precision);
            solid.Face = new Face3D(contour);

            toolingSolid.Solid = solid;
            toolingSolids.Add(toolingSolid);

            return toolingSolids;
        }

        /// <summary>
        /// Returns two through-flange pockets, one on each side of the web. Both sit on the top
        /// face at Y = h/2 and are cut down through the flange thickness e.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            // FrontWeb toolings alınıyor
            ToolingSolid throughToolingFrontWeb = new ToolingSolid(PartPlane.TopFlange);
            throughToolingFrontWeb.ToolingType = ToolingSolidType.ThroughTooling;

            ExtrudedSolid solidFrontWeb = new ExtrudedSolid();
            solidFrontWeb.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            solidFrontWeb.Extrusion.Round(precision, false);

            // The outer flange edges keep the larger of edgeGap and wsGap; the inner edges, next
            // to the fillet, keep only edgeGap beyond A/2 + R.
            double back = Math.Max(edgeGap, wsGap);

            Path3D contourFrontWeb = new Path3D();
            // The first pocket covers the -Z flange wing, from Z = -B/2 + back inward to -A/2 - R
            // - edgeGap. With B = 100, A = 8, R = 10, edgeGap = 1 and wsGap = 3, that is Z from
            // -47 to -15.
            contourFrontWeb.Curves.Add(new Segment3D(0 + edgeGap, h / 2, -B / 2 + back, length - edgeGap, h / 2, -B / 2 + back));

            contourFrontWeb.Curves.Add(new Segment3D(length - edgeGap, h / 2, -B / 2 + back, length - edgeGap, h / 2, -A / 2 - R - edgeGap));
            contourFrontWeb.Curves.Add(new Segment3D(length - edgeGap, h / 2, -A / 2 - R - edgeGap, 0 + edgeGap, h / 2, -A / 2 - R - edgeGap));
            contourFrontWeb.Curves.Add(new Segment3D(0 + edgeGap, h / 2, -A / 2 - R - edgeGap, 0 + edgeGap, h / 2, -B / 2 + back));

            contourFrontWeb.Round(precision);
            solidFrontWeb.Face = new Face3D(contourFrontWeb);

            throughToolingFrontWeb.Solid = solidFrontWeb;
            toolingSolids.Add(throughToolingFrontWeb);

            // BackWeb toolings alınıyor
            ToolingSolid throughToolingBackWeb = new ToolingSolid(PartPlane.TopFlange);
            throughToolingBackWeb.ToolingType = ToolingSolidType.ThroughTooling;

            ExtrudedSolid solidBackWeb = new ExtrudedSolid();
            solidBackWeb.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            solidBackWeb.Extrusion.Round(precision, false);

            Path3D contourBackWeb = new Path3D();
            // The second pocket mirrors the first on the +Z wing, from B/2 - back down to A/2 + R
            // + edgeGap.
            contourBackWeb.Curves.Add(new Segment3D(0 + edgeGap, h / 2, B / 2 - back, length - edgeGap, h / 2, B / 2 - back));

            contourBackWeb.Curves.Add(new Segment3D(length - edgeGap, h / 2, B / 2 - back, length - edgeGap, h / 2, A / 2 + R + edgeGap));
            contourBackWeb.Curves.Add(new Segment3D(length - edgeGap, h / 2, A / 2 + R + edgeGap, 0 + edgeGap, h / 2, A / 2 + R + edgeGap));
            contourBackWeb.Curves.Add(new Segment3D(0 + edgeGap, h / 2, A / 2 + R + edgeGap, 0 + edgeGap, h / 2, B / 2 - back));

            contourBackWeb.Round(precision);
            solidBackWeb.Face = new Face3D(contourBackWeb);

            throughToolingBackWeb.Solid = solidBackWeb;
            toolingSolids.Add(throughToolingBackWeb);

            return toolingSolids;
        }

        /// <summary>
        /// Uses the same two wing rectangles as the top-flange through tooling, but places them on
        /// the flange underside at Y = h/2 - E and extrudes them up by e, so they fill the same
        /// flange volume from below.
        /// </summary>
        protected override List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            // FrontWeb toolings alınıyor
            ToolingSolid throughToolingFrontWeb = new ToolingSolid(PartPlane.InternalTopFlange);
            throughToolingFrontWeb.ToolingType = ToolingSolidType.All;

            ExtrudedSolid solidFrontWeb = new ExtrudedSolid();
            solidFrontWeb.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            solidFrontWeb.Extrusion.Round(precision, false);

            double back = Math.Max(edgeGap, wsGap);

            Path3D contourFrontWeb = new Path3D();
            // The wing limits and gap rules are the same as in the top-flange version; only the
            // height of the face and the direction of the extrusion differ.
            contourFrontWeb.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - E, -B / 2 + back, length - edgeGap, h / 2 - E, -B / 2 + back));

            contourFrontWeb.Curves.Add(new Segment3D(length - edgeGap, h / 2 - E, -B / 2 + back, length - edgeGap, h / 2 - E, -A / 2 - R - edgeGap));
            contourFrontWeb.Curves.Add(new Segment3D(length - edgeGap, h / 2 - E, -A / 2 - R - edgeGap, 0 + edgeGap, h / 2 - E, -A / 2 - R - edgeGap));
            contourFrontWeb.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - E, -A / 2 - R - edgeGap, 0 + edgeGap, h / 2 - E, -B / 2 + back));

            contourFrontWeb.Round(precision);
            solidFrontWeb.Face = new Face3D(contourFrontWeb);

            throughToolingFrontWeb.Solid = solidFrontWeb;
            toolingSolids.Add(throughToolingFrontWeb);

            // BackWeb toolings alınıyor
            ToolingSolid throughToolingBackWeb = new ToolingSolid(PartPlane.InternalTopFlange);
            throughToolingBackWeb.ToolingType = ToolingSolidType.All;

            ExtrudedSolid solidBackWeb = new ExtrudedSolid();
            solidBackWeb.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            solidBackWeb.Extrusion.Round(precision, false);

            Path3D contourBackWeb = new Path3D();
            contourBackWeb.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - E, B / 2 - back, length - edgeGap, h / 2 - E, B / 2 - back));

            contourBackWeb.Curves.Add(new Segment3D(length - edgeGap, h / 2 - E, B / 2 - back, length - edgeGap, h / 2 - E, A / 2 + R + edgeGap));
            contourBackWeb.Curves.Add(new Segment3D(length - edgeGap, h / 2 - E, A / 2 + R + edgeGap, 0 + edgeGap, h / 2 - E, A / 2 + R + edgeGap));
            contourBackWeb.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - E, A / 2 + R + edgeGap, 0 + edgeGap, h / 2 - E, B / 2 - back));

            contourBackWeb.Round(precision);
            solidBackWeb.Face = new Face3D(contourBackWeb);

            throughToolingBackWeb.Solid = solidBackWeb;
            toolingSolids.Add(throughToolingBackWeb);

            return toolingSolids;
        }

        /// <summary>
        /// Builds a band on the +Z web face that covers the flange thickness plus the fillet
        /// height, inset by edgeGap. It is extruded by -a through the web.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
            toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            solid.Extrusion.Round(precision, false);

            Path3D contour = new Path3D();
            contour.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, A / 2, length - edgeGap, h / 2 - edgeGap, A / 2));
            // Runs from h/2 - edgeGap down to h/2 - E - R + edgeGap. For example, h = 100, E = 10,
            // R = 8 and edgeGap = 1 give Y from 49 to 33.
            contour.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, A / 2, length - edgeGap, h / 2 - E - R + edgeGap, A / 2));
            contour.Curves.Add(new Segment3D(length - edgeGap, h / 2 - E - R + edgeGap, A / 2, 0 + edgeGap, h / 2 - E - R + edgeGap, A / 2));
            contour.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - E - R + edgeGap, A / 2, 0 + edgeGap, h / 2 - edgeGap, A / 2));

            contour.Round(precision);
            solid.Face = new Face3D(contour);

            toolingSolid.Solid = solid;
            toolingSolids.Add(toolingSolid);

            return toolingSolids;
        }

        /// <summary>
        /// Mirror of the front web band on the -Z face at -A/2, extruded by +a, so it covers the
        /// same web region from the other side.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BackWeb);
            toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            solid.Extrusion.Round(precision, false);

            Path3D contour = new Path3D();
            contour.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, -A / 2, length - edgeGap, h / 2 - edgeGap, -A / 2));
            contour.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, -A / 2, length - edgeGap, h / 2 - E - R + edgeGap, -A / 2));
            contour.Curves.Add(new Segment3D(length - edgeGap, h / 2 - E - R + edgeGap, -A / 2, 0 + edgeGap, h / 2 - E - R + edgeGap, -A / 2));
            contour.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - E - R + edgeGap, -A / 2, 0 + edgeGap, h / 2 - edgeGap, -A / 2));

            contour.Round(precision);
            solid.Face = new Face3D(contour);

            toolingSolid.Solid = solid;
            toolingSolids.Add(toolingSolid);

            return toolingSolids;
        }

        /// <summary>
        /// Builds a strip on the flange underside at Y = h/2 - E, as wide as the web plus both
        /// fillets minus edgeGap at each side. It is extruded up by e through the flange.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BottomFlange);
            toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid solid = new ExtrudedSolid();
            solid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            solid.Extrusion.Round(precision, false);

            Path3D contour = new Path3D();
            // The width runs from -A/2 - R + edgeGap to A/2 + R - edgeGap. For example, A = 8, R =
            // 10 and edgeGap = 1 give Z from -13 to 13. This method takes no wsGap, so only
            // edgeGap narrows it.
            contour.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - E, -A / 2 - R + edgeGap, length - edgeGap, h / 2 - E, -A / 2 - R + edgeGap));
            contour.Curves.Add(new Segment3D(length - edgeGap, h / 2 - E, -A / 2 - R + edgeGap, length - edgeGap, h / 2 - E, A / 2 + R - edgeGap));
            contour.Curves.Add(new Segment3D(length - edgeGap, h / 2 - E, A / 2 + R - edgeGap, 0 + edgeGap, h / 2 - E, A / 2 + R - edgeGap));
            contour.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - E, A / 2 + R - edgeGap, 0 + edgeGap, h / 2 - E, -A / 2 - R + edgeGap));

            contour.Round(precision);
            solid.Face = new Face3D(contour);

            toolingSolid.Solid = solid;
            toolingSolids.Add(toolingSolid);

            return toolingSolids;
        }
        #endregion
    }
}
