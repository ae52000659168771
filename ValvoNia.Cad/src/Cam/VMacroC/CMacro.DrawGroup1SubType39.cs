/*
 * These CMacro members add contour points for macro types 39, 40, 43 and 46, using state they
 * share with the rest of the class: the macro dimensions, the level niv, the edge, the base
 * ordinate y and its direction sgn, the arc angles ad and aa, and the face array. Types 39, 43 and
 * 46 pass each point to un_point in drawing order. Type 40 passes points to un_insert on the upper
 * and lower flange. Types 39 and 46 also record chamfer data for faces 1 and 2, in the start (Deb)
 * fields for edges 0 and 3 and in the end (Fin) fields for the other edges.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.MacroManager;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
	//<summary>
		//type 39
	//</summary>
        internal void DrawGroup1SubType39(CCam Cam)
        {
            if (Cam == null)
                return;
            // a2 is the x reached by the two arc construction lines below: c plus the offset g
            // makes at angle e. For example, c=10, g=5 and e=45 give a2=15.
            a2 = macro.c + macro.g * Math.Tan(macro.e * Math.PI / 180);
            // The first point is set back by the l-degree chamfer over the depth left after s and
            // m. For example, E=20, s=3, m=2 and l=45 give x=15.
            un_point((Niveau)niv, edge, (Cam.Shape.E - macro.s - macro.m) * Math.Tan(Math.Abs(macro.l) * Math.PI / 180), y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The step points are added only when s or m is non-zero, so a zero step adds no
            // duplicate point.
            if (macro.s != 0)
                un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.E - macro.s - macro.m), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            if (macro.m != 0)
                un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.E - macro.m), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, macro.m * Math.Tan(Math.Abs(macro.i) * Math.PI / 180), y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The chamfer code for the point that follows the first arc, built from e, f and the
            // part of A left after g and h.
            int haut_droit = GetStandardChamferUsiFromValue(macro.e, macro.f, Cam.Shape.A - macro.g - macro.h, macro.h, Cam.Shape.A);

            if (edge == 0 || edge == 3)
            {
                aa = Angle_2_Points(macro.r, y + sgn * Cam.Shape.E, 0, y + sgn * Cam.Shape.E);
                ad = 270 + (270 - Angle_2_Points(0, y + sgn * Cam.Shape.E, a2, y + sgn * (Cam.Shape.E + macro.r)));
            }
            else
            {
                ad = 180 + Angle_2_Points(macro.r, y + sgn * Cam.Shape.E, 0, y + sgn * Cam.Shape.E);
                aa = Angle_2_Points(0, y + sgn * Cam.Shape.E, a2, y + sgn * (Cam.Shape.E + macro.r));

            }
            // The first arc is written as three points: an approach at x=r, the point carrying
            // radius r with ad and aa, and the exit on the circle.
            un_point((Niveau)niv, edge, macro.r, y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, 0, y + sgn * Cam.Shape.E, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
            // The exit point is at radius r along ad for edges 0 and 3. For the other edges it
            // uses aa with a negated cosine, which mirrors x. It carries haut_droit and the e, f,
            // h and A-g-h values.
            if (edge == 0 || edge == 3)
                un_point((Niveau)niv, edge, macro.r * Math.Cos(ad * Math.PI / 180), y + sgn * (Cam.Shape.E - macro.r * Math.Sin(ad * Math.PI / 180)), 0, 0, 0, (ContourChamfer)haut_droit, macro.e, macro.f, macro.h, Cam.Shape.A - macro.g - macro.h);
            else
                un_point((Niveau)niv, edge, -macro.r * Math.Cos(aa * Math.PI / 180), y + sgn * (Cam.Shape.E - macro.r * Math.Sin(aa * Math.PI / 180)), 0, 0, 0, (ContourChamfer)haut_droit, macro.e, macro.f, macro.h, Cam.Shape.A - macro.g - macro.h);

            // The second arc sits at y+sgn*(H-E), mirroring the first one. Its angles come from
            // the a2 line running back down by r.
            if (edge == 0 || edge == 3)
            {
                aa = 360 - Angle_2_Points(a2, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.r), 0, y + sgn * (Cam.Shape.H - Cam.Shape.E));
                ad = 180 - Angle_2_Points(0, y + sgn * (Cam.Shape.H - Cam.Shape.E), macro.r, y + sgn * (Cam.Shape.H - Cam.Shape.E));
            }
            else
            {
                ad = Angle_2_Points(a2, y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.r), 0, y + sgn * (Cam.Shape.H - Cam.Shape.E)) - 180;

                aa = Angle_2_Points(0, y + sgn * (Cam.Shape.H - Cam.Shape.E), macro.r, y + sgn * (Cam.Shape.H - Cam.Shape.E));
            }
            if (edge == 0 || edge == 3)
                un_point((Niveau)niv, edge, macro.r * Math.Cos(aa * Math.PI / 180), y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.r * Math.Sin(aa * Math.PI / 180)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            else
                un_point((Niveau)niv, edge, -macro.r * Math.Cos(ad * Math.PI / 180), y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.r * Math.Sin(ad * Math.PI / 180)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.H - Cam.Shape.E), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, macro.r, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The end of the part is built the same way as the start: a beta chamfer over b, then
            // straight steps of b and a.
            un_point((Niveau)niv, edge, macro.b * Math.Tan(Math.Abs(macro.beta) * Math.PI / 180), y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.b), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.b + macro.a), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // 3 - edge maps edge 0 to 3 and edge 1 to 2, so the closing point at y+sgn*H is placed
            // against the opposite edge. Its x is the alpha chamfer over the depth left after b
            // and a.
            un_point((Niveau)niv, 3 - edge, (Cam.Shape.E - macro.b - macro.a) * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y + sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // Face 1 receives the l, i, s and m chamfer at the first end. Face 2 receives the
            // alpha, beta, a and b chamfer at the second end.
            if (edge == 0 || edge == 3)
            {
                face[1].usiDeb = GetStandardChamferUsiFromValue(macro.l, macro.i, macro.m, macro.s, Cam.Shape.E);
                face[1].v0Deb = macro.l;
                face[1].v1Deb = macro.i;
                face[1].v2Deb = macro.s;
                face[1].v3Deb = macro.m;
                face[2].usiDeb = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.b, macro.a, Cam.Shape.E);
                face[2].v0Deb = macro.alpha;
                face[2].v1Deb = macro.beta;
                face[2].v2Deb = macro.a;
                face[2].v3Deb = macro.b;
            }
            else
            {
                face[1].usiFin = GetStandardChamferUsiFromValue(macro.l, macro.i, macro.m, macro.s, Cam.Shape.E);
                face[1].v0Fin = macro.l;
                face[1].v1Fin = macro.i;
                face[1].v2Fin = macro.s;
                face[1].v3Fin = macro.m;
                face[2].usiFin = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.b, macro.a, Cam.Shape.E);
                face[2].v0Fin = macro.alpha;
                face[2].v1Fin = macro.beta;
                face[2].v2Fin = macro.a;
                face[2].v3Fin = macro.b;
            }
        }

        //<summary>
		//type 40
        //</summary>
        internal void DrawGroup1SubType40(CCam Cam)
        {
            // modif is +1 for edges 0 and 3 and -1 for edges 1 and 2. It flips the sign of every x
            // offset so the notch opens toward the right side.
            int modif = 0;
            if (Cam == null)
                return;
            bool top;
            // ad and aa are set for edges 0 and 3 and for edges 1 and 2, matching the x mirroring
            // below. For any other edge, the previous values are used.
            switch (edge)
            {
                case 0:
                case 3:
                    ad = 270;
                    aa = 90;
                    break;
                case 1:
                case 2:
                    ad = 90;
                    aa = 270;
                    break;
                default:
                    break;
            }
            {
                // top is true unless the edge is 1 or 2, and it is passed to every un_insert call.
                top = true;
            }
            modif = 1;
            if (edge == 1 || edge == 2)
                top = false;
            if (edge == 1 || edge == 2)
                modif = -1;
            // The notch opening is centred on -b. With c=0 it spans b±r; otherwise it spans b±c/2.
            // For example, b=50 and r=5 start at -45, while c=8 starts at -46.
            if (macro.c == 0)
                un_insert(Niveau.AILE_SUP, top, 0, -(macro.b - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            else
                un_insert(Niveau.AILE_SUP, top, 0, -(macro.b - macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The notch runs out to a-r, turns through a radius-r arc centred level with -b using
            // ad and aa, and comes back at -(b+r).
            un_insert(Niveau.AILE_SUP, top, modif * (macro.a - macro.r), -(macro.b - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_insert(Niveau.AILE_SUP, top, modif * (macro.a - macro.r), -macro.b, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
            un_insert(Niveau.AILE_SUP, top, modif * (macro.a - macro.r), -(macro.b + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            if (macro.c != 0)
                un_insert(Niveau.AILE_SUP, top, 0, -(macro.b + macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            else
                un_insert(Niveau.AILE_SUP, top, 0, -(macro.b + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The lower flange gets the same notch, point for point, so both flanges stay aligned.
            if (macro.c == 0)
                un_insert(Niveau.AILE_INF, top, 0, -(macro.b - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            else
                un_insert(Niveau.AILE_INF, top, 0, -(macro.b - macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_insert(Niveau.AILE_INF, top, modif * (macro.a - macro.r), -(macro.b - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_insert(Niveau.AILE_INF, top, modif * (macro.a - macro.r), -macro.b, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
            un_insert(Niveau.AILE_INF, top, modif * (macro.a - macro.r), -(macro.b + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            if (macro.c != 0)
                un_insert(Niveau.AILE_INF, top, 0, -(macro.b + macro.c / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            else
                un_insert(Niveau.AILE_INF, top, 0, -(macro.b + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
        }

        //<summary>
		//type 43
        //</summary>
        internal void DrawGroup1SubType43(CCam Cam)
        {
            if (Cam == null)
                return;
            // The five points trace a rectangular recess of depth a between b and H-b. For
            // example, H=100, b=10 and a=20 give (0,0), (0,10), (20,10), (20,90), (0,90).
            un_point((Niveau)niv, edge, 0, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, 0, macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, macro.a, macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, macro.a, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, 0, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
        }

        //<summary>
		//type 46
        //</summary>
        internal void DrawGroup1SubType46(CCam Cam)
        {
            if (Cam == null)
                return;
            // The profile runs from d at the bottom through c at H-f and b at H-e to a at H. That
            // last point is placed on the opposite edge, 3 - edge.
            un_point((Niveau)niv, edge, macro.d, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, macro.c, Cam.Shape.H - macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, edge, macro.b, Cam.Shape.H - macro.e, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point((Niveau)niv, 3 - edge, macro.a, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            if (edge == 0 || edge == 3)
            {
                // The face-1 usage code is 1 when d is positive, else 0. It may be replaced by the
                // tests below.
                face[1].usiDeb = Convert.ToInt32(macro.d > 0);

                // The face-1 angle in degrees is the slope from d to c over the height H-f. For
                // example, d=10, c=5, H=100 and f=50 give atan(0.1), about 5.71.
                face[1].v0Deb = Math.Atan((macro.d - macro.c) / (Cam.Shape.H - macro.f)) * 180 / Math.PI;

                // When the upper step lies within the thickness E and c is less than b, code 5 is
                // used. It adds the b slope angle over H-e and the remaining depth E-|H-f|.
                if (Math.Abs(Cam.Shape.H - macro.f) < Cam.Shape.E && macro.c < macro.b)
                {
                    face[1].usiDeb = 5;
                    face[1].v1Deb = Math.Atan(macro.b / (Cam.Shape.H - macro.e)) * 180 / Math.PI;
                    face[1].v3Deb = Cam.Shape.E - Math.Abs(Cam.Shape.H - macro.f);
                }
                else if (macro.d < 0.1 && macro.d < macro.c)
                {
                    face[1].usiDeb = 1;
                }

                face[2].usiDeb = Convert.ToInt32(macro.a > 0);
                // The face-2 angle is the slope from b to a over e. With e=0 and a≠b, the division
                // gives an infinity, and the angle becomes ±90.
                face[2].v0Deb = Math.Atan((macro.a - macro.b) / macro.e) * 180 / Math.PI;
            }
            else
            {
                // These are the same rules as for edges 0 and 3, written to the end (Fin) fields
                // instead.
                face[1].usiFin = Convert.ToInt32(macro.d > 0);
                face[1].v0Fin = Math.Atan((macro.d - macro.c) / (Cam.Shape.H - macro.f)) * 180 / Math.PI;

                if (Math.Abs(Cam.Shape.H - macro.f) < Cam.Shape.E && macro.c < macro.b)
                {
                    face[1].usiFin = 5;
                    face[1].v1Fin = Math.Atan(macro.b / (Cam.Shape.H - macro.e)) * 180 / Math.PI;
                    face[1].v3Fin = Cam.Shape.E - Math.Abs(Cam.Shape.H - macro.f);
                }
                else if (macro.d < 0.1 && macro.d < macro.c)
                {
                    face[1].usiFin = 1;
                }
                face[2].usiFin = Convert.ToInt32(macro.a > 0);
                face[2].v0Fin = Math.Atan((macro.a - macro.b) / macro.e) * 180 / Math.PI;
            }
        }
    }
}
