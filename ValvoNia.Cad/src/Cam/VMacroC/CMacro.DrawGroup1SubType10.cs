/*
 * Builds the contour points of one cut macro on a profile section by calling un_point for the
 * upper flange (AILE_SUP), the lower flange (AILE_INF), the web (AME) and the level held in niv,
 * using the macro's dimensions and the Cam.Shape sizes. A non-zero type takes one fixed path, a
 * slope derived from a over b plus half of B with an optional rounded corner, and then returns.
 * Type zero instead picks its drawing from the categ code; 3B and 5B also fill the start or end
 * fields of face[0]. The edge field picks the end being worked: each run closes on 3 - edge, so 0
 * pairs with 3 and 1 with 2. The method writes the shared fields ad, aa, a1 and the bInteraction
 * flags, so later steps see what it leaves there.
 */
using SX;
using System;

using ValvoNia.Base;
using devDept.Geometry;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        private void DrawGroup1SubType10(CCam Cam, int type)
        {
            double ang;
            double x;
            double c;
            double d;
            double e;
            double g;
            double h;
            int usi;
            int ifin;
            double dx;
            double ang0;
            double xc1;
            double yc1;
            double dec1;
            double x1;
            double c1;
            // The non-zero path ends in a return, so none of the categ branches below run for it.
            if (type != 0)
            {
                // ang is in degrees: 90 minus the slope of a across b + B/2. For a=100, b=0, B=200
                // the atan term is 45, so ang is 45.
                ang = 90d - (Math.Atan(macro.a / (macro.b + Cam.Shape.B / 2d)) * 180.0 / Math.PI);
                // xc1, yc1 and dec1 set where the rounded corner meets its two sides. With r=10
                // and ang=45, tan(22.5°)=0.4142, so xc1 = yc1 = 2.929 and dec1 = 4.142. All three
                // are 0 when r is 0.
                xc1 = macro.r * Math.Cos(ang * Math.PI / 180.0) * Math.Tan(ang / 2.0 * Math.PI / 180.0);
                yc1 = macro.r * Math.Sin(ang * Math.PI / 180.0) * Math.Tan(ang / 2.0 * Math.PI / 180.0);
                dec1 = macro.r * Math.Tan(ang / 2.0 * Math.PI / 180.0);
                x1 = 0d;
                c1 = 0d;
                // Arc angles depend on the edge. Edges 0 and 3 get ad..aa = 270-ang..270 and
                // c1..x1 = 90..90+ang. The other edges get 270..270+ang and 90-ang..90. With
                // ang=45 on edge 0: ad=225, aa=270, c1=90, x1=135.
                if (edge == 0 || edge == 3)
                {
                    ad = 270d - ang;
                    aa = 270d;
                    x1 = 90d + ang;
                    c1 = 90d;
                }
                else
                {
                    ad = 270d;
                    aa = 270d + ang;
                    x1 = 90d;
                    c1 = 90d - ang;
                }
                // The upper-flange chamfer kind comes from f, g and the lengths l-h and l against
                // thickness E. Every chamfered upper point below shares it.
                usi = GetStandardChamferUsiFromValue(macro.f, macro.g, macro.l - macro.h, macro.l, Cam.Shape.E);
                a1 = (Cam.Shape.E - macro.l) * Math.Tan(macro.f * Math.PI / 180.0);
                a1 = 0d;
                un_point(Niveau.AILE_SUP, edge, macro.c + a1, (-Cam.Shape.B / 2d), 0d, 0d, 0d, (ContourChamfer)usi, macro.f, macro.g, macro.l, macro.l - macro.h);
                un_point(Niveau.AILE_SUP, edge, a1, -macro.b, 0d, 0d, 0d, (ContourChamfer)usi, macro.f, macro.g, macro.l, macro.l - macro.h);
                // With a radius, the run goes through four points: the tangent point, the arc
                // point carrying r and the ad/aa angles, the point at a+dec1 on the B/2 side, and
                // a closing point 1 unit further on 3 - edge.
                if (macro.r > 0d)
                {
                    un_point(Niveau.AILE_SUP, edge, macro.a + a1 - xc1, (Cam.Shape.B / 2d) - yc1, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                    un_point(Niveau.AILE_SUP, edge, macro.a + a1 + dec1, (Cam.Shape.B / 2d) - macro.r, macro.r, ad, aa, (ContourChamfer)usi, macro.f, macro.g, macro.l, macro.l - macro.h);
                    un_point(Niveau.AILE_SUP, edge, macro.a + a1 + dec1, (Cam.Shape.B / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                    un_point(Niveau.AILE_SUP, 3 - edge, (macro.a + a1 + dec1) + 1d, (Cam.Shape.B / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                }
                else
                {
                    // Without a radius, the run closes directly at a on the B/2 side.
                    un_point(Niveau.AILE_SUP, 3 - edge, macro.a + a1, (Cam.Shape.B / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                }
                // The lower flange swaps in alpha, beta, d and e for the upper flange's f, g, l
                // and h.
                usi = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.d - macro.e, macro.e, Cam.Shape.E);
                a1 = (Cam.Shape.E - macro.d) * Math.Tan(macro.alpha * Math.PI / 180.0);
                a1 = 0d;
                // The lower flange visits the upper flange's corner points in reverse order, so
                // its arc runs from c1 to x1.
                if (macro.r > 0d)
                {
                    un_point(Niveau.AILE_INF, edge, (macro.a + a1 + dec1) + 1d, (Cam.Shape.B / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                    un_point(Niveau.AILE_INF, edge, macro.a + a1 + dec1, (Cam.Shape.B / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                    un_point(Niveau.AILE_INF, edge, macro.a + a1 + dec1, (Cam.Shape.B / 2d) - macro.r, macro.r, c1, x1, (ContourChamfer)usi, macro.alpha, macro.beta, macro.e, macro.d - macro.e);
                    un_point(Niveau.AILE_INF, edge, macro.a + a1 - xc1, (Cam.Shape.B / 2d) - yc1, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                }
                else
                {
                    un_point(Niveau.AILE_INF, edge, macro.a + a1, (Cam.Shape.B / 2d), 0d, 0d, 0d, (ContourChamfer)usi, macro.alpha, macro.beta, macro.e, macro.d - macro.e);
                }
                un_point(Niveau.AILE_INF, edge, a1, -macro.b, 0d, 0d, 0d, (ContourChamfer)usi, macro.alpha, macro.beta, macro.e, macro.d - macro.e);
                un_point(Niveau.AILE_INF, 3 - edge, macro.c + a1, (-Cam.Shape.B / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                // The web point is skipped when sstyp is "12".
                if (sstyp != "12")
                {
                    // The web point's x is H·tan|alpha|; for H=300 and alpha=5 that is about 26.2.
                    // It goes at y=H on 3 - edge when alpha is positive on edge 0 or negative on
                    // another edge. Otherwise it goes at y=0 on edge.
                    if (macro.alpha > 0d && edge == 0)
                    {
                        un_point(Niveau.AME, 3 - edge, Cam.Shape.H * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), Cam.Shape.H, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                    }
                    else if (macro.alpha < 0d && edge != 0)
                    {
                        un_point(Niveau.AME, 3 - edge, Cam.Shape.H * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), Cam.Shape.H, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                    }
                    else
                    {
                        un_point(Niveau.AME, edge, Cam.Shape.H * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180.0), 0d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                    }
                }
                // dx is kept in radians here, unlike the degree angles elsewhere. For a=100, b=0,
                // B=200, tan(dx)=0.5, and with A=300 ang0 becomes 75.
                dx = Math.Atan(macro.a / (Cam.Shape.B / 2d + macro.b));
                ang0 = (macro.b + Cam.Shape.A / 2d) * Math.Tan(dx);
                // A negative result is replaced by b·tan(dx), which drops the A/2 term.
                if (ang0 < 0d)
                {
                    ang0 = macro.b * Math.Tan(dx);
                }
                // This a1 shifts the niv profile by (E - l)·tan f. It is used in the points that
                // follow.
                a1 = (Cam.Shape.E - macro.l) * Math.Tan(macro.f * Math.PI / 180.0);
                // The niv profile climbs through the section heights 0, E-l, E-h and E, with a
                // bevel of h·tan g. It continues through H-E, H-E+e and H-E+d, with a bevel of
                // e·tan beta, and closes at H on 3 - edge.
                un_point((Niveau)niv, edge, ang0, 0d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, ang0 - a1, Cam.Shape.E - macro.l, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, ang0 - a1, Cam.Shape.E - macro.h, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, ang0 - a1 + macro.h * Math.Tan(macro.g * Math.PI / 180.0), Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, ang0 - a1, Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, ang0 - a1, Cam.Shape.H - Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, ang0 - a1 + macro.e * Math.Tan(macro.beta * Math.PI / 180.0), Cam.Shape.H - Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, ang0 - a1, Cam.Shape.H - Cam.Shape.E + macro.e, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, ang0 - a1, Cam.Shape.H - Cam.Shape.E + macro.d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, 3 - edge, ang0, Cam.Shape.H, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                // The interaction flags are set in pairs: 0 with 3, and 1 with 2.
                if (edge == 0 || edge == 3)
                {
                    bInteraction0 = (bInteraction3 = true);
                }
                else
                {
                    bInteraction1 = (bInteraction2 = true);
                }
                return;
            }
            // On the type-zero path the slope uses c instead of a. For c=50, b=50, B=100 the atan
            // is 26.57°, so ang is 63.43.
            ang = 90d - (Math.Atan(macro.c / (macro.b + Cam.Shape.B / 2d)) * 180.0 / Math.PI);
            c = macro.r * Math.Cos(ang * Math.PI / 180.0) * Math.Tan(ang / 2.0 * Math.PI / 180.0);
            d = macro.r * Math.Sin(ang * Math.PI / 180.0) * Math.Tan(ang / 2.0 * Math.PI / 180.0);
            e = macro.r * Math.Tan(ang / 2.0 * Math.PI / 180.0);
            if (categ == "5A")
            {
                g = (h = 0d);
                // Here the upper arc takes the 90-based angles and the lower arc the 270-based
                // ones, the reverse of the non-zero path, because the corner sits on the -B/2
                // side.
                if (edge == 0 || edge == 3)
                {
                    ad = 90d;
                    aa = 90d + ang;
                    g = 270d - ang;
                    h = 270d;
                }
                else
                {
                    ad = 90d - ang;
                    aa = 90d;
                    g = 270d;
                    h = 270d + ang;
                }
                usi = GetStandardChamferUsiFromValue(macro.f, macro.g, macro.l - macro.h, macro.l, Cam.Shape.E);
                // When l ≈ h (within 0.001) and l + h ≈ E (within 0.1), the two lengths are passed
                // as (h, l-h). For example, E=20 and l=h=10 give (10, 0) instead of (0, 10).
                if (Math.Abs(macro.l - macro.h) < 0.001 && Math.Abs(macro.l + macro.h - Cam.Shape.E) < 0.1)
                {
                    usi = GetStandardChamferUsiFromValue(macro.f, macro.g, macro.h, macro.l - macro.h, Cam.Shape.E);
                }
                a1 = (Cam.Shape.E - macro.l) * Math.Tan(macro.f * Math.PI / 180.0);
                a1 = 0d;
                // With a radius, the run starts 1 unit past the arc on -B/2, then goes through the
                // point at c+e, the arc point and the tangent point.
                if (macro.r > 0d)
                {
                    un_point(Niveau.AILE_SUP, edge, macro.c + e + 1d + a1, -Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                    un_point(Niveau.AILE_SUP, edge, macro.c + a1 + e, -Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                    un_point(Niveau.AILE_SUP, edge, macro.c + a1 + e, (-Cam.Shape.B / 2d) + macro.r, macro.r, ad, aa, (ContourChamfer)usi, macro.f, macro.g, macro.l, macro.l - macro.h);
                    un_point(Niveau.AILE_SUP, edge, macro.c + a1 - c, (-Cam.Shape.B / 2d) + d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                }
                else if (usi != 5)
                {
                    un_point(Niveau.AILE_SUP, edge, macro.c + a1, -Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)usi, macro.f, macro.g, macro.l, macro.l - macro.h);
                }
                else
                {
                    un_point(Niveau.AILE_SUP, edge, macro.c + a1, -Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)usi, macro.f, macro.g, macro.l - macro.h, macro.h);
                }
                // A point at x 0 is added only when b exceeds 0.1. Its y is capped at B/2: for
                // B=200 and b=150 it lands at 100.
                if (macro.b > 0.1)
                {
                    if (macro.b + a1 > Cam.Shape.B / 2d)
                    {
                        un_point(Niveau.AILE_SUP, edge, a1, Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)usi, macro.f, macro.g, macro.l, macro.l - macro.h);
                    }
                    else
                    {
                        un_point(Niveau.AILE_SUP, edge, a1, macro.b + a1, 0d, 0d, 0d, (ContourChamfer)usi, macro.f, macro.g, macro.l, macro.l - macro.h);
                    }
                }
                un_point(Niveau.AILE_SUP, 3 - edge, macro.a + a1, Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                usi = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.d - macro.e, macro.e, Cam.Shape.E);
                // This is the same near-half-thickness test as for l and h, applied to e and d.
                if (Math.Abs(macro.e - macro.d) < 0.001 && Math.Abs(macro.e + macro.d - Cam.Shape.E) < 0.1)
                {
                    usi = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.d, macro.e - macro.d, Cam.Shape.E);
                }
                a1 = (Cam.Shape.E - macro.d) * Math.Tan(macro.alpha * Math.PI / 180.0);
                a1 = 0d;
                // The point at a on B/2 is added when a exceeds 0.1, or when a is below 0.1 and b
                // exceeds 0.1.
                if (macro.a > 0.1 || (macro.a < 0.1 && macro.b > 0.1))
                {
                    un_point(Niveau.AILE_INF, edge, macro.a + a1, Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)usi, macro.alpha, macro.beta, macro.e, macro.d - macro.e);
                }
                if (macro.b > 0.1)
                {
                    un_point(Niveau.AILE_INF, edge, a1, macro.b, 0d, 0d, 0d, (ContourChamfer)usi, macro.alpha, macro.beta, macro.e, macro.d - macro.e);
                }
                // When a and b are both below 0.1, one point at 0 on B/2 stands in for both, with
                // its lengths passed as (e-d, d).
                if (macro.a < 0.1 && macro.b < 0.1)
                {
                    un_point(Niveau.AILE_INF, edge, a1, Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)usi, macro.alpha, macro.beta, macro.e - macro.d, macro.d);
                }
                // The lower arc mirrors the upper one in reverse order, using the g..h angles set
                // above.
                if (macro.r > 0d)
                {
                    un_point(Niveau.AILE_INF, edge, macro.c + a1 - c, (-Cam.Shape.B / 2d) + d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                    un_point(Niveau.AILE_INF, edge, macro.c + a1 + e, (-Cam.Shape.B / 2d) + macro.r, macro.r, g, h, (ContourChamfer)usi, macro.alpha, macro.beta, macro.e, macro.d - macro.e);
                    un_point(Niveau.AILE_INF, edge, macro.c + a1 + e, (-Cam.Shape.B / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                    un_point(Niveau.AILE_INF, 3 - edge, macro.c + e + 1d + a1, (-Cam.Shape.B / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                }
                else
                {
                    un_point(Niveau.AILE_INF, 3 - edge, macro.c + a1, (-Cam.Shape.B / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                }
                // The niv profile starts at (E-l)·tan f on y 0 and closes at (E-d)·tan alpha at
                // height H.
                a1 = (Cam.Shape.E - macro.l) * Math.Tan(macro.f * Math.PI / 180.0);
                un_point((Niveau)niv, edge, a1, 0d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, 0d, Cam.Shape.E - macro.l, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, 0d, Cam.Shape.E - macro.h, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, macro.h * Math.Tan(macro.g * Math.PI / 180.0), Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, 0d, Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, 0d, Cam.Shape.H - Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, macro.e * Math.Tan(macro.beta * Math.PI / 180.0), Cam.Shape.H - Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, 0d, Cam.Shape.H - Cam.Shape.E + macro.e, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, edge, 0d, Cam.Shape.H - Cam.Shape.E + macro.d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point((Niveau)niv, 3 - edge, (Cam.Shape.E - macro.d) * Math.Tan(macro.alpha * Math.PI / 180.0), Cam.Shape.H, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                if (edge == 0 || edge == 3)
                {
                    bInteraction0 = (bInteraction3 = true);
                }
                else
                {
                    bInteraction1 = (bInteraction2 = true);
                }
            }
            // 3B draws six plain points around the corner (0, -b). The upper run starts on 3 -
            // edge and ends on edge, and the lower run does the reverse.
            if (categ == "3B")
            {
                un_point(Niveau.AILE_SUP, 3 - edge, macro.a, -Cam.Shape.B, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AILE_SUP, 3 - edge, 0d, -macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AILE_SUP, edge, macro.c, 0d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AILE_INF, edge, macro.a, -Cam.Shape.B, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AILE_INF, edge, 0d, -macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AILE_INF, 3 - edge, macro.c, 0d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                // Edges 0 and 3 write face[0]'s Deb fields, and the others write the Fin fields.
                // usi is 1 when c > 0 and 0 otherwise. v0 is atan(c/b) in degrees, which gives 90
                // when b is 0 and c is positive.
                if (edge == 0 || edge == 3)
                {
                    face[0].usiDeb = Convert.ToInt32(macro.c > 0d);
                    face[0].v0Deb = Math.Atan(macro.c / macro.b) * 180.0 / Math.PI;
                }
                else
                {
                    face[0].usiFin = Convert.ToInt32(macro.c > 0d);
                    face[0].v0Fin = Math.Atan(macro.c / macro.b) * 180.0 / Math.PI;
                }
            }
            if (categ == "5B")
            {
                un_point(Niveau.AILE_SUP, edge, macro.c, 0d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AILE_SUP, edge, 0d, -macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AILE_SUP, 3 - edge, macro.a, -Cam.Shape.B, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                // All four values start at zero, so any value a branch leaves unset is written as
                // 0.
                ifin = 0;
                dx = 0d;
                x = 0d;
                x1 = 0d;
                // When b < E, usi becomes 5 if c > 0 and 3 otherwise, v1 is the angle of a over B
                // - b, and x1 = E - b. For E=15, b=10, c=5, a=20, B=100 this gives 5, 26.57°,
                // 12.53° and 5.
                if (macro.b < Cam.Shape.E)
                {
                    ifin = ((macro.c > 0d) ? 5 : 3);
                    dx = Math.Atan(macro.c / macro.b) * 180.0 / Math.PI;
                    x = ((macro.c > 0d) ? (Math.Atan(macro.a / (Cam.Shape.B - macro.b)) * 180.0 / Math.PI) : 0d);
                    x1 = Cam.Shape.E - macro.b;
                }
                else
                {
                    // When b ≥ E, usi is 1 or 0, and x and x1 stay 0.
                    ifin = ((macro.c > 0d) ? 1 : 0);
                    dx = Math.Atan(macro.c / macro.b) * 180.0 / Math.PI;
                }
                if (edge == 0 || edge == 3)
                {
                    face[0].usiDeb = ifin;
                    face[0].v0Deb = dx;
                    face[0].v1Deb = x;
                    // x1 goes to v2 when usi is 3 and to v3 otherwise.
                    if (ifin == 3)
                    {
                        face[0].v2Deb = x1;
                    }
                    else
                    {
                        face[0].v3Deb = x1;
                    }
                }
                else
                {
                    face[0].usiFin = ifin;
                    face[0].v0Fin = dx;
                    face[0].v1Fin = x;
                    if (ifin == 3)
                    {
                        face[0].v2Fin = x1;
                    }
                    else
                    {
                        face[0].v3Fin = x1;
                    }
                }
            }
            // 1B draws only when E equals b exactly, compared as doubles. It places four web
            // points: (0, 0) on 3 - edge, then up to H, back to E, and out to a at half of E.
            if (categ == "1B" && Cam.Shape.E == macro.b)
            {
                un_point(Niveau.AME, 3 - edge, 0d, 0d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AME, edge, 0d, Cam.Shape.H, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AME, edge, 0d, Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
                un_point(Niveau.AME, edge, macro.a, Cam.Shape.E / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
            }
        }
    }
}
