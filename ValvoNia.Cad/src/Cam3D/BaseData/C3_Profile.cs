/*
 * Models a lipped C-type section from the sizes H, B and A plus three of its own: a corner radius
 * R, a lip depth C and a return length C1. The thickness getters give A, or A + R at the web
 * corners, and GetThickness chooses between them from where a circle around a point falls on a web
 * or flange plane. GetContour builds the cross-section as a chain of segments and quarter arcs in
 * the Y-Z plane: the web lies at Z = B/2, the flanges at Y = ±H/2, and lips are added at Z = -B/2
 * only when C exceeds A. IsEqual compares the base sizes plus R, C and C1 within a tolerance, and
 * Clone goes through the copy constructor.
 */
namespace ValvoNia.Cad.Cam3D.BaseData
{
    using System;
    using System.Collections.Generic;
    using ValvoNia.Base.Enums;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Cad.Graphics;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ToolsMath = ValvoNia.Base.Tools.Math;

    public class C3_Profile : C_Profile
    {

        #region Fields
        /// <summary>
        /// Radius used by every contour corner, inner and outer, and added to A by the thickness
        /// getters that include the radius.
        /// </summary>
        protected double r;
        /// <summary>
        /// Lip depth in Y, measured inward from the outer flange face; GetContour draws a lip only
        /// when this exceeds A.
        /// </summary>
        protected double c;
        /// <summary>
        /// Return length in Z, measured from the open edge at Z = -B/2; GetContour draws a return
        /// on each lip only when this exceeds A.
        /// </summary>
        protected double c1;
        #endregion

        #region Properties 

