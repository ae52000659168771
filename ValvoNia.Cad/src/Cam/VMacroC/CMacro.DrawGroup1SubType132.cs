/*
 * Builds three macro outlines on a CMacro from the instance's macro dimensions, its current edge,
 * base coordinate y and direction sign sgn, and the section sizes in Cam.Shape. Each method emits
 * its contour as a fixed run of un_point calls, where a non-zero radius with start and end angles
 * marks an arc, and the closing point goes on edge 3 - edge, which maps 0 to 3 and 1 to 2.
 * SubType132 and SubType138 then store chamfer or bevel values on face entries: in the Deb fields
 * when edge is 0 or 3, in the Fin fields otherwise. SubType132 also negates macro.alpha for edges
 * 1 and 2, so that shared value changes with each such call.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Traces a slanted profile cut with two pockets of radius r, one near each flange, then
        /// records the d/e and b/c chamfers on face[1] and face[2].
        /// </summary>
        internal void DrawGroup1SubType132(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }

            // num is 0 only when categ equals "Profile". Any other value, null included, makes the
            // method draw and store nothing.
            int num;
            if (categ == "Profile")
            {
                num = 0;
            }
            else
            {
                num = 1;
            }

            if (num == 0)
            {
                // Edges 0 and 3 sweep the arcs from 270 to 90 and edges 1 and 2 from 90 to 270.
                // Any other edge value leaves ad and aa as they were.
                switch (edge)
                {
                    case 0:
                        {
                            ad = 270;
                            aa = 90;
                            break;
                        }

                    case 1:
                        {
                            ad = 90;
                            aa = 270;
                            break;
                        }

                    case 2:
                        {
                            ad = 90;
                            aa = 270;
                            break;
                        }

                    case 3:
                        {
                            ad = 270;
                            aa = 90;
                            break;
                        }
                }

                // Taking the absolute value keeps every tan(num2) offset non-negative, so the sign
                // of alpha only picks the branch below.
                double num2 = System.Math.Abs(macro.alpha) * 3.1415926535897931 / 180;
                if (edge == 1 || edge == 2)
                {
                    // This writes back to the shared macro.alpha, and a second call on edge 1 or 2
                    // flips it back. With alpha = 10, edges 0 and 3 take the first branch, while
                    // edges 1 and 2 see -10 and take the else branch.
                    macro.alpha *= -1;
                }

                // d and b are read as angles in degrees here. They only shift the first and last
                // points.
                double num3 = macro.d * 3.1415926535897931 / 180;
                double num4 = macro.b * 3.1415926535897931 / 180;
                // alpha = 0 also falls to the else branch. There num2 is 0, so every tan term
                // vanishes and x reduces to values such as a - r.
                if (macro.alpha > 0)
                {
                    // With d negative the cut starts at x = 0. Otherwise it starts at (E -
                    // e)·(tan|alpha| + tan d): for E = 10, e = 4, alpha = 45 and d = 0 that is 6·1
                    // + 6·0 = 6.
                    if (macro.d < 0)
                    {
                        un_point((Niveau)niv, edge, 0, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }
                    else
                    {
                        un_point((Niveau)niv, edge, (Cam.Shape.E - macro.e) * System.Math.Tan(num2) + (Cam.Shape.E - macro.e) * System.Math.Tan(num3), y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }

                    // x follows the slope depth·tan|alpha| at each y step of E - e and E, then
                    // jumps out to a - r for the first pocket.
                    un_point((Niveau)niv, edge, (Cam.Shape.E - macro.e) * System.Math.Tan(num2), y + (double)sgn * (Cam.Shape.E - macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, Cam.Shape.E * System.Math.Tan(num2), y + (double)sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.a - macro.r, y + (double)sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // The arc's centre sits at depth E + r, midway between the points at E and E +
                    // 2r. That gives a half-round pocket end of radius r.
                    un_point((Niveau)niv, edge, macro.a - macro.r, y + (double)sgn * (Cam.Shape.E + macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.a - macro.r, y + (double)sgn * (Cam.Shape.E + 2 * macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, (Cam.Shape.E + 2 * macro.r) * System.Math.Tan(num2), y + (double)sgn * (Cam.Shape.E + 2 * macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // The same pattern repeats near the far side, with depths measured back from
                    // H. The pocket x is shifted by the slope offset of that depth.
                    un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E - 2 * macro.r) * System.Math.Tan(num2), y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + 2 * macro.r)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E - 2 * macro.r) * System.Math.Tan(num2) + macro.a - macro.r, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + 2 * macro.r)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E - 2 * macro.r) * System.Math.Tan(num2) + macro.a - macro.r, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + macro.r)), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E - 2 * macro.r) * System.Math.Tan(num2) + macro.a - macro.r, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E) * System.Math.Tan(num2), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E + macro.c) * System.Math.Tan(num2), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // With b negative the cut closes at H·tan|alpha| on the opposite edge.
                    // Otherwise the c offset and the b angle over E - e move that point.
                    if (macro.b < 0)
                    {
                        un_point((Niveau)niv, 3 - edge, Cam.Shape.H * System.Math.Tan(num2), y + (double)sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }
                    else
                    {
                        un_point((Niveau)niv, 3 - edge, ((Cam.Shape.H - Cam.Shape.E) + macro.c) * System.Math.Tan(num2) + (Cam.Shape.E - macro.e) * System.Math.Tan(num4), y + (double)sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }
                }
                else
                {
                    // The mirrored branch measures its slope offsets from H - E + c. The pocket
                    // order therefore runs from the far side back to the near side.
                    if (macro.d < 0)
                    {
                        un_point((Niveau)niv, edge, Cam.Shape.H * System.Math.Tan(num2), y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }
                    else
                    {
                        un_point((Niveau)niv, edge, ((Cam.Shape.H - Cam.Shape.E) + macro.c) * System.Math.Tan(num2) + (Cam.Shape.E - macro.e) * System.Math.Tan(num3), y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }

                    un_point((Niveau)niv, edge, ((Cam.Shape.H - Cam.Shape.E) + macro.c) * System.Math.Tan(num2), y + (double)sgn * (Cam.Shape.E - macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E) * System.Math.Tan(num2), y + (double)sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E - 2 * macro.r) * System.Math.Tan(num2) + macro.a - macro.r, y + (double)sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E - 2 * macro.r) * System.Math.Tan(num2) + macro.a - macro.r, y + (double)sgn * (Cam.Shape.E + macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E - 2 * macro.r) * System.Math.Tan(num2) + macro.a - macro.r, y + (double)sgn * (Cam.Shape.E + 2 * macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, (Cam.Shape.H - Cam.Shape.E - 2 * macro.r) * System.Math.Tan(num2), y + (double)sgn * (Cam.Shape.E + 2 * macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // From here the x values drop back to the E-based slope and the plain a - r
                    // pocket. This mirrors the first branch's opening.
                    un_point((Niveau)niv, edge, (Cam.Shape.E + 2 * macro.r) * System.Math.Tan(num2), y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + 2 * macro.r)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.a - macro.r, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + 2 * macro.r)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.a - macro.r, y + (double)sgn * (Cam.Shape.H - (Cam.Shape.E + macro.r)), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.a - macro.r, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, Cam.Shape.E * System.Math.Tan(num2), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, (Cam.Shape.E - macro.e) * System.Math.Tan(num2), y + (double)sgn * ((Cam.Shape.H - Cam.Shape.E) + macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // b negative ends at x = 0 on the opposite edge. Otherwise the end moves out
                    // by (E - e) times the tangents of |alpha| and b.
                    if (macro.b < 0)
                    {
                        un_point((Niveau)niv, 3 - edge, 0, y + (double)sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }
                    else
                    {
                        un_point((Niveau)niv, 3 - edge, (Cam.Shape.E - macro.e) * System.Math.Tan(num2) + (Cam.Shape.E - macro.e) * System.Math.Tan(num4), y + (double)sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }
                }

                int num7;
                if (edge != 0)
                {
                    num7 = 0;
                }
                else
                {
                    num7 = 1;
                }

                // num7 != 0 means edge 0, so this test holds exactly for edges 0 and 3.
                if (num7 != 0 || edge == 3)
                {
                    // The d/e pair goes to face[1] and the b/c pair to face[2]. Each is classified
                    // against the thickness E.
                    face[1].usiDeb = GetStandardChamferUsiFromValue(macro.d, 0, 0, macro.e, Cam.Shape.E);
                    face[1].v0Deb = macro.d;
                    face[1].v2Deb = macro.e;
                    face[2].usiDeb = GetStandardChamferUsiFromValue(macro.b, 0, 0, macro.c, Cam.Shape.E);
                    face[2].v0Deb = macro.b;
                    face[2].v2Deb = macro.c;
                    return;
                }

                // Edges 1 and 2, and any other edge value, store the same values in the Fin fields
                // instead.
                face[1].usiFin = GetStandardChamferUsiFromValue(macro.d, 0, 0, macro.e, Cam.Shape.E);
                face[1].v0Fin = macro.d;
                face[1].v2Fin = macro.e;
                face[2].usiFin = GetStandardChamferUsiFromValue(macro.b, 0, 0, macro.c, Cam.Shape.E);
                face[2].v0Fin = macro.b;
                face[2].v2Fin = macro.c;
            }
        }

        /// <summary>
        /// Draws a slot of width b and depth a, centred at an offset set by alpha, across a span
        /// from H/2 to -H/2. Unlike SubType132, it does not check Cam for null.
        /// </summary>
        internal void DrawGroup1SubType137(CCam Cam)
        {
            // The offset grows linearly with alpha: alpha = 90 with H = 200 gives 90·200/4/90 =
            // 50. alpha = 0 centres the slot at 0, and negative alpha moves it the other way.
            double num = macro.alpha * Cam.Shape.H / 4 / 90;
            un_point(Niveau.AME, edge, 0, Cam.Shape.H / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, 0, num + macro.b / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, macro.a, num + macro.b / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // Only an exact match of r with b/2 gives a single half-circle end. Any other r,
            // larger or smaller, takes the two-corner path.
            if (macro.r == macro.b / 2)
            {
                switch (edge)
                {
                    case 0:
                    case 3:
                        {
                            ad = 270;
                            aa = 90;
                            break;
                        }

                    case 1:
                    case 2:
                        {
                            ad = 90;
                            aa = 270;
                            break;
                        }
                }

                // The centre (a, num) with radius b/2 spans from the slot's top side to its bottom
                // side.
                un_point(Niveau.AME, edge, macro.a, num, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
            }
            else
            {
                // The two quarter arcs use separate angle pairs: ad/aa for the upper corner and
                // num3/num4 for the lower one. For edges 0 and 3 the sweeps are 270–0 and 0–90.
                double num3 = 0;
                double num4 = 0;
                switch (edge)
                {
                    case 0:
                    case 3:
                        {
                            ad = 270;
                            aa = 0;
                            num3 = 0;
                            num4 = 90;
                            break;
                        }

                    case 1:
                    case 2:
                        {
                            ad = 180;
                            aa = 270;
                            num3 = 90;
                            num4 = 180;
                            break;
                        }
                }

                // With b = 20, r = 5 and num = 50, the corner centres are (a, 55) and (a, 45),
                // joined by a straight line at x = a + 5.
                un_point((Niveau)niv, edge, macro.a, num + macro.b / 2 - macro.r, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.a + macro.r, num + macro.b / 2 - macro.r, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.a + macro.r, num - macro.b / 2 + macro.r, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.a, num - macro.b / 2 + macro.r, macro.r, num3, num4, ContourChamfer.None, 0, 0, 0, 0);
            }

            // The outline returns to x = 0 along the slot's lower side, then closes at -H/2 on the
            // opposite edge.
            un_point(Niveau.AME, edge, macro.a, num - macro.b / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, 0, num - macro.b / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, 3 - edge, 0, -Cam.Shape.H / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
        }

        internal void DrawGroup1SubType138(CCam Cam)
        {
            // Tan(Atan(x)) returns x, so num2 is a/b times the half width e/2 widened by A *
            // tan(alpha); num does the same with c / (B - b).
            double num2 = System.Math.Tan(System.Math.Atan(macro.a / macro.b)) * (macro.e / 2 + Cam.Shape.A * System.Math.Tan(macro.alpha * 3.1415926535897931 / 180));
            double num = System.Math.Tan(System.Math.Atan(macro.c / (Cam.Shape.B - macro.b))) * (macro.e / 2 + Cam.Shape.A * System.Math.Tan(macro.alpha * 3.1415926535897931 / 180));
            // The AILE_SUP outline runs from (a, y - sgn·B) to (c, y) on the opposite edge. It
            // passes a slot centred b from y, with half width e/2 + A·tan(alpha): 5 for e = 10 and
            // alpha = 0, and 25 for A = 20 and alpha = 45.
            un_point(Niveau.AILE_SUP, edge, macro.a, y + (double)sgn * (0 - Cam.Shape.B), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // Convert.ToInt32(alpha > 0) casts 1 or 0 to ContourChamfer, and alpha is passed as
            // its value. Only the slot-side points carry it.
            un_point(Niveau.AILE_SUP, edge, num, y + (double)sgn * (0 - macro.b - macro.e / 2 - Cam.Shape.A * System.Math.Tan(macro.alpha * 3.1415926535897931 / 180)), 0, 0, 0, (ContourChamfer)Convert.ToInt32(macro.alpha > 0), macro.alpha, 0, 0, 0);
            un_point(Niveau.AILE_SUP, edge, macro.d, y + (double)sgn * (0 - macro.b - macro.e / 2 - Cam.Shape.A * System.Math.Tan(macro.alpha * 3.1415926535897931 / 180)), 0, 0, 0, (ContourChamfer)Convert.ToInt32(macro.alpha > 0), macro.alpha, 0, 0, 0);
            un_point(Niveau.AILE_SUP, edge, macro.d, y + (double)sgn * (0 - macro.b + macro.e / 2 + Cam.Shape.A * System.Math.Tan(macro.alpha * 3.1415926535897931 / 180)), 0, 0, 0, (ContourChamfer)Convert.ToInt32(macro.alpha > 0), macro.alpha, 0, 0, 0);
            un_point(Niveau.AILE_SUP, edge, num2, y + (double)sgn * (0 - macro.b + macro.e / 2 + Cam.Shape.A * System.Math.Tan(macro.alpha * 3.1415926535897931 / 180)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_SUP, 3 - edge, macro.c, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // AILE_INF walks the same slot in the opposite direction, from (a, y) to (c, y -
            // sgn·B). This swaps which end meets which flange edge.
            un_point(Niveau.AILE_INF, edge, macro.a, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_INF, edge, num2, y + (double)sgn * (0 - macro.b + macro.e / 2 + Cam.Shape.A * System.Math.Tan(macro.alpha * 3.1415926535897931 / 180)), 0, 0, 0, (ContourChamfer)Convert.ToInt32(macro.alpha > 0), macro.alpha, 0, 0, 0);
            un_point(Niveau.AILE_INF, edge, macro.d, y + (double)sgn * (0 - macro.b + macro.e / 2 + Cam.Shape.A * System.Math.Tan(macro.alpha * 3.1415926535897931 / 180)), 0, 0, 0, (ContourChamfer)Convert.ToInt32(macro.alpha > 0), macro.alpha, 0, 0, 0);
            un_point(Niveau.AILE_INF, edge, macro.d, y + (double)sgn * (0 - macro.b - macro.e / 2 - Cam.Shape.A * System.Math.Tan(macro.alpha * 3.1415926535897931 / 180)), 0, 0, 0, (ContourChamfer)Convert.ToInt32(macro.alpha > 0), macro.alpha, 0, 0, 0);
            un_point(Niveau.AILE_INF, edge, num, y + (double)sgn * (0 - macro.b - macro.e / 2 - Cam.Shape.A * System.Math.Tan(macro.alpha * 3.1415926535897931 / 180)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_INF, 3 - edge, macro.c, y + (double)sgn * (0 - Cam.Shape.B), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            int num4;
            if (edge != 0)
            {
                num4 = 0;
            }
            else
            {
                num4 = 1;
            }

            // num4 != 0 means edge 0, so the Deb fields are written for edges 0 and 3 only.
            if (num4 != 0 || edge == 3)
            {
                // usi is 1 when a is positive and 0 otherwise. v0 is the bevel angle in degrees: a
                // = b gives 45.
                face[0].usiDeb = Convert.ToInt32(macro.a > 0);
                face[0].v0Deb = System.Math.Atan(macro.a / macro.b) * 180 / 3.1415926535897931;
                face[3].usiDeb = Convert.ToInt32(macro.c > 0);
                // The depth here is B - b, as num above also divides c by B - b.
                face[3].v0Deb = System.Math.Atan(macro.c / (Cam.Shape.B - macro.b)) * 180 / 3.1415926535897931;
                return;
            }

            // Edges 1 and 2, and any other edge value, record the same bevels in the Fin fields.
            face[0].usiFin = Convert.ToInt32(macro.a > 0);
            face[0].v0Fin = System.Math.Atan(macro.a / macro.b) * 180 / 3.1415926535897931;
            face[3].usiFin = Convert.ToInt32(macro.c > 0);
            face[3].v0Fin = System.Math.Atan(macro.c / (Cam.Shape.B - macro.b)) * 180 / 3.1415926535897931;
        }
    }
}
