/*
 * Models a T section whose web faces and flange underside are sloped by percentages and whose
 * corners carry three fillets, on top of the inherited H, B, A and E. Small helpers turn these
 * values into minimum and maximum thicknesses and scaled fillet lengths. GetContour uses them to
 * trace the real cross-section, and the tooling methods use them to size rectangular extruded
 * solids. Coordinates put the flange top at Y = +H/2, centre the width on Z = 0 with the web
 * between Z = ±A/2, and run X along the part length. All results are recomputed from the fields on
 * each call, so dimensions only need to be set before geometry is requested.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics.Solids;
using ValvoNia.Cad.Cam3D.Toolings;
using ToolsMath = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// T section variant tagged SectionSubType.T2, adding the slope percentages and three fillet
    /// radii to the base dimensions.
    /// </summary>
    public class T2_Profile : T_Profile
    {
        /// <summary>
        /// Fillet where the flange underside meets the web. GetWebRadius scales it, and
        /// GetWebThickness and the face-thickness tooling use it unscaled.
        /// </summary>
        protected double r;
        /// <summary>
        /// Fillet at the flange tips, scaled by GetFlangeRadius.
        /// </summary>
        protected double r1;
        /// <summary>
        /// Fillet at the web's bottom corners, scaled by GetTopRadius.
        /// </summary>
        protected double r2;
        /// <summary>
        /// Web slope in percent, divided by 100 wherever it is used, so 2 means the web thickness
        /// changes by 0.02 per unit of height.
        /// </summary>
        protected double prc;
        /// <summary>
        /// Flange underside slope in percent. It also sets the scale factor for both r and r1.
        /// </summary>
        protected double prc1;

        public double R { get { return r; } set { r = value; } }
        public double R1 { get { return r1; } set { r1 = value; } }
        public double R2 { get { return r2; } set { r2 = value; } }
        public double PRC { get { return prc; } set { prc = value; } }
        public double PRC1 { get { return prc1; } set { prc1 = value; } }

        /// <summary>
        /// Zeroes every T2 field, so a default instance has unsloped faces and no fillets, and the
        /// derived thicknesses collapse to plain A and E.
        /// </summary>
        public T2_Profile()
        {
            subType = SectionSubType.T2;
            r = 0;
            r1 = 0;
            r2 = 0;
            prc = 0;
            prc1 = 0;
        }

        /// <summary>
        /// Assigns values by position to H, B, A, E, R, R1, R2, PRC and PRC1. Missing trailing
        /// entries keep what the parameterless constructor set, and extra entries are ignored. A
        /// null or empty array changes nothing, and four values set only H, B, A and E.
        /// </summary>
        public T2_Profile(params double[] values)
            : this()
        {
            if (values != null && values.Length > 0)
            {
                H = values.Length > 0 ? values[0] : 0;
                B = values.Length > 1 ? values[1] : B;
                A = values.Length > 2 ? values[2] : A;
                E = values.Length > 3 ? values[3] : E;
                r = values.Length > 4 ? values[4] : r;
                r1 = values.Length > 5 ? values[5] : r1;
                r2 = values.Length > 6 ? values[6] : r2;
                prc = values.Length > 7 ? values[7] : prc;
                prc1 = values.Length > 8 ? values[8] : prc1;
            }

        }

        /// <summary>
        /// The base copy constructor copies the shared dimensions, then the five T2 fields are
        /// copied here.
        /// </summary>
        public T2_Profile(T2_Profile clone)
            : base(clone)
        {
            r = clone.R;
            r1 = clone.R1;
            r2 = clone.R2;
            prc = clone.PRC;
            prc1 = clone.PRC1;
        }

        

        /// <summary>
        /// Returns true unconditionally for this section.
        /// </summary>
        public override bool HasRealProfile()
        {
            return true;
        }

        /// <summary>
        /// Including the radius adds r on both sides of the web, so A = 10 and r = 8 gives 26.
        /// </summary>
        public override double GetWebThickness(bool includeRadius)
        {
            return includeRadius ? A + 2 * r : A;
        }

        /// <summary>
        /// Subtracts the unscaled r1, unlike GetMinFlangeThickness, which subtracts the scaled tip
        /// fillet length.
        /// </summary>
        public override double GetFlangeThickness(bool removeRadius)
        {
            return removeRadius ? E - r1 : E;
        }

        /// <summary>
        /// The flange is thinnest at its tip, where its thickness is E reduced by the slope over
        /// B/4. E = 10, B = 100 and prc1 = 2 give 10 − 0.02·25 = 9.5.
        /// </summary>
        public override double GetMinFlangeThickness(bool removeRadius)
        {
            double thickness = E - prc1 / 100 * B / 4;
            return removeRadius ? thickness - GetFlangeRadius() : thickness;
        }

        /// <summary>
        /// Scales r1 by sqrt(1 + s²) − s, with s = prc1/100. The factor is 1 at zero slope and
        /// shrinks as the slope grows, so prc1 = 100 gives about 0.4142·r1. GetContour uses the
        /// result as the offset of the fillet's end points.
        /// </summary>
        public override double GetFlangeRadius()
        {
            return r1 * (Math.Sqrt(1 + ((prc1 / 100) * (prc1 / 100))) - prc1 / 100);
        }

        /// <summary>
        /// The flange is thickest where it meets the web face, so E grows by the slope over the
        /// distance from B/4 in to half the maximum web. With E = 10, B = 100, prc1 = 2 and a
        /// maximum web of 10.7843, the result is 10 + 0.02·(25 − 5.392) ≈ 10.392.
        /// </summary>
        public override double GetMaxFlangeThickness(bool includeRadius)
        {
            double thickness = E + prc1 / 100 * (B / 4 - (GetMaxWebThickness(false) / 2));
            return includeRadius ? thickness + GetWebRadius() : thickness;
        }

        /// <summary>
        /// Uses the same factor as GetFlangeRadius, driven by the flange slope prc1 rather than the
        /// web slope, applied to r.
        /// </summary>
        public override double GetWebRadius()
        {
            return r * (Math.Sqrt(1 + ((prc1 / 100) * (prc1 / 100))) - prc1 / 100);
        }

        /// <summary>
        /// Scales r2 by the same kind of factor, driven by the web slope prc.
        /// </summary>
        public double GetTopRadius()
        {
            return r2 * (Math.Sqrt(1 + ((prc / 100) * (prc / 100))) - prc / 100);
        }

        /// <summary>
        /// The web is thinnest at its bottom end, where A is reduced by prc/100 over H/2. A = 10, H
        /// = 100 and prc = 2 give 10 − 1 = 9.
        /// </summary>
        protected internal double GetMinWebThickness(bool removeRadius)
        {
            double thickness = A - prc / 100 * H / 2;
            return removeRadius ? thickness - GetTopRadius() : thickness;
        }

        /// <summary>
        /// Combines both slopes in closed form without calling GetMaxFlangeThickness, which itself
        /// calls this method, so the two never recurse. Zero slopes return A. H = B = 100, A = E =
        /// 10 and prc = prc1 = 2 give (10 + 0.8 − 0.02) / 0.9996 ≈ 10.7843.
        /// </summary>
        protected internal double GetMaxWebThickness(bool includeRadius)
        {
            double thickness = (A + prc / 100 * (H / 2 - E) - B / 2 * (prc / 100) * (prc1 / 100)) / (1 - prc / 100 * (prc1 / 100));
            return includeRadius ? thickness + GetWebRadius() : thickness;
        }

        /// <summary>
        /// Returns the material thickness under a circle of the given radius centred at point. Web
        /// planes give a web value, flange planes give a flange value, and every other plane gives
        /// 0. Without the real profile the nominal A or E is returned.
        /// </summary>
        public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealprofile)
        {
            double thickness = 0;
            switch (plane)
            {
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    if (useRealprofile)
                    {
                        // When the circle stays below H/2 minus the maximum flange thickness and
                        // web fillet, it reaches no fillet and A is used. Otherwise A + 2r is
                        // used.
                        if (point.Y + radius <= H / 2 - GetMaxFlangeThickness(true))
                            thickness = GetWebThickness(false);   //because profile is the T integer there is TopFlange in this sector so rad is all in web
                        else
                            thickness = GetWebThickness(true);
                    }
                    else
                        thickness = GetWebThickness(false);
                    break;
                case PartPlane.TopFlange:
                case PartPlane.InternalTopFlange:
                    if (useRealprofile)
                    {
                        // When the circle stays farther out in |Z| than A/2 + r, it clears the web
                        // fillet and the bare maximum flange thickness is used. Otherwise the
                        // scaled web fillet length is added.
                        if (Math.Abs(point.Z) - radius >= A / 2 + r)
                            thickness = GetMaxFlangeThickness(false);
                        else
                            thickness = GetMaxFlangeThickness(true);
                    }
                    else
                        thickness = GetFlangeThickness(false);
                    break;
                default:
                    break;
            }
            return thickness;
        }

        /// <summary>
        /// Returns true only for another T2_Profile that passes the base comparison and has each of
        /// its five fields within precision. A difference of exactly precision counts as unequal,
        /// and null or any other type returns false.
        /// </summary>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is T2_Profile otherProf)
            {
                if (base.IsEqual((Profile)otherProf, precision))
                {
                    if (Math.Abs(r - otherProf.R) < precision)
                    {
                        if (Math.Abs(prc - otherProf.PRC) < precision)
                        {
                            if (Math.Abs(r1 - otherProf.R1) < precision)
                            {
                                if (Math.Abs(r2 - otherProf.R2) < precision)
                                {
                                    if (Math.Abs(prc1 - otherProf.PRC1) < precision)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }

                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Without the real profile the base outline is used. Otherwise a closed outline in the X =
        /// 0 plane runs down the +Z flange tip, along the sloped underside, down the web, across
        /// its bottom, back up the −Z side in mirror order, and along the flange top.
        /// </summary>
        protected internal override Face3D GetContour(bool useRealProfile, double precision = 1e-06)
        {
            if (!useRealProfile)
                return base.GetContour(useRealProfile, precision);

            Face3D contour = new Face3D();
            var tmp = new List<ICurve3D>();
            // Base dimensions are rounded to 1e-06 whatever precision is passed, while derived
            // values below are rounded to precision.
            double heightHalf = ToolsMath.Round(H / 2, 1e-06, false);
            double botFlBase = ToolsMath.Round(B / 2, 1e-06, false);
            double botFlExt = ToolsMath.Round(A / 2, 1e-06, false);
            double topFlThickness = ToolsMath.Round(E, 1e-06, false);
            double botFlRad = ToolsMath.Round(R, 1e-06, false);
            double topFl1Rad = ToolsMath.Round(R1, 1e-06, false);
            double topFl2Rad = ToolsMath.Round(R2, 1e-06, false);
            // Converts the slopes from percentages to fractions.
            double prcTop = PRC / 100;
            double prcBot = PRC1 / 100;

            double topFlangeMin = 0;
            double topFlangeMax = 0;
            double webTopMax = 0;
            double webTopMin = 0;
            double bot1Off = 0;
            double bot2Off = 0;
            double top2Off = 0;
            double botFlNormX = 0;
            double botFlNormZ = 0;
            double topFlNormX = 0;
            double topFlNormZ = 0;

            // Web values are halved because the outline is built symmetric about Z = 0, using
            // ±webTopMax and ±webTopMin.
            topFlangeMin = ToolsMath.Round(GetMinFlangeThickness(false), precision, false);
            topFlangeMax = ToolsMath.Round(GetMaxFlangeThickness(false), precision, false);
            webTopMin = ToolsMath.Round(GetMinWebThickness(false) / 2, precision, false);
            webTopMax = ToolsMath.Round(GetMaxWebThickness(false) / 2, precision, false);
            bot1Off = ToolsMath.Round(GetFlangeRadius(), precision, false);
            bot2Off = ToolsMath.Round(GetWebRadius(), precision, false);
            top2Off = ToolsMath.Round(GetTopRadius(), precision, false);
            // Each pair has squared components summing to 1, making it a unit direction along a
            // sloped face. Scaled by a fillet length, it locates where the fillet meets the flange
            // underside (bot pair) or the web face (top pair).
            botFlNormX = 1 / Math.Sqrt(1 + (prcBot * prcBot));
            botFlNormZ = prcBot / Math.Sqrt(1 + (prcBot * prcBot));
            topFlNormX = 1 / Math.Sqrt(1 + (prcTop * prcTop));
            topFlNormZ = prcTop / Math.Sqrt(1 + (prcTop * prcTop));

            // Down the +Z flange tip face to where the r1 fillet starts.
            tmp.Add(new Segment3D(0, heightHalf, botFlBase, 0, heightHalf - topFlangeMin + bot1Off, botFlBase));
            // Arcs are added only for a positive radius. With a zero radius the scaled offsets are
            // zero too, so the neighbouring segments still meet end to end.
            if (topFl1Rad > 0)
                tmp.Add(new Arc3D(new Point3D(0, heightHalf - topFlangeMin + bot1Off, botFlBase - topFl1Rad), new Point3D(0, heightHalf - topFlangeMin + bot1Off, botFlBase), new Point3D(0, heightHalf - topFlangeMin - bot1Off * botFlNormZ, botFlBase - bot1Off * botFlNormX), 0.1));
            // Along the sloped flange underside, from the tip fillet to the web fillet.
            tmp.Add(new Segment3D(0, heightHalf - topFlangeMin - bot1Off * botFlNormZ, botFlBase - bot1Off * botFlNormX,
                                0, heightHalf - topFlangeMax + bot2Off * botFlNormZ, webTopMax + bot2Off * botFlNormX));
            // Fillet r turning from the flange underside into the +Z web face.
            if (botFlRad > 0)
                tmp.Add(new Arc3D(new Point3D(0, heightHalf - topFlangeMax - bot2Off, webTopMax + botFlRad), new Point3D(0, heightHalf - topFlangeMax + bot2Off * botFlNormZ, webTopMax + bot2Off * botFlNormX),
                                            new Point3D(0, heightHalf - topFlangeMax - bot2Off, webTopMax), 0.1));
            // Down the +Z web face, narrowing from webTopMax to webTopMin toward the bottom
            // fillet.
            tmp.Add(new Segment3D(0, heightHalf - topFlangeMax - bot2Off, webTopMax, 0, -heightHalf + top2Off * topFlNormX, webTopMin + top2Off * topFlNormZ));
            if (topFl2Rad > 0)
                tmp.Add(new Arc3D(new Point3D(0, -heightHalf + topFl2Rad, webTopMin - top2Off), new Point3D(0, -heightHalf + top2Off * topFlNormX, webTopMin + top2Off * topFlNormZ),
                                            new Point3D(0, -heightHalf, webTopMin - top2Off), 0.1));
            // Across the bottom end of the web, between the two r2 fillets.
            tmp.Add(new Segment3D(0, -heightHalf, webTopMin - top2Off, 0, -heightHalf, -webTopMin + top2Off));
            // From here the −Z side repeats the +Z curves with Z negated and in reverse order, so
            // each curve starts where the previous one ended.
            if (topFl2Rad > 0)
                tmp.Add(new Arc3D(new Point3D(0, -heightHalf + topFl2Rad, -webTopMin + top2Off), new Point3D(0, -heightHalf, -webTopMin + top2Off),
                                            new Point3D(0, -heightHalf + top2Off * topFlNormX, -webTopMin - top2Off * topFlNormZ), 0.1));
            tmp.Add(new Segment3D(0, -heightHalf + top2Off * topFlNormX, -webTopMin - top2Off * topFlNormZ, 0, heightHalf - topFlangeMax - bot2Off, -webTopMax));
            if (botFlRad > 0)
                tmp.Add(new Arc3D(new Point3D(0, heightHalf - topFlangeMax - bot2Off, -webTopMax - botFlRad), new Point3D(0, heightHalf - topFlangeMax - bot2Off, -webTopMax),
                                            new Point3D(0, heightHalf - topFlangeMax + bot2Off * botFlNormZ, -webTopMax - bot2Off * botFlNormX), 0.1));
            tmp.Add(new Segment3D(0, heightHalf - topFlangeMax + bot2Off * botFlNormZ, -webTopMax - bot2Off * botFlNormX, 0, heightHalf - topFlangeMin - bot1Off * botFlNormZ, -botFlBase + bot1Off * botFlNormX));
            if (topFl1Rad > 0)
                tmp.Add(new Arc3D(new Point3D(0, heightHalf - topFlangeMin + bot1Off, -botFlBase + topFl1Rad), new Point3D(0, heightHalf - topFlangeMin - bot1Off * botFlNormZ, -botFlBase + bot1Off * botFlNormX),
                                            new Point3D(0, heightHalf - topFlangeMin + bot1Off, -botFlBase), 0.1));
            tmp.Add(new Segment3D(0, heightHalf - topFlangeMin + bot1Off, -botFlBase, 0, heightHalf, -botFlBase));
            // Along the flange top back to the starting corner, closing the outline.
            tmp.Add(new Segment3D(0, heightHalf, -botFlBase, 0, heightHalf, botFlBase));

            // The curves are kept in insertion order, and their coordinates are rounded to
            // precision afterwards.
            contour.Outline = new Path3D(tmp, false);
            contour.Outline.Round(precision);
            return contour;
        }

        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.T;
        }

        /// <summary>
        /// One rectangle on the Z = +A/2 web face, extruded by −A through the web. It spans the
        /// length inset by edgeGap at both ends and stops short of the flange and web fillet at the
        /// top.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();


            ToolingSolid front = new ToolingSolid(PartPlane.FrontWeb);
            front.ToolingType = ToolingSolidType.All;

            ExtrudedSolid frontSolid = new ExtrudedSolid();
            frontSolid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            frontSolid.Extrusion.Round(precision, false);


            double flangeThickness = GetMaxFlangeThickness(false);
            double webRadius = GetWebRadius();
            // wsGap acts as a minimum rather than being added. With edgeGap = 1, maximum flange
            // 10.392 and web fillet 7.842, the offset is 19.234 unless wsGap is larger.
            double topOffset = Math.Max((edgeGap + flangeThickness + webRadius), wsGap);
            // The bottom edge is kept clear by edgeGap plus the scaled web fillet length, or by
            // wsGap if that is larger.
            double bottomOffset = Math.Max((edgeGap + webRadius), wsGap);

            Path3D frontProfile = new Path3D();
            frontProfile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - topOffset, A / 2, length - edgeGap, H / 2 - topOffset, A / 2));
            frontProfile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - topOffset, A / 2, length - edgeGap, -H / 2 + bottomOffset, A / 2));
            frontProfile.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + bottomOffset, A / 2, 0 + edgeGap, -H / 2 + bottomOffset, A / 2));
            frontProfile.Curves.Add(new Segment3D(0 + edgeGap, -H / 2 + bottomOffset, A / 2, 0 + edgeGap, H / 2 - topOffset, A / 2));
            frontProfile.Round(precision);

            frontSolid.Face = new Face3D(frontProfile);

            front.Solid = frontSolid;
            solids.Add(front);
            return solids;
        }

        /// <summary>
        /// Mirrors the front web solid onto Z = −A/2, extruding +A, with identical offsets.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();


            ToolingSolid back = new ToolingSolid(PartPlane.BackWeb);
            back.ToolingType = ToolingSolidType.All;

            ExtrudedSolid backSolid = new ExtrudedSolid();
            backSolid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            backSolid.Extrusion.Round(precision, false);


            double flangeThickness = GetMaxFlangeThickness(false);
            double webRadius = GetWebRadius();
            double topOffset = Math.Max((edgeGap + flangeThickness + webRadius), wsGap);
            double bottomOffset = Math.Max((edgeGap + webRadius), wsGap);

            Path3D backProfile = new Path3D();
            backProfile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - topOffset, -A / 2, length - edgeGap, H / 2 - topOffset, -A / 2));
            backProfile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - topOffset, -A / 2, length - edgeGap, -H / 2 + bottomOffset, -A / 2));
            backProfile.Curves.Add(new Segment3D(length - edgeGap, -H / 2 + bottomOffset, -A / 2, 0 + edgeGap, -H / 2 + bottomOffset, -A / 2));
            backProfile.Curves.Add(new Segment3D(0 + edgeGap, -H / 2 + bottomOffset, -A / 2, 0 + edgeGap, H / 2 - topOffset, -A / 2));
            backProfile.Round(precision);

            backSolid.Face = new Face3D(backProfile);

            back.Solid = backSolid;
            solids.Add(back);
            return solids;
        }

        /// <summary>
        /// Two rectangles on the flange top Y = H/2, one on each side of the web, each extruded
        /// down by the maximum flange thickness. Each runs from the tip, inset by offset, to the
        /// web face plus the Z projection of the web fillet plus edgeGap.
        /// </summary>
        protected override List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();


            double normZ = PRC1 / 100;
            double radius = GetFlangeRadius();
            double webRadius = GetWebRadius();
            double normX = 1 / Math.Sqrt(1 + normZ * normZ);
            // The flange tip fillet is kept clear by its tangent length projected onto Z. normZ is
            // taken here from PRC1, the same flange slope the contour uses.
            double offset = Math.Max((edgeGap + radius * normX), wsGap);


            // Solid on the −Z side of the web.
            ToolingSolid right = new ToolingSolid(PartPlane.TopFlange);
            right.ToolingType = ToolingSolidType.ThroughTooling;

            ExtrudedSolid rightSolid = new ExtrudedSolid();
            rightSolid.Extrusion = new Vector3D(0, -GetMaxFlangeThickness(false), 0);
            rightSolid.Extrusion.Round(precision, false);

            Path3D frontProfile = new Path3D();
            frontProfile.Curves.Add(new Segment3D(0 + edgeGap, H / 2, -B / 2 + offset, length - edgeGap, H / 2, -B / 2 + offset));
            frontProfile.Curves.Add(new Segment3D(length - edgeGap, H / 2, -B / 2 + offset, length - edgeGap, H / 2, -A / 2 - webRadius * normX - edgeGap));
            frontProfile.Curves.Add(new Segment3D(length - edgeGap, H / 2, -A / 2 - webRadius * normX - edgeGap, 0 + edgeGap, H / 2, -A / 2 - webRadius * normX - edgeGap));
            frontProfile.Curves.Add(new Segment3D(0 + edgeGap, H / 2, -A / 2 - webRadius * normX - edgeGap, 0 + edgeGap, H / 2, -B / 2 + offset));
            frontProfile.Round(precision);

            rightSolid.Face = new Face3D(frontProfile);

            right.Solid = rightSolid;
            solids.Add(right);


            // Solid on the +Z side, the −Z footprint with Z negated.
            ToolingSolid left = new ToolingSolid(PartPlane.TopFlange);
            left.ToolingType = ToolingSolidType.ThroughTooling;

            ExtrudedSolid leftSolid = new ExtrudedSolid();
            leftSolid.Extrusion = new Vector3D(0, -GetMaxFlangeThickness(false), 0);
            leftSolid.Extrusion.Round(precision, false);

            Path3D frontLeft = new Path3D();
            frontLeft.Curves.Add(new Segment3D(0 + edgeGap, H / 2, B / 2 - offset, length - edgeGap, H / 2, B / 2 - offset));
            frontLeft.Curves.Add(new Segment3D(length - edgeGap, H / 2, B / 2 - offset, length - edgeGap, H / 2, A / 2 + webRadius * normX + edgeGap));
            frontLeft.Curves.Add(new Segment3D(length - edgeGap, H / 2, A / 2 + webRadius * normX + edgeGap, 0 + edgeGap, H / 2, A / 2 + webRadius * normX + edgeGap));
            frontLeft.Curves.Add(new Segment3D(0 + edgeGap, H / 2, A / 2 + webRadius * normX + edgeGap, 0 + edgeGap, H / 2, B / 2 - offset));
            frontLeft.Round(precision);

            leftSolid.Face = new Face3D(frontLeft);

            left.Solid = leftSolid;
            solids.Add(left);

            return solids;
        }

        /// <summary>
        /// Uses the same footprints as the through tooling, but drawn on the plane Y = H/2 − E and
        /// extruded by +maximum flange thickness toward the flange top, as All tooling on
        /// InternalTopFlange.
        /// </summary>
        protected override List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();


            double normZ = PRC1 / 100;
            double radius = GetFlangeRadius();
            double webRadius = GetWebRadius();
            double normX = 1 / Math.Sqrt(1 + normZ * normZ);
            double offset = Math.Max((edgeGap + radius * normX), wsGap);


            ToolingSolid right = new ToolingSolid(PartPlane.InternalTopFlange);
            right.ToolingType = ToolingSolidType.All;

            ExtrudedSolid rightSolid = new ExtrudedSolid();
            rightSolid.Extrusion = new Vector3D(0, GetMaxFlangeThickness(false), 0);
            rightSolid.Extrusion.Round(precision, false);

            Path3D frontProfile = new Path3D();
            frontProfile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - E, -B / 2 + offset, length - edgeGap, H / 2 - E, -B / 2 + offset));
            frontProfile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - E, -B / 2 + offset, length - edgeGap, H / 2 - E, -A / 2 - webRadius * normX - edgeGap));
            frontProfile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - E, -A / 2 - webRadius * normX - edgeGap, 0 + edgeGap, H / 2 - E, -A / 2 - webRadius * normX - edgeGap));
            frontProfile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - E, -A / 2 - webRadius * normX - edgeGap, 0 + edgeGap, H / 2 - E, -B / 2 + offset));
            frontProfile.Round(precision);

            rightSolid.Face = new Face3D(frontProfile);

            right.Solid = rightSolid;
            solids.Add(right);


            ToolingSolid left = new ToolingSolid(PartPlane.InternalTopFlange);
            left.ToolingType = ToolingSolidType.All;

            ExtrudedSolid leftSolid = new ExtrudedSolid();
            leftSolid.Extrusion = new Vector3D(0, GetMaxFlangeThickness(false), 0);
            leftSolid.Extrusion.Round(precision, false);

            Path3D frontLeft = new Path3D();
            frontLeft.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - E, B / 2 - offset, length - edgeGap, H / 2 - E, B / 2 - offset));
            frontLeft.Curves.Add(new Segment3D(length - edgeGap, H / 2 - E, B / 2 - offset, length - edgeGap, H / 2 - E, A / 2 + webRadius * normX + edgeGap));
            frontLeft.Curves.Add(new Segment3D(length - edgeGap, H / 2 - E, A / 2 + webRadius * normX + edgeGap, 0 + edgeGap, H / 2 - E, A / 2 + webRadius * normX + edgeGap));
            frontLeft.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - E, A / 2 + webRadius * normX + edgeGap, 0 + edgeGap, H / 2 - E, B / 2 - offset));
            frontLeft.Round(precision);

            leftSolid.Face = new Face3D(frontLeft);

            left.Solid = leftSolid;
            solids.Add(left);

            return solids;
        }

        /// <summary>
        /// Rectangle on the Z = +A/2 face covering the band from the flange top down E + r, with
        /// every edge inset by edgeGap, extruded by −A. H = 100, E = 10, r = 8 and edgeGap = 1 span
        /// Y from 49 to 33.
        /// </summary>
        protected override List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();


            ToolingSolid front = new ToolingSolid(PartPlane.FrontWeb);
            front.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid frontSolid = new ExtrudedSolid();
            frontSolid.Extrusion = new Vector3D(0, 0, -GetWebThickness(false));
            frontSolid.Extrusion.Round(precision, false);

            Path3D frontProfile = new Path3D();
            frontProfile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - edgeGap, A / 2, length - edgeGap, H / 2 - edgeGap, A / 2));
            frontProfile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - edgeGap, A / 2, length - edgeGap, H / 2 - E - r + edgeGap, A / 2));
            frontProfile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - E - r + edgeGap, A / 2, 0 + edgeGap, H / 2 - E - r + edgeGap, A / 2));
            frontProfile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - E - r + edgeGap, A / 2, 0 + edgeGap, H / 2 - edgeGap, A / 2));
            frontProfile.Round(precision);

            frontSolid.Face = new Face3D(frontProfile);

            front.Solid = frontSolid;
            solids.Add(front);
            return solids;
        }

        /// <summary>
        /// Mirrors the front face-thickness solid onto Z = −A/2, extruding +A.
        /// </summary>
        protected override List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();


            ToolingSolid back = new ToolingSolid(PartPlane.BackWeb);
            back.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid backSolid = new ExtrudedSolid();
            backSolid.Extrusion = new Vector3D(0, 0, GetWebThickness(false));
            backSolid.Extrusion.Round(precision, false);

            Path3D backProfile = new Path3D();
            backProfile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - edgeGap, -A / 2, length - edgeGap, H / 2 - edgeGap, -A / 2));
            backProfile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - edgeGap, -A / 2, length - edgeGap, H / 2 - E - r + edgeGap, -A / 2));
            backProfile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - E - r + edgeGap, -A / 2, 0 + edgeGap, H / 2 - E - r + edgeGap, -A / 2));
            backProfile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - E - r + edgeGap, -A / 2, 0 + edgeGap, H / 2 - edgeGap, -A / 2));
            backProfile.Round(precision);

            backSolid.Face = new Face3D(backProfile);

            back.Solid = backSolid;
            solids.Add(back);
            return solids;
        }

        /// <summary>
        /// Rectangle on Y = H/2 − E spanning Z = ±(A/2 + r) inset by edgeGap, extruded by +E,
        /// tagged BottomFlange. A = 10, r = 8 and edgeGap = 1 span Z from −12 to 12.
        /// </summary>
        protected override List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1e-06, List<PartBreak> breaks = null)
        {
            List<ToolingSolid> solids = new List<ToolingSolid>();


            ToolingSolid top = new ToolingSolid(PartPlane.BottomFlange);
            top.ToolingType = ToolingSolidType.FaceThicknessTooling;

            ExtrudedSolid topSolid = new ExtrudedSolid();
            topSolid.Extrusion = new Vector3D(0, GetFlangeThickness(false), 0);
            topSolid.Extrusion.Round(precision, false);

            Path3D topProfile = new Path3D();
            topProfile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - E, -A / 2 - r + edgeGap, length - edgeGap, H / 2 - E, -A / 2 - r + edgeGap));
            topProfile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - E, -A / 2 - r + edgeGap, length - edgeGap, H / 2 - E, A / 2 + r - edgeGap));
            topProfile.Curves.Add(new Segment3D(length - edgeGap, H / 2 - E, A / 2 + r - edgeGap, 0 + edgeGap, H / 2 - E, A / 2 + r - edgeGap));
            topProfile.Curves.Add(new Segment3D(0 + edgeGap, H / 2 - E, A / 2 + r - edgeGap, 0 + edgeGap, H / 2 - E, -A / 2 - r + edgeGap));
            topProfile.Round(precision);

            topSolid.Face = new Face3D(topProfile);

            top.Solid = topSolid;
            solids.Add(top);
            return solids;
        }

        /// <summary>
        /// Goes through the copy constructor, so the copy carries the base dimensions and all five
        /// T2 fields.
        /// </summary>
        public override object Clone()
        {
            return new T2_Profile(this);
        }
    }
}
