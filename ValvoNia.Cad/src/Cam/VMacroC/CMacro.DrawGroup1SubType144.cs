/*
 * Builds the outline of a profile cross-section by appending points through un_point, then stores
 * the chamfer data of the two flange faces. Both methods read their parameters from the macro
 * field and the sizes E, H and A from Cam.Shape. They place each point with the shared niv, edge,
 * y and sgn fields: the horizontal coordinate is given directly and the vertical one as y plus sgn
 * times an offset from 0 up to H. The edge value decides whether face[1] and face[2] get their
 * start (Deb) or end (Fin) fields, so filling both needs one call with edge 0 or 3 and one with
 * edge 1 or 2.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Trace les droites et les arcs de cercle (type 0 et 1)
        /// </summary>
        private void DrawGroup1SubType144(CCam Cam, int type)
        {
            // Without a cam nothing is drawn and face keeps whatever chamfer values it already
            // had.
            if (Cam == null)
            {
                return;
            }

            // type 0 puts the arc near the offset E; any other value, not only 1, takes the
            // mirrored branch where arc and flange offsets are taken from H.
            if (type == 0)
            {
                // x is where the arc meets level c: the point at vertical distance E−c below (a+b,
                // E) on a circle of radius r. Example: a=10, b=5, r=4, E=6, c=4 gives
                // sqrt(16−4)≈3.464, so x≈11.536.
                double x = macro.a + macro.b - Math.Sqrt(Math.Pow(macro.r, 2) - Math.Pow(Cam.Shape.E - macro.c, 2));
                // The exact zero test collapses the arc so that x sits directly at a+b.
                if (macro.r == 0)
                {
                    x = macro.a + macro.b;
                }

                // (x3, a3) is at distance r from both (x2, a2), which lies r to its right, and (x,
                // a1); with the example above sqrt(3.464²+2²)=4.
                double a1 = macro.c;
                double x2 = macro.a + macro.b + macro.r;
                double a2 = Cam.Shape.E;
                double x3 = macro.a + macro.b;
                double a3 = Cam.Shape.E;
                // ad and aa are fields set here and passed with the arc point below; an edge
                // outside 0 to 3 leaves their previous values in place.
                switch (edge)
                {
                    case 0:
                    case 3:

                        // For edges 0 and 3 the angle to the lower end uses negated ordinates and
                        // is shifted by 180 degrees, and aa is taken from (x2, a2) towards the
                        // centre.
                        ad = Angle_2_Points(x3, -a3, x, -a1) - 180.0;
                        aa = Angle_2_Points(x2, a2, x3, a3);
                        break;
                    case 1:
                    case 2:
                        // Edges 1 and 2 swap roles: ad goes from the centre towards (x2, a2), and
                        // aa is the negated mirrored angle towards (x, a1).
                        ad = Angle_2_Points(x3, a3, x2, a2);
                        aa = 0.0 - Angle_2_Points(x3, -a3, x, -a1);
                        break;
                }

                // First point at offset 0, shifted right by (E−k−j)·tan(|h|) with h turned from
                // degrees to radians; the absolute value gives the same shift for either sign of
                // h.
                un_point((Niveau)niv, edge, macro.a + macro.b + (Cam.Shape.E - macro.k - macro.j) * Math.Tan(Math.Abs(macro.h) * Math.PI / 180.0), y + (double)sgn * (double)0);
                un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * (Cam.Shape.E - macro.k - macro.j));
                // The vertical run up to E−k is followed by the bevel point at E, shifted by
                // k·tan(|i|).
                un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * (Cam.Shape.E - macro.k));
                un_point((Niveau)niv, edge, macro.a + macro.b + macro.k * Math.Tan(Math.Abs(macro.i) * Math.PI / 180.0), y + (double)sgn * Cam.Shape.E);
                un_point((Niveau)niv, edge, x2, y + (double)sgn * a2);
                // The arc point carries radius r and the angles in the order ad then aa; the
                // mirrored branch passes them the other way round.
                un_point((Niveau)niv, edge, x3, y + (double)sgn * a3, macro.r, ad, aa);
                un_point((Niveau)niv, edge, x, y + (double)sgn * a1);
                // The corner at (a, c) carries the chamfer computed from beta, alpha, l, m against
                // Shape.A, while the size values follow in the order beta, alpha, m, l.
                un_point((Niveau)niv, edge, macro.a, y + (double)sgn * a1, 0.0, 0.0, 0.0, (ContourChamfer)GetStandardChamferUsiFromValue(macro.beta, macro.alpha, macro.l, macro.m, Cam.Shape.A), macro.beta, macro.alpha, macro.m, macro.l);
                un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E));
                // Upper flange bevel: g·tan(|e|) at height H−E, then back to x 0 over g and f.
                un_point((Niveau)niv, edge, macro.g * Math.Tan(Math.Abs(macro.e) * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E));
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.g));
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.g + macro.f));
                // The closing point uses 3 − edge, which maps 0 to 3 and 1 to 2 and back, at full
                // height H shifted by (E−g−f)·tan(|d|).
                un_point((Niveau)niv, 3 - edge, (Cam.Shape.E - macro.g - macro.f) * Math.Tan(Math.Abs(macro.d) * Math.PI / 180.0), y + (double)sgn * Cam.Shape.H);

                // Edges 0 and 3 write the start fields and return; every other edge falls through
                // to the end fields. face[1] takes the h, i, j, k flange and face[2] the d, e, f,
                // g flange.
                if (edge == 0 || edge == 3)
                {
                    // In every block the third argument of GetStandardChamferUsiFromValue is the
                    // value stored in v3 and the fourth the value stored in v2.
                    face[1].usiDeb = GetStandardChamferUsiFromValue(macro.h, macro.i, macro.k, macro.j, Cam.Shape.E);
                    face[1].v0Deb = macro.h;
                    face[1].v1Deb = macro.i;
                    face[1].v2Deb = macro.j;
                    face[1].v3Deb = macro.k;
                    face[2].usiDeb = GetStandardChamferUsiFromValue(macro.d, macro.e, macro.g, macro.f, Cam.Shape.E);
                    face[2].v0Deb = macro.d;
                    face[2].v1Deb = macro.e;
                    face[2].v2Deb = macro.f;
                    face[2].v3Deb = macro.g;
                    return;
                }

                // The end fields take the same values as the start fields, so after calls for both
                // edge groups each face holds the same chamfer at both ends.
                face[1].usiFin = GetStandardChamferUsiFromValue(macro.h, macro.i, macro.k, macro.j, Cam.Shape.E);
                face[1].v0Fin = macro.h;
                face[1].v1Fin = macro.i;
                face[1].v2Fin = macro.j;
                face[1].v3Fin = macro.k;
                face[2].usiFin = GetStandardChamferUsiFromValue(macro.d, macro.e, macro.g, macro.f, Cam.Shape.E);
                face[2].v0Fin = macro.d;
                face[2].v1Fin = macro.e;
                face[2].v2Fin = macro.f;
                face[2].v3Fin = macro.g;
            }
            else
            {
                // Same abscissa as type 0, because the gap from the centre height H−E to H−c is
                // again E−c.
                double x4 = macro.a + macro.b - Math.Sqrt(Math.Pow(macro.r, 2) - Math.Pow(Cam.Shape.E - macro.c, 2));
                if (macro.r == 0)
                {
                    x4 = macro.a + macro.b;
                }

                double a4 = Cam.Shape.H - macro.c;
                double x5 = macro.a + macro.b + macro.r;
                double a5 = Cam.Shape.H - Cam.Shape.E;
                double x6 = macro.a + macro.b;
                double a6 = Cam.Shape.H - Cam.Shape.E;
                // For edges 1 and 2 the formulas differ from type 0: aa is 360 minus the lower-end
                // angle and ad is 180 minus the angle of (x5, a5).
                switch (edge)
                {
                    case 0:
                    case 3:

                        ad = Angle_2_Points(x6, -a6, x4, -a4) - 180.0;
                        aa = Angle_2_Points(x5, a5, x6, a6);
                        break;
                    case 1:
                    case 2:
                        aa = 360.0 - Angle_2_Points(x6, -a6, x4, -a4);
                        ad = 180.0 - Angle_2_Points(x5, a5, x6, a6);
                        break;
                }

                // Points still run from 0 to H, but here the d, e, f, g flange comes first at the
                // bottom and the h, i, j, k flange closes the outline at the top.
                un_point((Niveau)niv, edge, (Cam.Shape.E - macro.g - macro.f) * Math.Tan(Math.Abs(macro.d) * Math.PI / 180.0), y + (double)sgn * (double)0);
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.E - macro.g - macro.f));
                un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.E - macro.g));
                un_point((Niveau)niv, edge, macro.g * Math.Tan(Math.Abs(macro.e) * Math.PI / 180.0), y + (double)sgn * Cam.Shape.E);
                // The chamfer at (a, E) is computed before the outline drops down towards the arc
                // at H−c.
                int node = GetStandardChamferUsiFromValue(macro.beta, macro.alpha, macro.l, macro.m, Cam.Shape.A);
                un_point((Niveau)niv, edge, macro.a, y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, (ContourChamfer)node, macro.beta, macro.alpha, macro.m, macro.l);
                un_point((Niveau)niv, edge, macro.a, y + (double)sgn * (Cam.Shape.H - macro.c));
                un_point((Niveau)niv, edge, x4, y + (double)sgn * a4);
                // aa is passed before ad here, which reverses the type 0 call.
                un_point((Niveau)niv, edge, x6, y + (double)sgn * a6, macro.r, aa, ad);
                un_point((Niveau)niv, edge, x5, y + (double)sgn * a5);
                un_point((Niveau)niv, edge, macro.a + macro.b + macro.k * Math.Tan(Math.Abs(macro.i) * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E));
                un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.k));
                un_point((Niveau)niv, edge, macro.a + macro.b, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.k + macro.j));
                // The closing point at H uses 3 − edge, as in type 0.
                un_point((Niveau)niv, 3 - edge, macro.a + macro.b + (Cam.Shape.E - macro.k - macro.j) * Math.Tan(Math.Abs(macro.h) * Math.PI / 180.0), y + (double)sgn * Cam.Shape.H);

                // Because the flanges are swapped, face[2] now gets the h, i, j, k chamfer and
                // face[1] the d, e, f, g chamfer.
                if (edge == 0 || edge == 3)
                {
                    face[2].usiDeb = GetStandardChamferUsiFromValue(macro.h, macro.i, macro.k, macro.j, Cam.Shape.E);
                    face[2].v0Deb = macro.h;
                    face[2].v1Deb = macro.i;
                    face[2].v2Deb = macro.j;
                    face[2].v3Deb = macro.k;
                    face[1].usiDeb = GetStandardChamferUsiFromValue(macro.d, macro.e, macro.g, macro.f, Cam.Shape.E);
                    face[1].v0Deb = macro.d;
                    face[1].v1Deb = macro.e;
                    face[1].v2Deb = macro.f;
                    face[1].v3Deb = macro.g;
                    return;
                }

                face[2].usiFin = GetStandardChamferUsiFromValue(macro.h, macro.i, macro.k, macro.j, Cam.Shape.E);
                face[2].v0Fin = macro.h;
                face[2].v1Fin = macro.i;
                face[2].v2Fin = macro.j;
                face[2].v3Fin = macro.k;
                face[1].usiFin = GetStandardChamferUsiFromValue(macro.d, macro.e, macro.g, macro.f, Cam.Shape.E);
                face[1].v0Fin = macro.d;
                face[1].v1Fin = macro.e;
                face[1].v2Fin = macro.f;
                face[1].v3Fin = macro.g;
            }
        }

        /// <summary>
        /// Trace les droites (type 0 et 1)
        /// </summary>
        private void DrawGroup1SubType145(CCam Cam, int type)
        {
            // Returns before any point is added or any face field is written.
            if (Cam == null)
            {
                return;
            }

            if (type == 0)
            {
                // num is the chamfer type of the web corner, built from d and e with both middle
                // inputs zero and compared against Shape.A.
                int num = GetStandardChamferUsiFromValue(macro.d, 0.0, 0.0, macro.e, Cam.Shape.A);
                // Angles here are used with their sign, so a negative beta moves this bottom point
                // to negative x.
                un_point((Niveau)niv, edge, (Cam.Shape.E - macro.b - macro.h) * Math.Tan(macro.beta * Math.PI / 180.0), y + (double)sgn * (double)0);
                // A positive i adds a bevel of height h, inset by h·tan(i), before the corner at
                // (0, E) that carries the web chamfer. Zero or negative i drops the bevel and puts
                // the chamfer point at E−b−h.
                if (macro.i > 0.0)
                {
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.E - macro.b - macro.h));
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.E - macro.h));
                    un_point((Niveau)niv, edge, macro.h * Math.Tan(macro.i * Math.PI / 180.0), y + (double)sgn * Cam.Shape.E);
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, (ContourChamfer)num, macro.d, 0.0, macro.e);
                }
                else
                {
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.E - macro.b - macro.h), 0.0, 0.0, 0.0, (ContourChamfer)num, macro.d, 0.0, macro.e);
                }

                // num2 is the horizontal shift of the web over its height H−2E at angle a; with
                // H=100, E=10, a=45 it is about 80.
                double num2 = (Cam.Shape.H - 2.0 * Cam.Shape.E) * Math.Tan(macro.a * Math.PI / 180.0);
                // A positive g adds the upper bevel: two points at H−E (the second out by
                // f·tan(g)), then a rise over f and c. Otherwise there is one point at H−E+c.
                if (macro.g > 0.0)
                {
                    un_point((Niveau)niv, edge, num2, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E));
                    un_point((Niveau)niv, edge, num2 + macro.f * Math.Tan(macro.g * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E));
                    un_point((Niveau)niv, edge, num2, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.f));
                    un_point((Niveau)niv, edge, num2, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.c + macro.f));
                }
                else
                {
                    un_point((Niveau)niv, edge, num2, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.c));
                }

                // The closing point at H uses 3 − edge and is shifted from num2 by
                // (E−c−f)·tan(alpha).
                un_point((Niveau)niv, 3 - edge, num2 + (Cam.Shape.E - macro.c - macro.f) * Math.Tan(macro.alpha * Math.PI / 180.0), y + (double)sgn * Cam.Shape.H);

                // face[1] gets beta, i, b, h and face[2] gets g, alpha, c, f; in face[2] v0 holds
                // g, not alpha.
                if (edge == 0 || edge == 3)
                {
                    face[1].usiDeb = GetStandardChamferUsiFromValue(macro.beta, macro.i, macro.h, macro.b, Cam.Shape.E);
                    face[1].v0Deb = macro.beta;
                    face[1].v1Deb = macro.i;
                    face[1].v2Deb = macro.b;
                    face[1].v3Deb = macro.h;
                    face[2].usiDeb = GetStandardChamferUsiFromValue(macro.g, macro.alpha, macro.f, macro.c, Cam.Shape.E);
                    face[2].v0Deb = macro.g;
                    face[2].v1Deb = macro.alpha;
                    face[2].v2Deb = macro.c;
                    face[2].v3Deb = macro.f;
                    return;
                }

                face[1].usiFin = GetStandardChamferUsiFromValue(macro.beta, macro.i, macro.h, macro.b, Cam.Shape.E);
                face[1].v0Fin = macro.beta;
                face[1].v1Fin = macro.i;
                face[1].v2Fin = macro.b;
                face[1].v3Fin = macro.h;
                face[2].usiFin = GetStandardChamferUsiFromValue(macro.g, macro.alpha, macro.f, macro.c, Cam.Shape.E);
                face[2].v0Fin = macro.g;
                face[2].v1Fin = macro.alpha;
                face[2].v2Fin = macro.c;
                face[2].v3Fin = macro.f;
            }
            else
            {
                // For other types num4 shifts the lower flange points instead, and the upper
                // flange stays at x 0, so the web slants the other way.
                int num3 = GetStandardChamferUsiFromValue(macro.d, 0.0, 0.0, macro.e, Cam.Shape.A);
                double num4 = (Cam.Shape.H - 2.0 * Cam.Shape.E) * Math.Tan(macro.a * Math.PI / 180.0);
                un_point((Niveau)niv, edge, num4 + (Cam.Shape.E - macro.b - macro.h) * Math.Tan(macro.beta * Math.PI / 180.0), y + (double)sgn * (double)0);
                // The same rule on i as in type 0 decides whether the bevel exists and where the
                // chamfer point falls, all offset by num4.
                if (macro.i > 0.0)
                {
                    un_point((Niveau)niv, edge, num4, y + (double)sgn * (Cam.Shape.E - macro.b - macro.h));
                    un_point((Niveau)niv, edge, num4, y + (double)sgn * (Cam.Shape.E - macro.h));
                    un_point((Niveau)niv, edge, num4 + macro.h * Math.Tan(macro.i * Math.PI / 180.0), y + (double)sgn * Cam.Shape.E);
                    un_point((Niveau)niv, edge, num4, y + (double)sgn * Cam.Shape.E, 0.0, 0.0, 0.0, (ContourChamfer)num3, macro.d, 0.0, macro.e);
                }
                else
                {
                    un_point((Niveau)niv, edge, num4, y + (double)sgn * (Cam.Shape.E - macro.b - macro.h), 0.0, 0.0, 0.0, (ContourChamfer)num3, macro.d, 0.0, macro.e);
                }

                // A positive g adds the upper bevel around x 0, with no web shift.
                if (macro.g > 0.0)
                {
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E));
                    un_point((Niveau)niv, edge, macro.f * Math.Tan(macro.g * Math.PI / 180.0), y + (double)sgn * (Cam.Shape.H - Cam.Shape.E));
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.f));
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.c + macro.f));
                }
                else
                {
                    un_point((Niveau)niv, edge, 0.0, y + (double)sgn * (Cam.Shape.H - Cam.Shape.E + macro.c));
                }

                // The closing point at H, without num4.
                un_point((Niveau)niv, 3 - edge, (Cam.Shape.E - macro.c - macro.f) * Math.Tan(macro.alpha * Math.PI / 180.0), y + (double)sgn * Cam.Shape.H);

                // The face assignments are identical to those of type 0, because the flanges keep
                // their places in this method.
                if (edge == 0 || edge == 3)
                {
                    face[1].usiDeb = GetStandardChamferUsiFromValue(macro.beta, macro.i, macro.h, macro.b, Cam.Shape.E);
                    face[1].v0Deb = macro.beta;
                    face[1].v1Deb = macro.i;
                    face[1].v2Deb = macro.b;
                    face[1].v3Deb = macro.h;
                    face[2].usiDeb = GetStandardChamferUsiFromValue(macro.g, macro.alpha, macro.f, macro.c, Cam.Shape.E);
                    face[2].v0Deb = macro.g;
                    face[2].v1Deb = macro.alpha;
                    face[2].v2Deb = macro.c;
                    face[2].v3Deb = macro.f;
                    return;
                }

                // End fields for edges 1 and 2 mirror the start fields above.
                face[1].usiFin = GetStandardChamferUsiFromValue(macro.beta, macro.i, macro.h, macro.b, Cam.Shape.E);
                face[1].v0Fin = macro.beta;
                face[1].v1Fin = macro.i;
                face[1].v2Fin = macro.b;
                face[1].v3Fin = macro.h;
                face[2].usiFin = GetStandardChamferUsiFromValue(macro.g, macro.alpha, macro.f, macro.c, Cam.Shape.E);
                face[2].v0Fin = macro.g;
                face[2].v1Fin = macro.alpha;
                face[2].v2Fin = macro.c;
                face[2].v3Fin = macro.f;
            }
        }
    }
}