        /// <summary>
        /// This is the web radius.
        /// </summary>
        public double R
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return r;
            }
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                r = value;
            }
        }

        public double C
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return c;
            }
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                c = value;
            }
        }

        public double C1
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return c1;
            }
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                c1 = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Sets the subtype to C3 and zeroes the three extra sizes, so a profile that is only
        /// default-built has no lips, no returns and sharp corners.
        /// </summary>
        public C3_Profile() : base()
        {
            subType = SectionSubType.C3;
            c1 = 0;
            r = 0;
            c = 0;
        }

        /// <summary>
        /// Values map in order to h, b, a, R, C and C1, and any beyond the sixth are ignored. The
        /// chained parameterless constructor runs first, so the subtype is always C3.
        /// </summary>
        public C3_Profile(params double[] values) : this()
        {
            if (values != null)
            {
                if (values.Length > 0)
                {
                    // Missing trailing values fall back to zero when the array is short. A null
                    // or empty array keeps the zeros set by the parameterless constructor.
                    h = (values.Length > 0) ? values[0] : 0;
                    b = (values.Length > 1) ? values[1] : 0;
                    a = (values.Length > 2) ? values[2] : 0;
                    r = (values.Length > 3) ? values[3] : 0;
                    c = (values.Length > 4) ? values[4] : 0;
                    c1 = (values.Length > 5) ? values[5] : 0;
                }
            }
        }

        /// <summary>
        /// The base constructor copies the inherited state, and this one adds the three sizes read
        /// through their properties.
        /// </summary>
        public C3_Profile(C3_Profile clone) : base(clone)
        {
            r = clone.R;
            c = clone.C;
            c1 = clone.C1;
        }
        #endregion

        #region Methods
        public override bool HasRealProfile()
        {
            return true;
        }

        /// <summary>
        /// Example: A = 2 and R = 3 give 5 with the radius and 2 without it.
        /// </summary>
        public override double GetWebThickness(bool includeRadius)
        {
            if (includeRadius)
            {
                return A + r;
            }
            else
            {
                return A;
            }
        }

        /// <summary>
        /// Returns A whatever the flag, as GetMinFlangeThickness also does.
        /// </summary>
        public override double GetFlangeThickness(bool removeRadius)
        {
            return A;
        }

        public override double GetMinFlangeThickness(bool removeRadius)
        {
            return A;
        }

        /// <summary>
        /// Same result as GetWebThickness for the same flag value.
        /// </summary>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            if (includeRadius)
            {
                return A + r;
            }
            else
            {
                return A;
            }
        }

        public override double GetWebRadius()
        {
            return r;
        }

        /// <summary>
        /// For a flange plane, a circle of the given radius around the point takes A + R once
        /// point.Z + radius passes B/2 - (A + R), the start of the web-corner zone. With B = 50, A
        /// = 2 and R = 3 that limit is 20, so Z = 20 with radius 1 gives 5. For a web plane,
        /// |point.Y| + radius up to H/2 - (A + R) gives A and beyond it A + R: with H = 100 the
        /// limit is 45, so Y = 44 with radius 0.5 gives 2, while Y = 44.6 gives 5. With
        /// useRealProfile false the result is always A, and any other plane gives 0.0.
        /// </summary>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
        {
            double thickness = 0.0;

            if (plane == PartPlane.TopFlange || plane == PartPlane.BottomFlange)
            {
                if (useRealProfile)
                {
                    if (point.Z + radius > B / 2.0 - GetWebThickness(true))
                        thickness = GetMaxFlangeThickness(true);
                    else
                        thickness = GetFlangeThickness(false);
                }
                else
                    thickness = GetFlangeThickness(false);
            }
            else if (plane == PartPlane.FrontWeb || plane == PartPlane.BackWeb)
            {
                if (useRealProfile)
                {
                    if (Math.Abs(point.Y) + radius <= H / 2.0 - GetMaxFlangeThickness(true))
                        thickness = GetWebThickness(false);
                    else
                        thickness = GetWebThickness(true);
                }
                else
                    thickness = GetWebThickness(false);
            }

            return thickness;
        }

        /// <summary>
        /// A null or non-C3 argument gives false. Otherwise the base sizes must match, and then R,
        /// C and C1 must each differ by strictly less than precision.
        /// </summary>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is C3_Profile)
            {
                C3_Profile otherProfile2 = otherProfile as C3_Profile;
                if (base.IsEqual(otherProfile2, precision))
                {
                    if (Math.Abs(r - otherProfile2.R) < precision && Math.Abs(c - otherProfile2.C) < precision)
                        return Math.Abs(c1 - otherProfile2.C1) < precision;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the outline counter-clockwise in shape: the inner faces of the bottom lip, bottom
        /// flange, web, top flange and top lip, then the outer top face, web face and bottom face,
        /// ending where the first segment began. Example with H = 100, B = 50, A = 2, C = 15, C1 =
        /// 0 and no real profile: the path runs (Y -50, Z -25) to (-35, -25), (-35, -23), (-48,
        /// -23), (-48, 23), (48, 23), (48, -23), (35, -23), (35, -25), (50, -25), then around the
        /// outside back to the start.
        /// </summary>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1E-06)
        {
            var contour = new Face3D();
            var pathCurves = new List<ICurve3D>();
            // The locals h and b hold half of H and B and hide the fields of the same names, so
            // every coordinate below is measured from the section centre.
            var h = ToolsMath.Round(H / 2.0, 1E-06, false);
            var b = ToolsMath.Round(B / 2.0, 1E-06, false);
            var a = ToolsMath.Round(A, 1E-06, false);
            // R is used only for the real profile. With r left at zero, every arc below is skipped
            // and the segments meet at sharp corners, because each segment end includes the same r
            // term.
            var r = 0.0;
            if (useRealProfile)
                r = ToolsMath.Round(R, 1E-06, false);
            var c = ToolsMath.Round(C, 1E-06, false);
            // C no larger than A gives a plain channel with no lip, handled by the else branch.
            if (c > a)
            {
                if (c1 > a)
                {
                    // The outer face of the bottom lip at Z = -B/2, followed by the outer and
                    // inner faces of the return, which runs in +Z at Y = -h + c with thickness a.
                    pathCurves.Add(new Segment3D(new Point3D(0, -h + r, -b), new Point3D(0, -h + c - r, -b)));
                    if (r > 0)
                        pathCurves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + c - r, -b + r), r, Math.PI / 2.0, Math.PI));
                    pathCurves.Add(new Segment3D(new Point3D(0, -h + c, -b + r), new Point3D(0, -h + c, -b + c1)));
                    pathCurves.Add(new Segment3D(new Point3D(0, -h + c, -b + c1), new Point3D(0, -h + c - a, -b + c1)));
                    pathCurves.Add(new Segment3D(new Point3D(0, -h + c - a, -b + c1), new Point3D(0, -h + c - a, -b + a + r)));
                    if (r > 0)
                        pathCurves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + c - a - r, -b + a + r), r, Math.PI / 2.0, Math.PI));
                    pathCurves.Add(new Segment3D(new Point3D(0, -h + c - a - r, -b + a), new Point3D(0, -h + a + r, -b + a)));
                }
                else
                {
                    // Lip without a return: the end face, then the lip's top at Y = -h + c, then
                    // its inner face at Z = -b + a back toward the flange.
                    pathCurves.Add(new Segment3D(new Point3D(0, -h + r, -b), new Point3D(0, -h + c, -b)));
                    pathCurves.Add(new Segment3D(new Point3D(0, -h + c, -b), new Point3D(0, -h + c, -b + a)));
                    pathCurves.Add(new Segment3D(new Point3D(0, -h + c, -b + a), new Point3D(0, -h + a + r, -b + a)));
                }
                // Fillet where the inner face of the lip meets the inner face of the bottom
                // flange.
                if (r > 0)
                    pathCurves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + a + r, -b + a + r), r, Math.PI, 3.0 * Math.PI / 2.0));
                // Inner face of the bottom flange at Y = -h + a, running from the lip side to the
                // web corner.
                pathCurves.Add(new Segment3D(new Point3D(0, -h + a, -b + a + r), new Point3D(0, -h + a, b - a - r)));
            }
            else
            {
                // Without a lip, the flange tip face at Z = -B/2 goes straight to the flange's
                // inner face.
                pathCurves.Add(new Segment3D(new Point3D(0, -h + r, -b), new Point3D(0, -h + a, -b)));
                pathCurves.Add(new Segment3D(new Point3D(0, -h + a, -b), new Point3D(0, -h + a, b - a - r)));
            }
            // Inner fillet between the bottom flange and the web, then the inner web face at Z = b
            // - a.
            if (r > 0)
                pathCurves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + a + r, b - a - r), r, 3.0 * Math.PI / 2.0, 2.0 * Math.PI));

            pathCurves.Add(new Segment3D(new Point3D(0, -h + a + r, b - a), new Point3D(0, h - a - r, b - a)));

            if (r > 0)
                pathCurves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - a - r, b - a - r), r, 0, Math.PI / 2.0));
            if (c > a)
            {
                // Mirror of the bottom side in Y: inner face of the top flange, then the top lip,
                // traced toward the open edge.
                pathCurves.Add(new Segment3D(new Point3D(0, h - a, b - a - r), new Point3D(0, h - a, -b + a + r)));
                if (r > 0)
                    pathCurves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - a - r, -b + a + r), r, Math.PI / 2.0, Math.PI));
                // This side tests c1 > a, as does the opposite lip, so both lips are drawn the
                // same way.
                if (c1 > a)
                {
                    pathCurves.Add(new Segment3D(new Point3D(0, h - a - r, -b + a), new Point3D(0, h - c + a + r, -b + a)));
                    if (r > 0)
                        pathCurves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - c + a + r, -b + a + r), r, Math.PI, 3.0 * Math.PI / 2.0));
                    pathCurves.Add(new Segment3D(new Point3D(0, h - c + a, -b + a + r), new Point3D(0, h - c + a, -b + c1)));
                    pathCurves.Add(new Segment3D(new Point3D(0, h - c + a, -b + c1), new Point3D(0, h - c, -b + c1)));
                    pathCurves.Add(new Segment3D(new Point3D(0, h - c, -b + c1), new Point3D(0, h - c, -b + r)));
                    if (r > 0)
                        pathCurves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - c + r, -b + r), r, Math.PI, 3.0 * Math.PI / 2.0));
                    pathCurves.Add(new Segment3D(new Point3D(0, h - c + r, -b), new Point3D(0, h - r, -b)));
                }
                else
                {
                    pathCurves.Add(new Segment3D(new Point3D(0, h - a - r, -b + a), new Point3D(0, h - c, -b + a)));
                    pathCurves.Add(new Segment3D(new Point3D(0, h - c, -b + a), new Point3D(0, h - c, -b)));
                    pathCurves.Add(new Segment3D(new Point3D(0, h - c, -b), new Point3D(0, h - r, -b)));
                }
            }
            else
            {
                // Top flange without a lip: inner face down to Z = -B/2, then the tip face out to
                // the outer corner.
                pathCurves.Add(new Segment3D(new Point3D(0, h - a, b - a - r), new Point3D(0, h - a, -b)));
                pathCurves.Add(new Segment3D(new Point3D(0, h - a, -b), new Point3D(0, h - r, -b)));
            }
            // Outer corners follow: top flange tip, top web corner, bottom web corner, and bottom
            // flange tip. The last arc returns to the first segment's start at (-h + r, -b).
            if (r > 0)
                pathCurves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - r, -b + r), r, Math.PI / 2.0, Math.PI));
            pathCurves.Add(new Segment3D(new Point3D(0, h, -b + r), new Point3D(0, h, b - r)));
            if (r > 0)
                pathCurves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, h - r, b - r), r, 0.0, Math.PI / 2.0));
            pathCurves.Add(new Segment3D(new Point3D(0, h - r, b), new Point3D(0, -h + r, b)));
            if (r > 0)
                pathCurves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + r, b - r), r, 3.0 * Math.PI / 2.0, 2.0 * Math.PI));
            pathCurves.Add(new Segment3D(new Point3D(0, -h, b - r), new Point3D(0, -h, -b + r)));
            if (r > 0)
                pathCurves.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0, -h + r, -b + r), r, Math.PI, 3.0 * Math.PI / 2.0));

            // The curves are passed to Path3D in the order added, and the outline is then rounded
            // with the caller's precision.
            contour.Outline = new Path3D(pathCurves, false);
            contour.Outline.Round(precision);
            return contour;
        }

        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.C;
        }
        #endregion

        #region GetMoveSolids

        protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            throw new NotImplementedException();
        }

        protected override List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            throw new NotImplementedException();
        }

        protected override List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            throw new NotImplementedException();
        }

        protected override List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            throw new NotImplementedException();
        }

        protected override List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            throw new NotImplementedException();
        }

        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            throw new NotImplementedException();
        }

        protected override List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, List<PartBreak> breaks = null)
        {
            throw new NotImplementedException();
        }

        #endregion
        /// <summary>
        /// Returns a new, separate C3_Profile built by the copy constructor, typed as object.
        /// </summary>
        public override object Clone()
        {
            return new C3_Profile(this);
        }
    }
}
