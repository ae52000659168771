/*
 * Builds cutting contours for four macro subtypes by calling un_point in a fixed order, one point
 * per call, so the order of the calls is the order of the contour's points. Each method reads
 * shared fields: edge, niv, y, sgn and the macro dimensions, together with the Cam.Shape sizes, so
 * the caller must set them before calling. Each method also writes the shared ad and aa fields,
 * and some write x1 and the bInteraction flags. Every y is formed as y plus sgn times an offset,
 * so sgn sets which way offsets run from the base y. The last point of each contour goes on edge 3
 * - edge, which maps 0 to 3 and 1 to 2.
 */
#pragma warning disable
using System;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Emits nothing unless the shape category is FU02S or FU02; the category and whether edge
        /// is 0 or 3 pick one of four ad/aa pairs.
        /// </summary>
        internal void DrawGroup1SubType158(CCam Cam)
        {
            // Any other category leaves ad, aa and the contour untouched.
            if (Cam.Shape.Category == Profile_Category.FU02S || Cam.Shape.Category == Profile_Category.FU02)
            {
                if (Cam.Shape.Category == Profile_Category.FU02S)
                {
                    // Edges 0 and 3 share one pair and every other edge value gets the other, so
                    // edges outside 0 to 3 fall into the else branch.
                    if (edge == 0 || edge == 3)
                    {
                        ad = 270.0;
                        aa = 0.0;
                    }
                    else
                    {
                        ad = 180.0;
                        aa = 270.0;
                    }
                }
                else if (edge == 0 || edge == 3)
                {
                    ad = 0.0;
                    aa = 90.0;
                }
                else
                {
                    ad = 90.0;
                    aa = 180.0;
                }
                // The first two points differ only by 0.0001 in x, and the third call carries
                // macro.r with ad and aa in the slots after y. The added sgn * 0.0 leaves y itself
                // as the coordinate.
                un_point((Niveau)niv, edge, macro.r, y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.r + 0.0001, y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * 0.0, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * macro.r, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Runs from H - macro.b down the first axis to H - E1, then to the full height H
                // on the mirrored edge.
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E1), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The x offset is E times the tangent of macro.h, taken in degrees and turned into
                // radians; for example, with h = 45 and E = 10, tan is 1, so x = macro.a + 10.
                un_point((Niveau)niv, 3 - edge, macro.a + Cam.Shape.E * Math.Tan(macro.h * Math.PI / 180.0), y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
        }

        /// <summary>
        /// Runs only for FU02S. It sets ad/aa for the second arc and keeps a separate c/d pair,
        /// local to this call, for the first arc.
        /// </summary>
        internal void DrawGroup1SubType159(CCam Cam)
        {
            double c;
            double d;
            if (Cam.Shape.Category == Profile_Category.FU02S)
            {
                if (edge == 0 || edge == 3)
                {
                    ad = 0.0;
                    aa = 90.0;
                    c = 270.0;
                    d = 0.0;
                }
                else
                {
                    ad = 90.0;
                    aa = 180.0;
                    c = 180.0;
                    d = 270.0;
                }
                un_point((Niveau)niv, edge, macro.s, y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // When macro.l is 0, the near-duplicate point and the arc call through c and d are
                // added; otherwise the contour goes straight from x = macro.s on the base line to
                // the point at offset macro.s.
                if (macro.l == 0.0)
                {
                    un_point((Niveau)niv, edge, macro.s + 0.0001, y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * 0.0, macro.s, c, d, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * macro.s, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Stops macro.r short of H - E1 so that the arc point emitted next, only when
                // macro.l is 0, and the point at x = macro.r land on the H - E1 line.
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E1 - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (macro.l == 0.0)
                {
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E1), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                un_point((Niveau)niv, edge, macro.r, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E1), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E1), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, 3 - edge, macro.a, y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // These AILE_INF points run from offset B/2 through B/2 - macro.c to -B/2 on the
                // mirrored edge. With sgn = 1, y = 0 and B = 200, that is y = 100, then 100 - c,
                // then -100.
                un_point(Niveau.AILE_INF, edge, macro.b, y + (double)sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AILE_INF, edge, 0.0, y + (double)sgn * (Cam.Shape.B / 2.0 - macro.c), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AILE_INF, 3 - edge, 0.0, y + (double)sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
        }

        /// <summary>
        /// The whole body runs only for a non-null Cam. It emits an AME contour with two optional
        /// rounded corners, then sets interaction flags and writes two points each on AILE_SUP and
        /// AILE_INF.
        /// </summary>
        internal void DrawGroup1SubType160(CCam Cam)
        {
            if (Cam != null)
            {
                double num3 = default(double);
                double num4 = default(double);
                // The x values use Math.Abs of macro.n and macro.o, so a negative angle gives the
                // same offset as a positive one here. For example, with E - m - l = 10 and n = 45,
                // the x grows by 10.
                un_point(Niveau.AME, edge, macro.i - macro.j + (Cam.Shape.E - macro.m - macro.l) * Math.Tan(Math.Abs(macro.n) * Math.PI / 180.0), y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, macro.i - macro.j, y + (double)sgn * (Cam.Shape.E - macro.m - macro.l), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, macro.i - macro.j, y + (double)sgn * (Cam.Shape.E - macro.m), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, macro.i - macro.j + (macro.m + macro.s) * Math.Tan(Math.Abs(macro.o) * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.E + macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The step point at x + macro.k is written only when macro.k is nonzero.
                if (macro.k != 0.0)
                {
                    un_point(Niveau.AME, edge, macro.i - macro.j + macro.k, y + (double)sgn * (Cam.Shape.E + macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                double num5;
                // For macro.r > 0, the tangent point is found with the substitution t =
                // tan(angle/2). This uses the larger root of b·t² + num·t + num2 = 0, and then
                // 2·atan(|t|) gives the angle in radians.
                if (macro.r > 0.0)
                {
                    double b = macro.b;
                    double num = macro.j - macro.r - macro.k;
                    double num2 = 2.0 * macro.r - macro.b - macro.s;
                    // For example, b = 10, r = 5, s = 2, j = 15, k = 0 gives num = 10 and num2 =
                    // -2. The discriminant is 180, so t ≈ 0.171 and the angle is ≈ 0.338 rad. A
                    // negative discriminant makes Math.Sqrt return NaN, and b = 0 divides by zero.
                    double num6 = num * num - 4.0 * b * num2;
                    num3 = (0.0 - num + Math.Sqrt(num6)) / 2.0 / b;
                    num4 = Math.Abs(num3);
                    num5 = 2.0 * Math.Atan(num4);
                    double num7 = macro.i - macro.r + macro.r * Math.Sin(num5);
                    double num8 = y + (double)sgn * (Cam.Shape.E + macro.b - macro.r - macro.r * Math.Cos(num5));
                    // Only edges 0 to 3 set ad and aa; for any other edge both keep whatever
                    // values they held before. The arc's free end comes from Angle_2_Points
                    // between the arc centre and the tangent point.
                    switch (edge)
                    {
                        case 0:
                        case 3:
                            ad = 270.0;
                            aa = 90.0 + (90.0 - Angle_2_Points(macro.i - macro.r, y + (double)sgn * (macro.b + Cam.Shape.E - macro.r), num7, num8));
                            break;
                        case 1:
                        case 2:
                            aa = 270.0;
                            ad = 90.0 - (90.0 - Angle_2_Points(macro.i - macro.r, y + (double)sgn * (macro.b + Cam.Shape.E - macro.r), num7, num8));
                            break;
                    }
                    // The tangent point is emitted before the arc call here, while the second
                    // corner emits the arc first and its tangent point after, which keeps the two
                    // corners in contour order.
                    un_point(Niveau.AME, edge, num7, num8, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AME, edge, macro.i - macro.r, y + (double)sgn * (macro.b + Cam.Shape.E - macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                un_point(Niveau.AME, edge, macro.i - macro.r, y + (double)sgn * (Cam.Shape.E + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, macro.q, y + (double)sgn * (Cam.Shape.E + macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, macro.p, y + (double)sgn * (Cam.Shape.H - macro.b - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, macro.a - macro.r, y + (double)sgn * (Cam.Shape.H - macro.b - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                if (macro.r > 0.0)
                {
                    double b = macro.b;
                    // Repeats the same root-finding for the second corner with macro.c and macro.d
                    // in place of macro.j and macro.k, but keeps b and s in num2.
                    double num = macro.c - macro.r - macro.d;
                    double num2 = 2.0 * macro.r - macro.b - macro.s;
                    double num6 = num * num - 4.0 * b * num2;
                    num3 = (0.0 - num + Math.Sqrt(num6)) / 2.0 / b;
                    num4 = Math.Abs(num3);
                    num5 = 2.0 * Math.Atan(num4);
                    // The tangent x is kept in the shared field x1, so this call overwrites
                    // whatever x1 held before.
                    x1 = macro.a - macro.r + macro.r * Math.Sin(num5);
                    double num9 = y + (double)sgn * (Cam.Shape.H - macro.b - Cam.Shape.E + macro.r + macro.r * Math.Cos(num5));
                    switch (edge)
                    {
                        case 0:
                        case 3:
                            aa = 90.0;
                            ad = 270.0 + (270.0 - Angle_2_Points(macro.a - macro.r, y + (double)sgn * (Cam.Shape.H - macro.b - Cam.Shape.E + macro.r), x1, num9));
                            break;
                        case 1:
                        case 2:
                            ad = 90.0;
                            aa = 270.0 - (270.0 - Angle_2_Points(macro.a - macro.r, y + (double)sgn * (Cam.Shape.H - macro.b - Cam.Shape.E + macro.r), x1, num9));
                            break;
                    }
                    un_point(Niveau.AME, edge, macro.a - macro.r, y + (double)sgn * (Cam.Shape.H - macro.b - Cam.Shape.E + macro.r), macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AME, edge, x1, num9, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                // The point at x = a - c + d is added only when macro.d is nonzero, in step with
                // the macro.k check above.
                if (macro.d != 0.0)
                {
                    un_point(Niveau.AME, edge, macro.a - macro.c + macro.d, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E - macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                un_point(Niveau.AME, edge, macro.a - macro.c + (macro.f + macro.s) * Math.Tan(Math.Abs(macro.h) * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E - macro.s), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, macro.a - macro.c, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.f), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, edge, macro.a - macro.c, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.f + macro.e), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point(Niveau.AME, 3 - edge, macro.a - macro.c + (Cam.Shape.E - macro.e - macro.f) * Math.Tan(Math.Abs(macro.g) * Math.PI / 180.0), y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // Flags 0 and 3 are set together for edges 0 and 3, and flags 1 and 2 for any
                // other edge.
                if (edge == 0 || edge == 3)
                {
                    bInteraction3 = bInteraction0 = true;
                }
                else
                {
                    bInteraction2 = bInteraction1 = true;
                }
                // The chamfer code from macro.n, o, m, l and E is passed only on the first
                // AILE_SUP point, along with those four values. The point on the mirrored edge
                // gets ContourChamfer.None.
                int num10 = GetStandardChamferUsiFromValue(macro.n, macro.o, macro.m, macro.l, Cam.Shape.E);
                if (edge == 0 || edge == 3)
                {
                    // The term with the tangent of macro.beta uses B/2 + A/2 on the -B/2 side and
                    // B/2 - A/2 on the +B/2 side. The sign of that term is flipped in the else
                    // branch.
                    un_point(Niveau.AILE_SUP, edge, macro.i - macro.j + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0) + (Cam.Shape.E - macro.l - macro.m) * Math.Tan(macro.n * Math.PI / 180.0), y + (double)sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, (ContourChamfer)num10, macro.n, macro.o, macro.l, macro.m);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.i - macro.j - (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0) + (Cam.Shape.E - macro.l - macro.m) * Math.Tan(macro.n * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    // The code is computed again from macro.g, h, e and f for the AILE_INF pair.
                    // Unlike the AME points, these x values use the signed tangents of n and g,
                    // without Math.Abs.
                    num10 = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.e, macro.f, Cam.Shape.E);
                    un_point(Niveau.AILE_INF, edge, macro.a - macro.c - (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0) + (Cam.Shape.E - macro.e - macro.f) * Math.Tan(macro.g * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, (ContourChamfer)num10, macro.g, macro.h, macro.e, macro.f);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.a - macro.c + (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0) + (Cam.Shape.E - macro.e - macro.f) * Math.Tan(macro.g * Math.PI / 180.0), y + (double)sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    un_point(Niveau.AILE_SUP, edge, macro.i - macro.j - (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0) + (Cam.Shape.E - macro.l - macro.m) * Math.Tan(macro.n * Math.PI / 180.0), y + (double)sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, (ContourChamfer)num10, macro.n, macro.o, macro.l, macro.m);
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.i - macro.j + (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0) + (Cam.Shape.E - macro.l - macro.m) * Math.Tan(macro.n * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    num10 = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.e, macro.f, Cam.Shape.E);
                    un_point(Niveau.AILE_INF, edge, macro.a - macro.c + (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0) + (Cam.Shape.E - macro.e - macro.f) * Math.Tan(macro.g * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, (ContourChamfer)num10, macro.g, macro.h, macro.e, macro.f);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.a - macro.c - (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(macro.beta * Math.PI / 180.0) + (Cam.Shape.E - macro.e - macro.f) * Math.Tan(macro.g * Math.PI / 180.0), y + (double)sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                }
            }
        }

        /// <summary>
        /// The arc starts at macro.a + macro.r on the base line. The angle passed to Math.Cos and
        /// Math.Sin is atan((H - macro.b) / macro.a) in radians, and the contour then runs up to H
        /// on the mirrored edge.
        /// </summary>
        internal void DrawGroup1SubType161(CCam Cam)
        {
            // For example, with H = 100, b = 20 and a = 80 the angle is π/4, so r = 10 gives the
            // point (80 - 7.07, 7.07). When macro.a is 0 the division is infinite for a positive H
            // - b, and atan gives π/2.
            double num = Math.Atan((Cam.Shape.H - macro.b) / macro.a);
            // Edges 0 and 3 compute ad directly and derive aa from the second angle. Any other
            // edge uses 180 minus the first angle for aa and the second angle as it is for ad.
            if (edge == 0 || edge == 3)
            {
                ad = Angle_2_Points(macro.a + macro.r, y + (double)sgn * 0.0, macro.a, y + (double)sgn * 0.0);
                aa = 90.0 + (90.0 - Angle_2_Points(macro.a, y + (double)sgn * 0.0, macro.a - Math.Cos(num) * macro.r, y + (double)sgn * (Math.Sin(num) * macro.r)));
            }
            else
            {
                aa = 180.0 - Angle_2_Points(macro.a + macro.r, y + (double)sgn * 0.0, macro.a, y + (double)sgn * 0.0);
                ad = 90.0 - (90.0 - Angle_2_Points(macro.a, y + (double)sgn * 0.0, macro.a - Math.Cos(num) * macro.r, y + (double)sgn * (Math.Sin(num) * macro.r)));
            }
            un_point((Niveau)niv, edge, macro.a + macro.r, y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + (double)sgn * 0.0, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a - Math.Cos(num) * macro.r, y + (double)sgn * (Math.Sin(num) * macro.r), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // When macro.b is 0, the point at H - b is skipped, and the contour goes straight to H
            // at x = 0.
            if (macro.b != 0.0)
            {
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The last point is written on the mirrored edge (3 - edge).
            un_point((Niveau)niv, 3 - edge, 0.0, y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
        }
    }
}
