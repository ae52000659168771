/*
 * Emits the outline points of one end cut on a profile by calling un_point in a fixed order: upper
 * flange, then lower flange, then web. X offsets come from macro fields, and y values are y plus
 * sgn times offsets built from the section sizes in Cam.Shape. Type 0 runs its own sequence and
 * returns early; any other type runs the second layout. Both layouts read the shared edge, sgn, y
 * and macro state, set the shared ad and aa fields before each fillet point, and end by setting
 * two bInteraction flags chosen by edge.
 */
#pragma warning disable IDE1006 // Naming en commentaire

using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    partial class CMacro
    {
        //------------------------------------------------------------------------------------------------------------------------------------------
        void DrawGroup1SubType93(CCam Cam, int type)
        {
            double d0;
            bool result;
            int contour;

            if (type == 0)
            {
                // The chamfer kind follows the macro: a zero alpha gives None, a nonzero alpha
                // gives Type1, and a nonzero alpha with a nonzero f gives Type3.
                if (this.macro.alpha == 0)
                    contour = (int)ContourChamfer.None;
                else
                {
                    contour = (int)ContourChamfer.Type1;
                    if (this.macro.f != 0)
                        contour = (int)ContourChamfer.Type3;
                }
                d0 = 0;
                // Since tan(atan(q)) equals q, this is (b + A/2) * c / (B/2 + b). With b=10, A=10,
                // B=100, c=20 it gives 15 * 20/60 = 5. When c is zero or negative, d0 stays 0.
                if (macro.c > 0)
                    d0 = (macro.b + (Cam.Shape.A / 2)) * Math.Tan(Math.Atan(macro.c / ((Cam.Shape.B / 2) + macro.b)));

                // In this layout the chamfer, with alpha and f, goes on the first upper flange
                // point and on the second lower flange point.
                un_point(Niveau.AILE_SUP, edge, macro.c, y + sgn * -Cam.Shape.B / 2, 0, 0, 0, (ContourChamfer)contour, macro.alpha, 0, macro.f, 0);
                un_point(Niveau.AILE_SUP, edge, 0, y + sgn * macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The last point of each flange run uses 3 - edge, so edge 0 maps to 3 and edge 1
                // maps to 2.
                un_point(Niveau.AILE_SUP, 3 - edge, macro.a, y + sgn * (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AILE_INF, edge, 0, y + sgn * macro.b, 0, 0, 0, (ContourChamfer)contour, macro.alpha, 0, macro.f, 0);
                un_point(Niveau.AILE_INF, 3 - edge, macro.c, y + sgn * -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, d0, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, d0, y + sgn * (macro.e - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                if (macro.r > 0)
                {
                    // ad and aa are the start and end angles of the lower web fillet. Edge 0
                    // sweeps 270 to 0, edge 1 sweeps 180 to 270, and any other edge keeps the
                    // values already in the fields.
                    switch (edge)
                    {
                        case 0:
                            ad = 270;
                            aa = 0;
                            break;
                        case 1:
                            ad = 180;
                            aa = 270;
                            break;
                    }
                    // The fillet point carries radius r and the ad/aa angles at x d0 - r, y e - r.
                    // It sits between the web point at d0 and the point at d0 - r on height e.
                    un_point(Niveau.AME, edge, d0 - macro.r, y + sgn * (macro.e - macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                    un_point(Niveau.AME, edge, d0 - macro.r, y + sgn * macro.e, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                un_point(Niveau.AME, edge, macro.d, y + sgn * macro.e, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, macro.d, y + sgn * (Cam.Shape.H - macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // The same fillet is repeated near H - e, with angles 0 to 90 for edge 0 and 90 to
                // 180 for edge 1.
                if (macro.r > 0)
                {
                    un_point(Niveau.AME, edge, d0 - macro.r, y + sgn * (Cam.Shape.H - macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    switch (edge)
                    {
                        case 0:
                            ad = 0;
                            aa = 90;
                            break;
                        case 1:
                            ad = 90;
                            aa = 180;
                            break;
                    }
                    un_point(Niveau.AME, edge, d0 - macro.r, y + sgn * (Cam.Shape.H - macro.e + macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                }
                un_point(Niveau.AME, edge, d0, y + sgn * (Cam.Shape.H - macro.e + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, 3 - edge, d0, y + sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // Edge 0 sets interactions 0 and 3; any other edge sets 1 and 2.
                if (edge == 0)
                    result = (bInteraction0 = (bInteraction3 = true));
                else
                    result = (bInteraction1 = (bInteraction2 = true));
                // Returning here stops the second layout from running after the first.
                return;
            }
            int contour_1;
            double lTeta, arc_x;
            if (this.macro.alpha == 0d)
            {
                contour_1 = (int)ContourChamfer.None;
            }
            else
            {
                contour_1 = (int)ContourChamfer.Type1;
                if (this.macro.f != 0d)
                    contour_1 = (int)ContourChamfer.Type3;
            }
            lTeta = 0;
            // This is the chamfer angle in radians for the web point at d. It uses |b|, where the
            // other ratios use b. With a=30, B=100, b=10 it is atan(0.5).
            lTeta = Math.Atan(macro.a / ((Cam.Shape.B / 2) + Math.Abs(macro.b)));
            arc_x = 0;
            // arc_x is nonzero only when c > 0, yet its ratio uses a rather than c. With b=10,
            // A=10, B=100, a=30 it is 15 * 0.5 = 7.5.
            if (macro.c > 0)
                arc_x = (macro.b + (Cam.Shape.A / 2)) * Math.Tan(Math.Atan(macro.a / ((Cam.Shape.B / 2) + macro.b)));
            // Unlike type 0, the flange points sit at -b, and the chamfer moves to the second
            // upper point and the first lower point.
            un_point(Niveau.AILE_SUP, edge, macro.c, y + sgn * -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_SUP, edge, 0, y + sgn * -macro.b, 0, 0, 0, (ContourChamfer)contour_1, macro.alpha, 0, macro.f, 0);
            un_point(Niveau.AILE_SUP, 3 - edge, macro.a, y + sgn * (Cam.Shape.B / 2), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_INF, edge, macro.a, y + sgn * (Cam.Shape.B / 2), 0, 0, 0, (ContourChamfer)contour_1, macro.alpha, 0, macro.f, 0);
            un_point(Niveau.AILE_INF, edge, 0, y + sgn * -macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AILE_INF, 3 - edge, macro.c, y + sgn * -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            double arc_x2;
            arc_x2 = 0;
            // The added offset depends on whether c is exactly zero. With c=0 it is (b + A/2) * a
            // / (B/2 + b), which is 7.5 for the numbers above. Otherwise it is b * c / (b + B/2),
            // so b=10, c=20, B=100 gives about 3.33, and the web x becomes 7.5 + 3.33.
            if (macro.c == 0)
                arc_x2 = (macro.b + (Cam.Shape.A / 2)) * macro.a / ((Cam.Shape.B / 2) + macro.b);
            else
                arc_x2 = macro.b * macro.c / (macro.b + (Cam.Shape.B / 2));
            // The straight web points use arc_x + arc_x2, while the fillet points use arc_x alone.
            un_point(Niveau.AME, edge, arc_x + arc_x2, y, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, edge, arc_x + arc_x2, y + sgn * (macro.e - macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            if (macro.r > 0)
            {
                switch (edge)
                {
                    case 0:
                        ad = 270;
                        aa = 0;
                        break;
                    case 1:
                        ad = 180;
                        aa = 270;
                        break;
                }
                un_point(Niveau.AME, edge, arc_x, y + sgn * (macro.e - macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
                un_point(Niveau.AME, edge, arc_x, y + sgn * macro.e, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            // lTeta is converted from radians to degrees and passed as a Type1 chamfer on this web
            // point.
            un_point(Niveau.AME, edge, macro.d, y + sgn * macro.e, 0, 0, 0, ContourChamfer.Type1, lTeta * 180 / Math.PI, 0, 0, 0);
            un_point(Niveau.AME, edge, macro.d, y + sgn * (Cam.Shape.H - macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            if (macro.r > 0)
            {
                un_point(Niveau.AME, edge, arc_x, y + sgn * (Cam.Shape.H - macro.e), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                switch (edge)
                {
                    case 0:
                        ad = 0;
                        aa = 90;
                        break;
                    case 1:
                        ad = 90;
                        aa = 180;
                        break;
                }
                un_point(Niveau.AME, edge, arc_x, y + sgn * (Cam.Shape.H - macro.e + macro.r), macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
            }
            un_point(Niveau.AME, edge, arc_x + arc_x2, y + sgn * (Cam.Shape.H - macro.e + macro.r), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The closing point at full height H uses 3 - edge, like the flange ends.
            un_point(Niveau.AME, 3 - edge, arc_x + arc_x2, y + sgn * Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The flag choice matches the type 0 layout: edge 0 sets interactions 0 and 3, and any
            // other edge sets 1 and 2.
            if (edge == 0)
                result = (bInteraction0 = (bInteraction3 = true));
            else
                result = (bInteraction1 = (bInteraction2 = true));
        }
    }
}
