/*
 * Emits the contour points for two group 1 macro sub-types through un_point. Both methods read the
 * shared fields macro, edge, y, sgn, niv, ad and aa and the profile dimensions on Cam.Shape. Each
 * traces the web (AME) outline first and then the upper and lower flange (AILE_SUP, AILE_INF)
 * outlines, and the order of the un_point calls is the order of the contour. Every y is y plus sgn
 * times an offset, and the closing point of an outline passes 3 − edge instead of edge. Both end
 * by setting a pair of bInteraction flags chosen by edge; SubType85 sets them only when o, p or q
 * is positive.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;

using ValvoNia.Cad.Macro;
using System.Drawing.Drawing2D;
using Jalvavel.Graphics.Text;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam.VMacroC
{
    partial class CMacro
    {
        /// <summary>
        /// Builds the web from five straight points, an optional fillet near y = E + k, a run at x
        /// = c, a second optional fillet near y = H − E − s and five closing points; type only
        /// moves the middle point of each flange.
        /// </summary>
        private void DrawGroup1SubType85(CCam Cam, int type)
        {
            double webSpan1, tangent1, shift1, base1, halfAngle1, angle1, offsetY1, offsetX1, sweep1;
            double webSpan2, tangent2, shift2, base2, halfAngle2, angle2, offsetY2, offsetX2, sweep2;
            double hypotenuse;
            int chamferSup, chamferInf;

            // The start x is (E − m − n)·tan(alpha), with alpha converted from degrees to radians,
            // and the point at y + sgn·E uses m·tan(beta) the same way; a zero angle puts the
            // point on x = 0.
            this.un_point(Niveau.AME, edge, (Cam.Shape.E - macro.m - macro.n) * System.Math.Tan(macro.alpha * 3.141592653589793 / 180), y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point(Niveau.AME, edge, 0, y + sgn * (Cam.Shape.E - macro.m - macro.n), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point(Niveau.AME, edge, 0, y + sgn * (Cam.Shape.E - macro.m), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point(Niveau.AME, edge, macro.m * System.Math.Tan(macro.beta * 3.141592653589793 / 180), y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point(Niveau.AME, edge, macro.c + macro.l, y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            // A positive r replaces the sharp corner at (i, E + k) with three fillet points; r ≤ 0
            // uses the single point in the else branch.
            if (macro.r > 0)
            {
                webSpan1 = macro.i - macro.l - macro.c - macro.r;
                hypotenuse = System.Math.Sqrt(macro.k * macro.k + webSpan1 * webSpan1);
                // tangent1 equals √(k² + webSpan1² − r²); when k² + webSpan1² < r² the root and
                // every value derived from it are NaN.
                tangent1 = System.Math.Sqrt(hypotenuse * hypotenuse - macro.r * macro.r);
                // The numerator reduces to 2r(k + r), so shift1 = r(k + r)/(tangent1 − webSpan1);
                // the denominator is zero when k² = r² and webSpan1 ≥ 0.
                shift1 = ((macro.k + macro.r) * (macro.k + macro.r) + webSpan1 * webSpan1 - tangent1 * tangent1) / (2 * tangent1 - 2 * webSpan1);
                base1 = webSpan1 + shift1;
                halfAngle1 = System.Math.Atan((macro.k + macro.r) / base1) / 2;
                // angle1 reduces to 2·halfAngle1, that is atan((k + r)/base1), and sweep1 to 180°
                // minus that angle. Example: r = 10, k = 20, webSpan1 = 30 gives tangent1 ≈ 34.64,
                // shift1 ≈ 64.64, base1 ≈ 94.64, angle1 ≈ 17.59°, offsetX1 ≈ 3.02, offsetY1 ≈
                // 9.53, sweep1 ≈ 162.41°.
                angle1 = 3.141592653589793 - (1.5707963267948966 - halfAngle1) * 2;
                // offsetX1² + offsetY1² = r², so the tangent point lies exactly r away from the
                // point that carries the radius.
                offsetY1 = macro.r * System.Math.Cos(angle1);
                offsetX1 = macro.r * System.Math.Sin(angle1);
                sweep1 = (90 - halfAngle1 * 180 / 3.141592653589793) * 2;

                // Same construction for the side toward x = c, with j in place of k and the span
                // measured without l.
                webSpan2 = macro.i - macro.c - macro.r;
                hypotenuse = System.Math.Sqrt(macro.j * macro.j + webSpan2 * webSpan2);
                tangent2 = System.Math.Sqrt(hypotenuse * hypotenuse - macro.r * macro.r);
                shift2 = ((macro.j + macro.r) * (macro.j + macro.r) + webSpan2 * webSpan2 - tangent2 * tangent2) / (2 * tangent2 - 2 * webSpan2);
                base2 = webSpan2 + shift2;
                halfAngle2 = System.Math.Atan((macro.j + macro.r) / base2) / 2;
                angle2 = 3.141592653589793 - (1.5707963267948966 - halfAngle2) * 2;
                offsetY2 = macro.r * System.Math.Cos(angle2);
                offsetX2 = macro.r * System.Math.Sin(angle2);
                sweep2 = (90 - halfAngle2 * 180 / 3.141592653589793) * 2;

                // Turns the two sweeps into start (ad) and end (aa) angles in degrees for the
                // current edge; an edge outside 0–3 leaves ad and aa as an earlier call set them.
                // Example: edge 0 with sweep1 = 162.41 and sweep2 = 150 gives ad = 300 and aa =
                // 72.41.
                switch (edge)
                {
                    case 0:
                        ad = (450 - sweep2);
                        aa = ((270 + sweep1) - 360);
                        break;
                    case 1:
                        ad = (270 - sweep1);
                        aa = (90 + sweep2);
                        break;
                    case 2:
                        ad = (270 - sweep2);
                        aa = (90 + sweep1);
                        break;
                    case 3:
                        ad = (360 + (90 - sweep1));
                        aa = (-90 + sweep2);
                        break;
                }

                // The first tangent point is below the fillet point and the second is above it,
                // and only the middle point carries r, ad and aa; these three points use the level
                // held in niv rather than AME.
                this.un_point((Niveau)niv, edge, macro.i - macro.r + offsetX1, y + sgn * (Cam.Shape.E + macro.k - offsetY1), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)niv, edge, macro.i - macro.r, y + sgn * (Cam.Shape.E + macro.k), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)niv, edge, macro.i - macro.r + offsetX2, y + sgn * (Cam.Shape.E + macro.k + offsetY2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                this.un_point(Niveau.AME, edge, macro.i, y + sgn * (Cam.Shape.E + macro.k), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }

            // Vertical run at x = c from E + j up to H − E − b, joining the two fillet regions.
            this.un_point(Niveau.AME, edge, macro.c, y + sgn * (Cam.Shape.E + macro.j), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point(Niveau.AME, edge, macro.c, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.b), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            // Second fillet, built like the first with a in place of i, s in place of k and b in
            // place of j, placed at y = H − E − s.
            if (macro.r > 0)
            {
                webSpan1 = macro.a - macro.l - macro.c - macro.r;
                hypotenuse = System.Math.Sqrt(macro.s * macro.s + webSpan1 * webSpan1);
                tangent1 = System.Math.Sqrt(hypotenuse * hypotenuse - macro.r * macro.r);
                shift1 = ((macro.s + macro.r) * (macro.s + macro.r) + webSpan1 * webSpan1 - tangent1 * tangent1) / (2 * tangent1 - 2 * webSpan1);
                base1 = webSpan1 + shift1;
                halfAngle1 = System.Math.Atan((macro.s + macro.r) / base1) / 2;
                angle1 = 3.141592653589793 - (1.5707963267948966 - halfAngle1) * 2;
                offsetY1 = macro.r * System.Math.Cos(angle1);
                offsetX1 = macro.r * System.Math.Sin(angle1);
                sweep1 = (90 - halfAngle1 * 180 / 3.141592653589793) * 2;

                webSpan2 = macro.a - macro.c - macro.r;
                hypotenuse = System.Math.Sqrt(macro.b * macro.b + webSpan2 * webSpan2);
                tangent2 = System.Math.Sqrt(hypotenuse * hypotenuse - macro.r * macro.r);
                shift2 = ((macro.b + macro.r) * (macro.b + macro.r) + webSpan2 * webSpan2 - tangent2 * tangent2) / (2 * tangent2 - 2 * webSpan2);
                base2 = webSpan2 + shift2;
                halfAngle2 = System.Math.Atan((macro.b + macro.r) / base2) / 2;
                angle2 = 3.141592653589793 - (1.5707963267948966 - halfAngle2) * 2;
                offsetY2 = macro.r * System.Math.Cos(angle2);
                offsetX2 = macro.r * System.Math.Sin(angle2);
                sweep2 = (90 - halfAngle2 * 180 / 3.141592653589793) * 2;

                // Same angle mapping as for the first fillet, evaluated again because sweep1 and
                // sweep2 now come from a, s and b.
                switch (edge)
                {
                    case 0:
                        ad = (450 - sweep2);
                        aa = ((270 + sweep1) - 360);
                        break;
                    case 1:
                        ad = (270 - sweep1);
                        aa = (90 + sweep2);
                        break;
                    case 2:
                        ad = (270 - sweep2);
                        aa = (90 + sweep1);
                        break;
                    case 3:
                        ad = (360 + (90 - sweep1));
                        aa = (-90 + sweep2);
                        break;
                }

                this.un_point((Niveau)niv, edge, macro.a - macro.r + offsetX1, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.s - offsetY1), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)niv, edge, macro.a - macro.r, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.s), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point((Niveau)niv, edge, macro.a - macro.r + offsetX2, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.s + offsetY2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                this.un_point(Niveau.AME, edge, macro.a, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.s), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }

            // Closing run mirroring the start, with f, e, h and g in the roles of m, n, beta and
            // alpha; the final point passes 3 − edge, which maps 0↔3 and 1↔2.
            this.un_point(Niveau.AME, edge, (macro.c + macro.d), y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point(Niveau.AME, edge, macro.f * System.Math.Tan(macro.h * 3.141592653589793 / 180), y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point(Niveau.AME, edge, 0, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.f), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point(Niveau.AME, edge, 0, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.f + macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            this.un_point(Niveau.AME, 3 - edge, (Cam.Shape.E - macro.f - macro.e) * System.Math.Tan(macro.g * 3.141592653589793 / 180), y + sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            // Each branch emits three points per flange and they differ only in the middle point:
            // type 0 puts it at B/2 − o, any other type at −B/2 + o.
            if (type == 0)
            {
                // The chamfer code looked up from alpha, beta, m, n and E goes on the first two
                // upper-flange points along with the raw values, and the third point has no
                // chamfer.
                chamferSup = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.m, macro.n, Cam.Shape.E);
                this.un_point(Niveau.AILE_SUP, edge, macro.q, y + sgn * (-Cam.Shape.B / 2d), 0, 0, 0, (ContourChamfer)chamferSup, macro.alpha, macro.beta, macro.n, macro.m);
                this.un_point(Niveau.AILE_SUP, edge, 0, y + sgn * (Cam.Shape.B / 2d - macro.o), 0, 0, 0, (ContourChamfer)chamferSup, macro.alpha, macro.beta, macro.n, macro.m);
                this.un_point(Niveau.AILE_SUP, 3 - edge, macro.p, y + sgn * (Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                // The lower flange visits the same x positions in reverse, p first and q last,
                // with the chamfer code looked up from g, h, f, e and E.
                chamferInf = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.f, macro.e, Cam.Shape.E);
                this.un_point(Niveau.AILE_INF, edge, macro.p, y + sgn * (Cam.Shape.B / 2d), 0, 0, 0, (ContourChamfer)chamferInf, macro.g, macro.h, macro.e, macro.f);
                this.un_point(Niveau.AILE_INF, edge, 0, y + sgn * (Cam.Shape.B / 2d - macro.o), 0, 0, 0, (ContourChamfer)chamferInf, macro.g, macro.h, macro.e, macro.f);
                this.un_point(Niveau.AILE_INF, 3 - edge, macro.q, y + sgn * (-Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                chamferSup = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.m, macro.n, Cam.Shape.E);
                this.un_point(Niveau.AILE_SUP, edge, macro.q, y + sgn * (-Cam.Shape.B / 2d), 0, 0, 0, (ContourChamfer)chamferSup, macro.alpha, macro.beta, macro.n, macro.m);
                this.un_point(Niveau.AILE_SUP, edge, 0, y + sgn * (-Cam.Shape.B / 2d + macro.o), 0, 0, 0, (ContourChamfer)chamferSup, macro.alpha, macro.beta, macro.n, macro.m);
                this.un_point(Niveau.AILE_SUP, 3 - edge, macro.p, y + sgn * (Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                chamferInf = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.f, macro.e, Cam.Shape.E);
                this.un_point(Niveau.AILE_INF, edge, macro.p, y + sgn * (Cam.Shape.B / 2d), 0, 0, 0, (ContourChamfer)chamferInf, macro.g, macro.h, macro.e, macro.f);
                this.un_point(Niveau.AILE_INF, edge, 0, y + sgn * (-Cam.Shape.B / 2d + macro.o), 0, 0, 0, (ContourChamfer)chamferInf, macro.g, macro.h, macro.e, macro.f);
                this.un_point(Niveau.AILE_INF, 3 - edge, macro.q, y + sgn * (-Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }

            // Edge 0 sets bInteraction0 and bInteraction3 and any other edge sets bInteraction1
            // and bInteraction2; the early return stops edge 0 from also setting the second pair.
            if (macro.o > 0 || macro.p > 0 || macro.q > 0)
            {
                if (edge == 0)
                {
                    bInteraction0 = bInteraction3 = true;
                    return;
                }
                bInteraction1 = bInteraction2 = true;
            }
        }

        /// <summary>
        /// Draws a web offset by webShift that closes against the flange at x = a + flangeRise;
        /// type 0 traces the web upward from y, and other types trace it the other way with the two
        /// flange levels swapped.
        /// </summary>
        private void DrawGroup1SubType87(CCam Cam, int type)
        {
            double slopeA, slopeB, flangeRise, webShift, webGap, chamferAngle;

            if (type == 0)
            {
                // slopeA and slopeB are the angles of the a/d and b/(B − e) ratios; d = 0 or B = e
                // makes the ratio infinite or NaN.
                slopeA = System.Math.Atan(macro.a / macro.d);
                slopeB = System.Math.Atan(macro.b / (Cam.Shape.B - macro.e));
                flangeRise = (Cam.Shape.B / 2d - Cam.Shape.A / 2d - macro.e) * System.Math.Tan(slopeB);
                webShift = (macro.d - Cam.Shape.B / 2d + Cam.Shape.A / 2d) * System.Math.Tan(slopeA);
                // webGap makes webShift + i + webGap equal a + flangeRise, so the last web point
                // lands on the flange line. Example: B = 200, A = 10, e = 20, b = 18, a = 30, d =
                // 60, i = 5 gives flangeRise = 7.5, webShift = −17.5, webGap = 50 and a last x of
                // 37.5.
                webGap = macro.a + flangeRise - (webShift + macro.i);
                chamferAngle = slopeB / 3.141592653589793 * 180;

                this.un_point(Niveau.AME, edge, webShift, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point(Niveau.AME, edge, webShift, y + sgn * (Cam.Shape.H - macro.g - macro.h), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The chamfer type is 1 only when slopeB is positive, that is when b/(B − e) > 0,
                // and the angle is passed as a magnitude in degrees.
                this.un_point(Niveau.AME, edge, webShift + macro.i, y + sgn * (Cam.Shape.H - macro.g), 0, 0, 0, (ContourChamfer)(chamferAngle > 0 ? 1 : 0), System.Math.Abs(chamferAngle), 0, 0, 0);
                this.un_point(Niveau.AME, 3 - edge, webShift + macro.i + webGap, y + sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * (Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * (Cam.Shape.B / 2d - macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point(Niveau.AILE_INF, 3 - edge, macro.a + macro.b, y + sgn * (-Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point(Niveau.AILE_SUP, edge, macro.f, y + sgn * (-Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The point at −B/2 + c is added only for c > 0; otherwise the outline goes
                // straight from the point at f to the one at B/2 − d.
                if (macro.c > 0)
                {
                    this.un_point(Niveau.AILE_SUP, edge, 0, y + sgn * (-Cam.Shape.B / 2d + macro.c), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                this.un_point(Niveau.AILE_SUP, edge, 0, y + sgn * (Cam.Shape.B / 2d - macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point(Niveau.AILE_SUP, 3 - edge, macro.a, y + sgn * (Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                // Same values as the type 0 branch, but the web now runs from the flange end at y
                // to the base at y + sgn·H, so the chamfer moves to the first point.
                slopeA = System.Math.Atan(macro.a / macro.d);
                slopeB = System.Math.Atan(macro.b / (Cam.Shape.B - macro.e));
                flangeRise = (Cam.Shape.B / 2d - Cam.Shape.A / 2d - macro.e) * System.Math.Tan(slopeB);
                webShift = (macro.d - Cam.Shape.B / 2d + Cam.Shape.A / 2d) * System.Math.Tan(slopeA);
                webGap = macro.a + flangeRise - (webShift + macro.i);
                chamferAngle = slopeB / 3.141592653589793 * 180;

                this.un_point(Niveau.AME, edge, webShift + macro.i + webGap, y, 0, 0, 0, (ContourChamfer)(chamferAngle > 0 ? 1 : 0), System.Math.Abs(chamferAngle), 0, 0, 0);
                this.un_point(Niveau.AME, edge, webShift + macro.i, y + sgn * macro.g, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point(Niveau.AME, edge, webShift, y + sgn * (macro.h + macro.g), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point(Niveau.AME, 3 - edge, webShift, y + sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point(Niveau.AILE_SUP, edge, macro.a + macro.b, y + sgn * (-Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point(Niveau.AILE_SUP, edge, macro.a, y + sgn * (Cam.Shape.B / 2d - macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point(Niveau.AILE_SUP, 3 - edge, macro.a, y + sgn * (Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * (Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                this.un_point(Niveau.AILE_INF, edge, 0, y + sgn * (Cam.Shape.B / 2d - macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                if (macro.c > 0)
                {
                    this.un_point(Niveau.AILE_INF, edge, 0, y + sgn * (-Cam.Shape.B / 2d + macro.c), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                this.un_point(Niveau.AILE_INF, 3 - edge, macro.f, y + sgn * (-Cam.Shape.B / 2d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }

            // Unlike SubType85, the flags are set whatever the dimensions: edge 0 sets
            // bInteraction0 and bInteraction3, and any other edge sets bInteraction1 and
            // bInteraction2.
            if (edge == 0)
            {
                bInteraction0 = bInteraction3 = true;
                return;
            }
            bInteraction1 = bInteraction2 = true;
        }

    }



}
