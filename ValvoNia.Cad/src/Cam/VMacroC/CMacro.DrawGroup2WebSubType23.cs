/*
 * Traces contours for four macro sub-types by passing coordinates to un_point. The class fields
 * niv, edge, y and sgn set the level, the edge, the base row and the direction in which macro
 * offsets are added to y. SubType23 to 25 then store an usi code and angle values in the Deb or
 * Fin fields of face[1] or face[2], chosen by edge: 0 gives face[1] Deb, 1 face[1] Fin, 2 face[2]
 * Fin and 3 face[2] Deb. SubType26 instead writes the fields a1, b1, ad and aa while building a
 * contour with arcs, then adds two points on AILE_SUP or AILE_INF. Each method does nothing when
 * Cam is null.
 */
using System;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.VMacroC;
using ValvoNia.Cad.Geometry;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        internal void DrawGroup2WebSubType23(CCam Cam)
        {
            // The null check comes before any un_point call, so a null Cam leaves both the contour
            // and the face fields unchanged.
            if (Cam == null)
            {
                return;
            }

            // Four points step x down from a+b+c to 0 while the row moves away from y by sgn times
            // d, e and f; with sgn of -1 the same offsets run the other way.
            un_point((Niveau)niv, edge, macro.a + macro.b + macro.c, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.b + macro.c, y + (double)sgn * macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.c, y + (double)sgn * macro.e, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + (double)sgn * macro.f, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // Angle in degrees of run a over rise d: a=30, d=30 gives 45. With d zero and a
            // positive, a/d is infinity and the angle is 90; with both zero it is NaN.
            double V0Deb = Math.Atan(macro.a / macro.d) * 180.0 / Math.PI;
            double V1Deb = 0.0;
            double V2Deb = 0.0;
            double V3Deb = 0.0;
            // Code 1 goes with the angle in v0, while v1 to v3 are written as zero.
            int usiDeb = 1;

            // An edge outside 0 to 3 still gets the points but no face values.
            switch (edge)
            {
                case 0:
                    face[1].usiDeb = usiDeb;
                    face[1].v0Deb = V0Deb;
                    face[1].v1Deb = V1Deb;
                    face[1].v2Deb = V2Deb;
                    face[1].v3Deb = V3Deb;
                    return;
                case 1:
                    face[1].usiFin = usiDeb;
                    face[1].v0Fin = V0Deb;
                    face[1].v1Fin = V1Deb;
                    face[1].v2Fin = V2Deb;
                    face[1].v3Fin = V3Deb;
                    return;
                case 2:
                    face[2].usiFin = usiDeb;
                    face[2].v0Fin = V0Deb;
                    face[2].v1Fin = V1Deb;
                    face[2].v2Fin = V2Deb;
                    face[2].v3Fin = V3Deb;
                    return;
                case 3:
                    face[2].usiDeb = usiDeb;
                    face[2].v0Deb = V0Deb;
                    face[2].v1Deb = V1Deb;
                    face[2].v2Deb = V2Deb;
                    face[2].v3Deb = V3Deb;
                    break;
            }
        }

        internal void DrawGroup2WebSubType24(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }

            // Three points: x = a on row y, x = b at sgn*c from y, then x = 0 at sgn*d.
            un_point((Niveau)niv, edge, macro.a, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.b, y + (double)sgn * macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + (double)sgn * macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            double V0Deb = 0.0;
            // Same conversion as SubType23 with the run a-b over c: a=30, b=0, c=30 gives 45.
            double V1Deb = Math.Atan((macro.a - macro.b) / macro.c) * 180.0 / Math.PI;
            double V2Deb = 0.0;
            double V3Deb = 0.0;
            // Code 2 goes with the angle in v1 and a zero v0, the reverse of SubType23. The angle
            // is signed, so b greater than a makes it negative.
            int usiDeb = 2;

            switch (edge)
            {
                case 0:
                    face[1].usiDeb = usiDeb;
                    face[1].v0Deb = V0Deb;
                    face[1].v1Deb = V1Deb;
                    face[1].v2Deb = V2Deb;
                    face[1].v3Deb = V3Deb;
                    return;
                case 1:
                    face[1].usiFin = usiDeb;
                    face[1].v0Fin = V0Deb;
                    face[1].v1Fin = V1Deb;
                    face[1].v2Fin = V2Deb;
                    face[1].v3Fin = V3Deb;
                    return;
                case 2:
                    face[2].usiFin = usiDeb;
                    face[2].v0Fin = V0Deb;
                    face[2].v1Fin = V1Deb;
                    face[2].v2Fin = V2Deb;
                    face[2].v3Fin = V3Deb;
                    return;
                case 3:
                    face[2].usiDeb = usiDeb;
                    face[2].v0Deb = V0Deb;
                    face[2].v1Deb = V1Deb;
                    face[2].v2Deb = V2Deb;
                    face[2].v3Deb = V3Deb;
                    break;
            }
        }

        internal void DrawGroup2WebSubType25(CCam Cam)
        {
            if (Cam == null)
            {
                return;
            }

            // Abs keeps v non-negative whichever of a and b is larger; direction is carried
            // instead by which usi code and slot receive v below. The value goes through
            // Utility.RadiansToDegrees and then Round with 2 and false.
            double v = Math.Atan(Math.Abs(macro.b - macro.a) / macro.c);
            v = ValvoNia.Base.Tools.Math.Round(Utility.RadiansToDegrees(v), 2, false);

            un_point((Niveau)niv, edge, macro.a, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.b, y + (double)sgn * macro.c, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + (double)sgn * macro.d, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // Equal a and b leave the face fields as they were, after the points have already been
            // emitted.
            if (macro.a == macro.b)
            {
                return;
            }

            // Only usi, v0 and v1 are written, so v2 and v3 keep earlier values. Example a=10,
            // b=20, c=10 gives v=45: edge 0 gets usiDeb 2, v0Deb 0, v1Deb 45, while edge 2 gets
            // usiFin 1, v0Fin 45, v1Fin 0.
            switch (edge)
            {
                case 0:
                    face[1].usiDeb = ((macro.b > macro.a) ? 2 : 1);
                    face[1].v0Deb = ((macro.b > macro.a) ? 0.0 : v);
                    face[1].v1Deb = ((macro.b > macro.a) ? v : 0.0);
                    return;
                case 1:
                    face[1].usiFin = ((macro.b > macro.a) ? 2 : 1);
                    face[1].v0Fin = ((macro.b > macro.a) ? 0.0 : v);
                    face[1].v1Fin = ((macro.b > macro.a) ? v : 0.0);
                    return;
                case 2:
                    face[2].usiFin = ((macro.b > macro.a) ? 1 : 2);
                    face[2].v0Fin = ((macro.b > macro.a) ? v : 0.0);
                    face[2].v1Fin = ((macro.b > macro.a) ? 0.0 : v);
                    return;
                case 3:
                    face[2].usiDeb = ((macro.b > macro.a) ? 1 : 2);
                    face[2].v0Deb = ((macro.b > macro.a) ? v : 0.0);
                    face[2].v1Deb = ((macro.b > macro.a) ? 0.0 : v);
                    return;
            }
        }

        internal void DrawGroup2WebSubType26(CCam Cam)
        {
            // Cam must be non-null here because Cam.Shape is read below.
            if (Cam == null)
            {
                return;
            }

            // a1 and b1 are the horizontal distances from the centre (d, c) to the circle of
            // radius r on rows b and Cam.Shape.E, by Pythagoras: r=10 with |b-c|=6 gives a1=8. A
            // gap larger than r makes the root NaN. Both are fields and keep these values after
            // return.
            a1 = Math.Sqrt(macro.r * macro.r - Math.Abs(macro.b - macro.c) * Math.Abs(macro.b - macro.c));
            b1 = Math.Sqrt(macro.r * macro.r - (macro.c - Cam.Shape.E) * (macro.c - Cam.Shape.E));

            // The start lies left of the centre on row b and the end right of it on row E; all
            // three rows are offset from y by sgn.
            double centerX = macro.d;
            double centerY = y + (double)sgn * macro.c;
            double startX = macro.d - a1;
            double startY = y + (double)sgn * macro.b;
            double endX = macro.d + b1;
            double endY = y + (double)sgn * Cam.Shape.E;

            // ad and aa come from Angle_2_Points of start and end about the centre, folded as 360
            // minus the value for edges 0 and 3 and as the value minus 180 for edges 1 and 2.
            // Edges 1 and 3 also swap which point gives ad and which gives aa.
            switch (edge)
            {
                case 0:
                    ad = 360.0 - Angle_2_Points(startX, startY, centerX, centerY);
                    aa = 360.0 - Angle_2_Points(endX, endY, centerX, centerY);
                    break;
                case 1:
                    ad = Angle_2_Points(endX, endY, centerX, centerY) - 180.0;
                    aa = Angle_2_Points(startX, startY, centerX, centerY) - 180.0;
                    break;
                case 2:
                    ad = Angle_2_Points(startX, startY, centerX, centerY) - 180.0;
                    aa = Angle_2_Points(endX, endY, centerX, centerY) - 180.0;
                    break;
                case 3:
                    ad = 360.0 - Angle_2_Points(endX, endY, centerX, centerY);
                    aa = 360.0 - Angle_2_Points(startX, startY, centerX, centerY);
                    break;
            }

            // Contour order: x = a on row y, the end point, the arc point carrying centre, radius
            // r and angles ad and aa, then the start point.
            un_point((Niveau)niv, edge, macro.a, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, endX, endY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.d, y + (double)sgn * macro.c, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, startX, startY, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // With e > 2r, the second arc's right end d+r-e lies left of d-r, and so left of the
            // start point d-a1, since a1 is at most r. Example d=50, r=5, e=20 puts points at 35,
            // 30 (centre) and 25 on row b.
            if (macro.e > 2.0 * macro.r)
            {
                if (edge == 0 || edge == 1)
                {
                    ad = 180.0;
                    aa = 0.0;
                }
                else if (edge == 2 || edge == 3)
                {
                    ad = 0.0;
                    aa = 180.0;
                }

                un_point((Niveau)niv, edge, macro.d + macro.r - macro.e, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.d - macro.e, y + (double)sgn * macro.b, macro.r, ad, aa, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                un_point((Niveau)niv, edge, macro.d - macro.r - macro.e, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            }

            // Row b is closed at x = 0 whether or not the second arc was added.
            un_point((Niveau)niv, edge, 0.0, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // An alpha of zero keeps type 0 and both values at 0. Otherwise the sign of alpha and
            // the edge group choose type and slot: on edges 0 and 1, alpha 3 gives type 1 with
            // first 3; on edges 2 and 3 it gives type 2 with second 3; a negative alpha swaps both
            // choices.
            int chamferType = 0;
            double chamferFirst = 0.0;
            double chamferSecond = 0.0;
            if (macro.alpha != 0.0)
            {
                if (edge >= 2)
                {
                    chamferType = ((macro.alpha > 0.0) ? 2 : 1);
                    chamferFirst = ((macro.alpha > 0.0) ? 0.0 : Math.Abs(macro.alpha));
                    chamferSecond = ((macro.alpha > 0.0) ? Math.Abs(macro.alpha) : 0.0);
                }
                else
                {
                    chamferType = ((macro.alpha > 0.0) ? 1 : 2);
                    chamferFirst = ((macro.alpha > 0.0) ? Math.Abs(macro.alpha) : 0.0);
                    chamferSecond = ((macro.alpha > 0.0) ? 0.0 : Math.Abs(macro.alpha));
                }
            }

            // The two points use edge and 3 - edge, pairing 0 with 3 and 1 with 2, at -B/2 and
            // +B/2. One of them is shifted by H·tan(beta), with beta in degrees (H=200, beta=45
            // gives about 200), and the other stays at 0. Edges 0 and 3 shift the -B/2 point, and
            // edges 1 and 2 shift the +B/2 point. The chamfer goes on the edge point for edges 0
            // and 1 and on the 3 - edge point for edges 2 and 3.
            switch (edge)
            {
                case 0:
                    un_point(Niveau.AILE_SUP, edge, Cam.Shape.H * Math.Tan(macro.beta * Math.PI / 180.0), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)chamferType, chamferFirst, chamferSecond, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    return;
                case 1:
                    un_point(Niveau.AILE_SUP, edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)chamferType, chamferFirst, chamferSecond, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, Cam.Shape.H * Math.Tan(macro.beta * Math.PI / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    return;
                case 2:
                    un_point(Niveau.AILE_INF, edge, 0.0, -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, Cam.Shape.H * Math.Tan(macro.beta * Math.PI / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)chamferType, chamferFirst, chamferSecond, 0.0, 0.0);
                    return;
                case 3:
                    un_point(Niveau.AILE_INF, edge, Cam.Shape.H * Math.Tan(macro.beta * Math.PI / 180.0), -Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, 0.0, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, (ContourChamfer)chamferType, chamferFirst, chamferSecond, 0.0, 0.0);
                    return;
                // Other edge values add no points here.
                default:
                    return;
            }
        }
    }
}
