/*
 * Generates contour points for three macro shapes on a CAM part outline, each by passing a fixed
 * sequence of coordinates to un_point on the current level niv and edge. Each coordinate is an x
 * value plus y + sgn * offset, so the sign of sgn decides which way the offsets run from the
 * starting line y. DrawGroup1SubType28 covers the whole height H in one pass and ends on edge 3 -
 * edge. DrawGroup1SubType31 and DrawGroup1SubType32 draw half a profile, mirror edge, y and sgn,
 * and then draw the other half so both halves meet at H / 2. Each method ends by writing angles
 * and flags onto face[1] and face[2]: the Deb fields for edges 0 and 3, the Fin fields otherwise.
 */
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    partial class CMacro
    {
        /// <summary>
        /// Traces a profile from y to y + sgn * H. It starts with a bevel across the thickness E,
        /// then a point (a, b) that carries radius r between (a + r, b) and (a - r, b), then a
        /// notch near x = 0 chosen by s. The same features follow in reverse, mirrored about H - b.
        /// It reads edge, niv, y, sgn and macro, overwrites ad and aa only when s is outside ±0.01,
        /// and leaves edge, y and sgn unchanged.
        /// </summary>
        internal void DrawGroup1SubType28(ValvoNia.Cad.Cam.CCam Cam)
        {
            int RefInterne = 0;
            // A null Cam returns before any point is emitted and before any face field is touched.
            if (Cam == null)
            {
                return;
            }
            // The alpha bevel spans the part of E not taken by c and d. With E = 10, c = 2, d = 3
            // and alpha = 45 this gives x = a + 5 * tan 45° = a + 5. Math.Abs makes the bevel
            // independent of the sign of alpha.
            un_point((Niveau)niv, edge, macro.a + (Cam.Shape.E - macro.c - macro.d) * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // With d zero this point would be (a, E - c), the same as the next one, so it is
            // skipped.
            if (macro.d != 0.0)
            {
                un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.E - macro.c - macro.d), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // With c zero this point would be (a, E), the same as the following a + 0 * tan(beta)
            // point, so it is skipped.
            if (macro.c != 0.0)
            {
                un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.E - macro.c), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            un_point((Niveau)niv, edge, macro.a + macro.c * Math.Tan(Math.Abs(macro.beta) * 3.141592653589793 / 180.0), y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The outline goes out to a + r on offset E and on to offset b. It then passes (a, b),
            // the only point in this run given radius r, with angles 180 then 0, to reach a - r.
            un_point((Niveau)niv, edge, macro.a + macro.r, y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a + macro.r, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + (double)sgn * macro.b, macro.r, 180.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a - macro.r, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // RefInterne is built from f, g, i, h and Shape.A. It is passed only to the closing
            // point of the first notch; the matching point after the second notch carries
            // ContourChamfer.None.
            RefInterne = GetStandardChamferUsiFromValue(macro.f, macro.g, macro.i, macro.h, Cam.Shape.A);
            // Values of s above 0.01 and below -0.01 select the two arc variants. Anything in
            // between counts as no notch and yields one chamfered point.
            if (macro.s > 0.01)
            {
                // Edges 0 and 3 share one angle pair and edges 1 and 2 the other. With no default
                // case, an edge outside 0..3 keeps whatever ad and aa held before.
                switch (edge)
                {
                    case 0:
                    case 3:
                        ad = 90.0;
                        aa = 180.0;
                        break;
                    case 1:
                    case 2:
                        ad = 0.0;
                        aa = 90.0;
                        break;
                }
                // With s = 5 and b = 20 the points are (5, 20), then (5, 25) carrying radius 5 and
                // ad/aa, then (0, 25) with the chamfer data; each offset is taken from y by sgn.
                un_point((Niveau)niv, edge, Math.Abs(macro.s), y + (double)sgn * macro.b, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                // The x uses s unsigned, while the previous point uses Math.Abs(s); s is positive
                // in this branch, so the two are equal.
                un_point((Niveau)niv, edge, macro.s, y + (double)sgn * (macro.b + Math.Abs(macro.s)), macro.s, ad, aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (macro.b + Math.Abs(macro.s)), 0.0, 0.0, 0.0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)RefInterne, macro.f, macro.g, macro.i, macro.h);
            }
            else if (macro.s < -0.01)
            {
                switch (edge)
                {
                    case 0:
                    case 3:
                        ad = 270.0;
                        aa = 0.0;
                        break;
                    case 1:
                    case 2:
                        ad = 180.0;
                        aa = 270.0;
                        break;
                }
                // For negative s the point carrying the radius sits at x = 0 on offset b. So s =
                // -5 with b = 20 gives (5, 20), (0, 20) carrying radius 5, then (0, 25).
                un_point((Niveau)niv, edge, Math.Abs(macro.s), y + (double)sgn * macro.b, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * macro.b, Math.Abs(macro.s), ad, aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (macro.b + Math.Abs(macro.s)), 0.0, 0.0, 0.0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)RefInterne, macro.f, macro.g, macro.i, macro.h);
            }
            else
            {
                // With no notch, a single point at x = h * tan(f°) on offset b carries RefInterne
                // and f, g, i, h; for example h = 4 and f = 45 give x = 4.
                un_point((Niveau)niv, edge, macro.h * Math.Tan((double)macro.f / 180.0 * 3.141592653589793), y + (double)sgn * macro.b, 0.0, 0.0, 0.0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)RefInterne, macro.f, macro.g, macro.i, macro.h);
            }
            // As with the first notch, only s above 0.01 takes this branch. Angles
            // here are the return-side counterparts of the first notch.
            if (macro.s > 0.01)
            {
                switch (edge)
                {
                    case 0:
                    case 3:
                        ad = 180.0;
                        aa = 270.0;
                        break;
                    case 1:
                    case 2:
                        ad = 270.0;
                        aa = 0.0;
                        break;
                }
                // This mirrors the positive first notch about the centre: offsets H - b - |s| and
                // H - b replace b + |s| and b, and the three points come in reverse order.
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - macro.b - Math.Abs(macro.s)), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.s, y + (double)sgn * (Cam.Shape.H - macro.b - Math.Abs(macro.s)), macro.s, ad, aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, Math.Abs(macro.s), y + (double)sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else if (macro.s < -0.01)
            {
                switch (edge)
                {
                    case 0:
                    case 3:
                        ad = 0.0;
                        aa = 90.0;
                        break;
                    case 1:
                    case 2:
                        ad = 90.0;
                        aa = 180.0;
                        break;
                }
                // This mirrors the negative first notch: (0, H - b - |s|), then (0, H - b)
                // carrying radius |s|, then (|s|, H - b).
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - macro.b - Math.Abs(macro.s)), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - macro.b), Math.Abs(macro.s), ad, aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, Math.Abs(macro.s), y + (double)sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                // Same x as the first side's no-notch point, but this point carries no chamfer
                // data.
                un_point((Niveau)niv, edge, macro.h * Math.Tan((double)macro.f / 180.0 * 3.141592653589793), y + (double)sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The return side replays the first features in reverse. The point (a, H - b) carries
            // radius r with angles 0 then 180, from a - r to a + r.
            un_point((Niveau)niv, edge, macro.a - macro.r, y + (double)sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.H - macro.b), macro.r, 0.0, 180.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a + macro.r, y + (double)sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Offset H - E is the mirror of offset E, so the beta bevel again spans height c.
            un_point((Niveau)niv, edge, macro.a + macro.r, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a + macro.c * Math.Tan(Math.Abs(macro.beta) * 3.141592653589793 / 180.0), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // With c zero this point would equal the previous point (a, H - E), so it is skipped.
            if (macro.c != 0.0)
            {
                un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.c), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // With d zero this point would repeat the one at H - E + c, so it is skipped.
            if (macro.d != 0.0)
            {
                un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.c + macro.d), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }
            // The closing point goes on the opposite edge 3 - edge at offset H, with the same
            // alpha bevel x as the entry point; for example edge 1 closes on edge 2. The member
            // edge is not changed.
            un_point((Niveau)niv, 3 - edge, macro.a + (Cam.Shape.E - macro.c - macro.d) * System.Math.Tan(System.Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Edges 0 and 3 store the bevel on the Deb fields and edges 1 and 2 on the Fin fields.
            // Both faces receive identical values; the chamfer code comes from alpha, beta, c, d
            // and E.
            if (edge == 0 || edge == 3)
            {
                face[1].usiDeb = (face[2].usiDeb = (int)GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.c, macro.d, Cam.Shape.E));
                face[1].v0Deb = (face[2].v0Deb = macro.alpha);
                face[1].v1Deb = (face[2].v1Deb = macro.beta);
                face[1].v2Deb = (face[2].v2Deb = macro.d);
                face[1].v3Deb = (face[2].v3Deb = macro.c);
            }
            else
            {
                face[1].usiFin = (face[2].usiFin = (int)GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.c, macro.d, Cam.Shape.E));
                face[1].v0Fin = (face[2].v0Fin = macro.alpha);
                face[1].v1Fin = (face[2].v1Fin = macro.beta);
                face[1].v2Fin = (face[2].v2Fin = macro.d);
                face[1].v3Fin = (face[2].v3Fin = macro.c);
            }
        }
        /// <summary>
        /// Draws the first half of a profile from y to mid-height, mirrors to the opposite edge and
        /// draws the second half from the far side. Both halves end at H / 2. After it returns,
        /// edge, y and sgn stay mirrored. A null Cam returns with nothing drawn and no member
        /// changed.
        /// </summary>
        internal void DrawGroup1SubType31(ValvoNia.Cad.Cam.CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            // The later flip maps edge 0 to 3 and edge 1 to 2, and each pair shares these angles,
            // so the values chosen here also fit the second half.
            switch (edge)
            {
                case 0:
                    ad = 270.0;
                    aa = 90.0;
                    break;
                case 1:
                    ad = 90.0;
                    aa = 270.0;
                    break;
                case 2:
                    ad = 90.0;
                    aa = 270.0;
                    break;
                case 3:
                    ad = 270.0;
                    aa = 90.0;
                    break;
            }
            // The first two points lie on one line that crosses x = a at offset E: at offset t, x
            // = a + (E - t) * tan(beta). With E = 10, beta = 45, c = 30 and r = 5 the points are
            // (a + 10, 0) and (a - 10, 20). beta keeps its sign, so a negative beta tilts the line
            // the other way.
            un_point((Niveau)niv, edge, macro.a + Cam.Shape.E * Math.Tan(macro.beta * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a - (macro.c - 2.0 * macro.r - Cam.Shape.E) * Math.Tan(macro.beta * 3.141592653589793 / 180.0), y + (double)sgn * (macro.c - 2.0 * macro.r), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The outline goes across to x = b. The point (b, c - r) carries radius r with ad/aa
            // and lies between (b, c - 2r) and (b, c).
            un_point((Niveau)niv, edge, macro.b, y + (double)sgn * (macro.c - 2.0 * macro.r), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.b, y + (double)sgn * (macro.c - macro.r), macro.r, ad, aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.b, y + (double)sgn * macro.c, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // From x = e at offset c the outline slants to x = 0 at offset c + f, then runs to
            // mid-height. With y = 0, sgn = 1 and H = 100 that last point is at 50.
            un_point((Niveau)niv, edge, macro.e, y + (double)sgn * macro.c, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (macro.c + macro.f), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + (double)sgn * Cam.Shape.H / 2.0, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // 3 - edge maps 0 to 3 and 1 to 2. y becomes H for edges 2 and 3 and 0 for edges 0 and
            // 1, and sgn flips. With H = 100 the second half starts at 100 and ends at 100 - 50 =
            // 50, where the first half ended.
            edge = 3 - edge;
            if (edge >= 2)
            {
                y = Cam.Shape.H;
            }
            else
            {
                y = 0.0;
            }
            sgn *= -1;
            // The second half uses d and alpha where the first used a and beta. b, c, e, f and r
            // are shared, so both halves have the same slot height and radius.
            un_point((Niveau)niv, edge, macro.d + Cam.Shape.E * Math.Tan(macro.alpha * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.d - (macro.c - 2.0 * macro.r - Cam.Shape.E) * Math.Tan(macro.alpha * 3.141592653589793 / 180.0), y + (double)sgn * (macro.c - 2.0 * macro.r), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.b, y + (double)sgn * (macro.c - 2.0 * macro.r), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.b, y + (double)sgn * (macro.c - macro.r), macro.r, ad, aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.b, y + (double)sgn * macro.c, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.e, y + (double)sgn * macro.c, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (macro.c + macro.f), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + (double)sgn * Cam.Shape.H / 2.0, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // This is tested after the flip, but the flip keeps an edge within {0, 3} or within
            // {1, 2}, so the branch matches the entry edge. Convert.ToInt32 of the comparison
            // gives 1 for a positive angle and 0 otherwise. beta goes to face[1] and alpha to
            // face[2].
            if (edge == 0 || edge == 3)
            {
                face[1].usiDeb = System.Convert.ToInt32(macro.beta > 0.0);
                face[1].v0Deb = macro.beta;
                face[2].usiDeb = System.Convert.ToInt32(macro.alpha > 0.0);
                face[2].v0Deb = macro.alpha;
                return;
            }
            face[1].usiFin = System.Convert.ToInt32(macro.beta > 0.0);
            face[1].v0Fin = macro.beta;
            face[2].usiFin = System.Convert.ToInt32(macro.alpha > 0.0);
            face[2].v0Fin = macro.alpha;
        }
        /// <summary>
        /// Uses the same two-half layout as DrawGroup1SubType31, but the slot walls stand at x = a
        /// and x = a + b, and the angles shape only a bevel across the thickness E. Math.Abs makes
        /// the bevel ignore the angle's sign, while the face flags still depend on it. edge, y and
        /// sgn stay mirrored afterwards.
        /// </summary>
        internal void DrawGroup1SubType32(ValvoNia.Cad.Cam.CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }
            switch (edge)
            {
                case 0:
                    ad = 270.0;
                    aa = 90.0;
                    break;
                case 1:
                    ad = 90.0;
                    aa = 270.0;
                    break;
                case 2:
                    ad = 90.0;
                    aa = 270.0;
                    break;
                case 3:
                    ad = 270.0;
                    aa = 90.0;
                    break;
            }
            // With E = 10 and beta = 45 the bevel runs from (10, 0) to (0, 10) relative to y.
            un_point((Niveau)niv, edge, Cam.Shape.E * Math.Tan(Math.Abs(macro.beta) * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Offset E + 0.001 keeps this point off the y of the previous point, so the step out
            // to x = a is not exactly parallel to the edge.
            un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.E + 0.001), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (macro.c - 2.0 * macro.r), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // The outline runs across to x = a + b. The point (a + b, c - r) carries radius r
            // between offsets c - 2r and c, and the outline then returns to x = a at offset c.
            un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * (macro.c - 2.0 * macro.r), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * (macro.c - macro.r), macro.r, ad, aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * macro.c, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + (double)sgn * macro.c, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + (double)sgn * Cam.Shape.H / 2.0, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // This is the same mirroring as in DrawGroup1SubType31: edge 0 maps to 3 and 1 to 2, y
            // becomes H or 0, and sgn flips so the second half also ends at H / 2.
            edge = 3 - edge;
            if (edge >= 2)
            {
                y = Cam.Shape.H;
            }
            else
            {
                y = 0.0;
            }
            sgn *= -1;
            // Only the bevel angle changes to alpha; a, b, c and r are shared, so the two halves
            // differ only in their bevel.
            un_point((Niveau)niv, edge, Cam.Shape.E * Math.Tan(Math.Abs(macro.alpha) * 3.141592653589793 / 180.0), y, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.E + 0.001), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (macro.c - 2.0 * macro.r), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * (macro.c - 2.0 * macro.r), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * (macro.c - macro.r), macro.r, ad, aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * macro.c, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + (double)sgn * macro.c, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + (double)sgn * Cam.Shape.H / 2.0, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // As in DrawGroup1SubType31, the flipped edge picks the same branch as the entry edge.
            // Each face is flagged 1 when its angle is positive.
            if (edge == 0 || edge == 3)
            {
                face[1].usiDeb = System.Convert.ToInt32(macro.beta > 0.0);
                face[1].v0Deb = macro.beta;
                face[2].usiDeb = System.Convert.ToInt32(macro.alpha > 0.0);
                face[2].v0Deb = macro.alpha;
                return;
            }
            face[1].usiFin = System.Convert.ToInt32(macro.beta > 0.0);
            face[1].v0Fin = macro.beta;
            face[2].usiFin = System.Convert.ToInt32(macro.alpha > 0.0);
            face[2].v0Fin = macro.alpha;
        }
    }
}
