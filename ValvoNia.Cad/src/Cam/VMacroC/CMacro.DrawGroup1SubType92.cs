/*
 * Emits the outline points of four macro subtypes into the current contour, each through a fixed
 * sequence of un_point calls whose order is the order of the outline. All four read shared
 * instance state instead of parameters: the macro dimensions, the current edge, the base ordinate
 * y and its sign sgn, and the sizes on Cam.Shape. Each method returns at once when Cam is null. An
 * arc is passed as a radius with start and end angles held in the shared fields ad and aa, which
 * are set just before the call that uses them. The closing point of a level goes to edge 3 - edge,
 * which maps 0 to 3 and 1 to 2 and back.
 */
using ValvoNia.Cad.Cam.Blocs;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Traces the subtype 92 web from y up to the full height H: an angled lower run set by m,
        /// h, n and o, an optional radius s, a sloped side to (c, f), an optional arc of radius p
        /// to (b, H - e), a radius r, and an angled upper run set by g, j, k and l. It then records
        /// both angled runs on face[1] and face[2], as start or end values depending on the edge.
        /// </summary>
        internal void DrawGroup1SubType92(CCam Cam)
        {
            int NumDernierEdge;
            double teta;
            double X3DernierProfil;
            double Y3DernierProfil;
            if (Cam == null)
                return;

            // t1 and t2 stay 0 when e or f is not positive, so there is no division by zero and
            // the E * tan offsets below vanish. Example: d = 10, c = 5, f = 5 gives t2 = atan(1),
            // 45 degrees.
            double t1 = 0;
            double t2 = 0;
            if (macro.e > 0)
                t1 = Math.Atan((macro.a - macro.b) / macro.e);
            if (macro.f > 0)
                t2 = Math.Atan((macro.d - macro.c) / macro.f);

            // The angles m, h, g and j are in degrees and are converted to radians before
            // Math.Tan; here x is pushed out by the tangent of m times the remaining height E - n
            // - o.
            un_point(Niveau.AME, edge, macro.d + ((Cam.Shape.E - macro.n - macro.o) * Math.Tan(macro.m * Math.PI / 180)), y, 0, 0, 0, ContourChamfer.None);
            // When n is 0 this point would coincide with the next one, and when n and o are both 0
            // the following point would coincide with the point at height E, so both are skipped.
            if (macro.n > 0)
                un_point(Niveau.AME, edge, macro.d, y + (sgn * (Cam.Shape.E - macro.o - macro.n)));
            if ((macro.n > 0) || (macro.o > 0))
                un_point(Niveau.AME, edge, macro.d, y + (sgn * (Cam.Shape.E - macro.o)));
            un_point(Niveau.AME, edge, macro.d + (macro.o * Math.Tan(macro.h * Math.PI / 180)), y + (sgn * Cam.Shape.E));
            if (macro.s > 0)
            {
                //dessinage d'un arc pour les rayons negatifs
                un_point(Niveau.AME, edge, macro.d - (Cam.Shape.E * Math.Tan(t2)) + macro.s, y + (sgn * Cam.Shape.E));

                NumDernierEdge = edge;
                // The s arc is always given in the positive direction, so edges 0 and 3 and edges
                // 1 and 2 get mirrored angle pairs. With t2 at 45 degrees, edge 0 gives ad = 225,
                // aa = 0 and edge 1 gives ad = 180, aa = 315.
                switch (NumDernierEdge)    //on tourne toujours dans le sens positif
                {
                    case 0:     //Edge 0		
                        ad = 270 - (t2 * 180 / Math.PI);
                        aa = 0;
                        break;
                    case 3:     //Edge 3
                        ad = 270 - (t2 * 180 / Math.PI);
                        aa = 0;
                        break;
                    case 1:     //Edge 1
                        ad = 180;
                        aa = 270 + (t2 * 180 / Math.PI);
                        break;
                    case 2:     //Edge 2
                        ad = 180;
                        aa = 270 + (t2 * 180 / Math.PI);
                        break;
                }
                un_point(Niveau.AME, edge, macro.d - (Cam.Shape.E * Math.Tan(t2)), y + (sgn * Cam.Shape.E), macro.s, ad, aa, ContourChamfer.None);
                // The end of the s arc lies s along (-sin t2, cos t2) from the point passed with
                // the radius.
                un_point(Niveau.AME, edge, macro.d - (Cam.Shape.E * Math.Tan(t2)) - (macro.s * Math.Sin(t2)), y + (sgn * (Cam.Shape.E + (macro.s * Math.Cos(t2)))), 0, 0, 0, ContourChamfer.None);
            }
            un_point(Niveau.AME, edge, macro.c, y + (sgn * macro.f), 0, 0, 0, ContourChamfer.None);
            //dessinage d'un arc pour les rayons negatifs
            double Xc, Yc, Xd, Yd, D, H, cot, R, tmp;
            // The p arc joins (c, f) to (b, H - e) in unsigned coordinates; sgn is applied only
            // when the point is emitted.
            if (macro.p > 0)
            {
                Xc = macro.c;
                Yc = macro.f;
                Xd = macro.b;
                Yd = Cam.Shape.H - macro.e;
                D = Math.Sqrt((Math.Pow(Xd - Xc, 2) + (Math.Pow(Yd - Yc, 2))));
                H = D / 2;
                cot = macro.p;
                // The radius is raised to half the chord when p is too small to span it, which
                // keeps the square root below real. Example: chord D = 10 with p = 3 gives cot = 5
                // and R = 0; p = 13 gives R = sqrt(169 - 25) = 12.
                if (macro.p < D / 2)
                    cot = D / 2;
                R = Math.Sqrt(Math.Abs((cot * cot) - (H * H)));
                teta = Angle_2_Points(Xc, Yc, Xd, Yd);
                // The point lies H along the angle teta from (b, H - e) and R across it; teta is
                // used as degrees.
                X3DernierProfil = Xd + (H * Math.Cos(teta * Math.PI / 180)) + (R * Math.Sin(teta * Math.PI / 180));
                Y3DernierProfil = Yd + (H * Math.Sin(teta * Math.PI / 180)) - (R * Math.Cos(teta * Math.PI / 180));
                Xc = macro.c;
                Yc = macro.f;
                Xd = X3DernierProfil;
                Yd = Y3DernierProfil;
                ad = Angle_2_Points(Xc, Yc, Xd, Yd);
                Xc = X3DernierProfil;
                Yc = Y3DernierProfil;
                Xd = macro.b;
                Yd = Cam.Shape.H - macro.e;
                // aa takes its two points in the opposite order from ad, with the fixed end point
                // first.
                aa = Angle_2_Points(Xd, Yd, Xc, Yc);
                NumDernierEdge = edge;
                // Edges 0 and 3 swap the two angles and mirror them through 360; edges 1 and 2
                // turn aa by 180 only when f is nonzero and ad only when e is nonzero.
                switch (NumDernierEdge)    //on tourne toujours dans le sens positif
                {
                    case 0:     //Edge 0
                    case 3:     //Edge 3
                        tmp = aa;
                        aa = 360 - ad;
                        ad = 360 - tmp;
                        break;
                    case 1:     //Edge 1
                    case 2:     //Edge 2
                        if (macro.f != 0)
                            aa = aa - 180;
                        if (macro.e != 0)
                            ad = ad - 180;
                        break;
                }
                un_point(Niveau.AME, edge, X3DernierProfil, y + (sgn * Y3DernierProfil), cot, ad, aa, ContourChamfer.None);
            }
            if (macro.e > 0)
                un_point(Niveau.AME, edge, macro.b, y + (sgn * (Cam.Shape.H - macro.e)));
            // Unlike s and p, the radius r is emitted even when it is 0. This point lies r along
            // (-sin t1, -cos t1) from the point at height H - E.
            un_point(Niveau.AME, edge, macro.a - (Cam.Shape.E * Math.Tan(t1)) - (macro.r * Math.Sin(t1)), y + (sgn * (Cam.Shape.H - Cam.Shape.E - (macro.r * Math.Cos(t1)))), 0, 0, 0, ContourChamfer.None);

            NumDernierEdge = edge;
            // Same positive-direction rule as for s, using t1: at t1 = 30 degrees, edges 0 and 3
            // give ad = 0, aa = 120, and edges 1 and 2 give ad = 60, aa = 180.
            switch (NumDernierEdge)    //on tourne toujours dans le sens positif
            {
                case 0:     //Edge 0		
                    ad = 0;
                    aa = 90 + (t1 * 180 / Math.PI);
                    break;
                case 3:     //Edge 3
                    ad = 0;
                    aa = 90 + (t1 * 180 / Math.PI);
                    break;
                case 1:     //Edge 1
                    ad = 90 - (t1 * 180 / Math.PI);
                    aa = 180;
                    break;
                case 2:     //Edge 2
                    ad = 90 - (t1 * 180 / Math.PI);
                    aa = 180;
                    break;
            }
            un_point(Niveau.AME, edge, macro.a - (Cam.Shape.E * Math.Tan(t1)), y + (sgn * (Cam.Shape.H - Cam.Shape.E)), macro.r, ad, aa, ContourChamfer.None);
            un_point(Niveau.AME, edge, macro.a - (Cam.Shape.E * Math.Tan(t1)) + macro.r, y + (sgn * (Cam.Shape.H - Cam.Shape.E)));
            un_point(Niveau.AME, edge, macro.a + (macro.l * Math.Tan(macro.g * Math.PI / 180)), y + (sgn * (Cam.Shape.H - Cam.Shape.E)));
            un_point(Niveau.AME, edge, macro.a, y + (sgn * (Cam.Shape.H - Cam.Shape.E + macro.l)));
            if (macro.k > 0)
                un_point(Niveau.AME, edge, macro.a, y + (sgn * (Cam.Shape.H - Cam.Shape.E + macro.l + macro.k)));
            // The last point closes the web at full height H, offset by the tangent of j times E -
            // k - l.
            un_point(Niveau.AME, 3 - edge, macro.a + ((Cam.Shape.E - macro.k - macro.l) * Math.Tan(macro.j * Math.PI / 180)), y + (sgn * Cam.Shape.H), 0, 0, 0, ContourChamfer.None);

            // Edges 0 and 3 fill the Deb fields; edges 1 and 2, or any other value, fill the Fin
            // fields.
            if ((edge == 0) || (edge == 3))
            {
                // The call passes o before n, while v2 and v3 store n and then o; face[2] likewise
                // passes l before k and stores k and then l.
                face[1].usiDeb = GetStandardChamferUsiFromValue(macro.m, macro.h, macro.o, macro.n, Cam.Shape.E);
                face[1].v0Deb = macro.m;
                face[1].v1Deb = macro.h;
                face[1].v2Deb = macro.n;
                face[1].v3Deb = macro.o;

                face[2].usiDeb = GetStandardChamferUsiFromValue(macro.j, macro.g, macro.l, macro.k, Cam.Shape.E);
                face[2].v0Deb = macro.j;
                face[2].v1Deb = macro.g;
                face[2].v2Deb = macro.k;
                face[2].v3Deb = macro.l;
            }
            else
            {
                face[1].usiFin = GetStandardChamferUsiFromValue(macro.m, macro.h, macro.o, macro.n, Cam.Shape.E);
                face[1].v0Fin = macro.m;
                face[1].v1Fin = macro.h;
                face[1].v2Fin = macro.n;
                face[1].v3Fin = macro.o;

                face[2].usiFin = GetStandardChamferUsiFromValue(macro.j, macro.g, macro.l, macro.k, Cam.Shape.E);
                face[2].v0Fin = macro.j;
                face[2].v1Fin = macro.g;
                face[2].v2Fin = macro.k;
                face[2].v3Fin = macro.l;
            }
        }
        /// <summary>
        /// Only for category "Cam", emits five web points at quarter heights that alternate between
        /// x = 0 and a depth r, and sets x to 0. r is the sagitta of an arc of radius macro.r over
        /// a chord of length H, that is macro.r minus sqrt(macro.r² - (H/2)²). Example: macro.r =
        /// 5, H = 8 gives p = 9 and r = 2. When macro.r is below H/2, p is negative and r stays 0,
        /// so every point lies on x = 0.
        /// </summary>
        internal void DrawGroup1SubType94(CCam Cam)
        {
            double r = 0;
            if (Cam == null)
                return;

            if (categ == ("Cam"))
            {
                double p = (macro.r * macro.r) - ((Cam.Shape.H * Cam.Shape.H) / 4);

                x = 0;
                r = 0;
                if (p >= 0)
                    r = macro.r - Math.Sqrt(p);
                un_point((Niveau)niv, edge, 0, y);
                un_point((Niveau)niv, edge, r, y + (sgn * (Cam.Shape.H / 4)));
                un_point((Niveau)niv, edge, 0, y + (sgn * (Cam.Shape.H / 2)));
                un_point((Niveau)niv, edge, r, y + (sgn * Cam.Shape.H * 3 / 4));
                un_point((Niveau)niv, edge, 0, y + (sgn * Cam.Shape.H));
            }
        }
        /// <summary>
        /// Emits both flanges, tilted by beta, and then the web, tilted by alpha, for subtype 97.
        /// </summary>
        internal void DrawGroup1SubType97(CCam Cam)
        {
            if (Cam == null)
                return;

            // Positive beta on edge 0, or negative beta on edge 1, puts the offset B * tan(|beta|)
            // at y - sgn * B/2 on the upper flange and at y + sgn * B/2 on the lower one. Any
            // other case, including beta = 0 and edges 2 and 3, swaps the two ends. Example: beta
            // = 45 and B = 100 set that end 100 out.
            if (((macro.beta > 0) && (edge == 0)) || ((macro.beta < 0) && (edge == 1)))
            {
                un_point(Niveau.AILE_SUP, edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), y + (sgn * (-Cam.Shape.B / 2)));
                un_point(Niveau.AILE_SUP, 3 - edge, 0, y + (sgn * (Cam.Shape.B / 2)));
                un_point(Niveau.AILE_INF, edge, 0, y + (sgn * (Cam.Shape.B / 2)));
                un_point(Niveau.AILE_INF, 3 - edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), y + (sgn * (-Cam.Shape.B / 2)));
            }
            else
            {
                un_point(Niveau.AILE_SUP, edge, 0, y + (sgn * (-Cam.Shape.B / 2)));
                un_point(Niveau.AILE_SUP, 3 - edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), y + (sgn * (Cam.Shape.B / 2)));
                un_point(Niveau.AILE_INF, edge, Cam.Shape.B * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), y + (sgn * (Cam.Shape.B / 2)));
                un_point(Niveau.AILE_INF, 3 - edge, 0, y + (sgn * (-Cam.Shape.B / 2)));
            }
            int co = 0;

            // co becomes the chamfer type passed with |beta| on the first and fifth web points: 1
            // for positive beta, 2 for negative beta, 0 for zero.
            if (macro.beta > 0)
            {
                co = 1;
            }
            else if (macro.beta < 0)
            {
                co = 2;
            }
            // The sign of alpha is tested before it is made absolute, and the same edge rule as
            // for beta picks the branch. The absolute value is written back into macro.alpha, so
            // later readers of macro see it as positive.
            if (((macro.alpha > 0) && (edge == 0)) || ((macro.alpha < 0) && (edge == 1)))
            {
                macro.alpha = Math.Abs(macro.alpha);
                un_point(Niveau.AME, edge, 0, y, 0, 0, 0, (ContourChamfer)co, Math.Abs(macro.beta), Math.Abs(macro.beta));
                // x grows by tan(alpha) per unit of height from the base; the third and fourth
                // points, at H - d - c and H - d, sit b further out.
                un_point(Niveau.AME, edge, (Cam.Shape.H - macro.a - macro.c) * Math.Tan(macro.alpha * Math.PI / 180), y + (sgn * (Cam.Shape.H - macro.a - macro.c)));
                un_point(Niveau.AME, edge, (Cam.Shape.H - macro.a) * Math.Tan((macro.alpha) * Math.PI / 180) + macro.b - (macro.c * Math.Tan(macro.alpha * Math.PI / 180)), y + (sgn * (Cam.Shape.H - macro.d - macro.c)));
                un_point(Niveau.AME, edge, (Cam.Shape.H - macro.a) * Math.Tan((macro.alpha * Math.PI / 180)) + macro.b, y + (sgn * (Cam.Shape.H - macro.d)));
                un_point(Niveau.AME, edge, (Cam.Shape.H - macro.a) * Math.Tan(macro.alpha * Math.PI / 180), y + (sgn * (Cam.Shape.H - macro.a)), 0, 0, 0, (ContourChamfer)co, Math.Abs(macro.beta), Math.Abs(macro.beta));
                un_point(Niveau.AME, 3 - edge, Cam.Shape.H * Math.Tan(macro.alpha * Math.PI / 180), y + (sgn * Cam.Shape.H));
            }
            else
            {
                macro.alpha = Math.Abs(macro.alpha);
                // Mirror of the branch above: the base starts at H * tan(alpha) and the top ends
                // at x = 0.
                un_point(Niveau.AME, edge, Cam.Shape.H * Math.Tan(macro.alpha * Math.PI / 180), y, 0, 0, 0, (ContourChamfer)co, Math.Abs(macro.beta), Math.Abs(macro.beta));
                un_point(Niveau.AME, edge, (macro.a + macro.c) * Math.Tan(macro.alpha * Math.PI / 180), y + (sgn * (Cam.Shape.H - macro.a - macro.c)));
                un_point(Niveau.AME, edge, macro.a * Math.Tan(macro.alpha * Math.PI / 180) + macro.b - (macro.c * Math.Tan(macro.alpha * Math.PI / 180)), y + (sgn * (Cam.Shape.H - macro.d - macro.c)));
                un_point(Niveau.AME, edge, macro.a * Math.Tan(macro.alpha * Math.PI / 180) + macro.b, y + (sgn * (Cam.Shape.H - macro.d)));
                un_point(Niveau.AME, edge, (macro.a * Math.Tan(macro.alpha * Math.PI / 180)), y + (sgn * (Cam.Shape.H - macro.a)), 0, 0, 0, (ContourChamfer)co, Math.Abs(macro.beta), Math.Abs(macro.beta));
                un_point(Niveau.AME, 3 - edge, 0, y + (sgn * Cam.Shape.H));
            }
        }
        /// <summary>
        /// Emits subtype 100 as four levels in order: upper flange, web, rear web, lower flange.
        /// Most points use absolute coordinates; only the first point of each web level uses y.
        /// Each web level opens with an optional chamfer whose angle comes from a rise over a run.
        /// </summary>
        internal void DrawGroup1SubType100(CCam Cam)
        {
            int CoDe;
            double CoteChanEnHaut;
            if (Cam == null)
                return;

            un_point(Niveau.AILE_SUP, edge, macro.h + macro.f, -Cam.Shape.B);
            un_point(Niveau.AILE_SUP, edge, macro.h, -macro.e);
            un_point(Niveau.AILE_SUP, 3 - edge, macro.h + macro.d, 0);

            // The chamfer is on only when a is positive, with an angle of atan(a / b) in degrees:
            // a = 10, b = 10 gives 45, and b = 0 with a positive gives 90. Resetting the angle to
            // 0 when the chamfer is off also discards the NaN that a = b = 0 produces.
            CoDe = macro.a > 0 ? 1 : 0;
            CoteChanEnHaut = Math.Atan((macro.a / macro.b)) * 180 / Math.PI;
            if (CoDe == 0)
                CoteChanEnHaut = 0;
            un_point(Niveau.AME, edge, macro.h + macro.d, y, 0, 0, 0, (ContourChamfer)CoDe, CoteChanEnHaut);

            un_point(Niveau.AME, 3 - edge, macro.g + macro.a, Cam.Shape.H);
            // Same rule for the rear web, with c as the rise and B - b as the run.
            CoDe = macro.c > 0 ? 1 : 0;
            CoteChanEnHaut = Math.Atan((macro.c / (Cam.Shape.B - macro.b))) * 180 / Math.PI;
            if (CoDe == 0)
                CoteChanEnHaut = 0;
            un_point(Niveau.AME_ARRIERE, edge, macro.h + macro.f, y, 0, 0, 0, (ContourChamfer)CoDe, CoteChanEnHaut);

            un_point(Niveau.AME_ARRIERE, 3 - edge, macro.g + macro.c, -Cam.Shape.H, 0, 0, 0, ContourChamfer.None);
            un_point(Niveau.AILE_INF, edge, macro.g + macro.a, 0);
            un_point(Niveau.AILE_INF, edge, macro.g, -macro.b);
            un_point(Niveau.AILE_INF, 3 - edge, macro.g + macro.c, -Cam.Shape.B);
            bIntersectionAmeArriere = true;

            // Edges 0 and 3 mark edges 3 and 0 and return early. Every other edge marks edges 2
            // and 1.
            if (edge == 0 || edge == 3)
            {
                bInteraction3 = true;
                bInteraction0 = true;
                return;
            }
            bInteraction2 = true;
            bInteraction1 = true;
        }
    }
}
