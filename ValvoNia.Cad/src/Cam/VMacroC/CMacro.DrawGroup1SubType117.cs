/*
 * Builds the outline points of four profile shapes, each driven by the dimensions in the shared
 * macro object and by Cam.Shape values (E, H, A, Length), by calling un_point in a fixed sequence.
 * They also store chamfer codes and angle values on the face records. Besides macro they read
 * partial-class state such as edge, y, sgn, categ and niv. The edge index picks the side: 3 - edge
 * swaps 0 with 3 and 1 with 2. Edges 0 and 3 write start (Deb) face values, while other edges
 * either write end (Fin) values or move x to the far end of Length. In SubType117 and SubType128
 * the y values climb from y to y + sgn*H, so sgn sets the direction of the whole run.
 */
using devDept.Eyeshot;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    partial class CMacro
    {

        /// <summary>
        /// Traces a profile from y to y + sgn*H along x = c and x = a, with sloped cuts set by
        /// alpha and beta at both ends of thickness E. It then records those end chamfers on
        /// face[1] and face[2]. It returns without drawing when Cam is null.
        /// </summary>
        internal void DrawGroup1SubType117(CCam Cam)
        {

            if ((Cam is null))
                return;

            // unite is the height left for the alpha slope once i and j are taken from E. For
            // example, E=10, i=2 and j=3 give 5, and alpha=45 then puts the first point 5 to the
            // right of c. With alpha 0 the tangent is 0, so the point lies on c.
            double unite = Cam.Shape.E - macro.i - macro.j;

            double u1x = unite * Math.Tan(macro.alpha * Math.PI / 180);
            un_point(Niveau.AME, edge, macro.c + u1x, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);// Niv,iv,x,y,R,Angle1,Angle2,usinage,valaf,valbf,valarr,valbrr

            // Both points lie on x = c: one ends the alpha slope at height unite, the other ends
            // the straight run where the j step starts.
            un_point(Niveau.AME, edge, macro.c, y + sgn * unite, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, macro.c, y + sgn * (Cam.Shape.E - macro.j), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);


            // Reset so that a zero j, which skips the assignment below, places the next point
            // exactly on c instead of reusing the alpha offset.
            u1x = 0;

            if (macro.j != 0)
                u1x = macro.j * Math.Tan(macro.beta * Math.PI / 180);


            un_point(Niveau.AME, edge, macro.c + u1x, y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, macro.c, y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // A positive m gives this corner a radius chamfer of size m; otherwise the enum value
            // 0 is passed with the same arguments.
            un_point(Niveau.AME, edge, macro.c, y + sgn * macro.d, 0, 0, 0, (macro.m > 0) ? ContourChamfer.Radius : 0, macro.m, macro.m, 0, Cam.Shape.A / 2.0);

            un_point(Niveau.AME, edge, macro.k, y + sgn * macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The chamfer code for the step at d + l is looked up from o, n, p, q against
            // thickness A, while the point takes them in the order o, n, q, p.
            int usi = GetStandardChamferUsiFromValue(macro.o, macro.n, macro.p, macro.q, Cam.Shape.A);
            un_point(Niveau.AME, edge, 0, y + sgn * (macro.d + macro.l), 0, 0, 0, (ContourChamfer)usi, macro.o, macro.n, macro.q, macro.p);
            un_point(Niveau.AME, edge, 0, y + sgn * (Cam.Shape.H - macro.b - macro.f), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, macro.e, y + sgn * (Cam.Shape.H - macro.b), 0, 0, 0, (macro.m > 0) ? ContourChamfer.Radius : 0, macro.m, macro.m, 0, Cam.Shape.A / 2.0);

            un_point(Niveau.AME, edge, macro.a, y + sgn * (Cam.Shape.H - macro.b), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The top end repeats the bottom pattern: a beta step of height h at H - E, then g,
            // then an alpha slope over E - h - g up to H.
            un_point(Niveau.AME, edge, macro.a, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            u1x = 0;
            if (macro.h != 0)
                u1x = macro.h * Math.Tan(macro.beta * Math.PI / 180);


            un_point(Niveau.AME, edge, macro.a + u1x, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, macro.a, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.h), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, macro.a, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.h + macro.g), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            unite = Cam.Shape.E - macro.h - macro.g;
            u1x = unite * Math.Tan(macro.alpha * Math.PI / 180);
            // The last point is given to the opposite edge, 3 - edge.
            un_point(Niveau.AME, 3 - edge, macro.a + u1x, y + sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            // Edges 0 and 3 store the end chamfers as start values, and edges 1 and 2 store them
            // as end values. face[1] takes the i/j cut near y and face[2] the g/h cut near H; the
            // code lookup gets j before i, but the v2/v3 slots hold i then j.
            if ((edge == 0) || (edge == 3))
            {
                face[1].usiDeb = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.j, macro.i, Cam.Shape.E);
                face[1].v0Deb = macro.alpha; face[1].v1Deb = macro.beta; face[1].v2Deb = macro.i; face[1].v3Deb = macro.j;
                face[2].usiDeb = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.h, macro.g, Cam.Shape.E);
                face[2].v0Deb = macro.alpha; face[2].v1Deb = macro.beta; face[2].v2Deb = macro.g; face[2].v3Deb = macro.h;
            }
            else
            {
                face[1].usiFin = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.j, macro.i, Cam.Shape.E);
                face[1].v0Fin = macro.alpha; face[1].v1Fin = macro.beta; face[1].v2Fin = macro.i; face[1].v3Fin = macro.j;
                face[2].usiFin = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.h, macro.g, Cam.Shape.E);
                face[2].v0Fin = macro.alpha; face[2].v1Fin = macro.beta; face[2].v2Fin = macro.g; face[2].v3Fin = macro.h;
            }
        }


        /// <summary>
        /// Runs only for the cUsiMontant category. It outlines a lower step, a cut that is
        /// intersected with the vertical line x = a1, and an upper step with chamfer. It writes the
        /// fields a1, aa and ad, which are not locals.
        /// </summary>
        internal void DrawGroup1SubType118(CCam Cam)
        {
            if ((Cam is null))
                return;

            if (categ == CVarGlob.dtCateg.cUsiMontant)
            {
                // a1 is the run of the alpha slope across what is left of A after l and k. For
                // example, A=20, l=3, k=2 and alpha=45 give 15. On edges 1 and 2 it is measured
                // from the far end, so Length=100 makes it 85.
                a1 = (Cam.Shape.A - macro.l - macro.k) * Math.Tan(macro.alpha * Math.PI / 180);

                double a2 = 0, b2 = 0;

                if ((edge == 1) || (edge == 2))
                {
                    a1 = Cam.Shape.Length - a1;
                    // aa and ad are the arc angles of the lower rounded corner, and a2 and b2
                    // those of the upper one. Edges 1 and 2 use 270/180 and 180/90, against
                    // 360/270 and 90/0 on edges 0 and 3.
                    aa = 270;
                    ad = 180;
                    a2 = 180;
                    b2 = 90;
                }
                else
                {
                    aa = 360;
                    ad = 270;
                    a2 = 90;
                    b2 = 0;
                }
                int iusi;

                // With e or f zero there is no lower step, so a plain cut from (g, 0) to (0, h) is
                // drawn. Otherwise the e by f step is drawn first and the cut is raised by f.
                if ((macro.e == 0.0) || (macro.f == 0.0))
                {
                    un_point(Niveau.AME, 3 - edge, macro.g, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0); // Niv,iv,x,y,R,Angle1,Angle2,usinage,valaf,valbf,valarr,valbrr
                    un_point(Niveau.AME, 3 - edge, 0, macro.h, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    if (a1 != 0)
                    {
                        double xi = 0, yi = 0, x0 = 0, x1 = macro.g;
                        if ((edge == 1) || (edge == 2))
                        {
                            x0 = Cam.Shape.Length;
                            x1 = Cam.Shape.Length - macro.g;
                        }
                        // Intersects the cut, moved to the far end on edges 1 and 2, with the
                        // vertical line x = a1 from 0 to H.
                        Intersection_Line_Line(ref xi, ref yi, x0, macro.h, x1, 0, a1, 0, a1, Cam.Shape.H, true);
                    }
                }
                else
                {
                    un_point(Niveau.AME, 3 - edge, macro.e, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0); // Niv,iv,x,y,R,Angle1,Angle2,usinage,valaf,valbf,valarr,valbrr
                    // A nonzero s rounds the step corner: the middle of the three points carries
                    // radius s and the angles ad and aa.
                    if (macro.s != 0)
                    {
                        un_point(Niveau.AME, 3 - edge, macro.e, macro.f - macro.s, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        un_point(Niveau.AME, 3 - edge, macro.e - macro.s, macro.f - macro.s, macro.s, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                        un_point(Niveau.AME, 3 - edge, macro.e - macro.s, macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }
                    else
                        un_point(Niveau.AME, 3 - edge, macro.e, macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AME, 3 - edge, macro.g, macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AME, 3 - edge, 0, macro.f + macro.h, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    if (a1 != 0)
                    {
                        double xi = 0, yi = 0, x0 = 0, x1 = macro.g;
                        if ((edge == 1) || (edge == 2))
                        {
                            x0 = Cam.Shape.Length;
                            x1 = Cam.Shape.Length - macro.g;
                        }
                        Intersection_Line_Line(ref xi, ref yi, x0, macro.h + macro.f, x1, macro.f, a1, 0, a1, Cam.Shape.H, true);
                    }
                }
                // With a or b zero the upper step is left out: the cut runs from (0, H - d) to (c,
                // H) and the method returns early, so the chamfer and the upper step below are
                // skipped.
                if ((macro.a == 0.0) || (macro.b == 0.0))
                {
                    if (a1 != 0)
                    {
                        double xi = 0, yi = 0, x0 = 0, x1 = macro.c;
                        if ((edge == 1) || (edge == 2))
                        {
                            x0 = Cam.Shape.Length;
                            x1 = Cam.Shape.Length - macro.g;
                        }
                        Intersection_Line_Line(ref xi, ref yi, x0, Cam.Shape.H - macro.d, x1, Cam.Shape.H, a1, 0, a1, Cam.Shape.H, true);
                    }
                    un_point(Niveau.AME, 3 - edge, 0, Cam.Shape.H - macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AME, edge, macro.c, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0); return;
                }
                if (a1 != 0)
                {
                    double xi = 0, yi = 0, x0 = 0, x1 = macro.c;
                    if ((edge == 1) || (edge == 2))
                    {
                        x0 = Cam.Shape.Length;
                        x1 = Cam.Shape.Length - macro.g;
                    }
                    // If x0 equals x1 and d is zero, both ends of the cut would be the same point,
                    // so x1 is moved to a to give the intersection a real line.
                    if ((x0 == x1) && (macro.d == 0))
                        x1 = macro.a;
                    Intersection_Line_Line(ref xi, ref yi, x0, Cam.Shape.H - macro.b - macro.d, x1, Cam.Shape.H - macro.b, a1, 0, a1, Cam.Shape.H, true);
                }
                // The chamfer code from alpha, beta, l and k against A goes on the point where the
                // upper cut starts; that point takes k before l.
                iusi = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.l, macro.k, Cam.Shape.A);
                un_point(Niveau.AME, 3 - edge, 0, Cam.Shape.H - macro.b - macro.d, 0, 0, 0, (ContourChamfer)iusi, macro.alpha, macro.beta, macro.k, macro.l);
                un_point(Niveau.AME, 3 - edge, macro.c, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // A nonzero r rounds the inner corner of the upper step with angles b2 and a2, the
                // same way s does for the lower step.
                if (macro.r != 0)
                {
                    un_point(Niveau.AME, 3 - edge, macro.a - macro.r, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AME, 3 - edge, macro.a - macro.r, Cam.Shape.H - macro.b + macro.r, macro.r, b2, a2, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AME, 3 - edge, macro.a, Cam.Shape.H - macro.b + macro.r, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                else un_point(Niveau.AME, 3 - edge, macro.a, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The closing point at (a, H) is given to edge itself, not 3 - edge.
                un_point(Niveau.AME, edge, macro.a, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
        }





        /// <summary>
        /// Runs only for the cUsiMontant category and draws at level niv, not AME. It builds angled
        /// cuts in both ends of thickness E and two strips i high at x = l*tan|alpha| next to them,
        /// joined by a run at x = 0. Start chamfers are stored only for edges 0 and 3.
        /// </summary>
        internal void DrawGroup1SubType128(CCam Cam)
        {
            if ((Cam is null))
                return;


            if (categ == CVarGlob.dtCateg.cUsiMontant)
            {
                int iusi = GetStandardChamferUsiFromValue(macro.beta, macro.alpha, macro.l, macro.s, Cam.Shape.A);
                // Angles go through Math.Abs, so a negative angle gives the same offset as a
                // positive one. For example, E=12, g=2, h=3 and e=45 put this point at x = 7.
                un_point((Niveau)niv, edge, (Cam.Shape.E - macro.g - macro.h) * Math.Tan(Math.Abs(macro.e) * Math.PI / 180), y + 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.E - macro.g - macro.h), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.E - macro.h), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.h * Math.Tan(Math.Abs(macro.f) * Math.PI / 180), y + sgn * Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // Both inner strip corners carry the code iusi with beta, alpha, s, l, the same
                // values in the same order as the lookup above.
                un_point((Niveau)niv, edge, macro.l * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y + sgn * Cam.Shape.E, 0, 0, 0, (ContourChamfer)iusi, macro.beta, macro.alpha, macro.s, macro.l);
                un_point((Niveau)niv, edge, macro.l * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y + sgn * (macro.i + Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, 0, y + sgn * (macro.i + Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.H - macro.i - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.l * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y + sgn * (Cam.Shape.H - macro.i - Cam.Shape.E), 0, 0, 0, (ContourChamfer)iusi, macro.beta, macro.alpha, macro.s, macro.l);
                un_point((Niveau)niv, edge, macro.l * Math.Tan(Math.Abs(macro.alpha) * Math.PI / 180), y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, macro.d * Math.Tan(Math.Abs(macro.b) * Math.PI / 180), y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, edge, 0, y + sgn * (Cam.Shape.H - Cam.Shape.E + macro.c + macro.d), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point((Niveau)niv, 3 - edge, (Cam.Shape.E - macro.c - macro.d) * Math.Tan(Math.Abs(macro.a) * Math.PI / 180), y + sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

                // Edges 1 and 2 leave face values unchanged here.
                if ((edge == 0) || (edge == 3))
                {
                    face[1].usiDeb = GetStandardChamferUsiFromValue(macro.e, macro.f, macro.h, macro.g, Cam.Shape.E);
                    face[2].usiDeb = GetStandardChamferUsiFromValue(macro.a, macro.b, macro.d, macro.c, Cam.Shape.E);
                    face[1].v0Deb = macro.e; face[1].v1Deb = macro.f; face[1].v2Deb = macro.g; face[1].v3Deb = macro.h;
                    face[2].v0Deb = macro.a; face[2].v1Deb = macro.b; face[2].v2Deb = macro.c; face[2].v3Deb = macro.d;
                }
            }
        }






        /// <summary>
        /// Completes each angle/length pair of the macro and writes the macro back into Cam.Macro.
        /// It then draws a corner only on edges 2 and 3 and sets the face[1] chamfer codes.
        /// </summary>
        internal void DrawGroup1SubType502(CCam Cam)
        {

            if ((Cam is null))
                return;
            // A nonzero angle takes precedence: a=10 and alpha=30 give b of about 5.77. Only a
            // zero alpha is derived from b, so b=5 and a=10 give about 26.57 degrees. beta, c and
            // d follow the same rule.
            if (macro.alpha != 0)
            {
                double a = macro.alpha / 180 * Math.PI;
                macro.b = Math.Tan(a) * macro.a;
            }
            else
            {
                if (macro.b != 0)
                    macro.alpha = Math.Atan(macro.b / macro.a) * 180 / Math.PI;
            }
            if (macro.beta != 0)
            {
                double b = macro.beta / 180 * Math.PI;
                macro.d = Math.Tan(b) * macro.c;
            }
            else
            {
                if (macro.d != 0)
                    macro.beta = Math.Atan(macro.d / macro.c) * 180 / Math.PI;
            }
            // Replaces the first Cam.Macro entry whose nom matches with a new CamMacro built from
            // the updated macro; if no name matches, the list stays as it was.
            int cc = 0;
            for (; cc < Cam.Macro.Count; cc++)
            {
                if (Cam.Macro[cc].nom == macro.nom)
                {
                    Cam.Macro[cc] = new CamMacro(macro);
                    break;
                }
            }
            // Edge 3 emits two points on its own edge and one each on edges 1 and 2, and edge 2
            // does the same with edges 0 and 3. Edges 0 and 1 emit no points.
            if (edge == 3) { un_point(Niveau.AME, edge, macro.b, macro.a, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0); un_point(Niveau.AME, edge, 0, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0); un_point(Niveau.AME, 1, macro.d, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0); un_point(Niveau.AME, 2, 0, macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0); } else { if (edge == 2) { un_point(Niveau.AME, edge, macro.b, macro.a, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0); un_point(Niveau.AME, edge, 0, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0); un_point(Niveau.AME, 0, macro.d, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0); un_point(Niveau.AME, 3, 0, macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0); } }
            // The b side gets code 2 when b is positive and the d side code 1 when d is positive,
            // otherwise 0, with their angles atan(b/a) and atan(d/c) in degrees. Edges 0 and 3 put
            // the b side at the start and the d side at the end, and other edges reverse this. A
            // zero c gives the d side code 2 and the angle atan((Length - b)/a) instead.
            if ((edge == 0) || (edge == 3)) { face[1].usiDeb = ((macro.b > 0) ? 2 : 0); face[1].usiFin = ((macro.d > 0) ? 1 : 0); face[1].v1Deb = Math.Atan(macro.b / macro.a) * 180 / Math.PI; if (macro.c != 0) { face[1].v0Fin = Math.Atan(macro.d / macro.c) * 180 / Math.PI; } else { face[1].usiFin = 2; face[1].v1Fin = Math.Atan((Cam.Shape.Length - macro.b) / macro.a) * 180 / Math.PI; } } else { face[1].usiFin = ((macro.b > 0) ? 2 : 0); face[1].v1Fin = Math.Atan(macro.b / macro.a) * 180 / Math.PI; if (macro.c != 0) { face[1].usiDeb = ((macro.d > 0) ? 1 : 0); face[1].v0Deb = Math.Atan(macro.d / macro.c) * 180 / Math.PI; } else { face[1].usiDeb = 2; face[1].v1Deb = Math.Atan((Cam.Shape.Length - macro.b) / macro.a) * 180 / Math.PI; } }
        }



    }
}
