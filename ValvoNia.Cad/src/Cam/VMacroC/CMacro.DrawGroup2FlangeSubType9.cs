/*
 * Builds machining contours for three flange macros on a CCam profile by emitting points one after
 * another through un_entraxe or un_point. Every method reads instance state that must already be
 * set (edge, niv, y, sgn, categ, dim and the macro dimensions), and uses ad and aa as scratch for
 * arc angles. Sub type 9 traces a four-sided outline with slanted sides and optional rounded inner
 * corners, advancing num_entr after each contour, and for category "5MAC.ANG.AD.IG0" adds contours
 * on the AILE_SUP and AME or AME_ARRIERE levels. Sub type 16 traces a slot with optional rounded
 * corners, and sub type 22 a chamfered rectangle whose centre it also stores in this.x.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Emits an outline that starts on the reference line this.y, reaches out to depth num4
        /// (sides slanted by alpha and beta), and returns to this.y. All x values are offsets along
        /// the profile measured from one end or the other, as chosen by edge. Worked example with r
        /// = 0, alpha = beta = 0, e = 100, a = 40, B = 200, b = 30, default category and edge 0:
        /// the points are (80, y), (80, y+70), (120, y+70) and (120, y).
        /// </summary>
        internal void DrawGroup2FlangeSubType9(CCam Cam)
        {
            // Only the r == 0 branch uses num; it holds the slant base for that branch.
            double num = 0.0;
            double num2 = 0.0;
            // num2 and num3 mirror the layout: every x is written as num2 + num3 * offset. For
            // edges 1 and 2 the offset is measured back from Shape.Length, so with Length = 1000
            // an offset of 80 lands at x = 920.
            int num3 = 1;
            bool flag = this.edge == 1 || this.edge == 2;
            if (flag)
            {
                num2 = Cam.Shape.Length;
                num3 = -1;
            }
            // num4 is the depth of the outline from this.y, applied through sgn. It defaults to
            // B/2 - b, and the category checks below replace it with b, B - b, or H - b / B - b
            // depending on niv.
            double num4 = Cam.Shape.B / 2.0 - this.macro.b;
            bool flag2 = this.categ == "5MAC.ANG.AD.IG0";
            if (flag2)
            {
                num4 = this.macro.b;
            }
            else
            {
                bool flag3 = this.categ == "5MAC.ANG.AD.DG0";
                if (flag3)
                {
                    num4 = Cam.Shape.B - this.macro.b;
                }
                else
                {
                    bool flag4 = this.categ == "5MAC.IN.IG0";
                    if (flag4)
                    {
                        // For "5MAC.IN.IG0" the depth is measured from H on level 0 and from B on
                        // any other level.
                        bool flag5 = this.niv == 0;
                        if (flag5)
                        {
                            num4 = Cam.Shape.H - this.macro.b;
                        }
                        else
                        {
                            num4 = Cam.Shape.B - this.macro.b;
                        }
                    }
                }
            }
            // A non-zero radius rounds the two inner corners at depth num4 with arcs of radius r.
            // A zero radius gives sharp corners.
            bool flag6 = this.macro.r != 0.0;
            if (flag6)
            {
                // alpha and beta are given in degrees and converted to radians for the
                // trigonometric calls.
                double num5 = this.macro.alpha / 180.0 * 3.141592653589793;
                double num6 = this.macro.beta / 180.0 * 3.141592653589793;
                // num7 is the slant base, used only for the first and last points on this.y.
                // Unlike num4, only "5MAC.ANG.AD.DG0" overrides it, so for the IG0 categories the
                // slant still starts from B/2 - b even where the depth is different.
                double num7 = Cam.Shape.B / 2.0 - this.macro.b;
                bool flag7 = this.categ == "5MAC.ANG.AD.DG0";
                if (flag7)
                {
                    num7 = Cam.Shape.B - this.macro.b;
                }
                // num8..num11 place the left arc's tangent points relative to the side slanted by
                // alpha, and num12..num15 do the same for the right side and beta. With alpha = 0
                // they reduce to num8 = num10 = num11 = 0 and num9 = r, which gives a plain
                // quarter-circle corner.
                double num8 = this.macro.r * Math.Tan(num5);
                double num9 = this.macro.r * Math.Cos(num5);
                double num10 = this.macro.r * Math.Sin(num5);
                double num11 = num10 * Math.Tan(num5);
                double num12 = this.macro.r * Math.Tan(num6);
                double num13 = this.macro.r * Math.Cos(num6);
                double num14 = this.macro.r * Math.Sin(num6);
                double num15 = num14 * Math.Tan(num6);
                // First point, on the reference line, where the alpha-slanted side meets this.y.
                this.un_entraxe((Niveau)this.niv, this.num_entr, num2 + num3 * (this.macro.e - this.macro.a / 2.0 - num7 * Math.Tan(num5)), this.y + 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Start and end angles of the left arc for each edge, found with Angle_2_Points
                // from the arc's two tangent points. The 180° offsets and reflections adapt the
                // same geometry to each edge orientation. An edge outside 0..3 keeps the previous
                // ad and aa.
                switch (this.edge)
                {
                    case 0:
                        this.aa = 180.0 + this.Angle_2_Points(this.macro.e - this.macro.a / 2.0 - num8 + num11 + num9, num4, this.macro.e - this.macro.a / 2.0 - num8 + num11 + num9, num4 - this.macro.r);
                        this.ad = 180.0 + (180.0 - this.Angle_2_Points(this.macro.e - this.macro.a / 2.0 - num8 + num11, num4 - this.macro.r + num10, this.macro.e - this.macro.a / 2.0 - num8 + num11 + num9, num4 - this.macro.r));
                        break;
                    case 1:
                        this.ad = 180.0 + this.Angle_2_Points(this.macro.e - this.macro.a / 2.0 - num8 + num11 + num9, num4, this.macro.e - this.macro.a / 2.0 - num8 + num11 + num9, num4 - this.macro.r);
                        this.aa = 180.0 + this.Angle_2_Points(this.macro.e - this.macro.a / 2.0 - num8 + num11, num4 - this.macro.r + num10, this.macro.e - this.macro.a / 2.0 - num8 + num11 + num9, num4 - this.macro.r);
                        break;
                    case 2:
                        this.aa = this.Angle_2_Points(this.macro.e - this.macro.a / 2.0 - num8 + num11 + num9, num4, this.macro.e - this.macro.a / 2.0 - num8 + num11 + num9, num4 - this.macro.r);
                        this.ad = 180.0 - this.Angle_2_Points(this.macro.e - this.macro.a / 2.0 - num8 + num11, num4 - this.macro.r + num10, this.macro.e - this.macro.a / 2.0 - num8 + num11 + num9, num4 - this.macro.r);
                        break;
                    case 3:
                        this.ad = this.Angle_2_Points(this.macro.e - this.macro.a / 2.0 - num8 + num11 + num9, num4, this.macro.e - this.macro.a / 2.0 - num8 + num11 + num9, num4 - this.macro.r);
                        this.aa = this.Angle_2_Points(this.macro.e - this.macro.a / 2.0 - num8 + num11, num4 - this.macro.r + num10, this.macro.e - this.macro.a / 2.0 - num8 + num11 + num9, num4 - this.macro.r);
                        break;
                }
                // Tangent point where the slanted side meets the left arc.
                this.un_entraxe((Niveau)this.niv, this.num_entr, num2 + num3 * (this.macro.e - this.macro.a / 2.0 - num8 + num11), this.y + (double)this.sgn * (num4 - this.macro.r + num10), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Arc point carrying radius r and the two angles, reduced modulo 360. This
                // position is exactly r from both tangent points, since num9² + num10² = r². With
                // alpha = 0 it sits at (e - a/2 + r, num4 - r).
                this.un_entraxe((Niveau)this.niv, this.num_entr, num2 + num3 * (this.macro.e - this.macro.a / 2.0 - num8 + num11 + num9), this.y + (double)this.sgn * (num4 - this.macro.r), this.macro.r, CCam.modulo360(this.ad), CCam.modulo360(this.aa), ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Second tangent point of the left arc, on the bottom line at depth num4.
                this.un_entraxe((Niveau)this.niv, this.num_entr, num2 + num3 * (this.macro.e - this.macro.a / 2.0 - num8 + num11 + num9), this.y + (double)this.sgn * num4, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Angles for the right arc, mirrored across the outline's centre e and built from
                // the beta terms.
                switch (this.edge)
                {
                    case 0:
                        this.aa = 360.0 + (360.0 - this.Angle_2_Points(this.macro.e + this.macro.a / 2.0 + num12 - num15, num4 - this.macro.r + num14, this.macro.e + this.macro.a / 2.0 + num12 - num15 - num13, num4 - this.macro.r));
                        this.ad = 180.0 + this.Angle_2_Points(this.macro.e + this.macro.a / 2.0 + num12 - num15 - num13, num4, this.macro.e + this.macro.a / 2.0 + num12 - num15 - num13, num4 - this.macro.r);
                        break;
                    case 1:
                        this.aa = 180.0 + this.Angle_2_Points(this.macro.e + this.macro.a / 2.0 + num12 - num15 - num13, num4, this.macro.e + this.macro.a / 2.0 + num12 - num15 - num13, num4 - this.macro.r);
                        this.ad = 180.0 + this.Angle_2_Points(this.macro.e + this.macro.a / 2.0 + num12 - num15, num4 - this.macro.r + num14, this.macro.e + this.macro.a / 2.0 + num12 - num15 - num13, num4 - this.macro.r);
                        break;
                    case 2:
                        this.aa = this.Angle_2_Points(this.macro.e + this.macro.a / 2.0 + num12 - num15 - num13, num4 - this.macro.r, this.macro.e + this.macro.a / 2.0 + num12 - num15, num4 - this.macro.r + num14);
                        this.ad = this.Angle_2_Points(this.macro.e + this.macro.a / 2.0 + num12 - num15 - num13, num4, this.macro.e + this.macro.a / 2.0 + num12 - num15 - num13, num4 - this.macro.r);
                        // Reflects aa about 180°, turning the computed direction into the mirrored
                        // one this edge needs.
                        this.aa = 180.0 - (this.aa - 180.0);
                        break;
                    case 3:
                        this.aa = this.Angle_2_Points(this.macro.e + this.macro.a / 2.0 + num12 - num15 - num13, num4, this.macro.e + this.macro.a / 2.0 + num12 - num15 - num13, num4 - this.macro.r);
                        this.ad = this.Angle_2_Points(this.macro.e + this.macro.a / 2.0 + num12 - num15, num4 - this.macro.r + num14, this.macro.e + this.macro.a / 2.0 + num12 - num15 - num13, num4 - this.macro.r);
                        break;
                }
                // Right arc: its tangent point on the bottom line, then the arc point at depth
                // num4 - r, then the tangent point on the beta-slanted side.
                this.un_entraxe((Niveau)this.niv, this.num_entr, num2 + num3 * (this.macro.e + this.macro.a / 2.0 + num12 - num15 - num13), this.y + (double)this.sgn * num4, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_entraxe((Niveau)this.niv, this.num_entr, num2 + num3 * (this.macro.e + this.macro.a / 2.0 + num12 - num15 - num13), this.y + (double)this.sgn * (num4 - this.macro.r), this.macro.r, CCam.modulo360(this.ad), CCam.modulo360(this.aa), ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_entraxe((Niveau)this.niv, this.num_entr, num2 + num3 * (this.macro.e + this.macro.a / 2.0 + num12 - num15), this.y + (double)this.sgn * (num4 - this.macro.r + num14), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Closing point on the reference line, where the beta-slanted side meets this.y.
                // It is symmetric to the first point about e.
                this.un_entraxe((Niveau)this.niv, this.num_entr, num2 + num3 * (this.macro.e + this.macro.a / 2.0 + num7 * Math.Tan(num6)), this.y + 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Advancing num_entr makes the next points start a separate contour.
                this.num_entr++;
                // This category also gets a rectangle of width a and depth num4 on the AILE_SUP
                // level, with rounded corners of the same radius r.
                bool flag12 = this.categ == "5MAC.ANG.AD.IG0";
                if (flag12)
                {
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, num2 + num3 * (this.macro.e - this.macro.a / 2.0), this.y + 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // Fixed 90° angle spans per edge for the AILE_SUP corners, since their sides
                    // are square rather than slanted.
                    switch (this.edge)
                    {
                        case 0:
                            this.ad = 90.0;
                            this.aa = 180.0;
                            break;
                        case 1:
                            this.ad = 0.0;
                            this.aa = 90.0;
                            break;
                        case 2:
                            this.ad = 270.0;
                            this.aa = 0.0;
                            break;
                        case 3:
                            this.ad = 180.0;
                            this.aa = 270.0;
                            break;
                    }
                    // Left side of the rectangle down to num4 - r, the corner arc point at (e -
                    // a/2 + r, num4 - r), and then the tangent point on the bottom.
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, num2 + num3 * (this.macro.e - this.macro.a / 2.0), this.y + (double)this.sgn * (num4 - this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, num2 + num3 * (this.macro.e - this.macro.a / 2.0 + this.macro.r), this.y + (double)this.sgn * (num4 - this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, num2 + num3 * (this.macro.e - this.macro.a / 2.0 + this.macro.r), this.y + (double)this.sgn * num4, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    switch (this.edge)
                    {
                        case 0:
                            this.ad = 0.0;
                            this.aa = 90.0;
                            break;
                        case 1:
                            this.ad = 90.0;
                            this.aa = 180.0;
                            break;
                        case 2:
                            this.ad = 180.0;
                            this.aa = 270.0;
                            break;
                        case 3:
                            this.ad = 270.0;
                            this.aa = 0.0;
                            break;
                    }
                    // Right corner, mirrored: bottom tangent at e + a/2 - r, arc point r above it,
                    // side tangent at e + a/2, and then back to this.y.
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, num2 + num3 * (this.macro.e + this.macro.a / 2.0 - this.macro.r), this.y + (double)this.sgn * num4, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, num2 + num3 * (this.macro.e + this.macro.a / 2.0 - this.macro.r), this.y + (double)this.sgn * (num4 - this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, num2 + num3 * (this.macro.e + this.macro.a / 2.0), this.y + (double)this.sgn * (num4 - this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, num2 + num3 * (this.macro.e + this.macro.a / 2.0), this.y + 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.num_entr++;
                }
            }
            else
            {
                // Same slant base as num7 in the rounded branch, with only the DG0 override.
                num = Cam.Shape.B / 2.0 - this.macro.b;
                bool flag8 = this.categ == "5MAC.ANG.AD.DG0";
                if (flag8)
                {
                    num = Cam.Shape.B - this.macro.b;
                }
                double num16 = this.macro.alpha / 180.0 * 3.141592653589793;
                double num17 = this.macro.beta / 180.0 * 3.141592653589793;
                // In this branch the contour index passed is Convert.ToInt32(edge < 2), so it is 1
                // for edges 0 and 1 and 0 for others, not num_entr. The four points are the
                // slanted corner on this.y, two sharp corners at depth num4, and the closing
                // slanted corner.
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), num2 + num3 * (this.macro.e - this.macro.a / 2.0 - num * Math.Tan(num16)), this.y + 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), num2 + num3 * (this.macro.e - this.macro.a / 2.0), this.y + (double)this.sgn * num4, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), num2 + num3 * (this.macro.e + this.macro.a / 2.0), this.y + (double)this.sgn * num4, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), num2 + num3 * (this.macro.e + this.macro.a / 2.0 + num * Math.Tan(num17)), this.y + 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // num_entr is still advanced, so the AILE_SUP contour below uses the next index.
                this.num_entr++;
                // Sharp-cornered version of the AILE_SUP rectangle of width a and depth num4.
                bool flag9 = this.categ == "5MAC.ANG.AD.IG0";
                if (flag9)
                {
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, num2 + num3 * (this.macro.e - this.macro.a / 2.0), this.y + 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, num2 + num3 * (this.macro.e - this.macro.a / 2.0), this.y + (double)this.sgn * num4, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, num2 + num3 * (this.macro.e + this.macro.a / 2.0), this.y + (double)this.sgn * num4, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_entraxe(Niveau.AILE_SUP, this.num_entr, num2 + num3 * (this.macro.e + this.macro.a / 2.0), this.y + 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.num_entr++;
                }
            }
            // For this category, two straight lines at x = e ± a/2 are added on the web level,
            // each as its own contour.
            bool flag10 = this.categ == "5MAC.ANG.AD.IG0";
            if (flag10)
            {
                // Edges 2 and 3 draw on AME_ARRIERE from -H to 0. The other edges draw on AME from
                // +H to 0.
                bool flag11 = this.edge == 3 || this.edge == 2;
                if (flag11)
                {
                    this.un_entraxe(Niveau.AME_ARRIERE, this.num_entr, num2 + num3 * (this.macro.e - this.macro.a / 2.0), -Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_entraxe(Niveau.AME_ARRIERE, this.num_entr, num2 + num3 * (this.macro.e - this.macro.a / 2.0), 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.num_entr++;
                    this.un_entraxe(Niveau.AME_ARRIERE, this.num_entr, num2 + num3 * (this.macro.e + this.macro.a / 2.0), -Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_entraxe(Niveau.AME_ARRIERE, this.num_entr, num2 + num3 * (this.macro.e + this.macro.a / 2.0), 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.num_entr++;
                }
                else
                {
                    this.un_entraxe(Niveau.AME, this.num_entr, num2 + num3 * (this.macro.e - this.macro.a / 2.0), Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_entraxe(Niveau.AME, this.num_entr, num2 + num3 * (this.macro.e - this.macro.a / 2.0), 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.num_entr++;
                    this.un_entraxe(Niveau.AME, this.num_entr, num2 + num3 * (this.macro.e + this.macro.a / 2.0), Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_entraxe(Niveau.AME, this.num_entr, num2 + num3 * (this.macro.e + this.macro.a / 2.0), 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.num_entr++;
                }
            }
        }

        /// <summary>
        /// Draws a slot of width c centred at distance dim - b from this.y (through sgn), with
        /// depth a from x = 0. Worked example with dim = 100, b = 30, c = 20, sgn = +1, y = 0: the
        /// slot runs from 60 to 80. With a non-zero r its far side moves out to x = a + r and both
        /// inner corners are rounded.
        /// </summary>
        internal void DrawGroup2FlangeSubType16(CCam Cam)
        {
            // Starts at x = 0 on the reference line and goes out to the near side of the slot.
            this.un_point((Niveau)this.niv, this.edge, 0.0, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (this.dim - this.macro.b - this.macro.c / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (this.dim - this.macro.b - this.macro.c / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // First corner: the arc point (a, low + r) is r from both (a, low) and (a + r, low +
            // r), so the arc joins the slot's near side to its far side at x = a + r.
            bool flag3 = this.macro.r != 0.0;
            if (flag3)
            {
                int num = this.edge;
                switch (num)
                {
                    case 0:
                        this.ad = 0.0;
                        this.aa = 90.0;
                        break;
                    case 1:
                        this.ad = 90.0;
                        this.aa = 180.0;
                        break;
                    case 2:
                        this.ad = 180.0;
                        this.aa = 270.0;
                        break;
                    case 3:
                        this.ad = 270.0;
                        this.aa = 0.0;
                        break;
                }
                // The angles use the edge's fixed quadrant from the switch above. With an edge
                // outside 0..3, the previous ad and aa are kept.
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (this.dim - this.macro.b - this.macro.c / 2.0 + this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.r, this.y + (double)this.sgn * (this.dim - this.macro.b - this.macro.c / 2.0 + this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // With r = 0 this point coincides with (a, high), so the outline stays a plain
            // rectangle.
            this.un_point((Niveau)this.niv, this.edge, this.macro.a + this.macro.r, this.y + (double)this.sgn * (this.dim - this.macro.b + this.macro.c / 2.0 - this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Second corner, mirrored: the arc point (a, high - r) joins the far side back to the
            // slot's opposite side at x = a.
            bool flag4 = this.macro.r != 0.0;
            if (flag4)
            {
                int num = this.edge;
                switch (num)
                {
                    case 0:
                        this.ad = 270.0;
                        this.aa = 0.0;
                        break;
                    case 1:
                        this.ad = 180.0;
                        this.aa = 270.0;
                        break;
                    case 2:
                        this.ad = 90.0;
                        this.aa = 180.0;
                        break;
                    case 3:
                        this.ad = 0.0;
                        this.aa = 90.0;
                        break;
                }
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (this.dim - this.macro.b + this.macro.c / 2.0 - this.macro.r), this.macro.r, this.ad, this.aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point((Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (this.dim - this.macro.b + this.macro.c / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // Closes back at x = 0 on the slot's opposite side.
            this.un_point((Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (this.dim - this.macro.b + this.macro.c / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }

        /// <summary>
        /// Draws a rectangle of width a centred at this.x, reaching from this.y to a depth set by
        /// alpha. The second point carries a standard chamfer type.
        /// </summary>
        internal void DrawGroup2FlangeSubType22(CCam Cam)
        {
            // Category "5MAF.ANG.IG0" emits nothing here and leaves this.x unchanged.
            bool flag = this.categ != "5MAF.ANG.IG0";
            if (flag)
            {
                // The chamfer type is chosen from alpha, beta, d, c and the thickness Shape.E,
                // then cast to ContourChamfer for the one point that carries it.
                int chamferType = this.GetStandardChamferUsiFromValue(this.macro.alpha, this.macro.beta, this.macro.d, this.macro.c, Cam.Shape.E);
                // Edges 1 and 2 measure b back from the profile end. The others measure it from 0.
                // The result is kept in this.x.
                bool flag2 = this.edge == 1 || this.edge == 2;
                if (flag2)
                {
                    this.x = Cam.Shape.Length - this.macro.b;
                }
                else
                {
                    this.x = this.macro.b;
                }
                // Contour index is 1 for edges 0 and 1, and 0 otherwise.
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x - this.macro.a / 2.0, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Depth is (E - d - c) * tan(|alpha|). For example, E = 10, d = 2, c = 3 and alpha
                // = 45° give a depth of 5. A negative alpha gives the same depth because of the
                // Abs.
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x - this.macro.a / 2.0, this.y + (double)this.sgn * ((Cam.Shape.E - this.macro.d - this.macro.c) * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, (ContourChamfer)chamferType, this.macro.alpha, this.macro.beta, this.macro.c, this.macro.d);
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x + this.macro.a / 2.0, this.y + (double)this.sgn * ((Cam.Shape.E - this.macro.d - this.macro.c) * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_entraxe((Niveau)this.niv, Convert.ToInt32(this.edge < 2), this.x + this.macro.a / 2.0, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
        }
    }
}
