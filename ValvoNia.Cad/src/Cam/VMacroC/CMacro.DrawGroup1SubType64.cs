/*
 * Builds the cut contour for group 1, subtype 64 by feeding a fixed sequence of points to
 * un_point: first one flange level, then the other, then the web level AME. DrawGroup1SubType64
 * reads its sizes from this.macro and the section from Cam.Shape, places each point using the
 * fields edge, y and sgn, and sets one pair of bInteraction flags. Type 0 puts the c/i/j/k/l notch
 * on AILE_SUP and walks the web from the b/s features out to the E/g/h bevel. Any other type
 * mirrors this: it notches AILE_INF and walks the web with the E/g/h features first. Within each
 * branch, points are emitted strictly in call order.
 */
using ValvoNia.Cad.Cam.Blocs;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// type selects the variant: 0 runs the first block, which returns early, and every other
        /// value falls through to the mirrored block below.
        /// </summary>
        private void DrawGroup1SubType64(CCam Cam, int type)
        {
            bool flag = type == 0;
            if (flag)
            {
                // Edges 0 and 3 form one pair and edges 1 and 2 the other, and the same grouping
                // decides the flange point order further down. Any edge other than 0 or 3 takes
                // the 1/2 pair.
                bool flag2 = this.edge == 0 || this.edge == 3;
                if (flag2)
                {
                    this.bInteraction0 = (this.bInteraction3 = true);
                }
                else
                {
                    this.bInteraction2 = (this.bInteraction1 = true);
                }
                // The sign of alpha is dropped by Math.Abs and the angle is converted from
                // degrees. Example: B = 200, A = 10 and alpha = -10 give (100 - 5) * tan(10°) ≈ 95
                // * 0.1763 ≈ 16.75.
                double num = (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0);
                // The j and l points are emitted only when one of them is positive; otherwise the
                // notch is a two-point line from -B/2 to B/2. Example with num = 0, B = 200, c =
                // 50, i = 5, k = 8, j = 20 and l = 30: (55, -100), (50, -20), (50, 30), (58, 100).
                bool flag3 = this.macro.l > 0.0 || this.macro.j > 0.0;
                if (flag3)
                {
                    this.un_point(Niveau.AILE_SUP, this.edge, num + this.macro.c + this.macro.i, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_SUP, this.edge, num + this.macro.c, -this.macro.j, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_SUP, this.edge, num + this.macro.c, this.macro.l, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // The last point of each run uses 3 - edge, the partner in the same pair: 0
                    // maps to 3 and 1 maps to 2.
                    this.un_point(Niveau.AILE_SUP, 3 - this.edge, num + this.macro.c + this.macro.k, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    this.un_point(Niveau.AILE_SUP, this.edge, num + this.macro.c + this.macro.i, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AILE_SUP, 3 - this.edge, num + this.macro.c + this.macro.k, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // The code is built from f, e, g, h and Shape.E and cast to ContourChamfer. Only
                // the first point of the second flange carries it, and that point receives the
                // values in the order f, e, h, g.
                int standardChamferUsiFromValue = this.GetStandardChamferUsiFromValue(this.macro.f, this.macro.e, this.macro.g, this.macro.h, Cam.Shape.E);
                bool flag4 = this.edge == 0 || this.edge == 3;
                if (flag4)
                {
                    // The edge pair and the sign of alpha decide which of the two points takes the
                    // B * tan(|alpha|) shift. For edges 0/3 a negative alpha shifts the edge
                    // point. Example: B = 200 and alpha = -10 put about 35.27 on the edge point
                    // and 0 on its partner.
                    bool flag5 = this.macro.alpha < 0.0;
                    if (flag5)
                    {
                        this.un_point(Niveau.AILE_INF, this.edge, Cam.Shape.B * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)standardChamferUsiFromValue, this.macro.f, this.macro.e, this.macro.h, this.macro.g);
                        this.un_point(Niveau.AILE_INF, 3 - this.edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    }
                    else
                    {
                        this.un_point(Niveau.AILE_INF, this.edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)standardChamferUsiFromValue, this.macro.f, this.macro.e, this.macro.h, this.macro.g);
                        this.un_point(Niveau.AILE_INF, 3 - this.edge, Cam.Shape.B * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    }
                }
                else
                {
                    // This is the opposite test to the 0/3 case. With alpha == 0 it shifts the
                    // edge point here and the partner there, but the shift is then 0 in both
                    // cases.
                    bool flag6 = this.macro.alpha >= 0.0;
                    if (flag6)
                    {
                        this.un_point(Niveau.AILE_INF, this.edge, Cam.Shape.B * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)standardChamferUsiFromValue, this.macro.f, this.macro.e, this.macro.h, this.macro.g);
                        this.un_point(Niveau.AILE_INF, 3 - this.edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    }
                    else
                    {
                        this.un_point(Niveau.AILE_INF, this.edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)standardChamferUsiFromValue, this.macro.f, this.macro.e, this.macro.h, this.macro.g);
                        this.un_point(Niveau.AILE_INF, 3 - this.edge, Cam.Shape.B * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    }
                }
                // A second chamfer code is built from alpha alone. It is attached to the web point
                // at (num, b), where the web leaves the notch.
                int standardChamferUsiFromValue2 = this.GetStandardChamferUsiFromValue(0.0, this.macro.alpha, 0.0, 0.0, 0.0);
                // Each web point sits at y plus sgn times a distance, so sgn sets the direction
                // along the web. The x values are offsets from num.
                this.un_point(Niveau.AME, this.edge, num + this.macro.c, this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // With s > 0 the corner at (c, b) becomes three points: one s short of b, one at
                // (c - s, b - s) that passes s and the angle pair 270/0 for edge 0 (else 180/270),
                // then (c - s, b). With s = 0 there is only the single corner point at (c, b).
                bool flag7 = this.macro.s > 0.0;
                if (flag7)
                {
                    this.un_point(Niveau.AME, this.edge, num + this.macro.c, this.y + (double)this.sgn * (this.macro.b - this.macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AME, this.edge, num + this.macro.c - this.macro.s, this.y + (double)this.sgn * (this.macro.b - this.macro.s), this.macro.s, (double)((this.edge == 0) ? 270 : 180), (this.edge == 0) ? 0 : 270, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AME, this.edge, num + this.macro.c - this.macro.s, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    this.un_point(Niveau.AME, this.edge, num + this.macro.c, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                bool flag8 = this.macro.a == 0.0 && this.macro.d == 0.0;
                if (flag8)
                {
                    num = (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0);
                }
                // Back at num, the web line runs from b to H - a. Because a is measured from the
                // far end, a = 0 runs the line to H.
                this.un_point(Niveau.AME, this.edge, num, this.y + (double)this.sgn * this.macro.b, 0.0, 0.0, 0.0, (ContourChamfer)standardChamferUsiFromValue2, 0.0, this.macro.alpha, 0.0, 0.0);
                this.un_point(Niveau.AME, this.edge, num, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.a), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // With r > 0 the step out to num + d at H - a gets the same three-point treatment
                // as s, using angles 0/90 for edge 0 and 90/180 otherwise, and then continues at d
                // + r to H - E. Otherwise the step stays at d.
                bool flag9 = this.macro.r > 0.0;
                if (flag9)
                {
                    this.un_point(Niveau.AME, this.edge, num + this.macro.d, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.a), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AME, this.edge, num + this.macro.d, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.a + this.macro.r), this.macro.r, (double)((this.edge == 0) ? 0 : 90), (this.edge == 0) ? 90 : 180, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AME, this.edge, num + this.macro.d + this.macro.r, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.a + this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AME, this.edge, num + this.macro.d + this.macro.r, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    this.un_point(Niveau.AME, this.edge, num + this.macro.d, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.a), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    this.un_point(Niveau.AME, this.edge, num + this.macro.d, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // The bevel first goes back toward num by g * tan(|e|) at H - E, then rises at num
                // over g, then over h. Example: g = 10 and e = 45 give an x offset of 10 * 1 = 10.
                this.un_point(Niveau.AME, this.edge, num + this.macro.g * Math.Tan(Math.Abs(this.macro.e) * 3.141592653589793 / 180.0), this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AME, this.edge, num, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E + this.macro.g), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AME, this.edge, num, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E + this.macro.g + this.macro.h), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The closing point is on the partner edge at full height H, offset by the rest of
                // E, E - g - h, times tan(|f|). Example: E = 15, g = 5, h = 4 and f = 30 give 6 *
                // 0.577 ≈ 3.46 past num.
                this.un_point(Niveau.AME, 3 - this.edge, num + (Cam.Shape.E - this.macro.g - this.macro.h) * Math.Tan(Math.Abs(this.macro.f) * 3.141592653589793 / 180.0), this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                return;
            }
            // This is the mirrored variant for any type other than 0. It sets the same interaction
            // flags and computes num the same way, but notches AILE_INF with the y signs flipped
            // (B/2, j, -l, -B/2) and chamfers AILE_SUP.
            bool flag10 = this.edge == 0 || this.edge == 3;
            if (flag10)
            {
                this.bInteraction0 = (this.bInteraction3 = true);
            }
            else
            {
                this.bInteraction2 = (this.bInteraction1 = true);
            }
            double num3 = (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0);
            bool flag11 = this.macro.l > 0.0 || this.macro.j > 0.0;
            if (flag11)
            {
                this.un_point(Niveau.AILE_INF, this.edge, num3 + this.macro.c + this.macro.i, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, num3 + this.macro.c, this.macro.j, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, this.edge, num3 + this.macro.c, -this.macro.l, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, 3 - this.edge, num3 + this.macro.c + this.macro.k, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                this.un_point(Niveau.AILE_INF, this.edge, num3 + this.macro.c + this.macro.i, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AILE_INF, 3 - this.edge, num3 + this.macro.c + this.macro.k, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The edge group and the sign of alpha together decide which flange point takes the
            // B * tan(|alpha|) shift, as in the type 0 branch.
            bool flag12 = (this.edge == 0 || this.edge == 3) == (this.macro.alpha >= 0.0);
            // Example: edge 3 with alpha = 5 makes both sides true, so the chamfered edge point
            // stays at 0 and its partner takes the shift. Edge 1 with alpha = 5 gives false ==
            // true, which shifts the edge point instead.
            if (flag12)
            {
                // The code is computed from the same inputs as in the type 0 branch. Here it goes
                // on the AILE_SUP point at -B/2.
                int standardChamferUsiFromValue3 = this.GetStandardChamferUsiFromValue(this.macro.f, this.macro.e, this.macro.g, this.macro.h, Cam.Shape.E);
                this.un_point(Niveau.AILE_SUP, this.edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)standardChamferUsiFromValue3, this.macro.f, this.macro.e, this.macro.h, this.macro.g);
                this.un_point(Niveau.AILE_SUP, 3 - this.edge, Cam.Shape.B * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                int standardChamferUsiFromValue4 = this.GetStandardChamferUsiFromValue(this.macro.f, this.macro.e, this.macro.g, this.macro.h, Cam.Shape.E);
                this.un_point(Niveau.AILE_SUP, this.edge, Cam.Shape.B * Math.Tan(Math.Abs(this.macro.alpha) * 3.141592653589793 / 180.0), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)standardChamferUsiFromValue4, this.macro.f, this.macro.e, this.macro.h, this.macro.g);
                this.un_point(Niveau.AILE_SUP, 3 - this.edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The web starts at the x where the type 0 web ended, num + (E - g - h) * tan(|f|),
            // but at y instead of y + sgn * H. From there it rises through E - g - h and E - g to
            // the e bevel at E.
            this.un_point(Niveau.AME, this.edge, num3 + (Cam.Shape.E - this.macro.g - this.macro.h) * Math.Tan(Math.Abs(this.macro.f) * 3.141592653589793 / 180.0), this.y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, num3, this.y + (double)this.sgn * (Cam.Shape.E - this.macro.g - this.macro.h), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, num3, this.y + (double)this.sgn * (Cam.Shape.E - this.macro.g), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, num3 + this.macro.g * Math.Tan(Math.Abs(this.macro.e) * 3.141592653589793 / 180.0), this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The r corner here lies between E and a and ends at (d, a). It uses angles 270/0 for
            // edge 0 and 180/270 otherwise, the same pair the type 0 branch uses for its s corner.
            bool flag13 = this.macro.r > 0.0;
            if (flag13)
            {
                this.un_point(Niveau.AME, this.edge, num3 + this.macro.d + this.macro.r, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AME, this.edge, num3 + this.macro.d + this.macro.r, this.y + (double)this.sgn * (this.macro.a - this.macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AME, this.edge, num3 + this.macro.d, this.y + (double)this.sgn * (this.macro.a - this.macro.r), this.macro.r, (double)((this.edge == 0) ? 270 : 180), (this.edge == 0) ? 0 : 270, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AME, this.edge, num3 + this.macro.d, this.y + (double)this.sgn * this.macro.a, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                this.un_point(Niveau.AME, this.edge, num3 + this.macro.d, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AME, this.edge, num3 + this.macro.d, this.y + (double)this.sgn * this.macro.a, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // Back at num, the web runs from a to H - b, so a and b are measured from the opposite
            // ends compared with type 0.
            this.un_point(Niveau.AME, this.edge, num3, this.y + (double)this.sgn * this.macro.a, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            this.un_point(Niveau.AME, this.edge, num3, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The s corner runs from (c - s, H - b) through (c - s, H - b + s), which passes s
            // with angles 0/90 or 90/180, to (c, H - b + s). With s = 0 there is only the corner
            // at (c, H - b).
            bool flag14 = this.macro.s > 0.0;
            if (flag14)
            {
                this.un_point(Niveau.AME, this.edge, num3 + this.macro.c - this.macro.s, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AME, this.edge, num3 + this.macro.c - this.macro.s, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.s), this.macro.s, (double)((this.edge == 0) ? 0 : 90), (this.edge == 0) ? 90 : 180, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                this.un_point(Niveau.AME, this.edge, num3 + this.macro.c, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b + this.macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                this.un_point(Niveau.AME, this.edge, num3 + this.macro.c, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The final point is on the partner edge at full height H with x = num + c, matching
            // the notch column of the type 0 web start.
            this.un_point(Niveau.AME, 3 - this.edge, num3 + this.macro.c, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }
    }
}
