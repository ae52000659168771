/*
 * Each method draws one profile on the current edge, feeding points in drawing order to un_point
 * or, in DrawGroup2WebSubType32, to un_entraxe. The dimensions come from macro (a, b, c, d, e, r,
 * s) and from Cam.Shape. The methods read the fields niv, edge, y and sgn but never assign them: y
 * is the base coordinate and sgn multiplies every offset taken from it. An arc is one call that
 * carries a radius and start and end angles in degrees, and these are chosen per edge 0 to 3 so
 * that the same profile comes out mirrored on each edge. Every method returns at once on a null
 * Cam and overwrites the scratch fields ad, aa, a1, a2 and x.
 */
using System;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Draws an open profile from (a, y) along sgn to the level H - c, with an optional corner
        /// of radius e. It then runs back toward x = 0 around a half-round of radius r centred at
        /// b, whose sides reach the level H - d and which has an optional fillet of radius s on
        /// each side. Because the points are emitted in drawing order, moving any call changes the
        /// shape.
        /// </summary>
        internal void DrawGroup2WebSubType30(ValvoNia.Cad.Cam.CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // The first run stops e short of H - c so that the radius-e corner ends level with H -
            // c. For example, H = 300, c = 20, e = 10, y = 0 and sgn = 1 put the second point at
            // 270 and end the corner at (a - 10, 280).
            un_point((Niveau)niv, edge, macro.a, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.H - macro.c - macro.e), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            if (macro.e != 0.0)
            {
                // The corner angles depend on the edge because each edge mirrors the profile. The
                // switch has no default, so for an edge outside 0 to 3 ad and aa keep the values
                // left by the last step.
                switch (edge)
                {
                    case 0:
                        ad = 270.0;
                        aa = 0.0;
                        break;
                    case 1:
                        ad = 180.0;
                        aa = 270.0;
                        break;
                    case 2:
                        ad = 90.0;
                        aa = 180.0;
                        break;
                    case 3:
                        ad = 0.0;
                        aa = 90.0;
                        break;
                }
                // This arc call passes the radius as the fifth argument together with ad and aa.
                // Its coordinates are offset by the radius from both neighbouring points.
                un_point((Niveau)niv, edge, macro.a - macro.e, y + sgn * (Cam.Shape.H - macro.c - macro.e), macro.e, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.a - macro.e, y + sgn * (Cam.Shape.H - macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The run at H - c stops at b + r + s, which leaves room for the fillet and the
            // half-round.
            un_point((Niveau)niv, edge, macro.b + macro.r + macro.s, y + sgn * (Cam.Shape.H - macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // When s is zero the fillet is skipped, so the run meets the side at b + r as a sharp
            // corner.
            if (macro.s != 0.0)
            {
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
                // The fillet is placed one s beyond the run, at H - c + s, so that it turns from
                // the run into the side at x = b + r.
                un_point((Niveau)niv, edge, macro.b + macro.r + macro.s, y + sgn * (Cam.Shape.H - macro.c + macro.s), macro.s, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.b + macro.r, y + sgn * (Cam.Shape.H - macro.c + macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            un_point((Niveau)niv, edge, macro.b + macro.r, y + sgn * (Cam.Shape.H - macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Edges 0 and 1 sweep the half-round from 180 to 360, and edges 2 and 3 sweep it from
            // 0 to 180, which flips the side the half-circle bulges toward.
            switch (edge)
            {
                case 0:
                case 1:
                    ad = 180.0;
                    aa = 360.0;
                    break;
                case 2:
                case 3:
                    ad = 0.0;
                    aa = 180.0;
                    break;
            }
            // The half-round is centred at (b, H - d) and joins the side at b + r to the side at b
            // - r.
            un_point((Niveau)niv, edge, macro.b, y + sgn * (Cam.Shape.H - macro.d), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.b - macro.r, y + sgn * (Cam.Shape.H - macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The second side mirrors the first one about b and returns to the fillet level.
            un_point((Niveau)niv, edge, macro.b - macro.r, y + sgn * (Cam.Shape.H - macro.c + macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            if (macro.s != 0.0)
            {
                // For each edge, these angles mirror the ones used by the first fillet.
                switch (edge)
                {
                    case 0:
                        ad = 0.0;
                        aa = 90.0;
                        break;
                    case 1:
                        ad = 90.0;
                        aa = 180.0;
                        break;
                    case 2:
                        ad = 180.0;
                        aa = 270.0;
                        break;
                    case 3:
                        ad = 270.0;
                        aa = 0.0;
                        break;
                }
                un_point((Niveau)niv, edge, macro.b - macro.r - macro.s, y + sgn * (Cam.Shape.H - macro.c + macro.s), macro.s, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.b - macro.r - macro.s, y + sgn * (Cam.Shape.H - macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The profile ends by running along the H - c level to x = 0.
            un_point((Niveau)niv, edge, 0.0, y + sgn * (Cam.Shape.H - macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }

        /// <summary>
        /// Draws a profile that rises at x = 0 to E + c and runs out to a. It then follows an arc
        /// of radius r and a straight line to (0, E + c + b), and the arc's end angle is solved so
        /// that this line leaves the arc tangentially.
        /// </summary>
        internal void DrawGroup2WebSubType31(ValvoNia.Cad.Cam.CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // The fields are reused as scratch: a1, b1 and b2 hold the coefficients of (b - 2r)t²
            // - 2ar·t - br² = 0, and a2 holds its discriminant.
            a1 = macro.b - 2.0 * macro.r;
            b1 = -2.0 * macro.a * macro.r;
            b2 = 0.0 - macro.b * macro.r * macro.r;
            a2 = b1 * b1 - 4.0 * a1 * b2;
            // Takes the root (-b1 + sqrt(a2)) / (2·a1), with Abs applied to the numerator only. If
            // the discriminant is negative or b equals 2r, t falls back to 0. Example: a = 10, b =
            // 20 and r = 5 give coefficients 10, -100 and -500, a discriminant of 30000 and t ≈
            // 13.66.
            if (a2 >= 0.0 && a1 != 0.0)
            {
                b1 = Math.Abs(0.0 - b1 + Math.Sqrt(a2)) / 2.0 / a1;
            }
            else
            {
                b1 = 0.0;
            }
            // a1 now becomes the arc's end angle in degrees, atan(b / (a + t)), which is about
            // 40.2° in the example. At that angle -a·sin + (b - r)·cos - r ≈ 0, so the closing
            // line is tangent to the arc.
            a1 = Math.Atan(macro.b / (macro.a + b1)) * 180.0 / Math.PI;
            un_point((Niveau)niv, edge, 0.0, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + sgn * (Cam.Shape.E + macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.E + macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // In each case one angle is fixed at 90 or 270 and the other is shifted by a1, with
            // the direction mirrored per edge. In the example, edge 0 gives ad ≈ 310.2 and aa =
            // 90.
            switch (edge)
            {
                case 0:
                    ad = 270.0 + a1;
                    aa = 90.0;
                    break;
                case 1:
                    ad = 90.0;
                    aa = 270.0 - a1;
                    break;
                case 2:
                    ad = 90.0 + a1;
                    aa = 270.0;
                    break;
                case 3:
                    ad = 270.0;
                    aa = 90.0 - a1;
                    break;
            }
            un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.E + macro.c + macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // This is the arc's end point: the centre (a, E + c + r) plus r·(sin a1, cos a1) along
            // sgn.
            un_point((Niveau)niv, edge, macro.a + macro.r * Math.Sin(a1 * Math.PI / 180.0), y + sgn * (Cam.Shape.E + macro.c + macro.r + macro.r * Math.Cos(a1 * Math.PI / 180.0)), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + sgn * (Cam.Shape.E + macro.c + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }

        /// <summary>
        /// Draws a pointed slot of width a centred at x as contour num_entr. The slot spans -A to
        /// A, and its apexes at ±c are rounded with radius s when s is positive. The method then
        /// draws a notch of width a and depth b with corner radius r.
        /// </summary>
        internal void DrawGroup2WebSubType32(ValvoNia.Cad.Cam.CCam Cam)
        {
            double startX;
            double startY;
            double endX;
            double endY;
            double centerX;
            double centerY;
            if (Cam == null)
            {
                return;
            }
            // Edges 1 and 2 measure d back from the shape's length, and the other edges measure it
            // from 0. For example, Length 1000 and d = 150 give x = 850 on edge 1 and x = 150 on
            // edge 0.
            if (edge == 1 || edge == 2)
            {
                x = Cam.Shape.Length - macro.d;
            }
            else
            {
                x = macro.d;
            }
            // a1 is the apex half-angle in radians, between a slanted side and the vertical
            // through x. a2 = s / tan(a1) is the distance from the apex along a side to where a
            // fillet of radius s touches that side.
            a1 = Math.Atan((macro.a / 2.0) / (macro.c - Cam.Shape.A));
            a2 = macro.s / Math.Tan(a1);
            short level = 1;
            // The XOR is true exactly when edge is 2 or 3, since both cannot hold at once, so
            // those edges use level 2.
            if (edge == 2 ^ edge == 3)
            {
                level = 2;
            }
            // The first contour climbs the left side from -A to A and then heads toward the top
            // apex at (x, c).
            un_entraxe((Niveau)level, num_entr, x - macro.a / 2.0, 0.0 - Cam.Shape.A, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)level, num_entr, x - macro.a / 2.0, Cam.Shape.A, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            if (macro.s > 0.0)
            {
                // The tangent points lie a2 back from the apex along both sides. The centre lies
                // on x at c - s / sin(a1), which the square root yields because a2·sin(a1) =
                // s·cos(a1). Example: a = 40, c = 30, A = 10 and s = 5 give a1 = 45° and a2 = 5,
                // with tangent points at y ≈ 26.46 and the centre at y ≈ 22.93.
                startX = x - a2 * Math.Sin(a1);
                startY = macro.c - a2 * Math.Cos(a1);
                endX = x + a2 * Math.Sin(a1);
                endY = startY;
                centerX = x;
                centerY = macro.c - a2 * Math.Cos(a1) - Math.Sqrt(macro.s * macro.s - a2 * Math.Sin(a1) * (a2 * Math.Sin(a1)));
                // The values from Angle_2_Points are turned into 360 minus the value on edges 0
                // and 1. On edges 2 and 3 they are used as they are, with start and end swapped.
                switch (edge)
                {
                    case 0:
                    case 1:
                        ad = 360.0 - Angle_2_Points(startX, startY, centerX, centerY);
                        aa = 360.0 - Angle_2_Points(endX, endY, centerX, centerY);
                        break;
                    case 2:
                    case 3:
                        ad = Angle_2_Points(endX, endY, centerX, centerY);
                        aa = Angle_2_Points(startX, startY, centerX, centerY);
                        break;
                }
                un_entraxe((Niveau)level, num_entr, startX, startY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe((Niveau)level, num_entr, centerX, centerY, macro.s, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe((Niveau)level, num_entr, endX, endY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                // With no fillet, the contour passes through the sharp apex.
                un_entraxe((Niveau)level, num_entr, x, macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The right side runs down from A to -A, and the bottom apex then mirrors the top one
            // about y = 0.
            un_entraxe((Niveau)level, num_entr, x + macro.a / 2.0, Cam.Shape.A, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)level, num_entr, x + macro.a / 2.0, 0.0 - Cam.Shape.A, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            if (macro.s > 0.0)
            {
                startX = x + a2 * Math.Sin(a1);
                startY = 0.0 - macro.c + a2 * Math.Cos(a1);
                endX = x - a2 * Math.Sin(a1);
                endY = startY;
                centerX = x;
                centerY = 0.0 - macro.c + a2 * Math.Cos(a1) + Math.Sqrt(macro.s * macro.s - a2 * Math.Sin(a1) * (a2 * Math.Sin(a1)));
                switch (edge)
                {
                    case 0:
                    case 1:
                        ad = 360.0 - Angle_2_Points(startX, startY, centerX, centerY);
                        aa = 360.0 - Angle_2_Points(endX, endY, centerX, centerY);
                        break;
                    case 2:
                    case 3:
                        ad = Angle_2_Points(endX, endY, centerX, centerY);
                        aa = Angle_2_Points(startX, startY, centerX, centerY);
                        break;
                }
                un_entraxe((Niveau)level, num_entr, startX, startY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe((Niveau)level, num_entr, centerX, centerY, macro.s, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe((Niveau)level, num_entr, endX, endY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                un_entraxe((Niveau)level, num_entr, x, 0.0 - macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The counter is advanced once per call, so the slot above keeps its own contour
            // number.
            num_entr++;
            // The second outline is a notch of width a at x, going from y to the depth b along
            // sgn. Its second argument is 1 for edges 0 and 1 and 0 for edges 2 and 3.
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x - macro.a / 2.0, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x - macro.a / 2.0, y + sgn * (macro.b - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // When r is zero both corner arcs are skipped, and the sides meet the bottom at sharp
            // corners.
            if (macro.r != 0.0)
            {
                switch (edge)
                {
                    case 0:
                    case 1:
                        ad = 180.0;
                        aa = 270.0;
                        break;
                    case 2:
                    case 3:
                        ad = 90.0;
                        aa = 180.0;
                        break;
                }
                // The corner arc is offset by r from both the side and the line at depth b.
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x - macro.a / 2.0 + macro.r, y + sgn * (macro.b - macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x - macro.a / 2.0 + macro.r, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.a / 2.0 - macro.r, y + sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            if (macro.r != 0.0)
            {
                switch (edge)
                {
                    case 0:
                    case 1:
                        ad = 270.0;
                        aa = 0.0;
                        break;
                    case 2:
                    case 3:
                        ad = 0.0;
                        aa = 90.0;
                        break;
                }
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.a / 2.0 - macro.r, y + sgn * (macro.b - macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.a / 2.0, y + sgn * (macro.b - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The outline ends back at level y on the far side, so the notch stays open at y.
            un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), x + macro.a / 2.0, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }

        /// <summary>
        /// Draws a slant from (a + b, y) to (a, y + sgn·c), a run to s, a fillet of radius s and a
        /// run to x = 0. It then stores the slant angle as machining data on one end of face 1 or
        /// face 2.
        /// </summary>
        internal void DrawGroup2WebSubType33(ValvoNia.Cad.Cam.CCam Cam)
        {
            bool flag = Cam == null;
            if (flag)
            {
                return;
            }
            bool flag2 = macro.b != 0.0;
            if (flag2)
            {
                this.a1 = Math.Atan(macro.b / macro.c);
            }
            else
            {
                this.a1 = 0.0;
            }
            this.a2 = macro.r * Math.Tan((90.0 - this.a1) / 2.0 * Math.PI / 180.0);
            this.a3 = this.a2 * Math.Cos((90.0 - this.a1) * Math.PI / 180.0);
            un_point((Niveau)niv, edge, macro.a + macro.b, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + sgn * macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.s, y + sgn * macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.s, y + sgn * macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The fillet is centred at (s, c + s) and turns the run at c up into the level c + s
            // that ends at x = 0.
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
            un_point((Niveau)niv, edge, macro.s, y + sgn * (macro.c + macro.s), macro.s, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + sgn * (macro.c + macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // This is the slant angle in degrees, measured from the sgn direction. For example, b
            // = 10 and c = 10 give 45.
            double angle = Math.Atan(macro.b / macro.c) * 180.0 / Math.PI;
            double value1 = 0.0;
            double value2 = 0.0;
            double value3 = 0.0;
            int machining = 1;
            // Edge 0 writes the Deb (start) fields of face[1] and edge 1 writes its Fin (end)
            // fields. Edge 2 writes the Fin fields of face[2] and edge 3 writes its Deb fields.
            // Any other edge writes nothing, and the angle is stored with machining 1 and zero
            // values.
            switch (edge)
            {
                case 0:
                    face[1].usiDeb = machining;
                    face[1].v0Deb = angle;
                    face[1].v1Deb = value1;
                    face[1].v2Deb = value2;
                    face[1].v3Deb = value3;
                    break;
                case 1:
                    face[1].usiFin = machining;
                    face[1].v0Fin = angle;
                    face[1].v1Fin = value1;
                    face[1].v2Fin = value2;
                    face[1].v3Fin = value3;
                    break;
                case 2:
                    face[2].usiFin = machining;
                    face[2].v0Fin = angle;
                    face[2].v1Fin = value1;
                    face[2].v2Fin = value2;
                    face[2].v3Fin = value3;
                    break;
                case 3:
                    face[2].usiDeb = machining;
                    face[2].v0Deb = angle;
                    face[2].v1Deb = value1;
                    face[2].v2Deb = value2;
                    face[2].v3Deb = value3;
                    break;
            }
        }
    }
}
