/*
 * Lays out the contours of two macro profiles by calling un_point once per contour vertex, in
 * drawing order. Both methods read the members macro, edge, niv, y and sgn, which must be set
 * before they run. DrawGroup1SubType136 also writes the members ad and aa, which give the start
 * and end angles for the one rounded corner it emits. Each contour starts on edge and ends with a
 * point given on 3 - edge, which pairs 0 with 3 and 1 with 2. Type 0 selects one shape, and any
 * other value of type selects the other.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    //CMacro
    //Dessin des macros
    internal partial class CMacro
    {
        /// <summary>
        /// Draws a main contour on niv with one rounded corner of radius macro.r, then a two-point
        /// line on each of AILE_SUP and AILE_INF; the chamfer on the main contour's points follows
        /// the sign of macro.alpha.
        /// </summary>
        void DrawGroup1SubType136(CCam Cam, int type)
        {
            /*
             Cam.Shape.A
               grand dévers
            Cam.Shape.B
               petit dévers
            Cam.Shape.C
               épaisseur de l âme
            Cam.Shape.D
               largeur de l aile
            Cam.Shape.E
             épaisseur de l aile
            Cam.Shape.G
               mesure non virtuelle
            Cam.Shape.H
               hauteur de la macro
            Cam.Shape.I
             hauteur de l âme pour md
            Cam.Shape.J
               épaisseur de l aile interne
            Cam.Shape.K
               longueur du montant droit*/
            double alphaRad = macro.alpha /180 * Math.PI;
            // Both angles are stored on macro in degrees and converted here for Math.Tan; for
            // alpha = 10, alphaRad ≈ 0.1745 and its tangent ≈ 0.1763.
            double betaRad = macro.beta /180 * Math.PI;
            if (type == 0)
            {
                // cfp is passed as (ContourChamfer)cfp. It is 0 when alpha is zero, otherwise 1 or
                // 2 by the sign of alpha, with the mapping swapped between edges 0/3 and 1/2; for
                // example alpha = 10 gives 2 on edge 0 and 1 on edge 1.
                int cfp = 0;
                if (edge == 0 || edge == 3)
                {
                    if(macro.alpha > 0)
                        cfp = 2;
                    else if(macro.alpha < 0)
                        cfp = 1;
                }
                else
                {
                    if (macro.alpha > 0)
                        cfp = 1;
                    else if (macro.alpha < 0)
                        cfp = 2;
                }
                // ad and aa are the arc start and end angles carried by the corner point; edges 0
                // and 3 share 0..90, edges 1 and 2 share 90..180, and any other edge value leaves
                // both as they were.
                switch (edge)
                {
                    case 0:
                        ad = 0; aa = 90;
                        break;
                    case 1:
                        ad = 90; aa = 180;
                        break;
                    case 2:
                        ad = 90; aa = 180;
                        break;
                    case 3:
                        ad = 0; aa = 90;
                        break;
                }
                // Start point on the reference y, with x = |tan(alpha)·B/2| kept positive whatever
                // the sign of alpha; alpha = -10 and B = 200 give 17.63. The chamfer angle goes in
                // the first angle argument when cfp is 1, in the second when cfp is 2, and neither
                // when cfp is 0.
                un_point((Niveau)niv, edge, Math.Abs(Math.Tan(alphaRad) * Cam.Shape.B / 2), y + 0, 0, 0, 0, (ContourChamfer)cfp, cfp == 1 ? macro.alpha : 0, cfp == 2 ? macro.alpha : 0, 0, 0);
                // Rises by H - macro.b; sgn sets the direction of every offset taken from y.
                un_point((Niveau)niv, edge, Math.Abs(Math.Tan(alphaRad) * Cam.Shape.B / 2), y + sgn * (Cam.Shape.H - macro.b), 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.c - macro.r, y + sgn * (Cam.Shape.H - macro.b),  0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                // Rounded corner: the point (c - r, H - b + r) lies at distance r from both the
                // previous point and the next one, and it carries the radius macro.r and the
                // angles ad..aa.
                un_point((Niveau)niv, edge, macro.c - macro.r, y + sgn * (Cam.Shape.H - macro.b + macro.r), macro.r, ad, aa, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.c, y + sgn * (Cam.Shape.H - macro.b + macro.r), 0, 0, 0, (ContourChamfer)cfp, cfp == 1 ? macro.alpha : 0, cfp == 2 ? macro.alpha : 0, 0, 0);
                // Drops back to H - E, one thickness E below the full height H.
                un_point((Niveau)niv, edge, macro.c, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                // x moves back by E·tan|beta| so the segment up to (a, H) leans by beta; E = 10
                // and beta = 45 give a shift of 10.
                un_point((Niveau)niv, edge, macro.a - Cam.Shape.E * Math.Tan(Math.Abs(betaRad)), y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point((Niveau)niv, 3 - edge, macro.a, y + sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                // The flange lines span y = -B/2 to +B/2 with signed x offsets of ±B/2·tan(alpha),
                // so their slant follows alpha; edges 0/3 and 1/2 use mirrored signs.
                if (edge == 0 || edge == 3)
                {
                    un_point(Niveau.AILE_SUP, edge, Cam.Shape.B / 2 * Math.Tan(alphaRad), -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, -Cam.Shape.B / 2 * Math.Tan(alphaRad), Cam.Shape.B/2, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                    // In the open shape only this lower-flange point carries a chamfer,
                    // ChanfreinAileGmtr with angle beta, and only when beta is positive.
                    un_point(Niveau.AILE_INF, edge, -Cam.Shape.B / 2 * Math.Tan(alphaRad), Cam.Shape.B / 2, 0, 0, 0, macro.beta > 0 ? ContourChamfer.ChanfreinAileGmtr : ContourChamfer.ContourFin, macro.beta, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 3 - edge, Cam.Shape.B / 2 * Math.Tan(alphaRad), -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                }
                else
                {
                    un_point(Niveau.AILE_SUP, edge, -Cam.Shape.B / 2 * Math.Tan(alphaRad), -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, Cam.Shape.B / 2 * Math.Tan(alphaRad), Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, Cam.Shape.B / 2 * Math.Tan(alphaRad), Cam.Shape.B / 2, 0, 0, 0, macro.beta > 0 ? ContourChamfer.ChanfreinAileGmtr : ContourChamfer.ContourFin, macro.beta, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 3 - edge, -Cam.Shape.B / 2 * Math.Tan(alphaRad), -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                }
            }
            else//through
            {
                // Same cfp rule as the open shape: 0 for zero alpha, otherwise 1 or 2 by sign,
                // swapped between edges 0/3 and 1/2.
                int cfp = 0;
                if (edge == 0 || edge == 3)
                {
                    if (macro.alpha > 0)
                        cfp = 2;
                    else if (macro.alpha < 0)
                        cfp = 1;
                }
                else
                {
                    if (macro.alpha > 0)
                        cfp = 1;
                    else if (macro.alpha < 0)
                        cfp = 2;
                }
                // In the through shape the corner arc runs 270..0 for edges 0 and 3 and 180..270
                // for edges 1 and 2.
                switch (edge)
                {
                    case 0:
                        ad = 270; aa = 0;
                        break;
                    case 1:
                        ad = 180; aa = 270;
                        break;
                    case 2:
                        ad = 180; aa = 270;
                        break;
                    case 3:
                        ad = 270; aa = 0;
                        break;
                }
                // The through shape starts at macro.c, moved by A/2·tan(alpha) with the sign of
                // alpha kept; A = 300 and alpha = 10 give +26.45.
                un_point((Niveau)niv, edge, macro.c + Cam.Shape.A / 2 * Math.Tan(alphaRad), y + 0, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                // When c and a round to the same whole number, the step at height E is skipped and
                // one point goes straight to b - r; for example c = 120.4 and a = 119.6 both round
                // to 120.
                if (Math.Round(macro.c) == Math.Round(macro.a))
                {
                    un_point((Niveau)niv, edge, macro.c + Cam.Shape.A / 2 * Math.Tan(alphaRad) - Cam.Shape.E * Math.Tan(Math.Abs(betaRad)), y + sgn * (macro.b - macro.r), 0, 0, 0, (ContourChamfer)cfp, cfp == 1 ? macro.alpha : 0, cfp == 2 ? macro.alpha : 0, 0, 0);
                }
                else
                {
                    // Otherwise the contour climbs to height E and runs along it from the c side
                    // to the a side, and the chamfer goes on the a-side point instead.
                    un_point((Niveau)niv, edge, macro.c + Cam.Shape.A / 2 * Math.Tan(alphaRad) - Cam.Shape.E * Math.Tan(Math.Abs(betaRad)), y + sgn * (Cam.Shape.E) , 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.a + Cam.Shape.A / 2 * Math.Tan(alphaRad), y + sgn * (Cam.Shape.E), 0, 0, 0, (ContourChamfer)cfp, cfp == 1 ? macro.alpha : 0, cfp == 2 ? macro.alpha : 0, 0, 0);
                }
                un_point((Niveau)niv, edge, macro.a + Cam.Shape.A / 2 * Math.Tan(alphaRad), y + sgn * (macro.b - macro.r), 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                // Same corner rule as the open shape: this point is r from both of its neighbours,
                // (a + A/2·tan(alpha), b - r) and the same x minus r at height b, and it carries
                // the radius and the angles ad..aa.
                un_point((Niveau)niv, edge, macro.a + Cam.Shape.A / 2 * Math.Tan(alphaRad) - macro.r, y + sgn * (macro.b - macro.r), macro.r, ad, aa, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.a + Cam.Shape.A / 2 * Math.Tan(alphaRad) - macro.r, y + sgn * (macro.b), 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                // Runs back at height b to x = B/2·tan|alpha|, using the absolute angle unlike the
                // points above it.
                un_point((Niveau)niv, edge, Cam.Shape.B / 2 * Math.Tan(Math.Abs(alphaRad)), y + sgn * (macro.b), 0, 0, 0, (ContourChamfer)cfp, cfp == 1 ? macro.alpha : 0, cfp == 2 ? macro.alpha : 0, 0, 0);
                un_point((Niveau)niv, 3 - edge, Cam.Shape.B / 2 * Math.Tan(Math.Abs(alphaRad)), y + sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                // Same flange lines as the open shape, except that here the upper-flange point
                // carries the beta chamfer instead of the lower one.
                if (edge == 0 || edge == 3)
                {
                    un_point(Niveau.AILE_SUP, edge, Cam.Shape.B / 2 * Math.Tan(alphaRad), -Cam.Shape.B / 2, 0, 0, 0, macro.beta > 0? ContourChamfer.ChanfreinAileGmtr : ContourChamfer.ContourFin, macro.beta, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, -Cam.Shape.B / 2 * Math.Tan(alphaRad), Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, -Cam.Shape.B / 2 * Math.Tan(alphaRad), Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 3 - edge, Cam.Shape.B / 2 * Math.Tan(alphaRad), -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                }
                else
                {
                    un_point(Niveau.AILE_SUP, edge, -Cam.Shape.B / 2 * Math.Tan(alphaRad), -Cam.Shape.B / 2, 0, 0, 0, macro.beta > 0 ? ContourChamfer.ChanfreinAileGmtr : ContourChamfer.ContourFin, macro.beta, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, Cam.Shape.B / 2 * Math.Tan(alphaRad), Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, Cam.Shape.B / 2 * Math.Tan(alphaRad), Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 3 - edge, -Cam.Shape.B / 2 * Math.Tan(alphaRad), -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);

                }
            }
        }
        /// <summary>
        /// Draws either one slanted line across the height H when alpha is non-zero, or four
        /// tapered contours on AME, AILE_SUP, AILE_INF and AME_ARRIERE when alpha is zero. In that
        /// case the slopes come from macro.beta, macro.d, macro.c and macro.b, each read as an
        /// angle in degrees.
        /// </summary>
        void DrawGroup1SubType139 (
            CCam Cam, int type)
        {/*
          Cam.Shape.A =	 grand dévers
          Cam.Shape.B =	 petit dévers
          Cam.Shape.C =	 épaisseur de l'âme
          Cam.Shape.D =	 largeur de l'aile
          Cam.Shape.E =  épaisseur de l'aile
          Cam.Shape.G =	 mesure non virtuelle
          Cam.Shape.H =	 hauteur de la macro
          Cam.Shape.I =  hauteur de l'âme pour md
          Cam.Shape.J =	 épaisseur de l'aile interne
          Cam.Shape.K =	 longueur du montant droit
        */
            if (macro.alpha != 0)
            {
                // The open type goes from x = 0 at y to x = tan|alpha|·H at y + sgn·H; alpha = 5
                // and H = 300 put the far end at about 26.25.
                if (type == 0)//Open
                {
                    un_point((Niveau)niv, edge, 0.0, y + 0, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                    un_point((Niveau)niv, 3 - edge, (Math.Tan(Math.Abs(macro.alpha) / 180 * Math.PI) * Cam.Shape.H), y + sgn * (Cam.Shape.H), 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                }
                else // Through
                {
                    // The through type swaps the two x values, so the line leans the other way.
                    un_point((Niveau)niv, edge, Math.Tan(Math.Abs(macro.alpha) / 180 * Math.PI) * Cam.Shape.H, y + 0, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                    un_point((Niveau)niv, 3 - edge, 0.0, y + sgn * (Cam.Shape.H), 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                }
            }
            else
            {
                // Only this branch sets the interaction flags and bIntersectionAmeArriere; the
                // alpha != 0 branch leaves them as they were.
                bInteraction0 = bInteraction1 = bInteraction2 = bInteraction3 = true;
                bIntersectionAmeArriere = true;

                // Each of the four contours here has the same form: a slanted lead of
                // tan|angle|·(A - h) in x over A - h in y, a straight run at x = 0, and a mirrored
                // slanted exit. With A = 100, h = 40 and an angle of 45, each lead is 60 in both x
                // and y. These points use absolute y values rather than y and sgn.
                un_point(Niveau.AME, edge, Math.Tan(Math.Abs(macro.beta) / 180 * Math.PI) * (Cam.Shape.A - macro.h), 0, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, 0, Cam.Shape.A - macro.h, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                // AME runs from y = 0 to H, and its straight part spans A - h to H - (A - h).
                un_point(Niveau.AME, edge, 0, Cam.Shape.H - Cam.Shape.A + macro.h, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point(Niveau.AME, 3 - edge, Math.Tan(Math.Abs(macro.beta) / 180 * Math.PI) * (Cam.Shape.A - macro.h), Cam.Shape.H, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);

                // AILE_SUP runs from y = -B up to 0 and uses macro.d as its angle.
                un_point(Niveau.AILE_SUP, edge, Math.Tan(Math.Abs(macro.d) / 180 * Math.PI) * (Cam.Shape.A - macro.h), -Cam.Shape.B, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.B + Cam.Shape.A - macro.h, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, edge, 0, -Cam.Shape.A + macro.h, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, 3 - edge, Math.Tan(Math.Abs(macro.d) / 180 * Math.PI) * (Cam.Shape.A - macro.h), 0, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);

                // AILE_INF runs the other way, from 0 down to -B, and uses macro.c.
                un_point(Niveau.AILE_INF, edge, Math.Tan(Math.Abs(macro.c) / 180 * Math.PI) * (Cam.Shape.A - macro.h), 0, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, edge, 0, -Cam.Shape.A + macro.h, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, edge, 0, -Cam.Shape.B + Cam.Shape.A - macro.h, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, 3 - edge, Math.Tan(Math.Abs(macro.c) / 180 * Math.PI) * (Cam.Shape.A - macro.h), -Cam.Shape.B, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);

                // AME_ARRIERE runs from 0 down to -H and uses macro.b.
                un_point(Niveau.AME_ARRIERE, edge, Math.Tan(Math.Abs(macro.b) / 180 * Math.PI) * (Cam.Shape.A - macro.h), 0, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point(Niveau.AME_ARRIERE, edge, 0, -Cam.Shape.A + macro.h, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point(Niveau.AME_ARRIERE, edge, 0, -Cam.Shape.H + Cam.Shape.A - macro.h, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
                un_point(Niveau.AME_ARRIERE, 3 - edge, Math.Tan(Math.Abs(macro.b) / 180 * Math.PI) * (Cam.Shape.A - macro.h), -Cam.Shape.H, 0, 0, 0, ContourChamfer.ContourFin, 0, 0, 0, 0);
            }
        }
    }// CMacro
}
