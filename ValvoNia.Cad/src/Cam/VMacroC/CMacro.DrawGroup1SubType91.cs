/*
 * Emits, through successive un_point calls, the ordered points of two outlines for one macro
 * shape: first on Niveau.AILE_SUP, then on Niveau.AILE_INF, built from macro fields and half of
 * Cam.Shape.B. Every Y value is written as y + sgn * offset, so the same offsets are shifted by
 * the shared y field and mirrored when sgn is negative. A corner whose radius value passes its
 * threshold becomes three points from GetArcFromIntersectingLines: a tangent point, the center
 * with the radius and the angles held in the shared ad and aa fields, then the other tangent
 * point. macro.g decides which levels get the extra step and notch points, and edge picks the
 * angle formulas.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        #region DrawGroup1SubType91
        /// <summary>
        /// Point order matters: each un_point call appends to the level's sequence, so the calls
        /// below walk each outline from one end to the other. The upper level starts on the
        /// negative side, while the lower level starts on the positive side.
        /// </summary>
        internal void DrawGroup1SubType91(CCam Cam)
        {
            // A null Cam returns before the first un_point call, so no partial outline is emitted;
            // none of the other fields read below are checked.
            if (null == Cam)
                return;

            #region Variables


            CMacroVar.INTERSECTIONLINES intersectionlines = new CMacroVar.INTERSECTIONLINES();
            // Reused by every GetArcFromIntersectingLines call; each call refills it through its
            // out parameter before its fields are read.
            CMacroVar.ARCDATA Arcdata;
            double radius4;
            #endregion

            // This start point is emitted whatever the radius. Its X follows the slant: over the
            // height Cam.Shape.B / 2 - macro.f the X shifts by that height times tan(alpha), with
            // alpha converted from degrees. With B = 200, f = 20 and alpha = 45 the shift is 80,
            // so X = e + 80. With alpha = 0 the X is just e.
            un_point(Niveau.AILE_SUP, edge, macro.e + (Cam.Shape.B / 2 - macro.f) * Math.Tan((macro.alpha * Math.PI) / 180), y + sgn * (- Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // A radius of 0.1 or less yields the single sharp corner point in the else branch
            // instead of an arc.
            if (macro.r > 0.1)
            {
                GetArcFromIntersectingLines(macro.e + (Cam.Shape.B / 2 - macro.f) * Math.Tan((macro.alpha * Math.PI) / 180), Cam.Shape.B / 2, macro.e, macro.f, 0, macro.f, macro.r, out Arcdata);
                // edge values 1 and 2 use one pair of angle formulas. Every other edge value uses
                // the second pair.
                if ((edge == 1) || (edge == 2))
                {
                    // 270 - (A - 270) equals 540 - A, which mirrors the measured angle about 270;
                    // for example, 300 becomes 240.
                    ad = 270 - (Angle_2_Points(Arcdata.tangentPoint1.X, Arcdata.tangentPoint1.Y, Arcdata.center.X, Arcdata.center.Y) - 270);
                    aa = Angle_2_Points(Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y, Arcdata.center.X, Arcdata.center.Y);
                }
                else
                {
                    // For other edge values the two raw angles are used unchanged, but the tangent
                    // points they come from are swapped between aa and ad.
                    aa = Angle_2_Points(Arcdata.tangentPoint1.X, Arcdata.tangentPoint1.Y, Arcdata.center.X, Arcdata.center.Y);
                    ad = Angle_2_Points(Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y, Arcdata.center.X, Arcdata.center.Y);
                }												// calcul des angles en fonction du sens d'entrée-sortie

                // Tangent point 1, then the center carrying macro.r and the angles, then tangent
                // point 2, which matches the order in which the points were passed to
                // GetArcFromIntersectingLines.
                un_point(Niveau.AILE_SUP, edge, Arcdata.tangentPoint1.X, y + sgn * -Arcdata.tangentPoint1.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, edge, Arcdata.center.X, y + sgn * -Arcdata.center.Y, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, edge, Arcdata.tangentPoint2.X, y + sgn * -Arcdata.tangentPoint2.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else
                un_point(Niveau.AILE_SUP, edge, macro.e, y + sgn * -macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            // macro.g is a double, so it is compared to 2 and 3 within 0.01. This group is emitted
            // for values near 2 or 3, and the lower level's group below for values near 1 or 3.
            // With any other value, such as 0, both levels skip these points.
            if ((Math.Abs(macro.g - 2) < 0.01) || (Math.Abs(macro.g - 3) < 0.01))
            {
                // Step points: from (beta + j, -f) down by h to (beta, -f - h), then along to X =
                // 0, so the outline reaches X = 0 at depth f + h instead of f.
                un_point(Niveau.AILE_SUP, edge, macro.beta + macro.j, y + sgn * -macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, edge, macro.beta, y + sgn * (-macro.f - macro.h), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, edge, 0, y + sgn * (-macro.f - macro.h), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else
                un_point(Niveau.AILE_SUP, edge, 0, y + sgn * -macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The outline runs along X = 0 from the negative side over to the positive offset q,
            // where the notch section starts.
            un_point(Niveau.AILE_SUP, edge, 0, y + sgn * macro.q, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            // Notch along Y = q: from (m, q) it goes down by n to (m + n·tan, q - n), along by k,
            // then up to (m + 2n·tan + k, q). With m = 50, n = 10, alpha = 45 and k = 30, the
            // bottom runs from X 60 to 90 and the top right corner is at X 100.
            if ((Math.Abs(macro.g - 2) < 0.01) || (Math.Abs(macro.g - 3) < 0.01))
            {
                if (macro.l > 0.01)
                {
                    // Top-left notch corner at (m, q), rounded with macro.l, between the line from
                    // (0, q) and the slanted side down to (m + n·tan, q - n).
                    GetArcFromIntersectingLines(0, macro.q, macro.m, macro.q, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180), macro.q - macro.n, macro.l, out Arcdata);
                    if ((edge == 1) || (edge == 2))
                    {
                        // The Y values are negated before measuring, which mirrors these points
                        // about the X axis.
                        ad = Angle_2_Points(Arcdata.tangentPoint1.X, -Arcdata.tangentPoint1.Y, Arcdata.center.X, -Arcdata.center.Y);
                        aa = 180 + Angle_2_Points(Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y, Arcdata.center.X, Arcdata.center.Y);
                    }
                    else
                    {
                        // In this branch the center is passed first and the tangent point second,
                        // the reverse of the branch above, so the two branches measure from
                        // opposite ends of the same segment.
                        aa = Angle_2_Points(Arcdata.center.X, Arcdata.center.Y, Arcdata.tangentPoint1.X, Arcdata.tangentPoint1.Y);
                        ad = 270 + (270 - Angle_2_Points(Arcdata.center.X, Arcdata.center.Y, Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y));
                    }												// calcul des angles en fonction du sens d'entrée-sortie
                    un_point(Niveau.AILE_SUP, edge, Arcdata.tangentPoint1.X, y + sgn * Arcdata.tangentPoint1.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, edge, Arcdata.center.X, y + sgn * Arcdata.center.Y, macro.l, aa, ad, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, edge, Arcdata.tangentPoint2.X, y + sgn * Arcdata.tangentPoint2.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                    un_point(Niveau.AILE_SUP, edge, macro.m, y + sgn * macro.q, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The two bottom corners of the notch use macro.s, with a 0.01 threshold, as for
                // macro.l.
                if (macro.s > 0.01)
                {
                    // Bottom-left corner at (m + n·tan, q - n), between the slanted side from (m,
                    // q) and the bottom running k further along X.
                    GetArcFromIntersectingLines(macro.m, macro.q, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180), macro.q - macro.n, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180) + macro.k, macro.q - macro.n, macro.s, out Arcdata);
                    if ((edge == 1) || (edge == 2))
                    {
                        ad = 180 - Angle_2_Points(Arcdata.tangentPoint1.X, -Arcdata.tangentPoint1.Y, Arcdata.center.X, -Arcdata.center.Y);
                        aa = Angle_2_Points(Arcdata.tangentPoint2.X, -Arcdata.tangentPoint2.Y, Arcdata.center.X, -Arcdata.center.Y);
                    }
                    else
                    {
                        // 90 + (90 - A) equals 180 - A, a mirror about 90; for example, 120
                        // becomes 60.
                        aa = 90 + (90 - Angle_2_Points(Arcdata.center.X, Arcdata.center.Y, Arcdata.tangentPoint1.X, Arcdata.tangentPoint1.Y));
                        ad = Angle_2_Points(Arcdata.center.X, Arcdata.center.Y, Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y);
                    }												// calcul des angles en fonction du sens d'entrée-sortie
                    un_point(Niveau.AILE_SUP, edge, Arcdata.tangentPoint1.X, y + sgn * Arcdata.tangentPoint1.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, edge, Arcdata.center.X, y + sgn * Arcdata.center.Y, macro.s, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, edge, Arcdata.tangentPoint2.X, y + sgn * Arcdata.tangentPoint2.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // Bottom-right corner at (m + n·tan + k, q - n). Its points are given starting
                    // from the far top corner, against the direction of travel, so the emit calls
                    // below output tangent point 2 first and tangent point 1 last.
                    GetArcFromIntersectingLines(macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180) + macro.k + macro.n * Math.Tan((macro.alpha * Math.PI) / 180), macro.q, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180) + macro.k, macro.q - macro.n, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180), macro.q - macro.n, macro.s, out Arcdata);
                    if ((edge == 1) || (edge == 2))
                    {
                        aa = 180 - Angle_2_Points(Arcdata.tangentPoint1.X, -Arcdata.tangentPoint1.Y, Arcdata.center.X, -Arcdata.center.Y);
                        ad = Angle_2_Points(Arcdata.tangentPoint2.X, -Arcdata.tangentPoint2.Y, Arcdata.center.X, -Arcdata.center.Y);
                    }
                    else
                    {
                        // 90 - (A - 90) is again 180 - A.
                        ad = 90 - (Angle_2_Points(Arcdata.center.X, Arcdata.center.Y, Arcdata.tangentPoint1.X, Arcdata.tangentPoint1.Y) - 90);
                        aa = Angle_2_Points(Arcdata.center.X, Arcdata.center.Y, Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y);
                    }												// calcul des angles en fonction du sens d'entrée-sortie
                    un_point(Niveau.AILE_SUP, edge, Arcdata.tangentPoint2.X, y + sgn * Arcdata.tangentPoint2.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, edge, Arcdata.center.X, y + sgn * Arcdata.center.Y, macro.s, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, edge, Arcdata.tangentPoint1.X, y + sgn * Arcdata.tangentPoint1.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    // With macro.s at 0.01 or less, the two bottom corners are emitted sharp, k
                    // apart along X.
                    un_point(Niveau.AILE_SUP, edge, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180), y + sgn * (macro.q - macro.n), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, edge, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180) + macro.k, y + sgn * (macro.q - macro.n), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                if (macro.l > 0.01)
                {
                // Top-right notch corner at (m + 2n·tan + k, q). The points start at (p, q),
                // against the travel direction, so again tangent point 2 is emitted first.
                GetArcFromIntersectingLines(macro.p, macro.q, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180) + macro.k + macro.n * Math.Tan((macro.alpha * Math.PI) / 180), macro.q, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180) + macro.k, macro.q - macro.n, macro.l, out Arcdata);
                if ((edge == 1) || (edge == 2))
                {
                    aa = Angle_2_Points(Arcdata.tangentPoint1.X, -Arcdata.tangentPoint1.Y, Arcdata.center.X, -Arcdata.center.Y);
                    ad = 270 + (270 - Angle_2_Points(Arcdata.tangentPoint2.X, -Arcdata.tangentPoint2.Y, Arcdata.center.X, -Arcdata.center.Y));
                }
                else
                {
                    ad = Angle_2_Points(Arcdata.center.X, Arcdata.center.Y, Arcdata.tangentPoint1.X, Arcdata.tangentPoint1.Y);
                    aa = 270 - (Angle_2_Points(Arcdata.center.X, Arcdata.center.Y, Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y) - 270);
                }												// calcul des angles en fonction du sens d'entrée-sortie
                un_point(Niveau.AILE_SUP, edge, Arcdata.tangentPoint2.X, y + sgn * Arcdata.tangentPoint2.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, edge, Arcdata.center.X, y + sgn * Arcdata.center.Y, macro.l, aa, ad, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, edge, Arcdata.tangentPoint1.X, y + sgn * Arcdata.tangentPoint1.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    // Sharp top-right corner: the rising side ends n·tan beyond the bottom-right
                    // X.
                    un_point(Niveau.AILE_SUP, edge, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180) + macro.k + macro.n * Math.Tan((macro.alpha * Math.PI) / 180), y + sgn * macro.q, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
            }

            if (macro.r > 0.1)
            {
                // Corner at (p, q) between the slant up to Y = Cam.Shape.B / 2 and the line to (0,
                // q). The points start at the slant end, against travel, hence the reversed emit
                // order below.
                GetArcFromIntersectingLines(macro.p + (Cam.Shape.B / 2 - macro.q) * Math.Tan((macro.alpha * Math.PI) / 180), Cam.Shape.B / 2, macro.p, macro.q, 0, macro.q, macro.r, out Arcdata);
                if ((edge == 1) || (edge == 2))
                {
                    // 180 - A mirrors the angle about 90 after the Y values are negated.
                    aa = 180 - Angle_2_Points(Arcdata.tangentPoint1.X, -Arcdata.tangentPoint1.Y, Arcdata.center.X, -Arcdata.center.Y);
                    ad = Angle_2_Points(Arcdata.tangentPoint2.X, -Arcdata.tangentPoint2.Y, Arcdata.center.X, -Arcdata.center.Y);
                }
                else
                {
                    ad = 90 - (Angle_2_Points(Arcdata.center.X, Arcdata.center.Y, Arcdata.tangentPoint1.X, Arcdata.tangentPoint1.Y) - 90);
                    aa = Angle_2_Points(Arcdata.center.X, Arcdata.center.Y, Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y);
                }												// calcul des angles en fonction du sens d'entrée-sortie
                un_point(Niveau.AILE_SUP, edge, Arcdata.tangentPoint2.X, y + sgn * Arcdata.tangentPoint2.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, edge, Arcdata.center.X, y + sgn * Arcdata.center.Y, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_SUP, edge, Arcdata.tangentPoint1.X, y + sgn * Arcdata.tangentPoint1.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else
                un_point(Niveau.AILE_SUP, edge, macro.p, y + sgn * macro.q, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // Last upper-level point, on the positive side at Cam.Shape.B / 2. 3 - edge maps 1 to
            // 2 and 2 to 1, so this point carries the other edge value.
            un_point(Niveau.AILE_SUP, 3 - edge, macro.p + (Cam.Shape.B / 2 - macro.q) * Math.Tan((macro.alpha * Math.PI) / 180), y + sgn * (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_INF, edge, macro.a + (Cam.Shape.B / 2 - macro.b) * Math.Tan((macro.alpha * Math.PI) / 180), y + sgn * (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            if (macro.r > 0.1)
            {
                // The chained assignment stores macro.r in radius4 and intersectionlines.radius,
                // and passes the same value as the radius argument.
                GetArcFromIntersectingLines(macro.a + (Cam.Shape.B / 2 - macro.b) * Math.Tan((macro.alpha * Math.PI) / 180), Cam.Shape.B / 2, macro.a, macro.b, 0, macro.b, intersectionlines.radius = radius4 = macro.r, out Arcdata);
                if ((edge == 1) || (edge == 2))
                {
                    // 180 + A is applied to the angle measured with negated Y values.
                    ad = 180 + Angle_2_Points(Arcdata.tangentPoint1.X, -Arcdata.tangentPoint1.Y, Arcdata.center.X, -Arcdata.center.Y);
                    aa = Angle_2_Points(Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y, Arcdata.center.X, Arcdata.center.Y);
                }
                else
                {
                    aa = Angle_2_Points(Arcdata.tangentPoint1.X, Arcdata.tangentPoint1.Y, Arcdata.center.X, Arcdata.center.Y);
                    ad = Angle_2_Points(Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y, Arcdata.center.X, Arcdata.center.Y);
                }												// calcul des angles en fonction du sens d'entrée-sortie
                un_point(Niveau.AILE_INF, edge, Arcdata.tangentPoint1.X, y + sgn * Arcdata.tangentPoint1.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, edge, Arcdata.center.X, y + sgn * Arcdata.center.Y, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, edge, Arcdata.tangentPoint2.X, y + sgn * Arcdata.tangentPoint2.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else
                un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            // Notch along Y = b, built with the same m, n, k and alpha formulas as the upper notch
            // but walked in the opposite direction, from the a side towards X = 0.
            if ((Math.Abs(macro.g - 1) < 0.01) || (Math.Abs(macro.g - 3) < 0.01))
            {
                if (macro.l > 0.01)
                {
                    // Top-right notch corner at (m + 2n·tan + k, b), between the line from (a, b)
                    // and the side falling to depth b - n. The points follow the travel direction,
                    // so tangent point 1 is emitted first.
                    GetArcFromIntersectingLines(macro.a, macro.b, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180) + macro.k + macro.n * Math.Tan((macro.alpha * Math.PI) / 180), macro.b, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180) + macro.k, macro.b - macro.n, macro.l, out Arcdata);
                    if ((edge == 1) || (edge == 2))
                    {
                        ad = Angle_2_Points(Arcdata.tangentPoint1.X, Arcdata.tangentPoint1.Y, Arcdata.center.X, Arcdata.center.Y);
                        // A - 180 shifts the mirrored angle back by half a turn; for example, 250
                        // becomes 70.
                        aa = Angle_2_Points(Arcdata.tangentPoint2.X, -Arcdata.tangentPoint2.Y, Arcdata.center.X, -Arcdata.center.Y) - 180;
                    }
                    else
                    {
                        aa = Angle_2_Points(Arcdata.tangentPoint1.X, Arcdata.tangentPoint1.Y, Arcdata.center.X, Arcdata.center.Y);
                        ad = Angle_2_Points(Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y, Arcdata.center.X, Arcdata.center.Y);
                    }												// calcul des angles en fonction du sens d'entrée-sortie
                    un_point(Niveau.AILE_INF, edge, Arcdata.tangentPoint1.X, y + sgn * Arcdata.tangentPoint1.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, Arcdata.center.X, y + sgn * Arcdata.center.Y, macro.l, aa, ad, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, Arcdata.tangentPoint2.X, y + sgn * Arcdata.tangentPoint2.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                    un_point(Niveau.AILE_INF, edge, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180) + macro.k + macro.n * Math.Tan((macro.alpha * Math.PI) / 180), y + sgn * macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                if (macro.s > 0.01)
                {
                    // Bottom-right corner at (m + n·tan + k, b - n), reached along the falling
                    // side.
                    GetArcFromIntersectingLines(macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180) + macro.k + macro.n * Math.Tan((macro.alpha * Math.PI) / 180), macro.b, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180) + macro.k, macro.b - macro.n, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180), macro.b - macro.n, macro.s, out Arcdata);
                    if ((edge == 1) || (edge == 2))
                    {
                        ad = 180 + Angle_2_Points(Arcdata.tangentPoint1.X, -Arcdata.tangentPoint1.Y, Arcdata.center.X, -Arcdata.center.Y);
                        aa = Angle_2_Points(Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y, Arcdata.center.X, Arcdata.center.Y);
                    }
                    else
                    {
                        aa = Angle_2_Points(Arcdata.tangentPoint1.X, Arcdata.tangentPoint1.Y, Arcdata.center.X, Arcdata.center.Y);
                        ad = Angle_2_Points(Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y, Arcdata.center.X, Arcdata.center.Y);
                    }												// calcul des angles en fonction du sens d'entrée-sortie
                    un_point(Niveau.AILE_INF, edge, Arcdata.tangentPoint1.X, y + sgn * Arcdata.tangentPoint1.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, Arcdata.center.X, y + sgn * Arcdata.center.Y, macro.s, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, Arcdata.tangentPoint2.X, y + sgn * Arcdata.tangentPoint2.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // Bottom-left corner at (m + n·tan, b - n). Its points start from the (m, b)
                    // side, against travel, so tangent point 2 is emitted first below.
                    GetArcFromIntersectingLines(macro.m, macro.b, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180), macro.b - macro.n, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180) + macro.k, macro.b - macro.n, macro.s, out Arcdata);
                    if ((edge == 1) || (edge == 2))
                    {
                        ad = 180 + Angle_2_Points(Arcdata.tangentPoint1.X, -Arcdata.tangentPoint1.Y, Arcdata.center.X, -Arcdata.center.Y);
                        aa = Angle_2_Points(Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y, Arcdata.center.X, Arcdata.center.Y);
                    }
                    else
                    {
                        aa = Angle_2_Points(Arcdata.tangentPoint1.X, Arcdata.tangentPoint1.Y, Arcdata.center.X, Arcdata.center.Y);
                        ad = Angle_2_Points(Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y, Arcdata.center.X, Arcdata.center.Y);
                    }												// calcul des angles en fonction du sens d'entrée-sortie
                    un_point(Niveau.AILE_INF, edge, Arcdata.tangentPoint2.X, y + sgn * Arcdata.tangentPoint2.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, Arcdata.center.X, y + sgn * Arcdata.center.Y, macro.s, aa, ad, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, Arcdata.tangentPoint1.X, y + sgn * Arcdata.tangentPoint1.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    // Sharp bottom corners, emitted right to left to match the travel direction of
                    // this level.
                    un_point(Niveau.AILE_INF, edge, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180) + macro.k, y + sgn * (macro.b - macro.n), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180), y + sgn * (macro.b - macro.n), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                if (macro.l > 0.01)
                {
                    // Top-left corner at (m, b), from (0, b). The points again run against travel,
                    // hence the reversed emit order.
                    GetArcFromIntersectingLines(0, macro.b, macro.m, macro.b, macro.m + macro.n * Math.Tan((macro.alpha * Math.PI) / 180), macro.b - macro.n, macro.l, out Arcdata);
                    if ((edge == 1) || (edge == 2))
                    {
                        ad = Angle_2_Points(Arcdata.tangentPoint1.X, Arcdata.tangentPoint1.Y, Arcdata.center.X, Arcdata.center.Y);
                        // 180 - A mirrors the angle about 90.
                        aa = 180 - Angle_2_Points(Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y, Arcdata.center.X, Arcdata.center.Y);
                    }
                    else
                    {
                        aa = Angle_2_Points(Arcdata.tangentPoint1.X, Arcdata.tangentPoint1.Y, Arcdata.center.X, Arcdata.center.Y);
                        ad = Angle_2_Points(Arcdata.tangentPoint2.X, Arcdata.tangentPoint2.Y, Arcdata.center.X, Arcdata.center.Y);
                    }												// calcul des angles en fonction du sens d'entrée-sortie
                    un_point(Niveau.AILE_INF, edge, Arcdata.tangentPoint2.X, y + sgn * Arcdata.tangentPoint2.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, Arcdata.center.X, y + sgn * Arcdata.center.Y, macro.l, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, Arcdata.tangentPoint1.X, y + sgn * Arcdata.tangentPoint1.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                    un_point(Niveau.AILE_INF, edge, macro.m, y + sgn * macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            // Unlike the upper level, this point at (0, b) is emitted whatever macro.g is.
            un_point(Niveau.AILE_INF, edge, 0, y + sgn * macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            if ((Math.Abs(macro.g - 1) < 0.01) || (Math.Abs(macro.g - 3) < 0.01))
            {
                un_point(Niveau.AILE_INF, edge, 0, y + sgn * (-macro.d - macro.h), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, edge, macro.beta, y + sgn * (-macro.d - macro.h), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, edge, macro.beta + macro.j, y + sgn * -macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else
                un_point(Niveau.AILE_INF, edge, 0, y + sgn * -macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            if (macro.r > 0.1)
            {
                // Corner at (c, d) between the slant to Cam.Shape.B / 2 and the line to (0, d). It
                // is computed with positive Y values, and the emit calls negate them to place the
                // arc on the negative side. The points start from the slant end, so tangent point
                // 2 is emitted first.
                GetArcFromIntersectingLines(macro.c + (Cam.Shape.B / 2 - macro.d) * Math.Tan((macro.alpha * Math.PI) / 180), Cam.Shape.B / 2, macro.c, macro.d, 0, macro.d, macro.r, out Arcdata);
                if ((edge == 1) || (edge == 2))
                {
                    ad = 180 - Angle_2_Points(Arcdata.tangentPoint1.X, -Arcdata.tangentPoint1.Y, Arcdata.center.X, -Arcdata.center.Y);
                    aa = Angle_2_Points(Arcdata.tangentPoint2.X, -Arcdata.tangentPoint2.Y, Arcdata.center.X, -Arcdata.center.Y);
                }
                else
                {
                    // Both edge branches of this arc measure with negated Y values, unlike the
                    // first arc of the upper level, where only one branch does.
                    aa = Angle_2_Points(Arcdata.tangentPoint1.X, -Arcdata.tangentPoint1.Y, Arcdata.center.X, -Arcdata.center.Y);
                    ad = Angle_2_Points(Arcdata.tangentPoint2.X, -Arcdata.tangentPoint2.Y, Arcdata.center.X, -Arcdata.center.Y);
                }												// calcul des angles en fonction du sens d'entrée-sortie
                un_point(Niveau.AILE_INF, edge, Arcdata.tangentPoint2.X, y + sgn * -Arcdata.tangentPoint2.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, edge, Arcdata.center.X, y + sgn * -Arcdata.center.Y, macro.r, aa, ad, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, edge, Arcdata.tangentPoint1.X, y + sgn * -Arcdata.tangentPoint1.Y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else
                un_point(Niveau.AILE_INF, edge, macro.c, y + sgn * -macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // Last lower-level point, at -Cam.Shape.B / 2, again tagged with 3 - edge like the
            // last upper-level point.
            un_point(Niveau.AILE_INF, 3 - edge, macro.c + (Cam.Shape.B / 2 - macro.d) * Math.Tan((macro.alpha * Math.PI) / 180), y + sgn * (- Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
        }
        #endregion

    }
}
