/*
 * Builds one edge's contour by passing points to un_point from the macro parameters (a to h, r, s,
 * alpha, beta), the plate shape on Cam.Shape and shared fields such as edge, y, sgn, niv, categ
 * and sstyp. DrawGroup2WebSubType1_2_13_34 first derives the angles a1, a2 and a3 and a fillet
 * centre (xc, yc). It then emits web points, optional chamfer and fillet arcs, and flange points
 * that depend on subtype and category. Last, it stores the chamfer code and values into the start
 * or end fields of face. DrawGroup2WebSubType3 emits web points with an optional corner fillet and
 * flange points chosen by category, then sets the interaction flag for the edge. Both methods
 * overwrite the shared ad, aa, xc and yc fields and leave them set for the next caller.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// GET - Sous-Type 1 | 2 | 13 | 34
        /// </summary>
        internal void DrawGroup2WebSubType1_2_13_34(CCam Cam)
        {
            // A null Cam returns before any shared field is written or any point is emitted,
            // because every later branch reads Cam.Shape.
            if (Cam is null)
                return;

            // a1 is the slope in degrees of the line that rises d - b over a horizontal run of a.
            // The absolute value folds a falling slope onto a rising one; for example, d - b = 10
            // and a = 10 give 45.
            a1 = Math.Abs(Math.Atan2(macro.d - macro.b, macro.a)) * 180 / Math.PI;
            a2 = CCam.modulo360(Angle_2_Points(0, macro.d, macro.a, macro.b));
            // a3 is the turn from the a2 direction to 270 degrees, and the next lines fold it into
            // the range -180 to 180. For example, a2 = 30 gives 240, which becomes -120, while a2
            // = 300 gives -30, which is kept.
            a3 = 270 - a2;
            if (Math.Abs(a3) > 180)
            {
                if (a3 < 0)
                    a3 = a3 + 360;
                else
                    a3 = a3 - 360;
            }

            // A non-numeric sstyp leaves styp at 0, so no case below runs and b1, xc and yc keep
            // whatever values the shared fields already held.
            int.TryParse(sstyp, out int styp);
            switch (styp)
            {
                case 1:
                case 13:
                case 34:
                    // b1 works out to r / |tan(a3/2)|, the distance from the corner (a, b) to each
                    // tangency point of a fillet of radius r. For example, r = 5 and a3 = 90 give
                    // tan 45 = 1, so b1 = 5.
                    b1 = Math.Sqrt(macro.r * macro.r / (Math.Pow(Math.Tan(a3 / 2 * Math.PI / 180), 2)));
                    // The fillet centre lies on the bisector of the corner, direction a2 + a3/2,
                    // at distance sqrt(r² + b1²) from (a, b). With r = b1 = 5 that distance is
                    // about 7.07; sgn mirrors only the y side.
                    xc = macro.a + Math.Cos((a2 + a3 / 2) * Math.PI / 180) * Math.Sqrt((macro.r * macro.r) + b1 * b1);
                    yc = y + sgn * (macro.b + Math.Sin((a2 + a3 / 2) * Math.PI / 180) * Math.Sqrt(macro.r * macro.r + (b1 * b1)));
                    break;
                // For subtype 2 the centre sits r straight below (a, b) on the sgn side, and the
                // tangent length is simply r.
                case 2:
                    b1 = macro.r;
                    xc = macro.a;
                    yc = y + sgn * (macro.b - macro.r);
                    break;
            }

            // Subtype "1" in category "4" keeps the alpha chamfer above an extra depth g. With
            // alpha > 0 the start point is pushed along x by (E - g - f)·tan|alpha|; for example,
            // E = 20, g = 5, f = 5 and alpha = 45 give an offset of 10.
            if (sstyp == "1" && categ == "4")
            {
                if (macro.alpha > 0)
                {
                    un_point((Niveau)niv, edge, macro.a + (Cam.Shape.E - macro.g - macro.f) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.E - macro.g - macro.f), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    un_point((Niveau)niv, edge, macro.a, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }

                // A non-zero beta adds a second chamfer. The contour goes to depth E - g at x = a,
                // then to full depth E shifted by g·tan|beta|, then back to x = a at depth E.
                if (macro.beta != 0)
                {
                    un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.E - macro.g), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.a + macro.g * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.a, y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
            }
            else
            {
                // In every other subtype and category the alpha chamfer spans depth E - f, and no
                // beta chamfer is drawn.
                if (macro.alpha > 0)
                {
                    un_point((Niveau)niv, edge, macro.a + (Cam.Shape.E - macro.f) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.E - macro.f), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    un_point((Niveau)niv, edge, macro.a, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
            }
            // (b2, b3) is the tangency point that lies b1 along direction a2 from (a, b). It is
            // emitted as the end of the arc when r is not zero.
            b2 = macro.a + Math.Cos(a2 * Math.PI / 180) * b1;
            b3 = y + sgn * (macro.b + Math.Sin(a2 * Math.PI / 180) * b1);
            un_point((Niveau)niv, edge, macro.a, yc, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // With r = 0 no arc and no tangency point are emitted. In subtypes 1, 13 and 34, b1 is
            // then 0 and yc equals y + sgn·b, so the corner stays square.
            if (macro.r != 0)
            {
                if (styp != 2)
                {
                    // ad and aa are the start and end angles in degrees of the r arc, one pair per
                    // edge. An edge outside 0 to 3 leaves the values from an earlier call.
                    switch (edge)
                    {
                        case 0:
                            ad = 270 - a1;
                            aa = 0;
                            break;
                        case 1:
                            ad = 180;
                            aa = 270 + a1;
                            break;
                        case 2:
                            ad = 90 - a1;
                            aa = 180;
                            break;
                        case 3:
                            ad = 0;
                            aa = 90 + a1;
                            break;
                    }
                    un_point((Niveau)niv, edge, xc, yc, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    // The subtype 2 arc is passed with the centre (a, y + sgn·b) and its own angle
                    // pair per edge, not with xc and yc.
                    switch (edge)
                    {
                        case 0:
                            ad = 180 + a1;
                            aa = 90;
                            break;
                        case 1:
                            ad = 90;
                            aa = 360 - a1;
                            break;
                        case 2:
                            ad = 0 + a1;
                            aa = 270;
                            break;
                        case 3:
                            ad = 270;
                            aa = 180 - a1;
                            break;
                    }
                    un_point((Niveau)niv, edge, macro.a, y + sgn * macro.b, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                }
                un_point((Niveau)niv, edge, b2, b3, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }

            // beta is the edge slope in radians. It stays 0 when a is 0, so no division by a
            // zero a happens in that case.
            double beta = 0;
            if (macro.a != 0)
                beta = Math.Atan((macro.d - macro.b) / macro.a);
            // alpha2 is half the angle between the edge line and the vertical, (90° - beta)/2. For
            // a flat edge, beta = 0, it is 45°.
            double alpha2 = (Math.PI / 2 - beta) / 2;

            // a is the tangent length of a fillet of radius s in that corner; for beta = 0, a
            // equals s. xtang and ytang project a along the edge slope.
            double a = macro.s * Math.Tan(alpha2);
            double xtang = a * Math.Cos(beta);
            double ytang = a * Math.Sin(beta);
            yc = macro.d + a;
            // a / tan(alpha2) reduces to s, so the centre of the s fillet always lies at x = s.
            xc = a / Math.Tan(alpha2);
            // The else branch is reached only when e is 0, so the s arc is drawn only when e and c
            // are both 0 and s is positive. When e is 0 and that test fails, no point is emitted
            // here.
            if (macro.e != 0)
            {
                un_point((Niveau)niv, edge, xtang + macro.e, y + sgn * (macro.d - macro.e * Math.Tan(a1 * Math.PI / 180)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else if (macro.e == macro.c && macro.s > 0)
            {
                un_point((Niveau)niv, edge, xtang + macro.e, y + sgn * (macro.d - ytang), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The s arc's start and end angles are built per edge from beta converted to
                // degrees.
                switch (edge)
                {
                    case 0:
                        ad = 90 + beta * 180 / Math.PI;
                        aa = 180;
                        break;
                    case 1:
                        ad = 0;
                        aa = 90 - beta * 180 / Math.PI;
                        break;
                    case 2:
                        ad = 270 + beta * 180 / Math.PI;
                        aa = 0;
                        break;
                    case 3:
                        ad = 180;
                        aa = 270 - beta * 180 / Math.PI;
                        break;
                }
                un_point((Niveau)niv, edge, xc, y + sgn * yc, macro.s, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
            }
            // The contour closes this stretch at x = 0, offset d + c + a on the sgn side.
            un_point((Niveau)niv, edge, 0, y + sgn * (macro.d + macro.c + a), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // Default chamfer code: 3 when alpha and f are both non-zero, 1 when alpha is non-zero
            // and f is 0, otherwise 0. Subtype 1 replaces it below.
            int usi = 0;
            if (macro.alpha != 0 && macro.f != 0)
                usi = 3;
            else if (macro.alpha != 0 && macro.f == 0)
                usi = 1;
            // Local copies let the usi == 0 step clear the chamfer values without changing macro.
            double alpha = macro.alpha;
            double beta2 = macro.beta;
            double f = macro.f;
            double g = macro.g;
            if (styp == 1)               // Canto standard                
            {
                usi = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.g, macro.f, Cam.Shape.E);        // Type du canto
                // A positive h records an interaction for this edge and emits a notch of depth h
                // on the flange level: 1 for edges 0 and 1, 2 for edges 2 and 3. The notch starts
                // at -B/2, spans -A/2 to A/2 at x = a - h, and ends at B/2 on the opposite edge 3
                // - edge. Chamfer data goes only with the two points at x = a and ±A/2.
                if (macro.h > 0)           // Intéraction
                {
                    switch (edge)
                    {
                        case 0:
                            bInteraction0 = true;
                            break;
                        case 1:
                            bInteraction1 = true;
                            break;
                        case 2:
                            bInteraction2 = true;
                            break;
                        case 3:
                            bInteraction3 = true;
                            break;
                    }
                    un_point((Niveau)((edge < 2) ? 1 : 2), edge, macro.a, -Cam.Shape.B / 2, 0, 0, 0, (ContourChamfer)usi, macro.alpha, macro.beta, macro.f, macro.g);
                    un_point((Niveau)((edge < 2) ? 1 : 2), edge, macro.a, -Cam.Shape.A / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)((edge < 2) ? 1 : 2), edge, macro.a - macro.h, -Cam.Shape.A / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)((edge < 2) ? 1 : 2), edge, macro.a - macro.h, Cam.Shape.A / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)((edge < 2) ? 1 : 2), edge, macro.a, Cam.Shape.A / 2, 0, 0, 0, (ContourChamfer)usi, macro.alpha, macro.beta, macro.f, macro.g);
                    un_point((Niveau)((edge < 2) ? 1 : 2), 3 - edge, macro.a, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
            }

            // Subtype 13 in category "2" emits three flange points on AILE_SUP for edges 0 and 1
            // and on AILE_INF for edges 2 and 3. The last point is at the origin of the paired
            // edge 3 - edge.
            if (styp == 13 && categ == "2")      // Parenthèse BA 2 ailes
            {
                if (edge == 0 || edge == 1)
                {
                    un_point(Niveau.AILE_SUP, edge, macro.f, -Cam.Shape.B, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, edge, 0, -macro.h, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 3 - edge, 0, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    un_point(Niveau.AILE_INF, edge, macro.f, -Cam.Shape.B, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, edge, 0, -macro.h, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 3 - edge, 0, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
            }

            // In other categories each edge writes two points on itself and two on its partner (0
            // with 3, 1 with 2). Edges 0 and 1 use AILE_SUP and edges 2 and 3 use AILE_INF, with g
            // on the -B/2 side and f on the +B/2 side.
            if (styp == 13 && categ != "2")  // Longerons N2AC
            {
                if (edge == 0)
                {
                    un_point(Niveau.AILE_SUP, 0, macro.g, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 0, 0, -Cam.Shape.A / 2 - macro.h, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 3, macro.f, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 3, 0, Cam.Shape.A / 2 + macro.h, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }

                if (edge == 1)
                {
                    un_point(Niveau.AILE_SUP, 1, macro.g, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 1, 0, -Cam.Shape.A / 2 - macro.h, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 2, macro.f, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_SUP, 2, 0, Cam.Shape.A / 2 + macro.h, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }

                if (edge == 2)
                {
                    un_point(Niveau.AILE_INF, 1, macro.f, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 1, 0, Cam.Shape.A / 2 + macro.h, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 2, macro.g, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 2, 0, -Cam.Shape.A / 2 - macro.h, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }

                if (edge == 3)
                {
                    un_point(Niveau.AILE_INF, 0, macro.f, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 0, 0, Cam.Shape.A / 2 + macro.h, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 3, macro.g, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AILE_INF, 3, 0, -Cam.Shape.A / 2 - macro.h, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
            }

            if (usi == 0)               // Enleve les entrainement si pas de chanfrein sinon erreur Macro
            {
                alpha = 0; beta2 = 0; f = 0; g = 0;
            }

            // Edges 0 and 3 fill the start (Deb) fields and edges 1 and 2 fill the end (Fin)
            // fields. Edges 0 and 1 write face[1] and edges 2 and 3 write face[2]; any other edge
            // value writes nothing.
            switch (edge)
            {
                case 0:
                case 3:
                    face[edge == 0 ? 1 : 2].usiDeb = usi;
                    face[edge == 0 ? 1 : 2].v0Deb = alpha;
                    face[edge == 0 ? 1 : 2].v1Deb = beta2;
                    face[edge == 0 ? 1 : 2].v2Deb = f;
                    face[edge == 0 ? 1 : 2].v3Deb = g;
                    break;
                case 1:
                case 2:
                    face[edge == 1 ? 1 : 2].usiFin = usi;
                    face[edge == 1 ? 1 : 2].v0Fin = alpha;
                    face[edge == 1 ? 1 : 2].v1Fin = beta2;
                    face[edge == 1 ? 1 : 2].v2Fin = f;
                    face[edge == 1 ? 1 : 2].v3Fin = g;
                    break;
            }
        }

        /// <summary>
        /// GET - Sous-Type 3
        /// </summary>
        internal void DrawGroup2WebSubType3(CCam Cam)
        {
            // ad2 and aa2 hold the arc angles for the second flange fillet on the +A/2 side, while
            // ad and aa serve both the web fillet and the -A/2 flange fillet.
            double ad2 = default, aa2 = default;
            if (Cam is null)
                return;

            switch (edge) // Angle pour les raccordements de rayon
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

            // The web points run from (a, y) toward depth b, stopping r short of it so that a
            // fillet can follow.
            un_point(Niveau.AME, edge, macro.a, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, macro.a, y + sgn * (macro.b - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The web corner fillet is only drawn for category 2. In other categories the contour
            // keeps a square corner at b.
            if (categ == "2" && macro.r > 0)
            {
                un_point(Niveau.AME, edge, macro.a - macro.r, y + sgn * (macro.b - macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, macro.a - macro.r, y + sgn * macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else if (macro.r > 0)
            {
                // Outside category "2" a positive r only adds the square corner at (a, b). With r
                // = 0 the previous point already sits at depth b, so nothing is added.
                un_point(Niveau.AME, edge, macro.a, y + sgn * macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            un_point(Niveau.AME, edge, macro.e, y + sgn * macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // When e is 0 the previous point is already at x = 0, so the step down to b + c is
            // skipped.
            if (macro.e != 0)
            {
                un_point(Niveau.AME, edge, 0, y + sgn * (macro.b + macro.c), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }

            // j picks flange level 1 for edges 0 and 1 and level 2 for edges 2 and 3, cast to
            // Niveau below.
            int j = 1; // Niveau
            if (edge == 2 || edge == 3)
                j = 2;

            // Category "2" traces the flange cut at x = a + d, from -B/2 out past -A/2 by f + s.
            // It rounds both corners with radius s when s is non-zero, crosses back at x = a to
            // +A/2 + f, and ends at B/2 on edge 3 - edge.
            if (categ == "2")
            {
                un_point((Niveau)j, edge, macro.a + macro.d, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)j, edge, macro.a + macro.d, -Cam.Shape.A / 2 - macro.f - macro.s, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                if (macro.s != 0)
                {
                    un_point((Niveau)j, edge, macro.a + macro.d - macro.s, -Cam.Shape.A / 2 - macro.f - macro.s, macro.s, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)j, edge, macro.a + macro.d - macro.s, -Cam.Shape.A / 2 - macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                un_point((Niveau)j, edge, macro.a, -Cam.Shape.A / 2 - macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)j, edge, macro.a, Cam.Shape.A / 2 + macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                if (macro.s != 0)
                {
                    switch (edge)
                    {
                        case 0:
                            ad2 = 0;
                            aa2 = 90;
                            break;
                        case 1:
                            ad2 = 90;
                            aa2 = 180;
                            break;
                        case 2:
                            ad2 = 180;
                            aa2 = 270;
                            break;
                        case 3:
                            ad2 = 270;
                            aa2 = 0;
                            break;
                    }
                    un_point((Niveau)j, edge, macro.a + macro.d - macro.s, Cam.Shape.A / 2 + macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point((Niveau)j, edge, macro.a + macro.d - macro.s, Cam.Shape.A / 2 + macro.f + macro.s, macro.s, ad2, aa2, ContourChamfer.None, 0, 0, 0, 0);
                }
                un_point((Niveau)j, edge, macro.a + macro.d, Cam.Shape.A / 2 + macro.f + macro.s, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)j, 3 - edge, macro.a + macro.d, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }

            // Categories "4" and "5" cut a square notch to the full B and A without fillets and
            // end at (a, 0) on the paired edge. Any other category emits no flange points.
            if ((categ == "4") || (categ == "5"))
            {
                un_point((Niveau)j, edge, macro.a + macro.d, -Cam.Shape.B, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)j, edge, macro.a + macro.d, -Cam.Shape.A, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)j, edge, macro.a, -Cam.Shape.A, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)j, 3 - edge, macro.a, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }

            // Unlike the other method, where only subtype 1 with h > 0 sets it, this method sets
            // the interaction flag for every edge from 0 to 3.
            switch (edge)
            {
                case 0:
                    bInteraction0 = true;
                    break;
                case 1:
                    bInteraction1 = true;
                    break;
                case 2:
                    bInteraction2 = true;
                    break;
                case 3:
                    bInteraction3 = true;
                    break;
            }
        }
    }
}
