/*
 * Models a channel section with a web at +b/2 in Z and an open side at -b/2 that may carry inward
 * lips of length c, built from the base fields h, b and a plus the radius r and lip c declared
 * here. The thickness getters return a, or a + r when the radius counts, and GetThickness uses
 * them to choose a value by plane and position. GetContour draws the cross-section in the ZY plane
 * at X = 0, with sharp corners or with inner radius r and outer radius a + r. Each tooling
 * override returns a list of ExtrudedSolid rectangles that run along X from edgeGap to length -
 * edgeGap on one face and extrude through the thickness a. The front and back web face-thickness
 * methods return two strips and the others one. Every method recomputes from the fields on each
 * call.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Graphics.Solids;
using Math = System.Math;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Channel variant tagged SectionSubType.C2 and reported as Profile_Category.C. Its lips exist
    /// only where c is larger than the thickness a.
    /// </summary>
    public class C2_Profile : C_Profile
    {
        /// <summary>
        /// Inner bend radius between flange, web and lip. GetContour rounds these corners with r
        /// and the matching outer corners with a + r, and several tooling rectangles keep this much
        /// clear of the corners.
        /// </summary>
        protected double r;
        /// <summary>
        /// Lip length, measured from the outer flange face inward along Y. The contour draws a lip
        /// only when this exceeds the thickness a.
        /// </summary>
        protected double c;

        public double R { set { r = value; } get => r; }
        /// <summary>
        /// C returns the lip length c, not the thickness. Inside GetContour a local variable named
        /// C holds a and hides this property.
        /// </summary>
        public double C { set { c = value; } get => c; }
        // The lip angle that 017's ExportCAM3D (Cam3DConverter) sets to 90 on a converted CC profile.
        public double angle;

        /// <summary>
        /// Every construction through this overload, including the params overload, marks the
        /// instance as the C2 subtype.
        /// </summary>
        public C2_Profile()
        {
            subType = SectionSubType.C2;
        }

        /// <summary>
        /// Values are read positionally as h, b, a, r, c. A null or empty array leaves every field
        /// at its default. When the array is shorter than five, the missing trailing entries take
        /// the fixed fallbacks written below, so passing only {200} gives b = 1, a = 2, r = 3 and c
        /// = 4.
        /// </summary>
        public C2_Profile(params double[] values) : this()
        {
            if (values != null) {
				if (values.Length > 0) {
					h = (values.Length > 0) ? values[0] : 0;
					b = (values.Length > 1) ? values[1] : 1;
					a = (values.Length > 2) ? values[2] : 2;
					r = (values.Length > 3) ? values[3] : 3;
					c = (values.Length > 4) ? values[4] : 4;
				}
            }
        }

        /// <summary>
        /// The base copy constructor copies the shared fields first, then r and c are read from the
        /// source through its properties.
        /// </summary>
        public C2_Profile(C2_Profile clone) : base(clone)
        {
            r = clone.R;
            c = clone.C;
        }

        /// <summary>
        /// Reports that a rounded outline exists, which GetContour draws when useRealProfile is
        /// true.
        /// </summary>
        public override bool HasRealProfile()
        {
            return true;
        }

        /// <summary>
        /// With includeRadius the bend radius is added, giving the full depth of the corner zone,
        /// for example a = 5 and r = 5 give 10. Without it the plain plate thickness is returned.
        /// </summary>
        public override double GetWebThickness(bool includeRadius)
        {
            if (includeRadius) {
                return a + r;
            } else {
                return a;
            }
        }

        /// <summary>
        /// The flag is ignored. A folded channel has one plate thickness, so the flange is always
        /// a.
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
        /// Same rule as the web: a + r with the radius and a without it, because flange and web
        /// share thickness and bend.
        /// </summary>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            if (includeRadius) {
                return a + r;
            } else {
                return a;
            }
        }

        public override double GetWebRadius()
        {
            return r;
        }

        /// <summary>
        /// Returns the material thickness a tool meets at a point of a given radius on one face.
        /// Near the corners the real profile reports a + r, and any plane other than the four web
        /// and flange faces returns 0.
        /// </summary>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
        {
            double thickness = 0;
            switch (plane) {
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    if (useRealProfile) {
                        // The point is in the plain web zone when its tool edge stays below the
                        // inner flange corner, for example h = 200, a = 5, r = 5 gives a limit of
                        // 90. At Y = 80 with radius 5 the sum 85 fits and a = 5 is returned, while
                        // at Y = 88 the sum 93 does not and 10 is returned.
                        if ((Math.Abs(point.Y) + radius) <= (h / 2 - GetMaxFlangeThickness(true))) {
                            thickness = GetWebThickness(false);
                        } else {
                            thickness = GetWebThickness(true);
                        }
                    } else {
                        thickness = GetWebThickness(false);
                    }
                    break;
                case PartPlane.TopFlange:
                case PartPlane.BottomFlange:
                    if (!useRealProfile) {
                        thickness = GetFlangeThickness(false);
                    } else {
                        // The test compares the signed Z, not its magnitude, against b/2 - (a +
                        // r). With b = 80, a = 5 and r = 5 the limit is 30, so only points whose Z
                        // plus radius passes 30, toward the web, get the thicker a + r.
                        if ((point.Z + radius) <= (b / 2 - GetWebThickness(true))) {
                            thickness = GetFlangeThickness(false);
                        } else {
                            thickness = GetMaxFlangeThickness(true);
                        }
                    }
                    break;
            }
            return thickness;
        }

        /// <summary>
        /// Two profiles match only if the other is also a C2_Profile, the base comparison passes,
        /// and both r and c differ by strictly less than precision. With the default 0.0001, r = 5
        /// and r = 5.00005 count as equal.
        /// </summary>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is C2_Profile profile) {
                if (base.IsEqual(profile, precision)) {
                    return Math.Abs(r - profile.R) < precision && Math.Abs(c - profile.C) < precision;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a closed outline as a list of segments and arcs, each starting where the previous
        /// one ends. Both branches trace the open bottom-left end, the inner faces, and then the
        /// outer faces back to the start.
        /// </summary>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1E-06)
        {
            // Each half-size is rounded once here, and every curve endpoint below is built from
            // these same locals, so neighbouring curves share identical coordinates.
            double A = ValvoNia.Base.Tools.Math.Round(h / 2, 1E-06, false);
            double B = ValvoNia.Base.Tools.Math.Round(b / 2, 1E-06, false);
            // Here C is the thickness a and C2 is the lip c, so C2 > C below means the lip is
            // longer than the plate.
            double C = ValvoNia.Base.Tools.Math.Round(a, 1E-06, false);
            double R = ValvoNia.Base.Tools.Math.Round(r, 1E-06, false);
            // Outer corner radius: inner radius plus thickness keeps the bend a constant
            // thickness, for example R = 5 and C = 5 give rw = 10.
            double rw = R + C;
            double C2 = ValvoNia.Base.Tools.Math.Round(c, 1E-06, false);
            Face3D face = new Face3D();
            List<ICurve3D> curves = new List<ICurve3D>();

            // Sharp-cornered outline. With h = 200, b = 80, a = 5 and c = 20 it runs up the outer
            // lip face from Y = -100 to -80 at Z = -40, in to Z = -35, back down to Y = -95, along
            // the bottom flange to the web, and around the top mirror image.
            if (!useRealProfile) {
                if (C2 > C) {
                    curves.Add(new Segment3D(0, -A, -B, 0, -A + C2, -B));
                    curves.Add(new Segment3D(0, -A + C2, -B, 0, -A + C2, -B + C));
                    curves.Add(new Segment3D(0, -A + C2, -B + C, 0, -A + C, -B + C));
                    curves.Add(new Segment3D(0, -A + C, -B + C, 0, -A + C, B - C));
                } else {
                    curves.Add(new Segment3D(0, -A, -B, 0, -A + C, -B));
                    curves.Add(new Segment3D(0, -A + C, -B, 0, -A + C, B - C));
                }
                curves.Add(new Segment3D(0, -A + C, B - C, 0, A - C, B - C));
                if (C2 > C) {
                    curves.Add(new Segment3D(0, A - C, B - C, 0, A - C, -B + C));
                    curves.Add(new Segment3D(0, A - C, -B + C, 0, A - C2, -B + C));
                    curves.Add(new Segment3D(0, A - C2, -B + C, 0, A - C2, -B));
                    curves.Add(new Segment3D(0, A - C2, -B, 0, A, -B));
                } else {
                    curves.Add(new Segment3D(0, A - C, B - C, 0, A - C, -B));
                    curves.Add(new Segment3D(0, A - C, -B, 0, A, -B));
                }
                // The last three segments are the outer top flange face, the outer web face at Z =
                // +B and the outer bottom flange face, which together close the loop at the start
                // point.
                curves.Add(new Segment3D(0, A, -B, 0, A, B));
                curves.Add(new Segment3D(0, A, B, 0, -A, B));
                curves.Add(new Segment3D(0, -A, B, 0, -A, -B));
            } else {
                // The real outline starts where the outer bottom-left corner ends, so that this
                // corner can close the loop last.
                if (C2 > C) {
                    curves.Add(new Segment3D(0, -A + rw, -B, 0, -A + C2, -B));
                    curves.Add(new Segment3D(0, -A + C2, -B, 0, -A + C2, -B + C));
                    curves.Add(new Segment3D(0, -A + C2, -B + C, 0, -A + C + R, -B + C));
                    // The inner corner between lip and bottom flange. It runs from (-A+C+R, -B+C)
                    // to (-A+C, -B+C+R), the end of the previous segment and the start of the
                    // next. It is skipped when R is 0, where those two points coincide.
                    if (R > 0) curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -A + C + R, -B + C + R), R, Math.PI, Math.PI + Math.PI / 2));
                    curves.Add(new Segment3D(0, -A + C, -B + C + R, 0, -A + C, B - C - R));
                } else {
                    curves.Add(new Segment3D(0, -A, -B, 0, -A + C, -B));
                    curves.Add(new Segment3D(0, -A + C, -B, 0, -A + C, B - C - R));
                }

                // Inner corner between bottom flange and web. With R = 0 the segments before and
                // after already meet at (-A+C, B-C), so no arc is needed.
                if (R > 0) curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -A + C + R, B - C - R), R, Math.PI * 1.5, Math.PI * 2));
                curves.Add(new Segment3D(0, -A + C + R, B - C, 0, A - C - R, B - C));
                if (R > 0) curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, A - C - R, B - C - R), R, 0, Math.PI / 2));

                // Mirror of the bottom lip on the top flange, traced from the web back toward the
                // open side so the loop keeps one direction.
                if (C2 > C) {
                    curves.Add(new Segment3D(0, A - C, B - C - R, 0, A - C, -B + C + R));
                    if (R > 0) curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, A - C - R, -B + C + R), R, Math.PI / 2, Math.PI));
                    curves.Add(new Segment3D(0, A - C - R, -B + C, 0, A - C2, -B + C));
                    curves.Add(new Segment3D(0, A - C2, -B + C, 0, A - C2, -B));
                    curves.Add(new Segment3D(0, A - C2, -B, 0, A - rw, -B));
                } else {
                    // Without a lip the top flange ends in a straight cut from the inner face at Y
                    // = A - C out to the outer face at Y = A.
                    curves.Add(new Segment3D(0, A - C, B - C - R, 0, A - C, -B));
                    curves.Add(new Segment3D(0, A - C, -B, 0, A, -B));
                }
                // The outer corners use rw, on the open side only when a lip is drawn. With R = 0
                // and C > 0 they are still rounded with radius C.
                if (rw > 0 && C2 > C) curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, A - rw, -B + rw), rw, Math.PI / 2, Math.PI));
                // The outer top face starts after the lip corner arc when a lip exists and at the
                // sharp corner otherwise, so it always meets whichever curve came before it.
                curves.Add(new Segment3D(0, A, C2 > C ? -B + rw : -B, 0, A, B - rw));
                if (rw > 0) curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, A - rw, B - rw), rw, 0, Math.PI / 2));
                // Outer web face at Z = +B, shortened by rw at both ends to leave room for the two
                // outer web corners.
                curves.Add(new Segment3D(0, A - rw, B, 0, -A + rw, B));
                if (rw > 0) curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -A + rw, B - rw), rw, Math.PI * 1.5, Math.PI * 2));
                curves.Add(new Segment3D(0, -A, B - rw, 0, -A, C2 > C ? -B + rw : -B));
                if (rw > 0 && C2 > C) curves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -A + rw, -B + rw), rw, Math.PI, Math.PI * 1.5));
            }

            // The finished list becomes the face outline, and its coordinates are then rounded to
            // the requested precision.
            face.Outline = new Path3D(curves, false);
            face.Outline.Round(precision);
            return face;
        }

        /// <summary>
        /// Gives positions for hidden and visible edge lines when the part is seen from one face.
        /// Each tuple holds a line type and two coordinates. The result is null when the profile
        /// has no such face, and an empty list for a face this switch does not handle.
        /// </summary>
        public override List<Tuple<LineType, double, double>> GetHiddenLinesAxis(PartPlane plane)
        {
            List<Tuple<LineType, double, double>> lines = null;

            if (HasFace(plane)) {
                lines = new List<Tuple<LineType, double, double>>();

                switch (plane) {

                    case PartPlane.FrontWeb:
                        // From the web side the inner flange faces at ±(h/2 - a) and the lip tips
                        // at ±(h/2 - c) are behind the web, so all four lines are dashed. The lip
                        // value comes from the property C, which is c.
                        lines.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight() / 2 - GetFlangeThickness(false), GetWidth() / 2));
                        lines.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight() / 2 - C, GetWidth() / 2));
                        lines.Add(new Tuple<LineType, double, double>(LineType.Dashed, -GetHeight() / 2 + GetFlangeThickness(false), GetWidth() / 2));
                        lines.Add(new Tuple<LineType, double, double>(LineType.Dashed, -GetHeight() / 2 + C, GetWidth() / 2));
                        break;
                    case PartPlane.BackWeb:
                        lines.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight() / 2 - GetFlangeThickness(false), -GetWidth() / 2));
                        lines.Add(new Tuple<LineType, double, double>(LineType.Dashed, -GetHeight() / 2 + GetFlangeThickness(false), -GetWidth() / 2));
                        // From the open side the lip tips are visible edges and are drawn
                        // continuous, while the inner flange faces behind the lips stay dashed.
                        lines.Add(new Tuple<LineType, double, double>(LineType.Continuous, GetHeight() / 2 - C, -GetWidth() / 2));
                        lines.Add(new Tuple<LineType, double, double>(LineType.Continuous, -GetHeight() / 2 + C, -GetWidth() / 2));
                        break;
                    case PartPlane.TopFlange:
                        // Flange views get two dashed lines, each half a plate thickness in from
                        // the side edges.
                        lines.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight() / 2, GetWidth() / 2 - GetWebThickness(false) / 2));
                        lines.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight() / 2, -GetWidth() / 2 + GetWebThickness(false) / 2));
                        break;
                    case PartPlane.BottomFlange:
                        lines.Add(new Tuple<LineType, double, double>(LineType.Dashed, -GetHeight() / 2, GetWidth() / 2 - GetWebThickness(false) / 2));
                        lines.Add(new Tuple<LineType, double, double>(LineType.Dashed, -GetHeight() / 2, -GetWidth() / 2 + GetWebThickness(false) / 2));
                        break;
                }
            }
            return lines;
        }

        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.C;
        }

        #region Surfaces

        /// <summary>
        /// Full-depth cut region for the web seen from the open side. The rectangle lies on the
        /// inner web face at Z = b/2 - a and extrudes +a to the outer face.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BackWeb);
            toolingSolid.ToolingType = ToolingSolidType.All;

            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            extrudedSolid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            extrudedSolid.Extrusion.Round(precision, false);

            // Keeps the region clear of the flange and corner zone, or of wsGap if that is larger.
            // For h = 200, a = 5, r = 5 and edgeGap = 2, dX = 12 and Y spans -88 to 88, while
            // wsGap = 20 narrows it to ±80.
            double dX = Math.Max(edgeGap + a + r, wsGap);

            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - dX, b / 2 - a, length - edgeGap, h / 2 - dX, b / 2 - a));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - dX, b / 2 - a, length - edgeGap, -h / 2 + dX, b / 2 - a));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + dX, b / 2 - a, 0 + edgeGap, -h / 2 + dX, b / 2 - a));
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + dX, b / 2 - a, 0 + edgeGap, h / 2 - dX, b / 2 - a));
            path.Round(precision);

            extrudedSolid.Face = new Face3D(path);

            toolingSolid.Solid = extrudedSolid;
            toolingSolids.Add(toolingSolid);
            return toolingSolids;
        }

        /// <summary>
        /// Surface region on the outer web face at Z = b/2, extruded -a into the web.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
            toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;

            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            extrudedSolid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            extrudedSolid.Extrusion.Round(precision, false);

            // This margin uses only edgeGap + r, so with h = 200, r = 5, edgeGap = 2 and wsGap = 0
            // it spans Y from -93 to 93, wider than the through region.
            double dX = Math.Max(edgeGap + r, wsGap);
            Path3D path = new Path3D();

            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - dX, b / 2, length - edgeGap, h / 2 - dX, b / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - dX, b / 2, length - edgeGap, -h / 2 + dX, b / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + dX, b / 2, 0 + edgeGap, -h / 2 + dX, b / 2));
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + dX, b / 2, 0 + edgeGap, h / 2 - dX, b / 2));
            path.Round(precision);

            extrudedSolid.Face = new Face3D(path);

            toolingSolid.Solid = extrudedSolid;
            toolingSolids.Add(toolingSolid);
            return toolingSolids;
        }

        /// <summary>
        /// Surface region on the outer top flange face at Y = h/2, extruded -a into the flange.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.TopFlange);
            toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;

            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            extrudedSolid.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            extrudedSolid.Extrusion.Round(precision, false);

            // Margins differ by side. dX keeps edgeGap + r from the web at +b/2, and oX keeps only
            // edgeGap from the open edge. With b = 80, r = 5, edgeGap = 2 and wsGap = 0, Z spans
            // -38 to 33.
            double dX = Math.Max(edgeGap + r, wsGap);
            double oX = Math.Max(edgeGap, wsGap);

            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, -b / 2 + oX, length - edgeGap, h / 2, -b / 2 + oX));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2, -b / 2 + oX, length - edgeGap, h / 2, b / 2 - dX));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - dX, 0 + edgeGap, h / 2, b / 2 - dX));
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - dX, 0 + edgeGap, h / 2, -b / 2 + oX));
            path.Round(precision);

            extrudedSolid.Face = new Face3D(path);

            toolingSolid.Solid = extrudedSolid;
            toolingSolids.Add(toolingSolid);
            return toolingSolids;
        }

        /// <summary>
        /// Bottom flange version of the top flange surface region: it lies on Y = -h/2 and extrudes
        /// +a upward into the flange, with the same uneven margins.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BottomFlange);
            toolingSolid.ToolingType = ToolingSolidType.SurfaceTooling;

            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            extrudedSolid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            extrudedSolid.Extrusion.Round(precision, false);

            double dX = Math.Max(edgeGap + r, wsGap);
            double oX = Math.Max(edgeGap, wsGap);

            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, -b / 2 + oX, length - edgeGap, -h / 2, -b / 2 + oX));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, -b / 2 + oX, length - edgeGap, -h / 2, b / 2 - dX));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - dX, 0 + edgeGap, -h / 2, b / 2 - dX));
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - dX, 0 + edgeGap, -h / 2, -b / 2 + oX));
            path.Round(precision);

            extrudedSolid.Face = new Face3D(path);

            toolingSolid.Solid = extrudedSolid;
            toolingSolids.Add(toolingSolid);
            return toolingSolids;
        }

        #endregion

        #region Through

        /// <summary>
        /// Through region on the outer web face. Unlike the surface version, the margin includes a
        /// + r, so the cut stays clear of the whole corner zone.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
            toolingSolid.ToolingType = ToolingSolidType.ThroughTooling;

            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            extrudedSolid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            extrudedSolid.Extrusion.Round(precision, false);

            double dX = Math.Max(edgeGap + a + r, wsGap);

            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - dX, b / 2, length - edgeGap, h / 2 - dX, b / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - dX, b / 2, length - edgeGap, -h / 2 + dX, b / 2));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + dX, b / 2, 0 + edgeGap, -h / 2 + dX, b / 2));
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + dX, b / 2, 0 + edgeGap, h / 2 - dX, b / 2));
            path.Round(precision);

            extrudedSolid.Face = new Face3D(path);

            toolingSolid.Solid = extrudedSolid;
            toolingSolids.Add(toolingSolid);
            return toolingSolids;
        }

        /// <summary>
        /// Through region on the outer top flange face, extruded -a. It uses the same margin on
        /// both sides in Z.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.TopFlange);
            toolingSolid.ToolingType = ToolingSolidType.ThroughTooling;

            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            extrudedSolid.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            extrudedSolid.Extrusion.Round(precision, false);

            // For b = 80, a = 5, r = 5, edgeGap = 2 and wsGap = 0, oX = 12 and Z spans -28 to 28.
            double oX = Math.Max(edgeGap + a + r, wsGap);

            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, -b / 2 + oX, length - edgeGap, h / 2, -b / 2 + oX));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2, -b / 2 + oX, length - edgeGap, h / 2, b / 2 - oX));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - oX, 0 + edgeGap, h / 2, b / 2 - oX));
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - oX, 0 + edgeGap, h / 2, -b / 2 + oX));
            path.Round(precision);

            extrudedSolid.Face = new Face3D(path);

            toolingSolid.Solid = extrudedSolid;
            toolingSolids.Add(toolingSolid);
            return toolingSolids;
        }

        /// <summary>
        /// Bottom flange version on Y = -h/2, extruded +a, with the same symmetric margin as the
        /// top.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BottomFlange);
            toolingSolid.ToolingType = ToolingSolidType.ThroughTooling;

            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            extrudedSolid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            extrudedSolid.Extrusion.Round(precision, false);

            double oX = Math.Max(edgeGap + a + r, wsGap);

            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, -b / 2 + oX, length - edgeGap, -h / 2, -b / 2 + oX));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, -b / 2 + oX, length - edgeGap, -h / 2, b / 2 - oX));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - oX, 0 + edgeGap, -h / 2, b / 2 - oX));
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - oX, 0 + edgeGap, -h / 2, -b / 2 + oX));
            path.Round(precision);

            extrudedSolid.Face = new Face3D(path);

            toolingSolid.Solid = extrudedSolid;
            toolingSolids.Add(toolingSolid);
            return toolingSolids;
        }
        #endregion

        #region InternalFlange

        /// <summary>
        /// Region on the inner face of the top flange at Y = h/2 - a, extruded +a out to the outer
        /// face. It uses the same symmetric margin as the flange through regions.
        /// </summary>
        protected override List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.InternalTopFlange);
            toolingSolid.ToolingType = ToolingSolidType.All;

            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            extrudedSolid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            extrudedSolid.Extrusion.Round(precision, false);

            double oX = Math.Max(edgeGap + a + r, wsGap);

            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - a, -b / 2 + oX, length - edgeGap, h / 2 - a, -b / 2 + oX));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - a, -b / 2 + oX, length - edgeGap, h / 2 - a, b / 2 - oX));
            path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - a, b / 2 - oX, 0 + edgeGap, h / 2 - a, b / 2 - oX));
            path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - a, b / 2 - oX, 0 + edgeGap, h / 2 - a, -b / 2 + oX));
            path.Round(precision);

            extrudedSolid.Face = new Face3D(path);

            toolingSolid.Solid = extrudedSolid;
            toolingSolids.Add(toolingSolid);
            return toolingSolids;
        }

        /// <summary>
        /// Region on the inner face of the bottom flange at Y = -h/2 + a, extruded -a down to the
        /// outer face.
        /// </summary>
        protected override List<ToolingSolid> GetInternalBottomFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.InternalBottomFlange);
            toolingSolid.ToolingType = ToolingSolidType.All;

            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            extrudedSolid.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            extrudedSolid.Extrusion.Round(precision, false);

            double oX = Math.Max(edgeGap + a + r, wsGap);

            Path3D path = new Path3D();
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + a, -b / 2 + oX, length - edgeGap, -h / 2 + a, -b / 2 + oX));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + a, -b / 2 + oX, length - edgeGap, -h / 2 + a, b / 2 - oX));
            path.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + a, b / 2 - oX, 0 + edgeGap, -h / 2 + a, b / 2 - oX));
            path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + a, b / 2 - oX, 0 + edgeGap, -h / 2 + a, -b / 2 + oX));
            path.Round(precision);

            extrudedSolid.Face = new Face3D(path);

            toolingSolid.Solid = extrudedSolid;
            toolingSolids.Add(toolingSolid);
            return toolingSolids;
        }
        #endregion

        #region Thickness

        /// <summary>
        /// Two strips on the outer web face, one at each flange, extruded -a into the web. Each
        /// strip's height is the larger of r and a, less edgeGap at both of its edges.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            #region Top
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.FrontWeb);
            toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            extrudedSolid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            extrudedSolid.Extrusion.Round(precision, false);

            Path3D path = new Path3D();

            // With h = 200, r = 8, a = 5 and edgeGap = 1, r wins and the top strip spans Y from 99
            // to 93. With r = 3 the thickness 5 wins and it spans 99 to 96.
            if (r > a) {
                path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, (b) / 2, length - edgeGap, h / 2 - edgeGap, (b) / 2));
                path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, (b) / 2, length - edgeGap, h / 2 - r + edgeGap, (b) / 2));
                path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - r + edgeGap, (b) / 2, 0 + edgeGap, h / 2 - r + edgeGap, (b) / 2));
                path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - r + edgeGap, (b) / 2, 0 + edgeGap, h / 2 - edgeGap, (b) / 2));

            } else {
                path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, (b) / 2, length - edgeGap, h / 2 - edgeGap, (b) / 2));
                path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, (b) / 2, length - edgeGap, h / 2 - a + edgeGap, (b) / 2));
                path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - a + edgeGap, (b) / 2, 0 + edgeGap, h / 2 - a + edgeGap, (b) / 2));
                path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - a + edgeGap, (b) / 2, 0 + edgeGap, h / 2 - edgeGap, (b) / 2));
            }
            path.Round(precision);

            extrudedSolid.Face = new Face3D(path);

            toolingSolid.Solid = extrudedSolid;
            toolingSolids.Add(toolingSolid);
            #endregion

            #region Bottom
            // The bottom strip mirrors the top one about Y = 0 and extrudes in the same -Z
            // direction.
            ToolingSolid toolingSolidBottom = new ToolingSolid(PartPlane.FrontWeb);
            toolingSolidBottom.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid extrudedSolidBottom = new ExtrudedSolid();
            extrudedSolidBottom.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            extrudedSolidBottom.Extrusion.Round(precision, false);

            Path3D pathBottom = new Path3D();

            if (r > a) {
                pathBottom.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + edgeGap, (b) / 2, length - edgeGap, -h / 2 + edgeGap, (b) / 2));
                pathBottom.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + edgeGap, (b) / 2, length - edgeGap, -h / 2 + r - edgeGap, (b) / 2));
                pathBottom.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + r - edgeGap, (b) / 2, 0 + edgeGap, -h / 2 + r - edgeGap, (b) / 2));
                pathBottom.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + r - edgeGap, (b) / 2, 0 + edgeGap, -h / 2 + edgeGap, (b) / 2));
            } else {
                pathBottom.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + edgeGap, (b) / 2, length - edgeGap, -h / 2 + edgeGap, (b) / 2));
                pathBottom.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + edgeGap, (b) / 2, length - edgeGap, -h / 2 + a - edgeGap, (b) / 2));
                pathBottom.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + a - edgeGap, (b) / 2, 0 + edgeGap, -h / 2 + a - edgeGap, (b) / 2));
                pathBottom.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + a - edgeGap, (b) / 2, 0 + edgeGap, -h / 2 + edgeGap, (b) / 2));
            }
            pathBottom.Round(precision);

            extrudedSolidBottom.Face = new Face3D(pathBottom);

            toolingSolidBottom.Solid = extrudedSolidBottom;
            toolingSolids.Add(toolingSolidBottom);
            #endregion

            return toolingSolids;
        }

        /// <summary>
        /// Two strips seen from the open side, extruded +a toward positive Z. Both the plane and
        /// the strip height follow c when the lip is longer than the thickness and a otherwise.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();
            #region Top
            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BackWeb);
            toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            extrudedSolid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            extrudedSolid.Extrusion.Round(precision, false);

            Path3D path = new Path3D();

            // With b = 80, h = 200, c = 20, a = 5 and edgeGap = 1, the top strip lies on Z = 20
            // and spans Y from 99 to 81. Without a lip it lies on Z = 35, the inner web face, and
            // spans 99 to 96.
            if (c > a) {
                path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, b / 2 - c, length - edgeGap, h / 2 - edgeGap, b / 2 - c));
                path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, b / 2 - c, length - edgeGap, h / 2 - c + edgeGap, b / 2 - c));
                path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - c + edgeGap, b / 2 - c, 0 + edgeGap, h / 2 - c + edgeGap, b / 2 - c));
                path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - c + edgeGap, b / 2 - c, 0 + edgeGap, h / 2 - edgeGap, b / 2 - c));

            } else {
                path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - edgeGap, b / 2 - a, length - edgeGap, h / 2 - edgeGap, b / 2 - a));
                path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - edgeGap, b / 2 - a, length - edgeGap, h / 2 - a + edgeGap, b / 2 - a));
                path.Curves.Add(new Segment3D(length - edgeGap, h / 2 - a + edgeGap, b / 2 - a, 0 + edgeGap, h / 2 - a + edgeGap, b / 2 - a));
                path.Curves.Add(new Segment3D(0 + edgeGap, h / 2 - a + edgeGap, b / 2 - a, 0 + edgeGap, h / 2 - edgeGap, b / 2 - a));
            }
            path.Round(precision);

            extrudedSolid.Face = new Face3D(path);

            toolingSolid.Solid = extrudedSolid;
            toolingSolids.Add(toolingSolid);
            #endregion

            #region Bottom
            // The bottom strip sits on the same plane as the top strip and also extrudes toward
            // positive Z.
            ToolingSolid toolingSolidBottom = new ToolingSolid(PartPlane.BackWeb);
            toolingSolidBottom.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid extrudedSolidBottom = new ExtrudedSolid();
            extrudedSolidBottom.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            extrudedSolidBottom.Extrusion.Round(precision, false);

            Path3D pathBottom = new Path3D();

            if (c > a) {
                pathBottom.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + edgeGap, b / 2 - c, length - edgeGap, -h / 2 + edgeGap, b / 2 - c));
                pathBottom.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + edgeGap, b / 2 - c, length - edgeGap, -h / 2 + c - edgeGap, b / 2 - c));
                pathBottom.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + c - edgeGap, b / 2 - c, 0 + edgeGap, -h / 2 + c - edgeGap, b / 2 - c));
                pathBottom.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + c - edgeGap, b / 2 - c, 0 + edgeGap, -h / 2 + edgeGap, b / 2 - c));
            } else {
                pathBottom.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + edgeGap, b / 2 - a, length - edgeGap, -h / 2 + edgeGap, b / 2 - a));
                pathBottom.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + edgeGap, b / 2 - a, length - edgeGap, -h / 2 + a - edgeGap, b / 2 - a));
                pathBottom.Curves.Add(new Segment3D(length - edgeGap, -h / 2 + a - edgeGap, b / 2 - a, 0 + edgeGap, -h / 2 + a - edgeGap, b / 2 - a));
                pathBottom.Curves.Add(new Segment3D(0 + edgeGap, -h / 2 + a - edgeGap, b / 2 - a, 0 + edgeGap, -h / 2 + edgeGap, b / 2 - a));
            }
            pathBottom.Round(precision);

            extrudedSolidBottom.Face = new Face3D(pathBottom);

            toolingSolidBottom.Solid = extrudedSolidBottom;
            toolingSolids.Add(toolingSolidBottom);
            #endregion

            return toolingSolids;
        }

        /// <summary>
        /// One strip on the outer top flange face next to the web, extruded -a into the flange. Its
        /// width in Z is the larger of r and a, less edgeGap at both of its edges.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.TopFlange);
            toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            extrudedSolid.Extrusion = new Vector3D(0, -GetFlangeThickness(false), 0);
            extrudedSolid.Extrusion.Round(precision, false);

            Path3D path = new Path3D();

            if (r > a) {
                path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - edgeGap, length - edgeGap, h / 2, b / 2 - edgeGap));
                path.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - edgeGap, length - edgeGap, h / 2, b / 2 - r + edgeGap));
                path.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - r + edgeGap, 0 + edgeGap, h / 2, b / 2 - r + edgeGap));
                path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - r + edgeGap, 0 + edgeGap, h / 2, b / 2 - edgeGap));

            } else {
                path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - edgeGap, length - edgeGap, h / 2, b / 2 - edgeGap));
                path.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - edgeGap, length - edgeGap, h / 2, b / 2 - a + edgeGap));
                path.Curves.Add(new Segment3D(length - edgeGap, h / 2, b / 2 - a + edgeGap, 0 + edgeGap, h / 2, b / 2 - a + edgeGap));
                path.Curves.Add(new Segment3D(0 + edgeGap, h / 2, b / 2 - a + edgeGap, 0 + edgeGap, h / 2, b / 2 - edgeGap));
            }
            path.Round(precision);

            extrudedSolid.Face = new Face3D(path);

            toolingSolid.Solid = extrudedSolid;
            toolingSolids.Add(toolingSolid);

            return toolingSolids;
        }
        /// <summary>
        /// Bottom flange version on Y = -h/2, extruded +a upward, with the same choice between r
        /// and a.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> toolingSolids = new List<ToolingSolid>();

            ToolingSolid toolingSolid = new ToolingSolid(PartPlane.BottomFlange);
            toolingSolid.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid extrudedSolid = new ExtrudedSolid();
            extrudedSolid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            extrudedSolid.Extrusion.Round(precision, false);
            Path3D path = new Path3D();

            if (r > a) {
                path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - edgeGap, length - edgeGap, -h / 2, b / 2 - edgeGap));
                path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - edgeGap, length - edgeGap, -h / 2, b / 2 - r + edgeGap));
                path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - r + edgeGap, 0 + edgeGap, -h / 2, b / 2 - r + edgeGap));
                path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - r + edgeGap, 0 + edgeGap, -h / 2, b / 2 - edgeGap));

            } else {
                path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - edgeGap, length - edgeGap, -h / 2, b / 2 - edgeGap));
                path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - edgeGap, length - edgeGap, -h / 2, b / 2 - a + edgeGap));
                path.Curves.Add(new Segment3D(length - edgeGap, -h / 2, b / 2 - a + edgeGap, 0 + edgeGap, -h / 2, b / 2 - a + edgeGap));
                path.Curves.Add(new Segment3D(0 + edgeGap, -h / 2, b / 2 - a + edgeGap, 0 + edgeGap, -h / 2, b / 2 - edgeGap));
            }
            path.Round(precision);

            extrudedSolid.Face = new Face3D(path);

            toolingSolid.Solid = extrudedSolid;
            toolingSolids.Add(toolingSolid);

            return toolingSolids;
        }

        #endregion

        /// <summary>
        /// Returns a new C2_Profile built by the copy constructor from this instance.
        /// </summary>
        public override object Clone()
        {
            return new C2_Profile(this);
        }
    }
}
