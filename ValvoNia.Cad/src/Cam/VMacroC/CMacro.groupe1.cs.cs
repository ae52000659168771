/*
 * Builds two coupon outlines, each as an ordered chain of un_point calls, then records the chamfer
 * parameters for faces 1 and 2. Each method returns at once when Cam is null. It then emits points
 * from height y toward y + sgn * H: the lower chamfer corners, the rounded corners joining a
 * sloped or stepped middle, and the upper chamfer, whose last point uses the mirrored edge 3 -
 * edge. Both methods set the shared fields ad and aa just before each arc point that receives
 * them, so that order must be kept. Edges 0 and 3 write the Deb fields, and any other edge writes
 * the Fin fields.
 */
using ValvoNia.Cad.Cam.Blocs;
using System;
using System.Drawing;

namespace ValvoNia.Cad.Cam.VMacroC;

#pragma warning disable CS8618
#pragma warning disable CS8600
#pragma warning disable CS8602
#pragma warning disable CS8603
#pragma warning disable CS8604
#pragma warning disable CS8618
#pragma warning disable CS8625

internal partial class CMacro
{
    /// <summary>
    /// Dessine les coupons de valeur Angle et Largeur
    /// </summary>
    internal void DrawGroup1SubType142(CCam Cam)
    {
        int i;
        double a_rad, b_rad, c_rad, d_rad, zaddition, zadditionK;
        if (Cam == null)
            return;
        // Conversion degré => radian
        a_rad = Math.Abs(macro.a) / 180 * Math.PI;
        // The absolute value is taken, as for a_rad, so -30 and 30 both give about 0.5236 rad.
        // c_rad is taken from f and d_rad from e, which is how the tangent offsets below pair
        // them.
        b_rad = Math.Abs(macro.b) / 180 * Math.PI;
        c_rad = Math.Abs(macro.f) / 180 * Math.PI;
        d_rad = Math.Abs(macro.e) / 180 * Math.PI;
        // Sauvegarde des paramètres r,r1,r2 pour les chanfreins situés en bas
        zaddition = macro.j;
        // j and k are raised to at least r so that b2 = k - r and b2 = j - r below never go
        // negative. For example, j = 2 with r = 5 draws with j = 5. The saved values are written
        // back once the outline is finished.
        if (zaddition < macro.r)
            macro.j = macro.r;
        zadditionK = macro.k;
        if (zadditionK < macro.r)
            macro.k = macro.r;
        // Angle servant au calcul de certaines coordonnées 
        double alpha = Math.Atan((macro.n - macro.o) / ((double)Cam.Shape.H - 2 * Cam.Shape.E - macro.j - macro.k));
        // Ouverture du niveau (utilisation de cette variable temporaire pour éviter des problèmes lors du X++)
        var niveau = niv;
        // niveau and ed are copied once for the opening point, and the later calls read niv and
        // edge directly.
        var ed = edge;
        // Origine Génératrice
        var x = macro.l + ((double)Cam.Shape.E - macro.h - macro.g) * Math.Tan(d_rad);
        // sgn * 0 keeps the start on y. The start x is moved from l by the tangent of the e angle
        // over the height E - h - g.
        var sy = y + sgn * 0;
        un_point((Niveau)niveau, ed, x, sy);

        // Each optional corner is emitted only when its angle is non-zero, so a zero angle merges
        // it into the next point.
        if (macro.e != 0)
        {
            // Point 1
            var x2 = macro.l;
            var sy2 = y + sgn * ((double)Cam.Shape.E - macro.h - macro.g);
            // segment ou arc
            un_point((Niveau)niv, edge, x2, sy2);
        }

        if (macro.f != 0)
        {
            // Point 2
            var x3 = macro.l;
            var sy3 = y + sgn * (Cam.Shape.E - macro.h);
            un_point((Niveau)niv, edge, x3, sy3);
        }

        // Point 3
        var x4 = macro.l + macro.h * Math.Tan(c_rad);
        var sy4 = y + sgn * Cam.Shape.E;
        un_point((Niveau)niv, edge, x4, sy4);


        // Points centres des quarts de cercles
        a1 = macro.r * Math.Cos(alpha);
        // a1 and b1 split r along alpha, the slope between n and o over H - 2E - j - k. For
        // example, r = 10 and alpha = 0 give a1 = 10 and b1 = 0.
        b1 = macro.r * Math.Sin(alpha);
        b2 = macro.k - macro.r;
        a3 = (b1 - b2) * Math.Tan(alpha);
        i = edge;
            
        // b1 / a1 equals tan(alpha), so the Atan term is alpha in degrees. With alpha = 10°, edges
        // 0 and 3 get ad = 270 and aa = 10, while edges 1 and 2 get aa = 270 and ad = 360 - 10 +
        // 180 = 530. Other edge values keep the earlier ad and aa. When r is 0 this is 0/0, but
        // the arc that would use it is skipped.
        switch (i)
        {
            case 0:
            case 3:
                ad = 270;
                aa = Math.Atan(b1 / a1) * 180 / Math.PI;
                break;
            case 1:
            case 2:
                aa = 270;
                ad = 360 - Math.Atan(b1 / a1) * 180 / Math.PI + 180;
                break;
        }

        // Since b2 is k - r, b3 reduces to r + b1, so ay1 below sits at E + k - r - b1.
        b3 = macro.k + b1 - b2;
        // Point critique lors du run
        var x5 = macro.o + macro.q - macro.k * Math.Tan(alpha);
        // x5 steps back from o + q by k * tan(alpha), the horizontal run of the slope over the
        // height k.
        var sy5 = y + sgn * ((double)Cam.Shape.E);
        un_point((Niveau)niv, edge, x5, sy5);

        // With r = 0, the tangent point, centre and second tangent point collapse into one corner
        // at o + q and height E + k.
        if (macro.r != 0)
        {
            // Point 4.7 sur ligne horizontale de départ 
            double ax = macro.o + macro.q - macro.k * Math.Tan(alpha) - a3, ay1 = y + sgn * ((double)Cam.Shape.E + macro.k - b3);
            // Point 4.1 décalé pour l'arc (dans le prolongement horizontal du point de départ, i.e. à l'aligné axe'-`z')
            double cx = ax - a1, cy = y + sgn * ((double)Cam.Shape.E + macro.k + b1 - b3);
            // Point 4.2 sur ligne verticale de départ
            double dx = ax - a1, dy = y + sgn * ((double)Cam.Shape.E + macro.k);

            un_point((Niveau)niv, edge, ax, ay1);
            // The centre point is the only one given a radius and angles, and it sits between the
            // two tangent points.
            un_point((Niveau)niv, edge, cx, cy, macro.r, ad, aa);
            un_point((Niveau)niv, edge, dx, dy);
        }
        else
        {
            un_point((Niveau)niv, edge, macro.o + macro.q, y + sgn * ((double)Cam.Shape.E + macro.k));
        }
        // Point 4.8    
        var x6 = macro.o;
        var sy6 = y + sgn * ((double)Cam.Shape.E + macro.k);
        un_point((Niveau)niv, edge, x6, sy6);
        // Point 4
        var x7 = macro.n;
        // n at height H - E - j is the other end of the slope whose angle alpha was taken from n -
        // o.
        var sy7 = y + sgn * ((double)Cam.Shape.H - Cam.Shape.E - macro.j);
        un_point((Niveau)niv, edge, x7, sy7);
       //  Points centres des quarts de cercles
        a1 = macro.r * Math.Cos(alpha);
        b1 = macro.r * Math.Sin(alpha);
        b2 = macro.j - macro.r;
        // With b2 = j - r, b3 reduces to r - b1, which mirrors the r + b1 of the first corner. a3
        // on the next line then uses b1 + b2 instead of b1 - b2.
        b3 = macro.j - b1 - b2;

        a3 = (b1 + b2) * Math.Tan(alpha);

        i = edge;
     
        // For this corner, edges 0 and 3 run from alpha in degrees to 90, and edges 1 and 2 from
        // 90 to 180 - alpha. With alpha = 10°, that is aa = 360 - 10 - 180 = 170.
        switch (i)
        {
            case 0:
            case 3:
                ad = Math.Atan(b1 / a1) * 180 / Math.PI;
                aa = 90;
                break;
            case 1:
            case 2:
                ad = 90;
                aa = 360 - Math.Atan(b1 / a1) * 180 / Math.PI - 180;
                break;
        }

        if (macro.r != 0)
        {
            // Point 2
            var x1 = macro.n + macro.p + macro.j * Math.Tan(alpha) - a3 - a1;
            var sy1 = y + sgn * ((double)Cam.Shape.H - Cam.Shape.E - macro.j);
            // Order is tangent point, then centre with r, ad and aa, then the shifted tangent
            // point, which reverses the order of the first rounded corner.
            un_point((Niveau)niv, edge, x1, sy1);

            // Point 1
            var centerX = macro.n + macro.p + macro.j * Math.Tan(alpha) - a3 - a1;
            var centerY = y + sgn * ((double)Cam.Shape.H - Cam.Shape.E - macro.j + b1 + b3);
            un_point((Niveau)niv, edge, centerX, centerY, macro.r, ad, aa);

            //Point 1 décalé (dans le prolongement horizontal du point de départ)
            var x2 = macro.n + macro.p + macro.j * Math.Tan(alpha) - a3;
            var sy2 = y + sgn * ((double)Cam.Shape.H - Cam.Shape.E - macro.j + b3);
            un_point((Niveau)niv, edge, x2, sy2);
        }
        else
        {
            // Point 1.3  
            var x3 = macro.n + macro.p;
            var sy3 = y + sgn * ((double)Cam.Shape.H - Cam.Shape.E - macro.j);
            un_point((Niveau)niv, edge, x3, sy3);
        }

        // Contreface
        {
            // Point 1.0
            var x1 = macro.n + macro.p + macro.j * Math.Tan(alpha);
            // The j * tan(alpha) term extends the slope from height H - E - j up to H - E.
            var sy1 = y + sgn * ((double)Cam.Shape.H - Cam.Shape.E);
            un_point((Niveau)niv, edge, x1, sy1);

            // Point 
            var x2 = macro.i + macro.d * Math.Tan(b_rad);
            // The upper chamfer starts d * tan(b) from i on the line at H - E.
            var sy2 = y + sgn * ((double)Cam.Shape.H - Cam.Shape.E);
            un_point((Niveau)niv, edge, x2, sy2);

            // Each of these points exists only for a non-zero angle, so b = 0 and a = 0 drop the d
            // and d + c steps.
            if (macro.b != 0)
            {
                var x3 = macro.i;
                var sy3 = y + sgn * ((double)Cam.Shape.H - Cam.Shape.E + macro.d);
                un_point((Niveau)niv, edge, x3, sy3);
            }

            if (macro.a != 0)
            {
                var x3 = macro.i;
                var sy3 = y + sgn * ((double)Cam.Shape.H - Cam.Shape.E + macro.d + macro.c);
                un_point((Niveau)niv, edge, x3, sy3);
            }

            // Mirrors the opening point: offset from i by the a angle's tangent over E - d - c, at
            // the full height H.
            var x9 = macro.i + ((double)Cam.Shape.E - macro.d - macro.c) * Math.Tan(a_rad);
            var sy9 = y + sgn * ((double)Cam.Shape.H);
            // 3 - edge maps edge 0 to 3 and 1 to 2, and the reverse.
            un_point((Niveau)niv, (3 - edge), x9, sy9);
        }

        // remise des parametres r1 r2 pour les chanfrein du bas initiaux
        macro.j = zaddition;
        // Together with the previous line, this returns macro.j and macro.k to their incoming
        // values, undoing the raise to r.
        macro.k = zadditionK;
        // Edges 0 and 3 fill the Deb fields. Every other edge value, not only 1 and 2, falls to
        // the Fin branch.
        if (edge == 0 || edge == 3)
        {
            // Chanfrein de contreface (le seul)
            face[1].usiDeb = GetStandardChamferUsiFromValue(macro.e, macro.f, macro.h, macro.g, Cam.Shape.E);
            face[1].v0Deb = macro.e;
            face[1].v1Deb = macro.f;
            face[1].v2Deb = macro.g;
            face[1].v3Deb = macro.h;

            face[2].usiDeb = GetStandardChamferUsiFromValue(macro.a, macro.b, macro.d, macro.c, Cam.Shape.E);
            face[2].v0Deb = macro.a;
            face[2].v1Deb = macro.b;
            // For face 2 the width and height go into v2/v3 in the order c,d while the standard
            // lookup gets d,c; face 1 follows the same pattern and stores g,h.
            face[2].v2Deb = macro.c;
            face[2].v3Deb = macro.d;
        }
        else
        {
            // Chanfrein de contreface (le seul)
            face[1].usiFin = GetStandardChamferUsiFromValue(macro.e, macro.f, macro.h, macro.g, Cam.Shape.E);

            face[1].v0Fin = macro.e;
            face[1].v1Fin = macro.f;
            face[1].v2Fin = macro.g;
            face[1].v3Fin = macro.h;

            face[2].usiFin = GetStandardChamferUsiFromValue(macro.a, macro.b, macro.d, macro.c, Cam.Shape.E);

            face[2].v0Fin = macro.a;
            face[2].v1Fin = macro.b;
            face[2].v2Fin = macro.c;
            face[2].v3Fin = macro.d;
        }
    }


