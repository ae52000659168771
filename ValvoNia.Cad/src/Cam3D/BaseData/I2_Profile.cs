using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using System;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// Extends I_Profile with three values, r, r1 and prc. The fields h, b, a and e used throughout
    /// come from the base class, and the constructors fill them from H, B, A and E.
    /// </summary>
    [Serializable()]
    /// <summary>
    /// I2 section profile
    /// </summary>
    public class I2_Profile : I_Profile
    {
        /// <summary>
        /// Web root radius. It enters GetWebThickness(true) as 2 * r, adds both web-side arcs to
        /// the contour when greater than zero, and sets the depth of the web face-thickness solids.
        /// Defaults to zero.
        /// </summary>
        protected double r;
        /// <summary>
        /// profile web root radius
        /// </summary>
        public double R
        {
            get => this.r;
            set => this.r = value;
        }

        /// <summary>
        /// Flange root radius. GetFlangeThickness(true) subtracts it directly, while
        /// GetFlangeRadius shortens it by the slope before the contour and flange solids use it.
        /// When zero, the contour gets no flange-tip arcs. Defaults to zero.
        /// </summary>
        protected double r1;
        /// <summary>
        /// profile flange root radius
        /// </summary>
        public double R1
        {
            get => this.r1;
            set => this.r1 = value;
        }

        protected double prc;
        /// <summary>
        /// profile rounded corners inclination [%]
        /// </summary>
        public double PRC
        {
            get => this.prc;
            set => this.prc = value;
        }
        #region Constructors
        /// <summary>
        /// Sets the subtype to I2 and zeroes the three radius and slope values. The other
        /// constructors run it first or rely on the base copy, so the subtype is always I2.
        /// </summary>
        public I2_Profile()
        {
            this.subType = SectionSubType.I2;
            this.r = 0.0;
            this.r1 = 0.0;
            this.prc = 0.0;
        }
        /// <param name="values">
        /// 0 -> H; 1 -> B; 2 -> A; 3 -> E; 4 -> R[; 5 -> R1; 6 -> PRC]</param>
        public I2_Profile(params double[] values) : this()
        {
            // A null array leaves every value at the zeros set by this(). Because of params, a
            // call with no arguments binds to the parameterless constructor instead, and an
            // explicit empty array skips the assignments.
            if (values != null)
            {
                if (values.Length > 0)
                {
                    // Missing trailing values fall back to zero. An empty or null array keeps the
                    // zeros set by the default constructor.
                    this.h = (values.Length > 0) ? values[0] : 0.0;
                    this.b = (values.Length > 1) ? values[1] : 0.0;
                    this.a = (values.Length > 2) ? values[2] : 0.0;
                    this.e = (values.Length > 3) ? values[3] : 0.0;
                    this.r = (values.Length > 4) ? values[4] : 0.0;
                    this.r1 = (values.Length > 5) ? values[5] : 0.0;
                    // Only the first seven entries are read. Any further values are ignored
                    // without an error.
                    this.prc = (values.Length > 6) ? values[6] : 0.0;
                }
            }
        }
        /// <summary>
        /// The base constructor copies the shared dimensions. The three values held only by this
        /// class are then read through the clone's properties, so the copy needs no access to the
        /// source's fields.
        /// </summary>
        public I2_Profile(I2_Profile clone) : base(clone)
        {
            this.r = clone.R;
            this.r1 = clone.R1;
            this.prc = clone.PRC;
        }
        #endregion

        /// <summary>
        /// Always true, so callers that branch on it take the real-profile path for this class.
        /// GetContour then builds the sloped outline below instead of the base shape.
        /// </summary>
        public override bool HasRealProfile() => true;

        /// <summary>
        /// Returns the profile web thickness at vertex A
        /// </summary>
        /// <param name="includeRadius"></param>
        /// <returns></returns>
        public override double GetWebThickness(bool includeRadius) => (includeRadius) ? this.a + 2 * this.r : this.a;
        /// <summary>
        /// Returns the profile flange thickness
        /// </summary>
        /// <param name="removeRadius"></param>
        /// <returns></returns>
        public override double GetFlangeThickness(bool removeRadius) => (removeRadius) ? this.e - this.r1 : this.e;
        /// <summary>
        /// Returns the profile flange minimum thickness at vertex B
        /// </summary>
        /// <param name="removeRadius"></param>
        /// <returns></returns>
        public override double GetMinFlangeThickness(bool removeRadius)
        {
            // E is the thickness at a distance b/4 from the centre line, and the face drops by prc
            // over the b/4 left to the tip at b/2. For example, b = 100, prc = 14 and e = 10 give
            // 10 - 0.14 * 25 = 6.5 at the flange tip.
            double thickness = this.e - this.prc / 100.0 * this.b / 4.0;
            // With removeRadius, the slope-shortened flange radius from GetFlangeRadius is
            // subtracted, not r1 itself. This differs from GetFlangeThickness(true), which
            // subtracts r1 as it stands.
            return (removeRadius) ? thickness - this.GetFlangeRadius() : thickness;
        }
        /// <summary>
        /// Returns the I2 profile flange radius
        /// </summary>
        /// <returns></returns>
        public override double GetFlangeRadius() => this.r1 * (Math.Sqrt(1.0 + (this.prc / 100.0) * (this.prc / 100.0)) - this.prc / 100.0);
        /// <summary>
        /// Returns the profile flange max thickness at vertex 1
        /// </summary>
        /// <param name="includeRadius"></param>
        /// <returns></returns>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            // From the b/4 reference point to the web face at a/2 the face rises by prc over b/4 -
            // a/2. For example, b = 100, a = 6, prc = 14 and e = 10 give 10 + 0.14 * (25 - 3) =
            // 13.08. The difference from the tip value is prc * (b - a) / 2, which is the slope
            // times the half-flange outstand.
            double thickness = this.e + this.prc / 100.0 * (this.b / 4.0 - this.a / 2.0);
            // With includeRadius, the slope-shortened web radius is added, so the value reaches
            // the point where the web root arc meets the straight web face.
            return includeRadius ? thickness + this.GetWebRadius() : thickness;
        }

        /// <summary>
        /// Returns the profile web root radius at vertex A when rounded corners are present
        /// </summary>
        public override double GetWebRadius() => this.r * (Math.Sqrt(1.0 + (this.prc / 100.0) * (this.prc / 100.0)) - this.prc / 100.0);
        /// <summary>
        /// Returns the profile thickness related to the specified face and point
        /// If useRealProfile = false -> the machine profile is considered
        /// </summary>
        /// <param name="point">the 3D point</param>
        /// <param name="plane"></param>
        /// <param name="useRealProfile">true if the effective profile measures are considered</param>
        /// <returns></returns>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
        {
            // Only the four flange and web planes set a value. Every other PartPlane returns 0.0,
            // as does any plane when the branch conditions below are not met.
            double thickness = 0.0;
            // Flange planes measure thickness along Y. The real-profile branch therefore depends
            // on how far the point lies across the width, in Z.
            if (plane == PartPlane.TopFlange || plane == PartPlane.BottomFlange)
            {
                // The machine profile treats the flange as flat, with thickness E whatever the
                // position across the width.
                if (!useRealProfile)
                    thickness = this.GetFlangeThickness(false);
                else
                {
                    // The point is tested after moving it inward by the tool radius. For example,
                    // a = 6 and r = 8 give a threshold of 11, so Z = 20 with radius 5 leaves 15 >=
                    // 11 and takes the thickness at the web face without the root radius. Z = 12
                    // with the same radius leaves 7, so the web radius is added.
                    if (Math.Abs(point.Z) - radius >= this.a / 2.0 + this.r)
                        thickness = this.GetMaxFlangeThickness(false);
                    else
                        thickness = this.GetMaxFlangeThickness(true);
                }

            }
            else if (plane == PartPlane.FrontWeb || plane == PartPlane.BackWeb)
            {
                // The machine profile treats the web as having plain thickness A along its whole
                // height.
                if (!useRealProfile)
                    thickness = this.GetWebThickness(false);
                else
                {
                    // The point is moved outward by the tool radius and compared with the Y range
                    // of the straight web face, which ends at h/2 minus the thickness at the web
                    // including the web radius. Inside that range the result is A; otherwise it is
                    // A + 2R.
                    if (Math.Abs(point.Y) + radius <= this.h / 2.0 - this.GetMaxFlangeThickness(true))
                        thickness = this.GetWebThickness(false);
                    else
                        thickness = this.GetWebThickness(true);
                }
            }
            return thickness;
        }
        /// <summary>
        /// Compares two profiles for equality
        /// </summary>
        /// <param name="otherProfile"></param>
        /// <returns></returns>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            // Only another I2_Profile can match. Any other type, including a null argument, makes
            // the type test fail and the method return false.
            if (otherProfile is I2_Profile)
            {
                I2_Profile profile = (I2_Profile)otherProfile;
                // Each value must differ by strictly less than precision. The base comparison
                // covers the shared dimensions, then R, R1 and PRC are checked. With precision 0
                // no difference can pass, so the result is always false.
                return (base.IsEqual(profile, precision) &&
                        Math.Abs(this.r - profile.R) < precision &&
                        Math.Abs(this.r1 - profile.R1) < precision &&
                        Math.Abs(this.prc - profile.PRC) < precision);
            }
            return false;
        }
        /// <summary>
        /// Compares T_Profile with current profile
        /// </summary>
        /// <param name="otherProfile"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public override bool IsEqualToProfileT(Profile otherProfile, double precision = 0.0001)
        {
            // Any T_Profile subtype is accepted. The four shared dimensions are compared first,
            // and the subtype checks below can only narrow the result further.
            if (otherProfile is T_Profile)
            {
                T_Profile profile = (T_Profile)otherProfile;
                // These comparisons use the base fields b, a, h and e against the T profile's B,
                // A, H and E properties, with the same strict tolerance as IsEqual.
                bool equal = (Math.Abs(this.b - profile.B) < precision &&
                              Math.Abs(this.a - profile.A) < precision &&
                              Math.Abs(this.h - profile.H) < precision &&
                              Math.Abs(this.e - profile.E) < precision);

                if (equal)
                {
                    // A T1 profile has no flange root radius or slope, so this profile matches it
                    // only when its own r1 and prc are near zero and R agrees.
                    if (profile is T1_Profile)
                    {
                        T1_Profile t1Profile = (T1_Profile)otherProfile;
                        equal = (equal &&
                                 Math.Abs(this.r - t1Profile.R) < precision &&
                                 Math.Abs(this.r1) < precision &&
                                 Math.Abs(this.prc) < precision);
                    }
                    else if (profile is T2_Profile)
                    {
                        // A T2 profile must agree on R, R1 and PRC, and its R2 and PRC1 must be
                        // near zero. For a T_Profile subtype other than T1 or T2, only the four
                        // shared dimensions decide.
                        T2_Profile t2Profile = (T2_Profile)otherProfile;
                        equal = (equal &&
                                 Math.Abs(this.r - t2Profile.R) < precision &&
                                 Math.Abs(this.r1 - t2Profile.R1) < precision &&
                                 Math.Abs(this.prc - t2Profile.PRC) < precision &&
                                 Math.Abs(t2Profile.R2) < precision &&
                                 Math.Abs(t2Profile.PRC1) < precision);
                    }
                }
                // Also returns false when the shared dimensions already differ, because both
                // subtype checks begin with equal &&.
                return equal;
            }
            return false;
        }
        /// <summary>
        /// Returns an equivalent T-Profile 
        /// </summary>
        public override T_Profile GetEquivalentTProfile() => new T2_Profile(new double[] { H = this.H, B = this.b, A = this.a, E = this.e, R = this.r, R1 = this.r1, PRC = this.prc });

        /// <summary>
        /// Builds the real cross-section as one closed outline in the ZY plane at X = 0. It starts
        /// at the flange tip corner (Y = -h, Z = -b) and goes up the -Z side: the bottom flange
        /// tip, its sloped inner face, the web face at Z = -a, and the top flange. It then runs
        /// across the top edge and down the +Z side, and closes along the bottom edge. Without
        /// useRealProfile the base outline is returned.
        /// </summary>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 0.000001)
        {
            if (useRealProfile)
            {
                Face3D face = new Face3D();
                Path3D path = new Path3D();

                // These locals hide the fields. From here on h, b and a are half the height, width
                // and web thickness, so the outline spans Y from -h to h and Z from -b to b.
                double h = ValvoNia.Base.Tools.Math.Round(this.H / 2.0, 0.000001, false);
                double b = ValvoNia.Base.Tools.Math.Round(this.B / 2.0, 0.000001, false);
                double a = ValvoNia.Base.Tools.Math.Round(this.A / 2.0, 0.000001, false);
                double e = ValvoNia.Base.Tools.Math.Round(this.E, 0.000001, false);
                double r = ValvoNia.Base.Tools.Math.Round(this.R, 0.000001, false);
                double r1 = ValvoNia.Base.Tools.Math.Round(this.R1, 0.000001, false);
                // The slope becomes a plain ratio. A stored 14 gives 0.14 here, matching the
                // division done inside the thickness helpers.
                double prc = this.PRC / 100.0;

                double minFlangeThickness = 0.0;
                double maxFlangeThickness = 0.0;
                double flangeRadius = 0.0;
                double webRadius = 0.0;
                double cosPhi = 0.0;
                double sinPhi = 0.0;

                // All four derived values come from the same helpers used by GetThickness and the
                // tooling solids, so the contour agrees with them. Each one is passed through the
                // same Round call as the half dimensions.
                minFlangeThickness = ValvoNia.Base.Tools.Math.Round(this.GetMinFlangeThickness(false), 0.000001, false);
                maxFlangeThickness = ValvoNia.Base.Tools.Math.Round(this.GetMaxFlangeThickness(false), 0.000001, false);
                flangeRadius = ValvoNia.Base.Tools.Math.Round(this.GetFlangeRadius(), 0.000001, false);
                webRadius = ValvoNia.Base.Tools.Math.Round(this.GetWebRadius(), 0.000001, false);
                // Phi is the angle whose tangent is the slope, so cosPhi and sinPhi place the ends
                // of each root arc where it meets the sloped face. For prc = 0.14, cosPhi is about
                // 0.990 and sinPhi about 0.139. For prc = 0 they are 1 and 0.
                cosPhi = 1.0 / Math.Sqrt(1.0 + prc * prc);
                sinPhi = prc / Math.Sqrt(1.0 + prc * prc);

                // Outer flange tip at Z = -b, rising from the outer face to where the flange root
                // arc begins.
                path.Curves.Add(new Segment3D(0.0, -h, -b, 0.0, -h + minFlangeThickness - flangeRadius, -b));
                // When r1 is zero, GetFlangeRadius is zero as well, so the tip segment and the
                // sloped segment share an end point and the outline stays closed without the arc.
                // The same holds for r and the web arcs further down.
                if (r1 > 0.0)
                    path.Curves.Add(new Arc3D(PlanarSurface.ZY,
                                               new Point3D(0.0, -h + minFlangeThickness - flangeRadius, -b + r1),
                                               new Point3D(0.0, -h + minFlangeThickness + flangeRadius * sinPhi, -b + flangeRadius * cosPhi),
                                               new Point3D(0.0, -h + minFlangeThickness - flangeRadius, -b), 0.1));
                // Sloped inner face of the bottom flange, from the flange arc to the web arc. Its
                // Y rise equals the thickness difference between web and tip, which is prc * (b -
                // a) in these half-dimension units.
                path.Curves.Add(new Segment3D(0.0, -h + minFlangeThickness + flangeRadius * sinPhi, -b + flangeRadius * cosPhi, 0.0, -h + maxFlangeThickness - webRadius * sinPhi, -a - webRadius * cosPhi));
                if (r > 0.0)
                    path.Curves.Add(new Arc3D(PlanarSurface.ZY,
                                               new Point3D(0.0, -h + maxFlangeThickness + webRadius, -a - r),
                                               new Point3D(0.0, -h + maxFlangeThickness - webRadius * sinPhi, -a - webRadius * cosPhi),
                                               new Point3D(0.0, -h + maxFlangeThickness + webRadius, -a), 0.1));
                // Straight web face at Z = -a. It runs between the two web root arcs, so its
                // length is the full height minus twice the thickness at the web and twice the web
                // radius.
                path.Curves.Add(new Segment3D(0.0, -h + maxFlangeThickness + webRadius, -a, 0.0, h - maxFlangeThickness - webRadius, -a));
                if (r > 0.0)
                    path.Curves.Add(new Arc3D(PlanarSurface.ZY,
                                               new Point3D(0.0, h - maxFlangeThickness - webRadius, -a - r),
                                               new Point3D(0.0, h - maxFlangeThickness - webRadius, -a),
                                               new Point3D(0.0, h - maxFlangeThickness + webRadius * sinPhi, -a - webRadius * cosPhi), 0.1));
                path.Curves.Add(new Segment3D(0.0, h - maxFlangeThickness + webRadius * sinPhi, -a - webRadius * cosPhi, 0.0, h - minFlangeThickness - flangeRadius * sinPhi, -b + flangeRadius * cosPhi));
                if (r1 > 0.0)
                    path.Curves.Add(new Arc3D(PlanarSurface.ZY,
                                               new Point3D(0.0, h - minFlangeThickness + flangeRadius, -b + r1),
                                               new Point3D(0.0, h - minFlangeThickness + flangeRadius, -b),
                                               new Point3D(0.0, h - minFlangeThickness - flangeRadius * sinPhi, -b + flangeRadius * cosPhi), 0.1));
                // Last piece of the -Z side: the top flange tip at Z = -b, reaching the outer top
                // face at Y = h.
                path.Curves.Add(new Segment3D(0.0, h - minFlangeThickness + flangeRadius, -b, 0.0, h, -b));
                // Outer face of the top flange, running across the full width from Z = -b to Z =
                // b.
                path.Curves.Add(new Segment3D(0.0, h, -b, 0.0, h, b));
                // From here the +Z side repeats the -Z side in mirror image, going down from the
                // top flange to the bottom flange.
                path.Curves.Add(new Segment3D(0.0, h, b, 0.0, h - minFlangeThickness + flangeRadius, b));
                if (r1 > 0.0)
                    path.Curves.Add(new Arc3D(PlanarSurface.ZY,
                                               new Point3D(0.0, h - minFlangeThickness + flangeRadius, b - r1),
                                               new Point3D(0.0, h - minFlangeThickness - flangeRadius * sinPhi, b - flangeRadius * cosPhi),
                                               new Point3D(0.0, h - minFlangeThickness + flangeRadius, b), 0.1));
                path.Curves.Add(new Segment3D(0.0, h - maxFlangeThickness + webRadius * sinPhi, a + webRadius * cosPhi, 0.0, h - minFlangeThickness - flangeRadius * sinPhi, b - flangeRadius * cosPhi));
                if (r > 0.0)
                    path.Curves.Add(new Arc3D(PlanarSurface.ZY,
                                               new Point3D(0.0, h - maxFlangeThickness - webRadius, a + r),
                                               new Point3D(0.0, h - maxFlangeThickness + webRadius * sinPhi, a + webRadius * cosPhi),
                                               new Point3D(0.0, h - maxFlangeThickness - webRadius, a), 0.1));
                path.Curves.Add(new Segment3D(0.0, h - maxFlangeThickness - webRadius, a, 0.0, -h + maxFlangeThickness + webRadius, a));
                if (r > 0.0)
                    path.Curves.Add(new Arc3D(PlanarSurface.ZY,
                                               new Point3D(0.0, -h + maxFlangeThickness + webRadius, a + r),
                                               new Point3D(0.0, -h + maxFlangeThickness + webRadius, a),
                                               new Point3D(0.0, -h + maxFlangeThickness - webRadius * sinPhi, a + webRadius * cosPhi), 0.1));
                // Sloped inner face of the bottom flange on the +Z side, mirroring the one added
                // after the first flange arc.
                path.Curves.Add(new Segment3D(0.0, -h + maxFlangeThickness - webRadius * sinPhi, a + webRadius * cosPhi, 0.0, -h + minFlangeThickness + flangeRadius * sinPhi, b - flangeRadius * cosPhi));
                if (r1 > 0.0)
                    path.Curves.Add(new Arc3D(PlanarSurface.ZY,
                                               new Point3D(0.0, -h + minFlangeThickness - flangeRadius, b - r1),
                                               new Point3D(0.0, -h + minFlangeThickness - flangeRadius, b),
                                               new Point3D(0.0, -h + minFlangeThickness + flangeRadius * sinPhi, b - flangeRadius * cosPhi), 0.1));
                path.Curves.Add(new Segment3D(0.0, -h + minFlangeThickness - flangeRadius, b, 0.0, -h, b));
                // Outer face of the bottom flange. It ends at the starting corner (Y = -h, Z =
                // -b), which closes the outline.
                path.Curves.Add(new Segment3D(0.0, -h, b, 0.0, -h, -b));

                // The face receives a new Path3D built from the collected curves, and the rounding
                // to the requested precision is applied to that outline.
                face.Outline = new Path3D(path.Curves);
                face.Outline.Round(precision);
                return face;
            }
            // Without useRealProfile the outline comes from the base class, not from the sloped
            // shape above.
            return base.GetContour(useRealProfile, precision);
        }
        /// <summary>
        /// Returns kind of profile and index
        /// </summary>
        /// <returns></returns>
        public override Profile_Category GetProfileCategory() => Profile_Category.P;
        /// <summary>
        /// Returns a collection of 3D-Solid modelling the part axis when the breaks parameter is null or 
        /// the eventual web cuts specified through the breaks parameter.
        /// In this case as many 3D-Solid parts are generated and returned as the breaks count + 1.
        /// The edgeGap parameter expands each solid length at both sides.
        /// </summary>
        /// <param name="length">the solid length</param>
        /// <param name="edgeGap">the solid length gap</param>
        /// <param name="wsGap">the web/flange gap</param>
        /// <param name="precision">the precision (3D model decimals)</param>
        /// <param name="breaks">the eventual web cuts</param>
        /// <returns></returns>
        protected override System.Collections.Generic.List<ToolingSolid> GetFrontWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, System.Collections.Generic.List<PartBreak> breaks = null)
        {
            // Builds a single ToolingSolid: a flat four-sided region lying on the web face at Z =
            // a/2. It is kept clear of both flanges by gap, and its ends are shifted inward along
            // X by the web-cut offsets and edgeGap. The region is then extruded through the full
            // web thickness.
            System.Collections.Generic.List<ToolingSolid> tList = new System.Collections.Generic.List<ToolingSolid>();
            double topLeftWebCut = 0.0;
            double topRightWebCut = 0.0;
            double bottomLeftWebCut = 0.0;
            double bottomRightWebCut = 0.0;
            /* Defines the eventual web cuts rotation */
            if (breaks != null && breaks.Count > 0)
            {
                // Every break is visited, and a later break of the same side and angle sign
                // overwrites an earlier offset. Breaks that are not web breaks, or that have a
                // zero angle, leave all four offsets at zero.
                foreach (PartBreak brk in breaks)
                {
                    // Front breaks with a negative angle set topLeftWebCut and those with a
                    // positive angle set topRightWebCut. Back breaks with a positive angle set
                    // bottomLeftWebCut and those with a negative angle set bottomRightWebCut. Each
                    // offset is |GetHeight() * tan(angle)|, so a height of 200 with -10 degrees
                    // gives about 35.27 before rounding.
                    if (brk.Type == PartBreakType.Web &&
                        brk.Side == PartBreakSide.Front &&
                        brk.WebAngle < 0)
                        topLeftWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                    else if (brk.Type == PartBreakType.Web &&
                             brk.Side == PartBreakSide.Front &&
                             brk.WebAngle > 0)
                        topRightWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                    else if (brk.Type == PartBreakType.Web &&
                             brk.Side == PartBreakSide.Back &&
                             brk.WebAngle > 0)
                        bottomLeftWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                    else if (brk.Type == PartBreakType.Web &&
                          brk.Side == PartBreakSide.Back &&
                          brk.WebAngle < 0)
                        bottomRightWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);

                }
            }

            /* Defines the 3d solid profile part */
            ToolingSolid tol = new ToolingSolid(PartPlane.FrontWeb);
            // ToolingType All marks this solid as covering the whole web region, unlike the
            // ThroughTooling flange solids and the FaceThicknessTooling web bands.
            tol.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            double thickness = this.GetMaxFlangeThickness(false);
            double webRadius = this.GetWebRadius();
            // The larger of the two margins wins. For example, e = 10, b = 100, a = 6, prc = 14
            // and r = 8 give a thickness at the web of 13.08 and a web radius of about 6.96. With
            // edgeGap 1 the first margin is about 21.04, so a wsGap of 25 would take over.
            double gap = Math.Max(edgeGap + thickness + webRadius, wsGap); /* Considers the two quarter of circle extra profile thickness */
            Path3D path = new Path3D();
            // The path goes along the bottom edge (Y = -h/2 + gap) toward X near 0, up the near
            // end, along the top edge (Y = h/2 - gap) toward X near length, and back down the far
            // end. topLeft and bottomLeft shift the top corners and topRight and bottomRight the
            // bottom ones. Unequal offsets at one end turn the rectangle into a trapezoid.
            path.Curves.Add(new Segment3D(length - bottomRightWebCut - edgeGap, -this.h / 2.0 + gap, this.a / 2.0,
                                          0.0 + topRightWebCut + edgeGap, -this.h / 2.0 + gap, this.a / 2.0));
            path.Curves.Add(new Segment3D(0.0 + topRightWebCut + edgeGap, -this.h / 2.0 + gap, this.a / 2.0,
                                          0.0 + topLeftWebCut + edgeGap, this.h / 2.0 - gap, this.a / 2.0));
            path.Curves.Add(new Segment3D(0.0 + topLeftWebCut + edgeGap, this.h / 2.0 - gap, this.a / 2.0,
                                          length - bottomLeftWebCut - edgeGap, this.h / 2.0 - gap, this.a / 2.0));
            path.Curves.Add(new Segment3D(length - bottomLeftWebCut - edgeGap, this.h / 2.0 - gap, this.a / 2.0,
                                          length - bottomRightWebCut - edgeGap, -this.h / 2.0 + gap, this.a / 2.0));
            // Rounding happens after the path is built and before it becomes the face, so the
            // solid is made from the rounded coordinates.
            path.Round(precision);
            solid.Face = new Face3D(path);
            // Extrusion goes along -Z by A, from the front face at a/2 to the back face at -a/2,
            // so the solid spans the web exactly.
            solid.Extrusion = new Vector3D(0.0, 0.0, -this.GetWebThickness(false));
            solid.Extrusion.Round(precision, false);
            tol.Solid = solid;
            tList.Add(tol);

            // The returned list always holds one solid, whatever the number of breaks.
            return tList;
        }
        /// <summary>
        /// Returns a collection of 3D-Solid modelling the part axis when the breaks parameter is null or 
        /// the eventual web cuts specified through the breaks parameter.
        /// In this case as many 3D-Solid parts are generated and returned as the breaks count + 1.
        /// The edgeGap parameter expands each solid length at both sides.
        /// </summary>
        /// <param name="length">the solid length</param>
        /// <param name="edgeGap">the solid length gap</param>
        /// <param name="wsGap">the web/flange gap</param>
        /// <param name="precision">the precision (3D model decimals)</param>
        /// <param name="breaks">the eventual web cuts</param>
        /// <returns></returns>
        protected override System.Collections.Generic.List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, System.Collections.Generic.List<PartBreak> breaks = null)
        {
            // Same construction as the front web solid, but the face lies on the back web face at
            // Z = -a/2 and the solid is tagged with the BackWeb plane.
            System.Collections.Generic.List<ToolingSolid> tList = new System.Collections.Generic.List<ToolingSolid>();
            double topLeftWebCut = 0.0;
            double topRightWebCut = 0.0;
            double bottomLeftWebCut = 0.0;
            double bottomRightWebCut = 0.0;
            /* Define the eventual web cut rotations */
            if (breaks != null && breaks.Count > 0)
            {
                // Break handling is identical to the front web, so both web solids get the same
                // end offsets and line up along X.
                foreach (PartBreak brk in breaks)
                {
                    if (brk.Type == PartBreakType.Web &&
                        brk.Side == PartBreakSide.Front &&
                        brk.WebAngle < 0)
                        topLeftWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                    else if (brk.Type == PartBreakType.Web &&
                             brk.Side == PartBreakSide.Front &&
                             brk.WebAngle > 0)
                        topRightWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                    else if (brk.Type == PartBreakType.Web &&
                             brk.Side == PartBreakSide.Back &&
                             brk.WebAngle > 0)
                        bottomLeftWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                    else if (brk.Type == PartBreakType.Web &&
                          brk.Side == PartBreakSide.Back &&
                          brk.WebAngle < 0)
                        bottomRightWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                }
            }

            /* Defines the 3d solid profile part */
            ToolingSolid tol = new ToolingSolid(PartPlane.BackWeb);
            tol.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            double thickness = this.GetMaxFlangeThickness(false);
            double webRadius = this.GetWebRadius();
            // Same margin as the front web: the larger of edgeGap plus the thickness at the web
            // plus the web radius, and wsGap.
            double gap = Math.Max(edgeGap + thickness + webRadius, wsGap); /* Considers the two quarter of circle extra profile thickness */

            Path3D path = new Path3D();
            // Same corner layout as the front web, with every point at Z = -a/2.
            path.Curves.Add(new Segment3D(length - bottomRightWebCut - edgeGap, -this.h / 2.0 + gap, -this.a / 2.0,
                                          0.0 + topRightWebCut + edgeGap, -this.h / 2.0 + gap, -this.a / 2.0));
            path.Curves.Add(new Segment3D(0.0 + topRightWebCut + edgeGap, -this.h / 2.0 + gap, -this.a / 2.0,
                                          0.0 + topLeftWebCut + edgeGap, this.h / 2.0 - gap, -this.a / 2.0));
            path.Curves.Add(new Segment3D(0.0 + topLeftWebCut + edgeGap, this.h / 2.0 - gap, -this.a / 2.0,
                                          length - bottomLeftWebCut - edgeGap, this.h / 2.0 - gap, -this.a / 2.0));
            path.Curves.Add(new Segment3D(length - bottomLeftWebCut - edgeGap, this.h / 2.0 - gap, -this.a / 2.0,
                                          length - bottomRightWebCut - edgeGap, -this.h / 2.0 + gap, -this.a / 2.0));
            path.Round(precision);

            solid.Face = new Face3D(path);
            // Extrudes along +Z by A, from the back face toward the front face, the opposite
            // direction to the front web solid.
            solid.Extrusion = new Vector3D(0.0, 0.0, this.GetWebThickness(false));
            solid.Extrusion.Round(precision, false);
            tol.Solid = solid;
            tList.Add(tol);
            return tList;
        }
        /// <summary>
        /// Returns a collection of 3D-Solid modelling the part axis when the breaks parameter is null or 
        /// the eventual web cuts specified through the breaks parameter.
        /// In this case as many 3D-Solid parts are generated and returned as the breaks count + 1.
        /// The edgeGap parameter expands each solid length at both sides.
        /// </summary>
        /// <param name="length">the solid length</param>
        /// <param name="edgeGap">the solid length gap</param>
        /// <param name="wsGap">the web/flange gap</param>
        /// <param name="precision">the precision (3D model decimals)</param>
        /// <param name="breaks">the eventual web cuts</param>
        /// <returns></returns>
        protected override System.Collections.Generic.List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, System.Collections.Generic.List<PartBreak> breaks = null)
        {
            // Builds two ThroughTooling solids on the outer top flange face at Y = h/2, one on
            // each side of the web. Each spans the flange from just outside the web root arc to
            // gap short of the flange tip. Both are extruded downward by the thickness at the web.
            System.Collections.Generic.List<ToolingSolid> tList = new System.Collections.Generic.List<ToolingSolid>();
            double topLeftWebCut = 0.0;
            double topRightWebCut = 0.0;
            double bottomLeftWebCut = 0.0;
            double bottomRightWebCut = 0.0;
            /* Define the eventual web cut rotations */
            if (breaks != null && breaks.Count > 0)
            {
                foreach (PartBreak brk in breaks)
                {
                    if (brk.Type == PartBreakType.Web &&
                        brk.Side == PartBreakSide.Front &&
                        brk.WebAngle < 0)
                        topLeftWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                    else if (brk.Type == PartBreakType.Web &&
                             brk.Side == PartBreakSide.Front &&
                             brk.WebAngle > 0)
                        topRightWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                    else if (brk.Type == PartBreakType.Web &&
                             brk.Side == PartBreakSide.Back &&
                             brk.WebAngle > 0)
                        bottomLeftWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                    else if (brk.Type == PartBreakType.Web &&
                          brk.Side == PartBreakSide.Back &&
                          brk.WebAngle < 0)
                        bottomRightWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                }
            }

            // Converts the stored percentage to a plain ratio. Only cosPhi below uses it here.
            double prc = this.PRC / 100.0;

            double flangeRadius = 0.0;
            double webRadius = 0.0;
            double cosPhi = 0.0;

            flangeRadius = this.GetFlangeRadius();
            webRadius = this.GetWebRadius();
            cosPhi = 1.0 / Math.Sqrt(1.0 + prc * prc);
            // The tip margin covers the Z extent of the flange root arc, flangeRadius * cosPhi,
            // plus edgeGap, unless wsGap is larger. For example, flangeRadius 3.48 with slope 0.14
            // gives about 3.45, so edgeGap 1 puts the inner edge near Z = -50 + 4.45 for b = 100.
            double gap = Math.Max(flangeRadius * cosPhi + edgeGap, wsGap); /* Considers the eventual extra flange thickness */

            /* Defines the 3d solid profile part */
            ToolingSolid tol = new ToolingSolid(PartPlane.TopFlange);
            // ThroughTooling marks these as passing through the flange thickness, in contrast to
            // the All type used for the web and internal flange solids.
            tol.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            Path3D path = new Path3D();
            // X runs from topLeftWebCut + edgeGap to length - bottomLeftWebCut - edgeGap, the same
            // limits as the top edge of the web solids. The web-side edge sits at -a/2 - webRadius
            // * cosPhi - edgeGap, beyond the web root arc.
            path.Curves.Add(new Segment3D(0.0 + topLeftWebCut + edgeGap, this.h / 2.0, -this.a / 2.0 - webRadius * cosPhi - edgeGap,
                                          0.0 + topLeftWebCut + edgeGap, this.h / 2.0, -this.b / 2.0 + gap));
            path.Curves.Add(new Segment3D(0.0 + topLeftWebCut + edgeGap, this.h / 2.0, -this.b / 2.0 + gap, length - bottomLeftWebCut - edgeGap, this.h / 2.0, -this.b / 2.0 + gap));
            path.Curves.Add(new Segment3D(length - bottomLeftWebCut - edgeGap, this.h / 2.0, -this.b / 2.0 + gap, length - bottomLeftWebCut - edgeGap, this.h / 2.0, -this.a / 2.0 - webRadius * cosPhi - edgeGap));
            path.Curves.Add(new Segment3D(length - bottomLeftWebCut - edgeGap, this.h / 2.0, -this.a / 2.0 - webRadius * cosPhi - edgeGap, 0.0 + topLeftWebCut + edgeGap, this.h / 2.0, -this.a / 2.0 - webRadius * cosPhi - edgeGap));
            path.Round(precision);
            solid.Face = new Face3D(path);
            // Extrudes along -Y by the thickness at the web, the largest flange thickness, so it
            // reaches the inner face everywhere across the sloped flange.
            solid.Extrusion = new Vector3D(0.0, -this.GetMaxFlangeThickness(false), 0.0);
            solid.Extrusion.Round(precision, false);
            tol.Solid = solid;
            tList.Add(tol);

            /* Defines the 3d solid profile part */
            ToolingSolid t = new ToolingSolid(PartPlane.TopFlange);
            // Second solid, mirrored to the +Z side with the same X limits, margins and extrusion
            // as the first.
            t.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid s = new ExtrudedSolid();
            Path3D p = new Path3D();
            p.Curves.Add(new Segment3D(0.0 + topLeftWebCut + edgeGap, this.h / 2.0, this.a / 2.0 + webRadius * cosPhi + edgeGap,
                                          0.0 + topLeftWebCut + edgeGap, this.h / 2.0, this.b / 2.0 - gap));
            p.Curves.Add(new Segment3D(0.0 + topLeftWebCut + edgeGap, this.h / 2.0, this.b / 2.0 - gap, length - bottomLeftWebCut - edgeGap, this.h / 2.0, this.b / 2.0 - gap));
            p.Curves.Add(new Segment3D(length - bottomLeftWebCut - edgeGap, this.h / 2.0, this.b / 2.0 - gap, length - bottomLeftWebCut - edgeGap, this.h / 2.0, this.a / 2.0 + webRadius * cosPhi + edgeGap));
            p.Curves.Add(new Segment3D(length - bottomLeftWebCut - edgeGap, this.h / 2.0, this.a / 2.0 + webRadius * cosPhi + edgeGap, 0.0 + topLeftWebCut + edgeGap, this.h / 2.0, this.a / 2.0 + webRadius * cosPhi + edgeGap));
            p.Round(precision);
            s.Face = new Face3D(p);
            s.Extrusion = new Vector3D(0.0, -this.GetMaxFlangeThickness(false), 0.0);
            s.Extrusion.Round(precision, false);
            t.Solid = s;
            tList.Add(t);
            // The list always holds two solids, -Z side first and then +Z side.
            return tList;
        }
        /// <summary>
        /// Returns a collection of 3D-Solid modelling the part axis when the breaks parameter is null or 
        /// the eventual web cuts specified through the breaks parameter.
        /// In this case as many 3D-Solid parts are generated and returned as the breaks count + 1.
        /// The edgeGap parameter expands each solid length at both sides.
        /// </summary>
        /// <param name="length">the solid length</param>
        /// <param name="edgeGap">the solid length gap</param>
        /// <param name="wsGap">the web/flange gap</param>
        /// <param name="precision">the precision (3D model decimals)</param>
        /// <param name="breaks">the eventual web cuts</param>
        /// <returns></returns>
        protected override System.Collections.Generic.List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-06, System.Collections.Generic.List<PartBreak> breaks = null)
        {
            // Mirror of the top flange builder for the bottom flange. The faces lie on the outer
            // face at Y = -h/2 and are extruded upward, and two solids are built, one on each side
            // of the web.
            System.Collections.Generic.List<ToolingSolid> tList = new System.Collections.Generic.List<ToolingSolid>();
            double topLeftWebCut = 0.0;
            double topRightWebCut = 0.0;
            double bottomLeftWebCut = 0.0;
            double bottomRightWebCut = 0.0;
            /* Define the eventual web cut rotations */
            if (breaks != null && breaks.Count > 0)
            {
                foreach (PartBreak brk in breaks)
                {
                    // Same break-to-offset mapping as the other builders. This method uses the
                    // topRight and bottomRight offsets, which belong to the bottom edge of the web
                    // solids.
                    if (brk.Type == PartBreakType.Web &&
                        brk.Side == PartBreakSide.Front &&
                        brk.WebAngle < 0)
                        topLeftWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                    else if (brk.Type == PartBreakType.Web &&
                             brk.Side == PartBreakSide.Front &&
                             brk.WebAngle > 0)
                        topRightWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                    else if (brk.Type == PartBreakType.Web &&
                             brk.Side == PartBreakSide.Back &&
                             brk.WebAngle > 0)
                        bottomLeftWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                    else if (brk.Type == PartBreakType.Web &&
                          brk.Side == PartBreakSide.Back &&
                          brk.WebAngle < 0)
                        bottomRightWebCut = ValvoNia.Base.Tools.Math.Round(Math.Abs(this.GetHeight() * Math.Tan(Utility.DegreesToRadians(brk.WebAngle))), 2, false);
                }
            }

            double prc = this.PRC / 100.0;

            double flangeRadius = 0.0;
            double webRadius = 0.0;
            double cosPhi = 0.0;

            flangeRadius = this.GetFlangeRadius();
            webRadius = this.GetWebRadius();
            cosPhi = 1.0 / Math.Sqrt(1.0 + prc * prc);
            // Same tip margin as the top flange: the flange root arc's Z extent plus edgeGap, or
            // wsGap if larger.
            double gap = Math.Max(flangeRadius * cosPhi + edgeGap, wsGap); /* Considers the eventual extra flange thickness */

            /* Defines the 3d solid profile part */
            ToolingSolid tol = new ToolingSolid(PartPlane.BottomFlange);
            tol.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            Path3D path = new Path3D();
            // X runs from topRightWebCut + edgeGap to length - bottomRightWebCut - edgeGap. The Z
            // limits match the top flange solids.
            path.Curves.Add(new Segment3D(0.0 + topRightWebCut + edgeGap, -this.h / 2.0, -this.a / 2.0 - webRadius * cosPhi - edgeGap,
                                          0.0 + topRightWebCut + edgeGap, -this.h / 2.0, -this.b / 2.0 + gap));
            path.Curves.Add(new Segment3D(0.0 + topRightWebCut + edgeGap, -this.h / 2.0, -this.b / 2.0 + gap, length - bottomRightWebCut - edgeGap, -this.h / 2.0, -this.b / 2.0 + gap));
            path.Curves.Add(new Segment3D(length - bottomRightWebCut - edgeGap, -this.h / 2.0, -this.b / 2.0 + gap, length - bottomRightWebCut - edgeGap, -this.h / 2.0, -this.a / 2.0 - webRadius * cosPhi - edgeGap));
            path.Curves.Add(new Segment3D(length - bottomRightWebCut - edgeGap, -this.h / 2.0, -this.a / 2.0 - webRadius * cosPhi - edgeGap, 0.0 + topRightWebCut + edgeGap, -this.h / 2.0, -this.a / 2.0 - webRadius * cosPhi - edgeGap));
            path.Round(precision);
            solid.Face = new Face3D(path);
            // Extrudes along +Y by the thickness at the web, from the outer bottom face into the
            // flange.
            solid.Extrusion = new Vector3D(0.0, this.GetMaxFlangeThickness(false), 0.0);
            solid.Extrusion.Round(precision, false);
            tol.Solid = solid;
            tList.Add(tol);


            /* Defines the 3d solid profile part */
            ToolingSolid t = new ToolingSolid(PartPlane.BottomFlange);
            t.ToolingType = ToolingSolidType.ThroughTooling;
            ExtrudedSolid s = new ExtrudedSolid();
            Path3D p = new Path3D();
            // Mirror on the +Z side, with the same X limits and extrusion as the first bottom
            // flange solid.
            p.Curves.Add(new Segment3D(0.0 + topRightWebCut + edgeGap, -this.h / 2.0, this.a / 2.0 + webRadius * cosPhi + edgeGap,
                                          0.0 + topRightWebCut + edgeGap, -this.h / 2.0, this.b / 2.0 - gap));
            p.Curves.Add(new Segment3D(0.0 + topRightWebCut + edgeGap, -this.h / 2.0, this.b / 2.0 - gap, length - bottomRightWebCut - edgeGap, -this.h / 2.0, this.b / 2.0 - gap));
            p.Curves.Add(new Segment3D(length - bottomRightWebCut - edgeGap, -this.h / 2.0, this.b / 2.0 - gap, length - bottomRightWebCut - edgeGap, -this.h / 2.0, this.a / 2.0 + webRadius * cosPhi + edgeGap));
            p.Curves.Add(new Segment3D(length - bottomRightWebCut - edgeGap, -this.h / 2.0, this.a / 2.0 + webRadius * cosPhi + edgeGap, 0.0 + topRightWebCut + edgeGap, -this.h / 2.0, this.a / 2.0 + webRadius * cosPhi + edgeGap));
            p.Round(precision);
            s.Face = new Face3D(p);
            s.Extrusion = new Vector3D(0.0, this.GetMaxFlangeThickness(false), 0.0);
            s.Extrusion.Round(precision, false);
            t.Solid = s;
            tList.Add(t);
            return tList;
        }
        /// <summary>
        /// Returns a collection of 3D-Solids modelling an inernal top cutting for flange
        /// </summary>
        /// <param name="length">the solid length</param>
        /// <param name="edgeGap">the solid length gap</param>
        /// <param name="wsGap">the web/flange gap</param>
        /// <param name="precision">the precision (3D model decimals)</param>
        /// <param name="breaks">the eventual web cuts</param>
        /// <returns></returns>
        protected override System.Collections.Generic.List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, System.Collections.Generic.List<PartBreak> breaks = null)
        {
            // Builds two solids of type All for the top flange. They start on the plane Y = h/2 -
            // e, the nominal inner face, and not on the outer face. Each spans the same Z band as
            // the through-flange solids, one on each side of the web.
            System.Collections.Generic.List<ToolingSolid> tList = new System.Collections.Generic.List<ToolingSolid>();
            double prc = this.PRC / 100.0;

            double flangeRadius = 0.0;
            double webRadius = 0.0;
            double cosPhi = 0.0;

            flangeRadius = this.GetFlangeRadius();
            webRadius = this.GetWebRadius();
            cosPhi = 1.0 / Math.Sqrt(1.0 + prc * prc);
            // Same margin rule as the through-flange solids. It keeps the band clear of the flange
            // root arc at the tip unless wsGap is larger.
            double gap = Math.Max(flangeRadius * cosPhi + edgeGap, wsGap);

            /* Defines the 3d solid profile part */
            ToolingSolid tol = new ToolingSolid(PartPlane.InternalTopFlange);
            tol.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            // Extrudes along +Y by the thickness at the web, from the nominal inner face out past
            // the outer face. The extrusion is set before the face, which needs no particular
            // order here.
            solid.Extrusion = new Vector3D(0.0, this.GetMaxFlangeThickness(false), 0.0);
            solid.Extrusion.Round(precision, false);
            Path3D path = new Path3D();
            // X always runs from edgeGap to length - edgeGap. No web-cut offsets enter these
            // limits, so both ends stay square.
            path.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.e, -this.b / 2.0 + gap, length - edgeGap, this.h / 2.0 - this.e, -this.b / 2.0 + gap));
            path.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0 - this.e, -this.b / 2.0 + gap, length - edgeGap, this.h / 2.0 - this.e, -this.a / 2.0 - webRadius * cosPhi - edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0 - this.e, -this.a / 2.0 - webRadius * cosPhi - edgeGap, 0.0 + edgeGap, this.h / 2.0 - this.e, -this.a / 2.0 - webRadius * cosPhi - edgeGap));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.e, -this.a / 2.0 - webRadius * cosPhi - edgeGap, 0.0 + edgeGap, this.h / 2.0 - this.e, -this.b / 2.0 + gap));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tol.Solid = solid;
            tList.Add(tol);


            /* Defines the 3d solid profile part */
            ToolingSolid t = new ToolingSolid(PartPlane.InternalTopFlange);
            t.ToolingType = ToolingSolidType.All;
            ExtrudedSolid s = new ExtrudedSolid();
            s.Extrusion = new Vector3D(0.0, this.GetMaxFlangeThickness(false), 0.0);
            s.Extrusion.Round(precision, false);
            Path3D p = new Path3D();
            // +Z counterpart with identical X limits and extrusion, completing the pair on both
            // sides of the web.
            p.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.e, this.b / 2.0 - gap, length - edgeGap, this.h / 2.0 - this.e, this.b / 2.0 - gap));
            p.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0 - this.e, this.b / 2.0 - gap, length - edgeGap, this.h / 2.0 - this.e, this.a / 2.0 + webRadius * cosPhi + edgeGap));
            p.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0 - this.e, this.a / 2.0 + webRadius * cosPhi + edgeGap, 0.0 + edgeGap, this.h / 2.0 - this.e, this.a / 2.0 + webRadius * cosPhi + edgeGap));
            p.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.e, this.a / 2.0 + webRadius * cosPhi + edgeGap, 0.0 + edgeGap, this.h / 2.0 - this.e, this.b / 2.0 - gap));
            p.Round(precision);
            s.Face = new Face3D(p);
            t.Solid = s;
            tList.Add(t);
            return tList;
        }
        /// <summary>
        /// Returns a collection of 3D-Solids modelling an inernal bottom cutting for flange
        /// </summary>
        /// <param name="length">the solid length</param>
        /// <param name="edgeGap">the solid length gap</param>
        /// <param name="wsGap">the web/flange gap</param>
        /// <param name="precision">the precision (3D model decimals)</param>
        /// <param name="breaks">the eventual web cuts</param>
        /// <returns></returns>
        protected override System.Collections.Generic.List<ToolingSolid> GetInternalBottomFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 0.000001, System.Collections.Generic.List<PartBreak> breaks = null)
        {
            // Bottom counterpart of the internal top flange builder. Its faces lie on Y = -h/2 + e
            // and are extruded downward.
            double prc = this.PRC / 100.0;

            double flangeRadius = 0.0;
            double webRadius = 0.0;
            double cosPhi = 0.0;

            flangeRadius = this.GetFlangeRadius();
            webRadius = this.GetWebRadius();
            cosPhi = 1.0 / Math.Sqrt(1.0 + prc * prc);
            double gap = Math.Max(flangeRadius * cosPhi + edgeGap, wsGap);

            // The list is created after the derived values here. Nothing above it depends on the
            // list, so the order makes no difference.
            System.Collections.Generic.List<ToolingSolid> tList = new System.Collections.Generic.List<ToolingSolid>();
            /* Defines the 3d solid profile part */
            ToolingSolid tol = new ToolingSolid(PartPlane.InternalBottomFlange);
            tol.ToolingType = ToolingSolidType.All;
            ExtrudedSolid solid = new ExtrudedSolid();
            // Extrudes along -Y by the thickness at the web, from the nominal inner face down past
            // the outer bottom face.
            solid.Extrusion = new Vector3D(0.0, -this.GetMaxFlangeThickness(false), 0.0);
            solid.Extrusion.Round(precision, false);
            Path3D path = new Path3D();
            // Same square X limits, edgeGap to length - edgeGap, and the same Z band as the top
            // pair.
            path.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.e, -this.b / 2.0 + gap, length - edgeGap, -this.h / 2.0 + this.e, -this.b / 2.0 + gap));
            path.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0 + this.e, -this.b / 2.0 + gap, length - edgeGap, -this.h / 2.0 + this.e, -this.a / 2.0 - webRadius * cosPhi - edgeGap));
            path.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0 + this.e, -this.a / 2.0 - webRadius * cosPhi - edgeGap, 0.0 + edgeGap, -this.h / 2.0 + this.e, -this.a / 2.0 - webRadius * cosPhi - edgeGap));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.e, -this.a / 2.0 - webRadius * cosPhi - edgeGap, 0.0 + edgeGap, -this.h / 2.0 + this.e, -this.b / 2.0 + gap));
            path.Round(precision);
            solid.Face = new Face3D(path);
            tol.Solid = solid;
            tList.Add(tol);


            /* Defines the 3d solid profile part */
            ToolingSolid t = new ToolingSolid(PartPlane.InternalBottomFlange);
            t.ToolingType = ToolingSolidType.All;
            ExtrudedSolid s = new ExtrudedSolid();
            s.Extrusion = new Vector3D(0.0, -this.GetMaxFlangeThickness(false), 0.0);
            s.Extrusion.Round(precision, false);
            Path3D p = new Path3D();
            // +Z side of the bottom pair, mirroring the -Z solid.
            p.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.e, this.b / 2.0 - gap, length - edgeGap, -this.h / 2.0 + this.e, this.b / 2.0 - gap));
            p.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0 + this.e, this.b / 2.0 - gap, length - edgeGap, -this.h / 2.0 + this.e, this.a / 2.0 + webRadius * cosPhi + edgeGap));
            p.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0 + this.e, this.a / 2.0 + webRadius * cosPhi + edgeGap, 0.0 + edgeGap, -this.h / 2.0 + this.e, this.a / 2.0 + webRadius * cosPhi + edgeGap));
            p.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.e, this.a / 2.0 + webRadius * cosPhi + edgeGap, 0.0 + edgeGap, -this.h / 2.0 + this.e, this.b / 2.0 - gap));
            p.Round(precision);
            s.Face = new Face3D(p);
            t.Solid = s;
            tList.Add(t);
            return tList;
        }
        /// <summary>
        /// Returns a collection of 3D-Solid modelling the part axis when the breaks parameter is null or 
        /// the eventual web cuts specified through the breaks parameter.
        /// In this case as many 3D-Solid parts are generated and returned as the breaks count + 1.
        /// The edgeGap parameter expands each solid length at both sides.
        /// </summary>
        /// <param name="length">the solid length</param>
        /// <param name="edgeGap">the solid length gap</param>
        /// <param name="precision">the precision (3D model decimals)</param>
        /// <param name="breaks">the eventual web cuts</param>
        /// <returns></returns>
        protected override System.Collections.Generic.List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, System.Collections.Generic.List<PartBreak> breaks = null)
        {
            // Builds two FaceThicknessTooling bands on the front web face at Z = a/2. One sits at
            // the top of the web and one at the bottom, each covering the flange thickness E plus
            // the web root radius R. Both are extruded through the web.
            System.Collections.Generic.List<ToolingSolid> tList = new System.Collections.Generic.List<ToolingSolid>();

            /* Top location path part */
            ToolingSolid tol = new ToolingSolid(PartPlane.FrontWeb);
            tol.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            Path3D path = new Path3D();
            // The top band starts edgeGap below the outer face, at Y = h/2 - edgeGap, and spans X
            // from edgeGap to length - edgeGap.
            path.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0 - edgeGap, this.a / 2.0, length - edgeGap, this.h / 2.0 - edgeGap, this.a / 2.0));
            // The lower edge of the top band lies at h/2 - e - r + edgeGap, so edgeGap shrinks the
            // band in Y at both ends as well as along X. For example, h = 200, e = 10, r = 8 and
            // edgeGap 1 give a band from Y = 99 down to 83.
            path.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0 - edgeGap, this.a / 2.0, length - edgeGap, this.h / 2.0 - this.e - this.r + edgeGap, this.a / 2.0));
            path.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0 - this.e - this.r + edgeGap, this.a / 2.0, 0.0 + edgeGap, this.h / 2.0 - this.e - this.r + edgeGap, this.a / 2.0));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.e - this.r + edgeGap, this.a / 2.0, 0.0 + edgeGap, this.h / 2.0 - edgeGap, this.a / 2.0));
            path.Round(precision);
            solid.Face = new Face3D(path);
            // Extrudes along -Z by A, the same through-web direction used by the front web All
            // solid.
            solid.Extrusion = new Vector3D(0.0, 0.0, -this.GetWebThickness(false));
            solid.Extrusion.Round(precision, false);
            tol.Solid = solid;
            tList.Add(tol);

            /* Bottom location path part */
            ToolingSolid t = new ToolingSolid(PartPlane.FrontWeb);
            t.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid s = new ExtrudedSolid();
            Path3D p = new Path3D();
            // The bottom band mirrors the top one in Y. In the same example it runs from Y = -99
            // up to -83.
            p.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0 + edgeGap, this.a / 2.0, length - edgeGap, -this.h / 2.0 + edgeGap, this.a / 2.0));
            p.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0 + edgeGap, this.a / 2.0, length - edgeGap, -this.h / 2.0 + this.e + this.r - edgeGap, this.a / 2.0));
            p.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0 + this.e + this.r - edgeGap, this.a / 2.0, 0.0 + edgeGap, -this.h / 2.0 + this.e + this.r - edgeGap, this.a / 2.0));
            p.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.e + this.r - edgeGap, this.a / 2.0, 0.0 + edgeGap, -this.h / 2.0 + edgeGap, this.a / 2.0));
            p.Round(precision);
            s.Face = new Face3D(p);
            s.Extrusion = new Vector3D(0.0, 0.0, -this.GetWebThickness(false));
            s.Extrusion.Round(precision, false);
            t.Solid = s;
            tList.Add(t);
            return tList;
        }
        /// <summary>
        /// Returns a collection of 3D-Solid modelling the part axis when the breaks parameter is null or 
        /// the eventual web cuts specified through the breaks parameter.
        /// In this case as many 3D-Solid parts are generated and returned as the breaks count + 1.
        /// The edgeGap parameter expands each solid length at both sides.
        /// </summary>
        /// <param name="length">the solid length</param>
        /// <param name="edgeGap">the solid length gap</param>
        /// <param name="precision">the precision (3D model decimals)</param>
        /// <param name="breaks">the eventual web cuts</param>
        /// <returns></returns>
        protected override System.Collections.Generic.List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-06, System.Collections.Generic.List<PartBreak> breaks = null)
        {

            // Back-face counterpart of the front web bands, with both faces on Z = -a/2 and the
            // same top and bottom Y ranges.
            System.Collections.Generic.List<ToolingSolid> tList = new System.Collections.Generic.List<ToolingSolid>();

            /* Top location path part */
            ToolingSolid tol = new ToolingSolid(PartPlane.BackWeb);
            tol.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid solid = new ExtrudedSolid();
            Path3D path = new Path3D();
            // Top band on the back face, from h/2 - edgeGap down to h/2 - e - r + edgeGap,
            // spanning X from edgeGap to length - edgeGap.
            path.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0 - edgeGap, -this.a / 2.0, length - edgeGap, this.h / 2.0 - edgeGap, -this.a / 2.0));
            path.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0 - edgeGap, -this.a / 2.0, length - edgeGap, this.h / 2.0 - this.e - this.r + edgeGap, -this.a / 2.0));
            path.Curves.Add(new Segment3D(length - edgeGap, this.h / 2.0 - this.e - this.r + edgeGap, -this.a / 2.0, 0.0 + edgeGap, this.h / 2.0 - this.e - this.r + edgeGap, -this.a / 2.0));
            path.Curves.Add(new Segment3D(0.0 + edgeGap, this.h / 2.0 - this.e - this.r + edgeGap, -this.a / 2.0, 0.0 + edgeGap, this.h / 2.0 - edgeGap, -this.a / 2.0));
            path.Round(precision);
            solid.Face = new Face3D(path);
            // Extrudes along +Z by A, toward the front face.
            solid.Extrusion = new Vector3D(0.0, 0.0, this.GetWebThickness(false));
            solid.Extrusion.Round(precision, false);
            tol.Solid = solid;
            tList.Add(tol);

            /* Bottom location path part */
            ToolingSolid t = new ToolingSolid(PartPlane.BackWeb);
            t.ToolingType = ToolingSolidType.FaceThicknessTooling;
            ExtrudedSolid s = new ExtrudedSolid();
            Path3D p = new Path3D();
            // Bottom band on the back face, mirroring the top band in Y.
            p.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0 + edgeGap, -this.a / 2.0, length - edgeGap, -this.h / 2.0 + edgeGap, -this.a / 2.0));
            p.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0 + edgeGap, -this.a / 2.0, length - edgeGap, -this.h / 2.0 + this.e + this.r - edgeGap, -this.a / 2.0));
            p.Curves.Add(new Segment3D(length - edgeGap, -this.h / 2.0 + this.e + this.r - edgeGap, -this.a / 2.0, 0.0 + edgeGap, -this.h / 2.0 + this.e + this.r - edgeGap, -this.a / 2.0));
            p.Curves.Add(new Segment3D(0.0 + edgeGap, -this.h / 2.0 + this.e + this.r - edgeGap, -this.a / 2.0, 0.0 + edgeGap, -this.h / 2.0 + edgeGap, -this.a / 2.0));
            p.Round(precision);
            s.Face = new Face3D(p);
            s.Extrusion = new Vector3D(0.0, 0.0, this.GetWebThickness(false));
            s.Extrusion.Round(precision, false);
            t.Solid = s;
            tList.Add(t);
            return tList;
        }
        #region ICloneable Members

        /// <summary>
        /// Copies through the clone constructor, so the base dimensions and R, R1 and PRC all carry
        /// over. The result is typed as object, so callers cast it to I2_Profile.
        /// </summary>
        public override object Clone() => new I2_Profile(this);

        #endregion
    }
}
