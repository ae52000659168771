/*
 * Each method emits one web contour, subtypes 62 to 67, as an ordered run of un_point or
 * un_entraxe calls, so the order of calls is the order of the vertices. The inputs come from
 * instance fields (niv, edge, y, sgn and the macro dimensions), which must be set before a call,
 * plus Cam.Shape sizes; every method returns at once when Cam is null. Some methods also write
 * shared state: x, num_entr, the arc angles ad and aa, and one of the bInteraction0..3 flags
 * chosen by edge.
 */
using System;

using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro.Ini;

using ValvoNia.Cad.Macro.MacroManager;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        // DrawGroup2WebSubType62
        internal void DrawGroup2WebSubType62(CCam Cam)
        {
            if (Cam is null) return;

            un_point((Niveau)niv, edge, 0, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // sgn sets the side that the depth runs towards from y; this second point lies at
            // depth Shape.A + macro.a.
            un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.A + macro.a), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // macro.alpha is in degrees; the offset is the remaining height times tan(alpha), e.g.
            // H=200, A=10, a=15, alpha=45 gives 175.
            un_point(
                (Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.A - macro.a) * Math.Tan(macro.alpha * Math.PI / 180),
                 y + sgn * (Cam.Shape.A + macro.a), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // 3 - edge maps edge 0↔3 and 1↔2, so the closing point is tagged with the opposite
            // edge index.
            un_point((Niveau)niv, 3 - edge, 0, y + sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
        }


        // DrawGroup2WebSubType63
        internal void DrawGroup2WebSubType63(CCam Cam)
        {
            double c = default, e, f;
            if (Cam is null) return;

            // x is the reference end and c the direction: from 0 going forward, or, for edge 1 or
            // 2, from Shape.Length going back, e.g. Length=6000 and a=50 give 5950.
            x = 0;

            c = 1;
            if (edge == 1 || edge == 2)
            {
                x = Cam.Shape.Length;
                c = -1;
            }

            // d is the slant angle from (a, 0) to (c, macro.d); with macro.d = 0 the double
            // division gives an infinity and Atan returns ±π/2, or NaN when c equals a too.
            var d = Math.Atan((macro.c - macro.a) / macro.d);

            // The third point steps from (c, d) a distance e along the angle f = d + 90°, using
            // Sin for x and Cos for y; e.g. a=10, c=30, d=20, b=20 gives angle 45°, e≈14.14 and a
            // step of (+10, -10), so the point is at (40, 10).
            e = Math.Abs(macro.b * Math.Cos(d));
            f = d + Math.PI / 2;

            // Convert.ToInt32(edge < 2) passes 1 for edges 0 and 1 and 0 otherwise.
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + c * macro.a, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + c * macro.c, y + sgn * macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + c * (macro.c + e * Math.Sin(f)), y + sgn * (macro.d + e * Math.Cos(f)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + c * (macro.a + macro.b), y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            // num_entr is raised before and after this group, so the group gets a number of its
            // own and later callers start on a fresh one.
            num_entr++;
            // This group uses Niveau 1 for edges 0 and 1 and 2 otherwise, at y = 0, and runs from
            // a + b to a span of 0 to 360 with radius b/2 centred at a + b/2 and back to a + b.
            un_entraxe((Niveau)(edge < 2 ? 1 : 2), num_entr, x + c * (macro.a + macro.b), 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe((Niveau)(edge < 2 ? 1 : 2), num_entr, x + c * (macro.a + macro.b / 2), 0, macro.b / 2, 0, 360, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe((Niveau)(edge < 2 ? 1 : 2), num_entr, x + c * (macro.a + macro.b), 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            num_entr++;
        }


        // DrawGroup2WebSubType64
        internal void DrawGroup2WebSubType64(CCam Cam)
        {
            if (Cam is null) return;

            // Here x is the centre of the cut and macro.a its width, e.g. e=100, a=40 and edge 1
            // on a 6000 length put the sides at 5880 and 5920.
            x = macro.e;
            if (edge == 1 || edge == 2)
                x = Cam.Shape.Length - macro.e;

            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x - macro.a / 2, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            // With r = 0 the corner points at ±a/2 ± r fall on the sides, so the outline has
            // square corners and the arc calls are skipped.
            if (macro.r > 0)
            {
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x - macro.a / 2, y + sgn * (macro.c - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The fifth argument carries macro.r with the angle pairs 180–270 and then 270–0
                // for the two corners at depth macro.c.
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x - macro.a / 2 + macro.r, y + sgn * (macro.c - macro.r), macro.r, 180, 270, ContourChamfer.None, 0, 0, 0, 0);
            }

            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x - macro.a / 2 + macro.r, y + sgn * macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.a / 2 - macro.r, y + sgn * macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            if (macro.r > 0)
            {
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.a / 2 - macro.r, y + sgn * (macro.c - macro.r), macro.r, 270, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.a / 2, y + sgn * (macro.c - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }

            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.a / 2, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);


            // Le deuxième trou (droit)
            num_entr++;

            // The second outline mirrors the first towards -b on Niveau.AILE_SUP, passes edge
            // itself as the second argument and uses the angle pairs 90–180 and 0–90.
            un_entraxe(Niveau.AILE_SUP, edge, x - macro.a / 2, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            if (macro.r > 0)
            {
                un_entraxe(Niveau.AILE_SUP, edge, x - macro.a / 2, y + sgn * (-macro.b + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AILE_SUP, edge, x - macro.a / 2 + macro.r, y + sgn * (-macro.b + macro.r), macro.r, 90, 180, ContourChamfer.None, 0, 0, 0, 0);
            }

            un_entraxe(Niveau.AILE_SUP, edge, x - macro.a / 2 + macro.r, y + sgn * -macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            un_entraxe(Niveau.AILE_SUP, edge, x + macro.a / 2 - macro.r, y + sgn * -macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            if (macro.r > 0)
            {
                un_entraxe(Niveau.AILE_SUP, edge, x + macro.a / 2 - macro.r, y + sgn * (-macro.b + macro.r), macro.r, 0, 90, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AILE_SUP, edge, x + macro.a / 2, y + sgn * (-macro.b + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }

            un_entraxe(Niveau.AILE_SUP, edge, x + macro.a / 2, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            num_entr++;
        }


        // DrawGroup2WebSubType65
        internal void DrawGroup2WebSubType65(CCam Cam)
        {
            if (Cam is null) return;

            // The notch starts at x = a and runs to depth b before turning back to x = 0.
            un_point((Niveau)niv, edge, macro.a, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, macro.a, y + sgn * macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            if (macro.r > 0)
            {
                un_point((Niveau)niv, edge, macro.r, y + sgn * macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                // The arc angles depend on edge; with no default branch, an edge outside 0..3
                // keeps whatever ad and aa already held.
                switch (edge)
                {
                    case 0:
                        ad = 90;
                        aa = 180;
                        break;
                    case 1:
                        ad = 0;
                        aa = 90;
                        break;
                    case 2:
                        ad = 270;
                        aa = 0;
                        break;
                    case 3:
                        ad = 180;
                        aa = 270;
                        break;
                }

                un_point((Niveau)niv, edge, macro.r, y + sgn * (macro.b + macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, 0, y + sgn * (macro.b + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                // Without a radius the corner is cut by the straight offsets macro.i along x and
                // macro.j along y.
                un_point((Niveau)niv, edge, macro.i, y + sgn * macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, 0, y + sgn * (macro.b + macro.j), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }


            // The flag of the current edge is set after its contour has been emitted.
            switch (edge)
            {
                case 0:
                    bInteraction0 = true; break;
                case 1:
                    bInteraction1 = true; break;
                case 2:
                    bInteraction2 = true; break;
                case 3:
                    bInteraction3 = true; break;

            }


            // La barrette d'entraxes

            un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a + macro.c + macro.g, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // From here on the points run on Niveau 1 or 2 from y = -B/2 up through the band ±d/2
            // at x = a to y = B/2, with c, e, f, g and h placing the steps.
            un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a + macro.c, -macro.h, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a + macro.c, -macro.d / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a, -macro.d / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a, macro.d / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a + macro.c, macro.d / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a + macro.c, macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            // The last point of this chain is tagged with the opposite edge, 3 - edge.
            un_point((Niveau)(edge < 2 ? 1 : 2), 3 - edge, macro.a + macro.c + macro.e, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
        }


        // DrawGroup2WebSubType66
        internal void DrawGroup2WebSubType66(CCam Cam)
        {
            if (Cam is null) return;

            // A V-notch: the two points on x = 0 sit b either side of depth a and the apex is at
            // (b, a), e.g. a=50, b=10 gives 40, (10, 50) and 60.
            un_point((Niveau)niv, edge, 0, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, 0, y + sgn * (macro.a - macro.b), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, macro.b, y + sgn * macro.a, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, 0, y + sgn * (macro.a + macro.b), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
        }


        // DrawGroup2WebSubType67
        internal void DrawGroup2WebSubType67(CCam Cam)
        {
            if (Cam is null) return;

            // These angle pairs differ from the ones in subtype 65 for the same edge, and an edge
            // outside 0..3 keeps the old ad and aa.
            switch (edge)
            {
                case 0:
                    ad = 270;
                    aa = 0;
                    break;
                case 1:
                    ad = 180;
                    aa = 270;
                    break;
                case 2:
                    ad = 90;
                    aa = 180;
                    break;
                case 3:
                    ad = 0;
                    aa = 90;
                    break;

            }

            // For finite values Tan(Atan(z)) is z, so c works out to (macro.c - macro.b) / 2 and
            // -c + macro.c is (macro.b + macro.c) / 2, e.g. b=60, c=80 gives 70.
            var c = Math.Tan(Math.Atan((macro.c - macro.b) / Cam.Shape.B)) * Cam.Shape.B / 2;

            // alpha and beta are degrees; the lower slant spans E - e - d and the upper one spans
            // macro.e.
            un_point((Niveau)niv, edge, -c + macro.c + Math.Tan(macro.alpha / 180 * Math.PI) * (Cam.Shape.E - macro.e - macro.d), y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, -c + macro.c, y + sgn * (Cam.Shape.E - macro.e - macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, -c + macro.c, y + sgn * (Cam.Shape.E - macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, -c + macro.c + Math.Tan(macro.beta / 180 * Math.PI) * macro.e, y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            un_point((Niveau)niv, edge, macro.a, y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The rounded corner passes macro.r with the ad/aa pair chosen above.
            un_point((Niveau)niv, edge, macro.a - macro.r, y + sgn * Cam.Shape.E, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, macro.a - macro.r, y + sgn * (Cam.Shape.E + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.E + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            switch (edge)
            {
                // Edges 0 and 2 emit the (b, -B/2) point before the (c, B/2) point, and edges 1
                // and 3 reverse them; edges 0 and 1 use AILE_SUP and edges 2 and 3 use AILE_INF.
                case 0:
                    un_point(Niveau.AILE_SUP, edge, macro.b, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.c, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    break;
                case 1:
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.c, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, edge, macro.b, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    break;
                case 2:
                    un_point(Niveau.AILE_INF, edge, macro.b, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.c, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    break;
                case 3:
                    un_point(Niveau.AILE_INF, 3 - edge, macro.c, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, macro.b, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    break;
            }


            // As in subtype 65, the current edge's interaction flag is set last.
            switch (edge)
            {
                case 0:
                    bInteraction0 = true; break;
                case 1:
                    bInteraction1 = true; break;
                case 2:
                    bInteraction2 = true; break;
                case 3:
                    bInteraction3 = true; break;
            }
        }
    }
}
