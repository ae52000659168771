/*
 * Builds machining contours for three web macro subtypes from the shared macro parameters and the
 * Cam shape. Subtypes 35 and 36 trace one profile through un_point; subtype 37 traces a profile
 * through un_entraxe and then, depending on categ, emits extra line pairs. Every method reads the
 * shared fields edge, niv, y and sgn, where sgn mirrors each height offset about y. Subtypes 35
 * and 36 then record a chamfer code and four values in the start (Deb) or end (Fin) slots of
 * face[1] or face[2], chosen by edge. Subtype 37 sets x and advances num_entr.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;
using Jalvavel.Graphics;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        internal void DrawGroup2WebSubType35(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            double num = 0;
            // When macro.b is above Shape.E, the arc of radius r is clipped at height b, and num
            // is the angle in degrees where it crosses that line. Example: r = 20 and b - E = 10
            // give asin(0.5) = 30 degrees. If b - E exceeds r, the arc does not reach that line
            // and num stays 0.
            if (macro.b > Cam.Shape.E && macro.b - Cam.Shape.E <= macro.r)
            {
                num = Math.Asin((macro.b - Cam.Shape.E) / macro.r) * 180 / Math.PI;
            }
            // Sets the arc angles ad and aa for each edge. Edges 0 and 2 move the start angle by
            // num, and edges 1 and 3 pull the end angle back by num, so the arc stops where it
            // meets height b. An edge outside 0 to 3 leaves ad and aa at whatever values they held
            // before.
            switch (edge)
            {
                case 0:
                    ad = 180 + num;
                    aa = 0;
                    break;
                case 1:
                    ad = 180;
                    aa = 0 - num;
                    break;
                case 2:
                    ad = num;
                    aa = 180;
                    break;
                case 3:
                    ad = 0;
                    aa = 180 - num;
                    break;
            }
            // The profile starts at the base height y. It is moved sideways by the alpha slope
            // over the height E - c - d. Example: a = 100, E = 10, c = 2, d = 3 and alpha = 45
            // give x = 100 + 5 * 1 = 105.
            un_point((Niveau)niv, edge, macro.a + (Cam.Shape.E - macro.c - macro.d) * Math.Tan(macro.alpha * Math.PI / 180), y + sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // With d = 0 this point would sit at the same place as the next one, (a, E - c), and
            // with c = 0 the next one would sit at the same place as the point at height E. The
            // checks skip these repeated points.
            if (macro.d != 0.0)
            {
                un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.E - macro.c - macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            if (macro.c != 0.0)
            {
                un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.E - macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The top corner at height E is shifted by c times the beta slope. With c = 0 it falls
            // exactly on a.
            un_point((Niveau)niv, edge, macro.a + macro.c * Math.Tan(macro.beta * Math.PI / 180), y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The chamfer code is taken from f, g, i, h and Shape.A, and is attached to the point
            // where the arc ends.
            int edgeChamferUsi = GetStandardChamferUsiFromValue(macro.f, macro.g, macro.i, macro.h, Cam.Shape.A);
            // This test asks whether the circle of radius r around (a, E) reaches height b. If it
            // does, the arc is centred at height E and ends on that line, a horizontal distance
            // sqrt(r² - (b - E)²) left of a. Example: r = 20 and b - E = 10 give 17.32, so the
            // point lies at a - 17.32.
            if (Math.Pow(macro.r, 2.0) - Math.Pow(macro.b - Cam.Shape.E, 2.0) > 0.0)
            {
                un_point((Niveau)niv, edge, macro.a, y + sgn * Cam.Shape.E, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.a - Math.Sqrt(Math.Pow(macro.r, 2.0) - Math.Pow(macro.b - Cam.Shape.E, 2.0)), y + sgn * macro.b, 0.0, 0.0, 0.0, (ContourChamfer)edgeChamferUsi, macro.f, macro.g, macro.h, macro.i);
            }
            else
            {
                // Here the circle does not reach height b, so the arc is centred at (a, b) instead
                // and ends a full radius to the left.
                un_point((Niveau)niv, edge, macro.a, y + sgn * macro.b, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.a - macro.r, y + sgn * macro.b, 0.0, 0.0, 0.0, (ContourChamfer)edgeChamferUsi, macro.f, macro.g, macro.h, macro.i);
            }
            // These are quarter-turn angles for the rounded corner of radius |s|, and each edge
            // gets its own quadrant.
            switch (edge)
            {
                case 0:
                    ad = 90.0;
                    aa = 180.0;
                    break;
                case 1:
                    ad = 0.0;
                    aa = 90.0;
                    break;
                case 2:
                    ad = 270.0;
                    aa = 0.0;
                    break;
                case 3:
                    ad = 180.0;
                    aa = 270.0;
                    break;
            }
            un_point((Niveau)niv, edge, Math.Abs(macro.s), y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The sign of s picks the corner shape. A negative s puts the arc centre at (0, b) and
            // turns both angles by 180. A positive s centres the arc at (|s|, b + |s|). Example: s
            // = 5 on edge 0 gives a centre of (5, b + 5) and angles 90 to 180. s = -5 gives a
            // centre of (0, b) and angles -90 to 0.
            if (macro.s < 0.0)
            {
                un_point((Niveau)niv, edge, 0.0, y + sgn * macro.b, Math.Abs(macro.s), ad - 180.0, aa - 180.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_point((Niveau)niv, edge, Math.Abs(macro.s), y + sgn * (macro.b + Math.Abs(macro.s)), Math.Abs(macro.s), ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The profile closes at x = 0, raised by |s| above b. When s = 0, the radius passed
            // above is zero.
            un_point((Niveau)niv, edge, 0.0, y + sgn * (macro.b + Math.Abs(macro.s)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The code is built from alpha, beta, c, d and Shape.E. Below, v2 takes d and v3 takes
            // c, the opposite of the order used in this call.
            int usiValueFromStandardChamfer = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.c, macro.d, Cam.Shape.E);
            // Edges 0 and 1 write to face[1], and edges 2 and 3 write to face[2]. Edges 0 and 3
            // fill the Deb slots, while edges 1 and 2 fill the Fin slots.
            switch (edge)
            {
                case 0:
                    face[1].usiDeb = usiValueFromStandardChamfer;
                    face[1].v0Deb = macro.alpha;
                    face[1].v1Deb = macro.beta;
                    face[1].v2Deb = macro.d;
                    face[1].v3Deb = macro.c;
                    break;
                case 1:
                    face[1].usiFin = usiValueFromStandardChamfer;
                    face[1].v0Fin = macro.alpha;
                    face[1].v1Fin = macro.beta;
                    face[1].v2Fin = macro.d;
                    face[1].v3Fin = macro.c;
                    break;
                case 2:
                    face[2].usiFin = usiValueFromStandardChamfer;
                    face[2].v0Fin = macro.alpha;
                    face[2].v1Fin = macro.beta;
                    face[2].v2Fin = macro.d;
                    face[2].v3Fin = macro.c;
                    break;
                case 3:
                    face[2].usiDeb = usiValueFromStandardChamfer;
                    face[2].v0Deb = macro.alpha;
                    face[2].v1Deb = macro.beta;
                    face[2].v2Deb = macro.d;
                    face[2].v3Deb = macro.c;
                    break;
            }
        }

        /// <summary>
        /// Draws a four-point stepped profile and records a slope angle as chamfer data for the
        /// current edge.
        /// </summary>
        internal void DrawGroup2WebSubType36(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // The heights add up step by step: d, then d + e, then d + e + f above y. The x values
            // come straight from a, b, c and then 0.
            un_point((Niveau)niv, edge, macro.a, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.b, y + sgn * macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.c, y + sgn * (macro.d + macro.e), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + sgn * (macro.d + macro.e + macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // This slope angle in degrees comes from the offset a over the rise d. Example: a = 10
            // and d = 10 give 45. With d = 0 and a positive a, the division gives infinity and
            // Atan returns 90.
            double num = Math.Atan(macro.a / macro.d) * 180 / Math.PI;
            double num2 = 0.0;
            double num3 = 0.0;
            double num4 = 0.0;
            // The code is fixed at 1, and only v0 carries a value. The other three values are
            // zero. The same edge-to-slot mapping as subtype 35 applies.
            int num5 = 1;
            switch (edge)
            {
                case 0:
                    face[1].usiDeb = num5;
                    face[1].v0Deb = num;
                    face[1].v1Deb = num2;
                    face[1].v2Deb = num3;
                    face[1].v3Deb = num4;
                    break;
                case 1:
                    face[1].usiFin = num5;
                    face[1].v0Fin = num;
                    face[1].v1Fin = num2;
                    face[1].v2Fin = num3;
                    face[1].v3Fin = num4;
                    break;
                case 2:
                    face[2].usiFin = num5;
                    face[2].v0Fin = num;
                    face[2].v1Fin = num2;
                    face[2].v2Fin = num3;
                    face[2].v3Fin = num4;
                    break;
                case 3:
                    face[2].usiDeb = num5;
                    face[2].v0Deb = num;
                    face[2].v1Deb = num2;
                    face[2].v2Deb = num3;
                    face[2].v3Deb = num4;
                    break;
            }
        }

        /// <summary>
        /// Traces a cut-out of width c whose left end is at x. The outline runs through chamfers,
        /// corner arcs and a middle bump or peak. Afterwards it may emit extra line pairs according
        /// to categ.
        /// </summary>
        internal void DrawGroup2WebSubType37(CCam Cam)
        {
            int num = 0;
            if (Cam == null)
            {
                return;
            }
            // Edges 1 and 2 measure from the far end of the shape, so that the cut-out ends a from
            // that end. Example: Length = 1000, a = 100 and c = 50 give x = 850. Edges 0 and 3
            // measure a from the start.
            if (edge == 1 || edge == 2)
            {
                x = Cam.Shape.Length - macro.a - macro.c;
            }
            else
            {
                x = macro.a;
            }
            // Edges 0 and 1 use arc angles from 180 to 0, and edges 2 and 3 use 0 to 180. The
            // values do not depend on num, unlike subtype 35.
            switch (edge)
            {
                case 0:
                    ad = 180.0;
                    aa = 0.0;
                    break;
                case 1:
                    ad = 180.0;
                    aa = 0.0;
                    break;
                case 2:
                    ad = 0.0;
                    aa = 180.0;
                    break;
                case 3:
                    ad = 0.0;
                    aa = 180.0;
                    break;
            }
            // Convert.ToInt32(edge < 2) passes 1 for edges 0 and 1 and 0 for edges 2 and 3. The
            // left side first climbs from y, using the alpha slope over E - e - d and then
            // straight segments.
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x - (Cam.Shape.E - macro.e - macro.d) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x, y + sgn * (Cam.Shape.E - macro.e - macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x, y + sgn * (Cam.Shape.E - macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The points at height E are offset by 0.001 above E. The beta slope over d sets how
            // far left of x this corner lies.
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x - macro.d * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180.0), y + sgn * (Cam.Shape.E + 0.001), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x - macro.r, y + sgn * (Cam.Shape.E + 0.001), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x - macro.r, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The corner arc of radius r is centred at (x, b), between the points x - r and x + r.
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x, y + sgn * macro.b, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.r, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // A positive s makes a rounded bump at the middle, c/2. It uses two quarter arcs of
            // radius s and rises s above b. Otherwise a peak is drawn with half-width h and height
            // i.
            if (macro.s > 0.0)
            {
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c / 2.0 - macro.s, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c / 2.0 - macro.s, y + sgn * (macro.b + macro.s), macro.s, 0.0, 90.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c / 2.0, y + sgn * (macro.b + macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c / 2.0 + macro.s, y + sgn * (macro.b + macro.s), macro.s, 90.0, 180.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c / 2.0 + macro.s, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c / 2.0 - macro.h, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Here i is added inside the sgn term, so it is mirrored with sgn.
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c / 2.0, y + sgn * (macro.b + macro.i), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c / 2.0, y + sgn * (macro.b + macro.i), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c / 2.0 + macro.h, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The right half mirrors the left around the cut-out: a second arc is centred at (x +
            // c, b), and the chamfers descend back to y.
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c - macro.r, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c, y + sgn * macro.b, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c + macro.r, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c + macro.r, y + sgn * (Cam.Shape.E + 0.001), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c + macro.d * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180.0), y + sgn * (Cam.Shape.E + 0.001), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c, y + sgn * (Cam.Shape.E - macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c, y + sgn * (Cam.Shape.E - macro.e - macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.c + (Cam.Shape.E - macro.e - macro.d) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // This increment runs after the contour, so the extra lines below use the next entry
            // number.
            num_entr++;
            // Edges 2 and 3 place the extra lines on level 2, and the other edges use level 1.
            switch (edge)
            {
                case 2:
                case 3:
                    num = 2;
                    break;
                default:
                    num = 1;
                    break;
            }
            // This chamfer code comes from alpha, beta, e, d and Shape.E. It is used only in the
            // ChanfreinsContinus branch.
            int standardChamferUsiFromValue = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.e, macro.d, Cam.Shape.E);
            if (categ == "ChanfreinsContinus")
            {
                // Each line runs across the width from -B/2 to B/2. It sits outside the cut-out by
                // |(E - d) / tan(alpha)|. Example: E = 10, d = 2 and alpha = 45 put it 8 before x.
                // Only the first point of each line carries the chamfer values.
                un_entraxe((Niveau)num, num_entr, x - Math.Abs((Cam.Shape.E - macro.d) / Math.Tan(macro.alpha * Math.PI / 180.0)), (0.0 - Cam.Shape.B) / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)standardChamferUsiFromValue, macro.alpha, macro.beta, macro.d, macro.e);
                un_entraxe((Niveau)num, num_entr, x - Math.Abs((Cam.Shape.E - macro.d) / Math.Tan(macro.alpha * Math.PI / 180.0)), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                num_entr++;
                un_entraxe((Niveau)num, num_entr, x + macro.c + Math.Abs((Cam.Shape.E - macro.d) / Math.Tan(macro.alpha * Math.PI / 180.0)), (0.0 - Cam.Shape.B) / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)standardChamferUsiFromValue, macro.alpha, macro.beta, macro.d, macro.e);
                un_entraxe((Niveau)num, num_entr, x + macro.c + Math.Abs((Cam.Shape.E - macro.d) / Math.Tan(macro.alpha * Math.PI / 180.0)), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                num_entr++;
            }
            else if (categ == "Mixte")
            {
                // Each Mixte line runs from 0 to -B at x and at x + c, with no chamfer values.
                un_entraxe((Niveau)num, num_entr, x, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe((Niveau)num, num_entr, x, 0.0 - Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                num_entr++;
                un_entraxe((Niveau)num, num_entr, x + macro.c, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe((Niveau)num, num_entr, x + macro.c, 0.0 - Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // This final increment runs for any categ, including values that match neither branch.
            num_entr++;
        }
    }
}