    /// <summary>
    /// Dessine les coupons de valeur Angle et Largeur
    /// </summary>
    internal void DrawGroup1SubType143(CCam Cam)
    {
        // A, B, C and Det hold a quadratic in X = tan(rad / 2) that is solved for each rounded
        // corner.
        double A, B, C, Det, X;
        double largeur, y2, x2, x1, rad;

        if (Cam == null)
            return;
        // In milling mode, j and c are overwritten and not restored. This makes q + i - j and p +
        // a - c below equal to 0, so the chamfer points start from x = 0.
        if (macro.type == MacroType.Milling)
        {
            macro.j = macro.i + macro.q;
            macro.c = macro.a + macro.p;
        }

        // Point 1 
        var x = macro.q + macro.i - macro.j + ((double)Cam.Shape.E - macro.m - macro.l) * Math.Tan(Math.Abs(macro.n) * Math.PI / 180);
        // The first point is offset from the base q + i - j by the n angle's tangent over E - m -
        // l.
        var sy = y;
        // This method passes the fixed level Niveau.AME instead of niv.
        un_point(Niveau.AME, edge, x, sy);

        // Point 2 
        var x3 = macro.q + macro.i - macro.j;
        var sy3 = y + sgn * ((double)Cam.Shape.E - macro.m - macro.l);
        un_point(Niveau.AME, edge, x3, sy3);

        var x4 = macro.q + macro.i - macro.j;
        var sy4 = y + sgn * ((double)Cam.Shape.E - macro.m);
        un_point(Niveau.AME, edge, x4, sy4);

        // Point 3 
        var x5 = macro.q + macro.i - macro.j + macro.m * Math.Tan(Math.Abs(macro.o) * Math.PI / 180);
        var sy5 = y + sgn * Cam.Shape.E;
        un_point(Niveau.AME, edge, x5, sy5);

        // The origin point is added only for a non-zero k, offset by k from the base x.
        if (macro.k != 0)
        {
            //Origine Génératrice
            var xo = macro.q + macro.i - macro.j + macro.k;
            var syo = y + sgn * Cam.Shape.E;
            un_point(Niveau.AME, edge, xo, syo);
        }

        // Calcul des coordonnées du point de tangence au niveau de l'axe central du chanfrein 
        if (macro.r > 0)
        {
            // petit calcul pour le X.
            A = macro.b;
            // The equation is b * X² + (j - r - k) * X + (2r - b) = 0, and the + root is kept. For
            // example, b = 10, r = 5, j = 15, k = 0 give Det = 100 and X = 0, so rad = 0, y2 = y +
            // sgn * E and largeur = q + i - 5. If b is 0 the divisor is 0, and a negative Det
            // gives NaN.
            B = (macro.j - macro.r - macro.k);
            C = 2 * macro.r - macro.b;
            Det = B * B - 4 * A * C;
            X = (-B + Math.Sqrt(Det)) / (2 * A);

            x2 = Math.Abs(X);

            // X is tan(rad / 2), so doubling the Atan of its absolute value recovers the contact
            // angle in radians.
            rad = 2 * Math.Atan(x2);

            // petit calcul pour le Y.
            y2 = y + sgn * (((double)Cam.Shape.E + macro.b) - macro.r - macro.r * Math.Cos(rad));

            // calcul de la largeur de l'arc.
            largeur = macro.q + macro.i - macro.r + macro.r * Math.Sin(rad);

            // For edges 0 and 3, aa reduces to 180 - Angle_2_Points(centre, tangent point), with
            // ad = 270. For edges 1 and 2, ad is that Angle_2_Points value itself, with aa = 270.
            switch (edge)
            {
                case 0:
                case 3:
                    ad = 270;
                    aa = (90 + (90 - Angle_2_Points(((double)macro.q + macro.i) - macro.r, y + sgn * ((double)macro.b + Cam.Shape.E - macro.r), ((double)largeur), y2)));
                    break;
                case 1:
                case 2:
                    aa = 270;
                    ad = (90 - (90 - Angle_2_Points(((double)macro.q + macro.i) - macro.r, y + sgn * ((double)macro.b + Cam.Shape.E - macro.r), ((double)largeur), y2)));
                    break;
            }
            // The tangent point is emitted before the centre here, whereas the upper corner emits
            // the centre first and then its tangent point.
            un_point(Niveau.AME, edge, largeur, y2);
            un_point(Niveau.AME, edge, macro.q + macro.i - macro.r, y + sgn * ((double)macro.b + Cam.Shape.E - macro.r), macro.r, ad, aa);

        }

        // calcul pour le point suivant.
        var x6 = macro.q + macro.i - macro.r;
        var sy6 = y + sgn * ((double)Cam.Shape.E + macro.b);
        un_point(Niveau.AME, edge, x6, sy6);

        un_point(Niveau.AME, edge, macro.q, y + sgn * ((double)Cam.Shape.E + macro.b));
        // The step to q at E + b, then to p at H - b - E, forms the middle between the two rounded
        // corners.
        un_point(Niveau.AME, edge, macro.p, y + sgn * ((double)Cam.Shape.H - macro.b - Cam.Shape.E));

        // Au point 5.4
        var sy8 = y + sgn * ((double)Cam.Shape.H - Cam.Shape.E - macro.b);
        un_point(Niveau.AME, edge, macro.p + macro.a - macro.r, sy8);

        if (macro.r > 0)
        {
            // petit calcul pour le X.
            A = macro.b;
            // The same quadratic as the lower corner, with c and d taking the places of j and k.
            B = (macro.c - macro.r - macro.d);
            C = 2 * macro.r - macro.b;
            Det = B * B - 4 * A * C;
            X = (-B + Math.Sqrt(Det)) / (2 * A);

            x2 = Math.Abs(X);

            rad = 2 * Math.Atan(x2);

            // petit calcul pour le Y.
            y2 = y + sgn * ((double)Cam.Shape.H - macro.b - Cam.Shape.E + macro.r + macro.r * Math.Cos(rad));

            // calcul de la largeur de l'arc.
            x1 = macro.p + macro.a - macro.r + macro.r * Math.Sin(rad);

            // ad reduces to 540 - angle for edges 0 and 3, and aa to the plain angle for edges 1
            // and 2. In both cases the other value is fixed at 90.
            switch (edge)
            {
                case 0:
                case 3:
                    aa = 90;
                    ad = 270 + (270 - Angle_2_Points(((double)macro.p + macro.a) - macro.r, y + sgn * ((double)Cam.Shape.H - macro.b - Cam.Shape.E + macro.r), x1, y2));
                    break;
                case 1:
                case 2:
                    ad = 90;
                    aa = 270 - (270 - Angle_2_Points(((double)macro.p + macro.a) - macro.r, y + sgn * ((double)Cam.Shape.H - macro.b - Cam.Shape.E + macro.r), x1, y2));
                    break;
            }

            un_point(Niveau.AME, edge, macro.p + macro.a - macro.r, y + sgn * ((double)Cam.Shape.H - macro.b - Cam.Shape.E + macro.r), macro.r, ad, aa);
            un_point(Niveau.AME, edge, x1, y2);
        }

        // A non-zero d adds a corner d beyond the base p + a - c on the line H - E.
        if (macro.d != 0)
        {
            var x10 = macro.p + macro.a - macro.c + macro.d;
            var sy10 = y + sgn * ((double)Cam.Shape.H - Cam.Shape.E);
            un_point(Niveau.AME, edge, x10, sy10);
        }

        // Point 1.0
        var y9 = macro.p + macro.a - macro.c + macro.f * Math.Tan(Math.Abs(macro.h) * Math.PI / 180);
        // The chamfer offset is f * tan(h) from the base p + a - c, on the line H - E.
        var sy11 = y + sgn * ((double)Cam.Shape.H - Cam.Shape.E);
        un_point(Niveau.AME, edge, y9, sy11);

        var x11 = macro.p + macro.a - macro.c;
        var sy12 = y + sgn * ((double)Cam.Shape.H - Cam.Shape.E + macro.f);
        un_point(Niveau.AME, edge, x11, sy12);

        // Contreface
        {
            // Point 2.0
            var x12 = macro.p + macro.a - macro.c;
            var sy14 = y + sgn * ((double)Cam.Shape.H - Cam.Shape.E + macro.f + macro.e);
            // The counterface rises by f + e above H - E before the final slanted point.
            un_point(Niveau.AME, edge, x12, sy14);

            // Point 2
            var x7 = macro.p + macro.a - macro.c + ((double)Cam.Shape.E - macro.e - macro.f) * Math.Tan(Math.Abs(macro.g) * Math.PI / 180);
            // Offset by the g angle's tangent over E - e - f, at the full height H.
            var sy13 = y + sgn * ((double)Cam.Shape.H);
            // The mirrored edge 3 - edge is used again for the closing point.
            un_point(Niveau.AME, (3 - edge), x7, sy13);
        }

        // Same Deb/Fin split as the other method, but here face 1 uses n, o, l, m and face 2 uses
        // g, h, e, f.
        if (edge == 0 || edge == 3)
        {
            // Chanfrein (de haut) et contreface
            face[1].usiDeb = GetStandardChamferUsiFromValue(macro.n, macro.o, macro.m, macro.l, Cam.Shape.E);
            face[1].v0Deb = macro.n;
            face[1].v1Deb = macro.o;
            face[1].v2Deb = macro.l;
            face[1].v3Deb = macro.m;

            // The standard lookup receives f before e, while v2 and v3 store e then f. Face 1
            // likewise passes m, l and stores l, m.
            face[2].usiDeb = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.f, macro.e, Cam.Shape.E);
            face[2].v0Deb = macro.g;
            face[2].v1Deb = macro.h;
            face[2].v2Deb = macro.e;
            face[2].v3Deb = macro.f;
        }
        else
        {
            // Chanfrein (de haut) et contreface
            face[1].usiFin = GetStandardChamferUsiFromValue(macro.n, macro.o, macro.m, macro.l, Cam.Shape.E);
            face[1].v0Fin = macro.n;
            face[1].v1Fin = macro.o;
            face[1].v2Fin = macro.l;
            face[1].v3Fin = macro.m;

            face[2].usiFin = GetStandardChamferUsiFromValue(macro.g, macro.h, macro.f, macro.e, Cam.Shape.E);
            face[2].v0Fin = macro.g;
            face[2].v1Fin = macro.h;
            face[2].v2Fin = macro.e;
            face[2].v3Fin = macro.f;
        }
    }
}
