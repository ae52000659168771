/*
 * Four CMacro methods that build cutting contours for a section profile by passing vertices to
 * un_point, one call per vertex, in the order they are passed. Each call gives a level (AME for
 * the web, AILE_SUP and AILE_INF for the flanges), an edge index and an x depth. The y value is
 * built from the shared base y, plus the shape's E, H or B scaled by the direction sign sgn. All
 * four read the shared macro parameters and the fields edge, y and sgn, and all return without
 * drawing when Cam is null. Methods 109 and 110 also raise a pair of bInteraction flags chosen by
 * edge; 115 and 116 draw only web points.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;
using System;
using ValvoNia.Cad.Macro;
namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        internal void DrawGroup1SubType109(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // t is the sagitta of a chord of width B across a circle of radius r: r - sqrt(r² -
            // (B/2)²). With r = 100 and B = 120, sqrt(10000 - 3600) = 80, so t = 20. If B/2
            // exceeds r, the root is NaN, and so is t.
            double t = macro.r - System.Math.Sqrt(System.Math.Pow(macro.r, 2) - System.Math.Pow(Cam.Shape.B / 2, 2));

            // Web outline: start at the base position y, run in to the flange thickness E, across
            // depth macro.a, and back out at H - E, leaving both flanges uncut on the web level.
            un_point(Niveau.AME, edge, 0d, y, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            // Every y step is multiplied by sgn, so the same outline runs up or down from y; with
            // sgn = -1 and E = 10 this point lands at y - 10.
            un_point(Niveau.AME, edge, 0d, y + sgn * Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.a, y + sgn * Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.a, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, 0d, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, 0d, y + sgn * Cam.Shape.H, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

            // The flange arcs are drawn only for a positive sagitta; when B is 0 (t = 0) or B/2 >
            // r (t is NaN), the comparison fails and only the web outline and the flags result.
            if (t > 0d)
            {
                // Half-angle in degrees of the chord seen from the circle centre, from cos a = (r
                // - t) / r; for r = 100 and t = 20, acos(0.8) ≈ 36.87°.
                double a = System.Math.Acos((macro.r - t) / macro.r) * 180d / 3.141592653589793d;
                // Edges 0 and 3 take an arc centred on 180° and edges 1 and 2 one centred on
                // 0°/360°. With a = 36.87, edge 0 gives ad 143.13 and aa 216.87, while edge 1
                // gives ad 323.13 and aa 36.87. Any other edge leaves ad and aa at their earlier
                // field values.
                switch (edge)
                {
                    case 0:
                    case 3:
                        ad = 180d - a;
                        aa = 180d + a;
                        break;
                    case 1:
                    case 2:
                        ad = 360d - a;
                        aa = a;
                        break;
                }

                // Each flange gets a point at depth t on one flange side, a second point 0.001
                // deeper, and an arc of radius r from ad to aa. A closing point on edge 3 - edge
                // (which maps 0↔3 and 1↔2) sits on the opposite side.
                un_point(Niveau.AILE_SUP, edge, t, y + sgn * (-Cam.Shape.B / 2), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AILE_SUP, edge, t + 0.001, y + sgn * (-Cam.Shape.B / 2), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AILE_SUP, edge, macro.r, 0d, macro.r, ad, aa, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AILE_SUP, 3 - edge, t, y + sgn * Cam.Shape.B / 2, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

                // The lower flange repeats the upper sequence with the sign of B/2 swapped, so it
                // starts on the side where the upper one ends.
                un_point(Niveau.AILE_INF, edge, t, y + sgn * (Cam.Shape.B / 2), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AILE_INF, edge, t + 0.001, y + sgn * (Cam.Shape.B / 2), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AILE_INF, edge, macro.r, 0d, macro.r, ad, aa, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AILE_INF, 3 - edge, t, y + sgn * (-Cam.Shape.B / 2), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            }

            // Edges other than 0 and 3 flag sides 1 and 2. Edges 0 and 3 flag sides 0 and 3.
            if (edge != 0 && edge != 3)
            {
                bInteraction2 = (bInteraction1 = true);
                return;
            }
            bInteraction3 = (bInteraction0 = true);
        }
        /// <summary>
        /// Flange-only cut: both flanges get two chamfered points and one unchamfered closing point
        /// on edge 3 - edge. The chamfer code comes from GetStandardChamferUsiFromValue and is cast
        /// to ContourChamfer. The helper receives d before c, while un_point receives c then d.
        /// </summary>
        internal void DrawGroup1SubType110(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            int num = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.d, macro.c, Cam.Shape.E);

            // The upper flange starts at depth b on the -B/2 side and closes at depth a on the
            // +B/2 side.
            un_point(Niveau.AILE_SUP, edge, macro.b, y + (double)sgn * (-Cam.Shape.B / 2), 0d, 0d, 0d, (ContourChamfer)num, macro.alpha, macro.beta, macro.c, macro.d);
            un_point(Niveau.AILE_SUP, edge, 0d, 0d, 0d, 0d, 0d, (ContourChamfer)num, macro.alpha, macro.beta, macro.c, macro.d);
            un_point(Niveau.AILE_SUP, 3 - edge, macro.a, y + (double)sgn * Cam.Shape.B / 2, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

            // The lower flange swaps both the depths and the sides of the upper one: it starts at
            // a on +B/2 and closes at b on -B/2.
            un_point(Niveau.AILE_INF, edge, macro.a, y + (double)sgn * (Cam.Shape.B / 2), 0d, 0d, 0d, (ContourChamfer)num, macro.alpha, macro.beta, macro.c, macro.d);
            un_point(Niveau.AILE_INF, edge, 0d, 0d, 0d, 0d, 0d, (ContourChamfer)num, macro.alpha, macro.beta, macro.c, macro.d);
            un_point(Niveau.AILE_INF, 3 - edge, macro.b, y + (double)sgn * (-Cam.Shape.B / 2), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

            // Same flag choice as in DrawGroup1SubType109, made here with an else instead of an
            // early return.
            if (edge != 0 && edge != 3)
            {
                bInteraction2 = (bInteraction1 = true);
            }
            else
            {
                bInteraction3 = (bInteraction0 = true);
            }
        }
        /// <summary>
        /// Web-only outline of 18 points, from the bottom flange thickness up to full height H;
        /// only the last point uses edge 3 - edge. The four d-values are horizontal offsets found
        /// as height × tan(angle in degrees). With z = 8 and o = 45°, dH = 8.
        /// </summary>
        internal void DrawGroup1SubType115(CCam Cam)
        {
            double dH = 0, dI = 0, dJ = 0, dK = 0;

            if (Cam == null)
            {
                return;
            }
            // z is the web thickness left after q and s; if q + s exceeds E, z is negative and the
            // second point falls on the other side of y.
            double z = Cam.Shape.E - (macro.q + macro.s);

            dH = z * System.Math.Tan(macro.o * 3.141592653589793d / 180d);
            dI = macro.q * System.Math.Tan(macro.p * 3.141592653589793d / 180d);
            dJ = (Cam.Shape.E - (macro.m + macro.n)) * System.Math.Tan(macro.alpha * 3.141592653589793d / 180d);
            dK = macro.m * System.Math.Tan(macro.beta * 3.141592653589793d / 180d);

            un_point(Niveau.AME, edge, macro.g + dH, y, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.g, y + (double)sgn * z, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.g, y + (double)sgn * (z + macro.s), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.g + dI, y + (double)sgn * Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            // From x h + 2r the outline rises to height k, then runs to x h through an arc of
            // radius r centred at h + r, spanning 180° to 360°.
            un_point(Niveau.AME, edge, macro.h + 2d * macro.r, y + (double)sgn * Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.h + 2d * macro.r, y + (double)sgn * macro.k, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.h + macro.r, y + (double)sgn * macro.k, macro.r, 180d, 360d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.h, y + (double)sgn * macro.k, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            // Points at (i, j) and (c, H - d) link the lower arc to the upper one.
            un_point(Niveau.AME, edge, macro.i, y + (double)sgn * macro.j, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.c, y + (double)sgn * (Cam.Shape.H - macro.d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.b, y + (double)sgn * (Cam.Shape.H - macro.e), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            // The upper arc has radius r, is centred at b + r on height H - e, and spans 0° to
            // 180°, the opposite half-turn of the lower arc.
            un_point(Niveau.AME, edge, macro.b + macro.r, y + (double)sgn * (Cam.Shape.H - macro.e), macro.r, 0d, 180d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.b + 2d * macro.r, y + (double)sgn * (Cam.Shape.H - macro.e), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.b + 2d * macro.r, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            // dK shifts the start of the top bevel by m × tan(beta); with m = 5 and beta = 30°, dK
            // ≈ 2.887.
            un_point(Niveau.AME, edge, macro.a + dK, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.a, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.m), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.a, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.m + macro.n), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, 3 - edge, macro.a + dJ, y + (double)sgn * Cam.Shape.H, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
        }

        /// <summary>
        /// Same 18-point web outline as DrawGroup1SubType115, except that the heights j and k are
        /// swapped at the lower arc: the arc sits at j and the point after it at k.
        /// </summary>
        internal void DrawGroup1SubType116(CCam Cam)
        {
            double d = 0, e = 0, f = 0, dG = 0;

            if (Cam == null)
            {
                return;
            }
            double z = Cam.Shape.E - (macro.q + macro.s);

            d = z * System.Math.Tan(macro.o * 3.141592653589793d / 180d);
            e = macro.q * System.Math.Tan(macro.p * 3.141592653589793d / 180d);
            f = (Cam.Shape.E - (macro.m + macro.n)) * System.Math.Tan(macro.alpha * 3.141592653589793d / 180d);
            dG = macro.m * System.Math.Tan(macro.beta * 3.141592653589793d / 180d);

            un_point(Niveau.AME, edge, macro.g + d, y, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.g, y + (double)sgn * z, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.g, y + (double)sgn * (z + macro.s), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.g + e, y + (double)sgn * Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.h + 2d * macro.r, y + (double)sgn * Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            // This is where j takes the place of k from DrawGroup1SubType115.
            un_point(Niveau.AME, edge, macro.h + 2d * macro.r, y + (double)sgn * macro.j, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.h + macro.r, y + (double)sgn * macro.j, macro.r, 180d, 360d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.h, y + (double)sgn * macro.j, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.i, y + (double)sgn * macro.k, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.c, y + (double)sgn * (Cam.Shape.H - macro.d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.b, y + (double)sgn * (Cam.Shape.H - macro.e), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.b + macro.r, y + (double)sgn * (Cam.Shape.H - macro.e), macro.r, 0d, 180d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.b + 2d * macro.r, y + (double)sgn * (Cam.Shape.H - macro.e), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.b + 2d * macro.r, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.a + dG, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.a, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.m), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            un_point(Niveau.AME, edge, macro.a, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.m + macro.n), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            // The closing point is offset by f = (E - (m + n)) × tan(alpha); with E = 12, m + n =
            // 4 and alpha = 45°, f = 8.
            un_point(Niveau.AME, 3 - edge, macro.a + f, y + (double)sgn * Cam.Shape.H, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
        }
    }
}
