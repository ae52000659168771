/*
 * Builds the outlines for three macro subtypes (106, 107 and 108) from the macro parameters and
 * the Cam.Shape dimensions. Each method works out corner, tangent and arc-centre coordinates and
 * passes them in drawing order to un_point on the Niveau.AME, AILE_SUP and AILE_INF levels, with y
 * offset by sgn times a distance. The methods read the shared fields edge, sgn and y and use the
 * shared fields aa and ad as working angles. Subtypes 106 and 108 set the bInteraction flags at
 * the end, and subtype 107 writes the face[1] and face[2] start or end data. Each method returns
 * at once, drawing nothing, when Cam is null.
 */
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Cam.Blocs;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        internal void DrawGroup1SubType106(CCam Cam)
        {
            if (Cam is null)
                return;

            // o, n, w and x are slope angles for four edges, each 0 unless its guard holds; the c
            // > 0 and c < B checks keep the denominators from being zero or negative.
            var o = 0.0;
            if (macro.c > 0)
            {
                o = Math.Atan(((macro.b - macro.g) / macro.c));
            }

            var n = 0.0;
            if (macro.c < Cam.Shape.B)
            {
                n = Math.Atan(((macro.a - macro.g) / (Cam.Shape.B - macro.c)));
            }


            var w = 0.0;
            if (macro.f > 0)
            {
                w = Math.Atan(((macro.e - macro.h) / macro.f));
            }



            var x = 0.0;
            if (macro.f < Cam.Shape.B)
            {
                x = Math.Atan(((macro.d - macro.h) / (Cam.Shape.B - macro.f)));
            }


            // k is the value at the mid position B/2 + A/2, reached from g along whichever slope
            // lies on that side of c. For example, with B=200, A=10 and c=150 the threshold is
            // 105, so k = g + 45·tan(o) = g + 45·(b−g)/150.
            var k = 0.0;
            if (macro.c > Cam.Shape.B / 2 + Cam.Shape.A / 2)
            {
                k = macro.g + (macro.c - Cam.Shape.B / 2 - Cam.Shape.A / 2) * Math.Tan(o);
            }
            else
            {
                k = macro.g + (Cam.Shape.B / 2 + Cam.Shape.A / 2 - macro.c) * Math.Tan(n);
            }


            // z is found the same way as k, starting from h and using f, w and x.
            var z = 0.0;
            if (macro.f > Cam.Shape.B / 2 + Cam.Shape.A / 2)
            {
                z = macro.h + (macro.f - Cam.Shape.B / 2 - Cam.Shape.A / 2) * Math.Tan(w);
            }
            else
            {
                z = macro.h + (Cam.Shape.B / 2 + Cam.Shape.A / 2 - macro.f) * Math.Tan(x);
            }


            // Fi is the incline of the web line from z at the bottom to k at height H. A zero H
            // makes the ratio infinite or NaN, so H is assumed nonzero.
            var Fi = Math.Atan(((k - z) / Cam.Shape.H));

            // The points follow the inclined web, with a fillet of radius r at height E and
            // another at H − E, each shifted along the incline by E·tan(Fi).
            un_point(Niveau.AME, edge, z, y);
            un_point(Niveau.AME, edge, z + Cam.Shape.E * Math.Tan(Fi), y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            aa = Angle_2_Points(z + Cam.Shape.E * Math.Tan(Fi), Cam.Shape.E, z + Cam.Shape.E * Math.Tan(Fi) + macro.r, Cam.Shape.E);
            ad = Angle_2_Points(z + Cam.Shape.E * Math.Tan(Fi), Cam.Shape.E, z + (Cam.Shape.E * Math.Tan(Fi) + macro.r * Math.Sin(Fi)), (Cam.Shape.E + macro.r * Math.Cos(Fi)));
            // For edge 0 the two angles are remapped so the arc runs the other way; for other
            // edges they are simply swapped.
            if (edge is 0)
            {
                ad = 360 - (ad - aa);
                aa += 180;
            }
            else
            {
                var dblJ = ad;

                ad = aa;
                aa = dblJ;
            }
            un_point(Niveau.AME, edge, z + Cam.Shape.E * Math.Tan(Fi), y + sgn * Cam.Shape.E, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);

            un_point(Niveau.AME, edge, z + (Cam.Shape.E * Math.Tan(Fi) + macro.r * Math.Sin(Fi)), y + sgn * (Cam.Shape.E + macro.r * Math.Cos(Fi)));
            un_point(Niveau.AME, edge, k - Cam.Shape.E * Math.Tan(Fi) - macro.r * Math.Sin(Fi), y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.r * Math.Cos(Fi)));
            aa = Angle_2_Points(k - Cam.Shape.E * Math.Tan(Fi), Cam.Shape.H - Cam.Shape.E, k - Cam.Shape.E * Math.Tan(Fi) + macro.r, Cam.Shape.H - Cam.Shape.E);
            ad = Angle_2_Points(k - Cam.Shape.E * Math.Tan(Fi), Cam.Shape.H - Cam.Shape.E, k - Cam.Shape.E * Math.Tan(Fi) - macro.r * Math.Sin(Fi), Cam.Shape.H - Cam.Shape.E - macro.r * Math.Cos(Fi));
            // At the upper fillet only edge 0 needs a change: the sweep goes into aa and the start
            // angle becomes 0.
            if (edge is 0)
            {
                aa -= ad;
                ad = 0;
            }
            un_point(Niveau.AME, edge, k - Cam.Shape.E * Math.Tan(Fi), y + sgn * (Cam.Shape.H - Cam.Shape.E), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);

            un_point(Niveau.AME, edge, k - Cam.Shape.E * Math.Tan(Fi), y + sgn * (Cam.Shape.H - Cam.Shape.E));
            // 3 − edge maps edge 0 to 3 and 1 to 2, so the closing point of each run uses the
            // opposite edge code.
            un_point(Niveau.AME, 3 - edge, k, y + sgn * Cam.Shape.H);
            // The flange points follow the same order on both levels: the outer end, the inner
            // point at c or f, then the opposite end.
            un_point(Niveau.AILE_SUP, edge, macro.e, y + sgn * (-Cam.Shape.B / 2));
            un_point(Niveau.AILE_SUP, edge, macro.h, y + sgn * (-Cam.Shape.B / 2 + macro.f));
            un_point(Niveau.AILE_SUP, 3 - edge, macro.d, y + sgn * (Cam.Shape.B / 2));
            un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * (Cam.Shape.B / 2));
            un_point(Niveau.AILE_INF, edge, macro.g, y + sgn * (-Cam.Shape.B / 2 + macro.c));
            un_point(Niveau.AILE_INF, 3 - edge, macro.b, y + sgn * (-Cam.Shape.B / 2));
            bIntersectionAmeArriere = true;

            if (edge is 0)
                bInteraction3 = bInteraction0 = true;
            else
                bInteraction2 = bInteraction1 = true;
        }

        internal void DrawGroup1SubType107(CCam Cam)
        {
            if (Cam is null)
                return;

            // The two lines share the vertex (g, i). GetArcFromIntersectingLines fills arcData
            // with the fillet centre and both tangent points for radius r.
            CMacroVar.INTERSECTIONLINES intsecLines = new();

            intsecLines.line1.point1.X = macro.f;
            intsecLines.line1.point1.Y = 0;
            intsecLines.line1.point2.X = macro.g;
            intsecLines.line1.point2.Y = macro.i;
            intsecLines.line2.point1.X = macro.g;
            intsecLines.line2.point1.Y = macro.i;
            intsecLines.line2.point2.X = macro.h;
            intsecLines.line2.point2.Y = macro.j;
            intsecLines.radius = macro.r;
            GetArcFromIntersectingLines(Cam, intsecLines, out CMacroVar.ARCDATA arcData);

            un_point(Niveau.AME, edge, macro.f, y);
            un_point(Niveau.AME, edge, arcData.tangentPoint1.X, y + sgn * arcData.tangentPoint1.Y);
            // The aa and ad values current at this point are turned into the end and start angles
            // of the lower fillet, depending on whether edge is 0.
            if (edge is 0)
            {
                ad = 270 - (aa - 180);
                aa = 360;
            }
            else
            {
                aa = aa - 180 + 270;
                ad = 180;
            }
            un_point(Niveau.AME, edge, arcData.center.X, y + sgn * arcData.center.Y, macro.r, ad, aa);
            un_point(Niveau.AME, edge, arcData.tangentPoint2.X, y + sgn * arcData.tangentPoint2.Y);
            un_point(Niveau.AME, edge, macro.h, y + sgn * macro.j);
            un_point(Niveau.AME, edge, macro.c, y + sgn * (Cam.Shape.H - macro.e));

            // The same structure is reused for the upper corner, where the lines meet at (b, H −
            // d) and the polyline ends at (a, H).
            intsecLines.line1.point1.X = macro.c;
            intsecLines.line1.point1.Y = Cam.Shape.H - macro.e;
            intsecLines.line1.point2.X = macro.b;
            intsecLines.line1.point2.Y = Cam.Shape.H - macro.d;
            intsecLines.line2.point1.X = macro.b;
            intsecLines.line2.point1.Y = Cam.Shape.H - macro.d;
            intsecLines.line2.point2.X = macro.a;
            intsecLines.line2.point2.Y = Cam.Shape.H;
            intsecLines.radius = macro.r;
            GetArcFromIntersectingLines(Cam, intsecLines, out arcData);

            un_point(Niveau.AME, edge, arcData.tangentPoint1.X, y + sgn * arcData.tangentPoint1.Y);
            if (edge is 0)
            {
                var dblAd = ad;
                ad = 90 - aa;
                aa = 270 - dblAd;
            }
            else
            {
                aa += 90;
                ad -= 90;
            }
            un_point(Niveau.AME, edge, arcData.center.X, y + sgn * arcData.center.Y, macro.r, ad, aa);
            un_point(Niveau.AME, edge, arcData.tangentPoint2.X, y + sgn * arcData.tangentPoint2.Y);
            un_point(Niveau.AME, 3 - edge, macro.a, y + sgn * Cam.Shape.H);

            // Edges 0 and 3 write the start fields (usiDeb, v0Deb, v1Deb) and the other edges
            // write the end fields (usiFin, v0Fin, v1Fin).
            if (edge is 0 or 3)
            {
                var intArcFace1_start = 0;
                // The incline is in degrees and comes from the segment running from (f, 0) to (g,
                // i). For example, f=20, g=10 and i=100 give atan(0.1) ≈ 5.71°, and code 1 then
                // puts 5.71 in v0Deb and 0 in v1Deb.
                var dblIncli_StartS = Math.Atan((Math.Abs(macro.g - macro.f) / macro.i)) * 180 / Math.PI;
                // Code 1 requires f > g and code 2 requires f < g, so the two cannot both hold.
                // When f equals g, or the positive test fails, the code stays 0 and both values
                // stay 0.
                if (macro.g > 0 & macro.f > macro.g)
                {
                    intArcFace1_start = 1;
                }

                if (macro.f > 0 & macro.f < macro.g)
                {
                    intArcFace1_start = 2;
                }
                face[1].usiDeb = intArcFace1_start;
                face[1].v0Deb = intArcFace1_start == 1 ? dblIncli_StartS : 0;
                face[1].v1Deb = intArcFace1_start == 2 ? dblIncli_StartS : 0;
                var intArcFace2_start = 0;
                // The second face uses the segment from (b, H − d) to (a, H), whose vertical span
                // is d.
                var dblIncli_StartS_ = Math.Atan((Math.Abs(macro.a - macro.b) / macro.d)) * 180 / Math.PI;
                if (macro.b > 0 & macro.a > macro.b)
                {
                    intArcFace2_start = 1;
                }

                if (macro.a > 0 & macro.a < macro.b)
                {
                    intArcFace2_start = 2;
                }
                face[2].usiDeb = intArcFace2_start;
                face[2].v0Deb = intArcFace2_start == 1 ? dblIncli_StartS_ : 0;
                face[2].v1Deb = intArcFace2_start == 2 ? dblIncli_StartS_ : 0;
            }
            else
            {
                // This branch repeats the start-side logic but stores the results in the end
                // fields.
                var intArcFace1_End = 0;
                var dblIncli_End = Math.Atan((Math.Abs(macro.g - macro.f) / macro.i)) * 180 / Math.PI;
                if (macro.g > 0 & macro.f > macro.g)
                {
                    intArcFace1_End = 1;
                }

                if (macro.f > 0 & macro.f < macro.g)
                {
                    intArcFace1_End = 2;
                }
                face[1].usiFin = intArcFace1_End;
                face[1].v0Fin = intArcFace1_End == 1 ? dblIncli_End : 0;
                face[1].v1Fin = intArcFace1_End == 2 ? dblIncli_End : 0;
                var intArcFace2_End = 0;
                var dblIncli_End_ = Math.Atan((Math.Abs(macro.a - macro.b) / macro.d)) * 180 / Math.PI;
                if (macro.b > 0 & macro.a > macro.b)
                {
                    intArcFace2_End = 1;
                }

                if (macro.a > 0 & macro.a < macro.b)
                {
                    intArcFace2_End = 2;
                }
                face[2].usiFin = intArcFace2_End;
                face[2].v0Fin = intArcFace2_End == 1 ? dblIncli_End_ : 0;
                face[2].v1Fin = intArcFace2_End == 2 ? dblIncli_End_ : 0;
            }
        }

        internal void DrawGroup1SubType108(CCam Cam)
        {
            if (Cam is null)
                return;

            // LC is half the distance between the points (a, −B/2) and (b, B/2).
            var LC = Math.Sqrt(Math.Pow((macro.b - macro.a), 2) + Math.Pow(Cam.Shape.B, 2)) / 2;

            var angleR = Angle_2_Points(macro.a, -Cam.Shape.B / 2, macro.b, Cam.Shape.B / 2);

            // The arc centre is offset from (b, B/2) by LC along angleR and by √|r² − LC²| across
            // it. The Abs keeps the root real when r is smaller than LC.
            double dblX = macro.b + LC * Math.Cos(angleR * Math.PI / 180) + (Math.Sqrt(Math.Abs(macro.r * macro.r - LC * LC))) * Math.Sin(angleR * Math.PI / 180);
            double dblY = Cam.Shape.B / 2 + LC * Math.Sin(angleR * Math.PI / 180) - (Math.Sqrt(Math.Abs(macro.r * macro.r - LC * LC))) * Math.Cos(angleR * Math.PI / 180);

            ad = Angle_2_Points(macro.a, -Cam.Shape.B / 2, dblX, dblY);
            var i = ad;

            aa = Angle_2_Points(macro.b, Cam.Shape.B / 2, dblX, dblY);
            var j = aa;

            // The two end angles are folded to within 180° of each other. For example, i=350 and
            // j=10 gives i=10.
            if (i - j > 180)
                i = Math.Abs(i - 360);
            if (j - i > 180)
                j = Math.Abs(j - 360);

            i *= Math.PI / 180;

            // dblh is r(1 − cos i). For example, r=100 and i=10° give about 1.52, which widens the
            // web outline to a + dblh.
            var dblh = macro.r * (1 - Math.Cos(i));

            un_point(Niveau.AME, edge, 0, y);
            un_point(Niveau.AME, edge, 0, y + sgn * Cam.Shape.E);
            un_point(Niveau.AME, edge, macro.a + dblh, y + sgn * Cam.Shape.E);
            un_point(Niveau.AME, edge, macro.a + dblh, y + sgn * (Cam.Shape.H - Cam.Shape.E));
            un_point(Niveau.AME, edge, 0, y + sgn * (Cam.Shape.H - Cam.Shape.E));
            un_point(Niveau.AME, 3 - edge, 0, y + sgn * Cam.Shape.H);

            var startAngle = 0.0;
            var endAngle = 0.0;
            var startAngle2 = 0.0;
            var endAngle2 = 0.0;

            // Any edge value other than 0 to 3 leaves all four angles at 0.
            var sens = edge;
            switch (sens)
            {
                case 0:
                case 3:
                    startAngle = 360 - aa;
                    endAngle = 360 - ad;
                    // In this case aa and ad are negated in place, so the shared fields keep the
                    // negated values after the method returns. The second pair uses these negated
                    // values, so ad=30 gives endAngle=330 and endAngle2=390.
                    aa *= -1;
                    ad *= -1;
                    endAngle2 = 360 - ad;
                    startAngle2 = 360 - aa;
                    break;

                case 1:
                case 2:
                    startAngle = ad - 180;
                    endAngle = aa + 180;
                    endAngle2 = 180 - aa;
                    startAngle2 = 180 - ad;
                    break;
            }

            // Both flange levels use the same arc centre (dblX, −dblY) and radius r. AILE_SUP runs
            // from b to a with the second angle pair, and AILE_INF runs from a to b with the first
            // pair.
            un_point(Niveau.AILE_SUP, edge, macro.b, y + sgn * (-Cam.Shape.B / 2));
            un_point(Niveau.AILE_SUP, edge, dblX, y + sgn * -dblY, macro.r, endAngle2, startAngle2);
            un_point(Niveau.AILE_SUP, 3 - edge, macro.a, y + sgn * Cam.Shape.B / 2);
            un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * (Cam.Shape.B / 2));
            un_point(Niveau.AILE_INF, edge, dblX, y + sgn * -dblY, macro.r, startAngle, endAngle);
            un_point(Niveau.AILE_INF, 3 - edge, macro.b, y + sgn * (-Cam.Shape.B / 2));

            // Edge 0 sets bInteraction3 and bInteraction0, and any other edge sets bInteraction2
            // and bInteraction1.
            if (edge is 0)
                bInteraction3 = bInteraction0 = true;
            else
                bInteraction2 = bInteraction1 = true;
        }
    }
}
