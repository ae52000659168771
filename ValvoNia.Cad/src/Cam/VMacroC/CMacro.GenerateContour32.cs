/*
 * Five CMacro generators read the dimensions held in the shared macro field and append geometry to
 * the given CCam. un_contour draws the outer outline and un_inline draws the internal cut-outs.
 * Both take a centre, a radius and start and end angles in degrees: a zero radius gives a
 * straight-line vertex, a positive one an arc. Consecutive calls form consecutive elements, so the
 * order of the calls is the path, and each un_inline cut-out ends with the one call that passes
 * true.
 */
namespace ValvoNia.Cad.Cam.VMacroC
{
    using System;
    using System.Linq;
    using ValvoNia.Cad.Cam.Blocs;

    /// <summary>
    /// Classe implementant le comportement de la macro
    /// </summary>
    internal partial class CMacro
    {
        /// <summary>
        /// GenerateContour32
        /// </summary>
        /// <param name="pCam">Camshape on which the macro will be run</param>
        private void GenerateContour32(CCam pCam)
        {
            double ci = 0, di = 0;
            int i = 0;
            // The outline is an a by b rectangle with its lower-left corner on the origin, traced
            // through its four corners in order.
            un_contour(pCam, Niveau.AME, 0, macro.b, 0.00, 0.00, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            un_contour(pCam, Niveau.AME, macro.a, macro.b, 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            un_contour(pCam, Niveau.AME, macro.a, 0, 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            un_contour(pCam, Niveau.AME, 0, 0, 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            // Ten slots of width e at pitch d span 9d + e, so ci is the left margin that centres
            // them; di centres a slot of total height c vertically. Example: a=100, d=8, e=4 gives
            // ci=(100-72-4)/2=12, and the last slot ends at 12+72+4=88, leaving 12 on both sides.
            ci = (macro.a - (9.00 * macro.d) - macro.e) / 2.00;
            di = (macro.b - macro.c) / 2.00;
            // First slot, an obround: down the left side, a half circle of radius e/2 across the
            // top (0 to 180), down the right side, a half circle across the bottom (180 to 360),
            // then back to the start. The arc centres sit e/2 inside the slot ends, so the slot
            // runs exactly from di to b-di.
            un_inline(pCam, Niveau.AME, ci, macro.b - di - (macro.e / 2.00), 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            un_inline(pCam, Niveau.AME, ci + (macro.e / 2.00), macro.b - di - (macro.e / 2.00), macro.e / 2.00, 0, 180d, false, ContourChamfer.None, 0, 0, 0, 0);
            un_inline(pCam, Niveau.AME, ci + macro.e, macro.b - di - (macro.e / 2.00), 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            un_inline(pCam, Niveau.AME, ci + macro.e, di + (macro.e / 2.00), 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            un_inline(pCam, Niveau.AME, ci + (macro.e / 2.00), di + (macro.e / 2.00), macro.e / 2.00, 180d, 360d, false, ContourChamfer.None, 0, 0, 0, 0);
            un_inline(pCam, Niveau.AME, ci, di + (macro.e / 2.00), 0, 0, 0, true, ContourChamfer.None, 0, 0, 0, 0);
            // The loop draws slots 1 to 9 with the same six elements shifted by i*d; slot 0 was
            // drawn above, giving ten in all.
            for(i = 1; i < 10; i++)
            {
                un_inline(pCam, Niveau.AME, ci + (i * macro.d), macro.b - di - (macro.e / 2.00), 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
                un_inline(pCam, Niveau.AME, ci + (i * macro.d) + (macro.e / 2.00), macro.b - di - (macro.e / 2.00), macro.e / 2.00, 0, 180d, false, ContourChamfer.None, 0, 0, 0, 0);
                un_inline(pCam, Niveau.AME, ci + (i * macro.d) + macro.e, macro.b - di - (macro.e / 2.00), 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
                un_inline(pCam, Niveau.AME, ci + (i * macro.d) + macro.e, di + (macro.e / 2.00), 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
                un_inline(pCam, Niveau.AME, ci + (i * macro.d) + (macro.e / 2.00), di + (macro.e / 2.00), macro.e / 2.00, 180d, 360d, false, ContourChamfer.None, 0, 0, 0, 0);
                un_inline(pCam, Niveau.AME, ci + (i * macro.d), di + (macro.e / 2.00), 0, 0, 0, true, ContourChamfer.None, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// GenerateContour33
        /// </summary>
        /// <param name="pCam">Camshape on which the macro will be run</param>
        private void GenerateContour33(CCam pCam)
        {
            double alphap = 0.0;
            double offset = 0;
            // alphap is the half-angle at which horizontal lines b away from the large circle's
            // centre line meet that circle of radius c. The guard skips Asin when c is near zero.
            // b must not exceed c in magnitude, or Math.Asin returns NaN and it spreads into every
            // coordinate below.
            if(System.Math.Abs(macro.c) < 0.01)
                alphap = 0;
            else
                alphap = System.Math.Asin(macro.b / macro.c);
            // b/tan(alphap) equals sqrt(c² - b²), the horizontal distance from the circle centre
            // to the meeting points. Example: b=10, c=20 gives alphap=30° and offset≈17.32. It is
            // forced to 0 when the tangent is tiny, which covers the c≈0 case.
            if(System.Math.Abs(System.Math.Tan(alphap)) < 0.01)
                offset = 0;
            else
                offset = macro.b / System.Math.Tan(alphap);
            // Outline: the upper edge at y=c+b starts where it meets the large circle centred at
            // (a-c, c), with its right side touching x=a.
            un_contour(pCam, Niveau.AME, macro.a - macro.c - offset, macro.c + macro.b, 0.0, 0.0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            // The arc runs from 180+alphap to 180-alphap degrees, so it sweeps 360-2·alphap around
            // the right-hand side; with alphap=30° that is 210 to 150.
            un_contour(pCam, Niveau.AME, macro.a - macro.c, macro.c, macro.c, 180d + ((alphap * 180d) / System.Math.PI), 180d - ((alphap * 180d) / System.Math.PI), false, ContourChamfer.None, 0, 0, 0, 0);
            un_contour(pCam, Niveau.AME, macro.a - macro.c - offset, macro.c - macro.b, 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            un_contour(pCam, Niveau.AME, macro.b, macro.c - macro.b, 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            // Left end: a half circle of radius b centred at (b, c) from 90 to 270 degrees,
            // joining the lower edge back to the upper edge.
            un_contour(pCam, Niveau.AME, macro.b, macro.c, macro.b, 90, 270, false, ContourChamfer.None, 0, 0, 0, 0);
            un_contour(pCam, Niveau.AME, macro.b, macro.c + macro.b, 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            // A full circle of radius d on the large circle's centre is the only cut-out.
            un_inline(pCam, Niveau.AME, macro.a - macro.c, macro.c, macro.d, 0, 360d, true, ContourChamfer.None, 0, 0, 0, 0);
        }

        /// <summary>
        /// GenerateContour34
        /// </summary>
        /// <param name="pCam">Camshape on which the macro will be run</param>
        private void GenerateContour34(CCam pCam)
        {
            double cosi = 0, sini = 0, stepContour = 0;
            int i = 0;
            // A disc of radius a centred at (a, a), so it touches both axes, with a central hole
            // of radius b.
            un_contour(pCam, Niveau.AME, macro.a, macro.a, macro.a, 0, 360d, false, ContourChamfer.None, 0, 0, 0, 0);
            un_inline(pCam, Niveau.AME, macro.a, macro.a, macro.b, 0, 360d, true, ContourChamfer.None, 0, 0, 0, 0);
            // The first of five holes of radius d sits on a pitch circle of radius c at angle e
            // degrees.
            cosi = macro.c * System.Math.Cos((macro.e * System.Math.PI) / 180d);
            sini = macro.c * System.Math.Sin((macro.e * System.Math.PI) / 180d);
            un_inline(pCam, Niveau.AME, macro.a + cosi, macro.a + sini, macro.d, 0, 360d, true, ContourChamfer.None, 0, 0, 0, 0);
            // Four steps of f/4 spread the five holes evenly from e to e+f. Example: e=0, f=90
            // puts them at 0, 22.5, 45, 67.5 and 90 degrees. With f=360 the fifth hole lands on
            // the first.
            stepContour = macro.f / 4.00;
            for(i = 1; i < 5; i++)
            {
                cosi = macro.c * System.Math.Cos(((macro.e + (i * stepContour)) * System.Math.PI) / 180d);
                sini = macro.c * System.Math.Sin(((macro.e + (i * stepContour)) * System.Math.PI) / 180d);
                un_inline(pCam, Niveau.AME, macro.a + cosi, macro.a + sini, macro.d, 0, 360d, true, ContourChamfer.None, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// GenerateContour35
        /// </summary>
        /// <param name="pCam">Camshape on which the macro will be run</param>
        private void GenerateContour35(CCam pCam)
        {
            /// <summary>
            /// X1
            /// </summary>
            double X1 = 0;
            /// <summary>
            /// Y1
            /// </summary>
            double Y1 = 0;
            double startAngle = 0, endAngle = 0;
            /// <summary>
            /// Xent
            /// </summary>
            double Xent;
            /// <summary>
            /// Yent
            /// </summary>
            double Yent;
            /// <summary>
            /// Rad
            /// </summary>
            double Rad = macro.d / 2.00;
            /// <summary>
            /// Haut
            /// </summary>
            double Haut = macro.e;
            double alph = 0;
            // alph is the cone angle for a radius change of |c-d|/2 over depth |h-g|, in degrees.
            // Example: c=20, d=10, h=15, g=10 gives atan2(5,5)=45. It stays 0 when g is not
            // positive.
            if(macro.g > 0)
                alph = System.Math.Atan2(System.Math.Abs(macro.c - macro.d) / 2.00, System.Math.Abs(macro.h - macro.g)) * 180.00 / System.Math.PI;
            // f is the rotation of the rounded square in degrees; cosa and sina are Rad along that
            // direction.
            double alpha = (macro.f * System.Math.PI) / 180.00;
            double cosa = Rad * System.Math.Cos(alpha);
            double sina = Rad * System.Math.Sin(alpha);

            // The pattern repeats n+1 times along X at step j and p+1 times along Y at step l. A
            // zero step forces a single row or column, so copies are not stacked on the same spot.
            // The casts truncate, and a count below -1 leaves no copies at all.
            int n = (int)macro.k;
            if(macro.j == 0)
                n = 0;
            int p = (int)macro.m;
            if(macro.l == 0)
                p = 0;
            Xent = macro.a;
            for(int i1 = 0; i1 < n + 1; i1++)
            {
                Yent = macro.b;
                for(int j1 = 0; j1 < p + 1; j1++)
                {
                    // Each copy starts with a closed circle of diameter d. It carries Type12 with
                    // the cone angle, the depth h-g and the remaining thickness pCam.Shape.A - h,
                    // and is switched to milling at the end.
                    un_inline(pCam, Niveau.AME, Xent, Yent, Rad, 0, 360d, true, ContourChamfer.Type12, alph, 0, macro.h - macro.g, pCam.Shape.A - macro.h);
                    // The second cut-out is a square of side d around the same centre, rotated by
                    // f, with corners rounded to radius Haut. With u=(cos f, sin f) and v=(-sin f,
                    // cos f), each corner Rad·(±u±v) is replaced by two tangent points Haut in
                    // from the corner along each side.
                    un_inline(pCam, Niveau.AME, Xent - cosa + (Rad * System.Math.Sin(alpha)) + (Haut * System.Math.Cos(alpha)), Yent - sina - (Rad * System.Math.Cos(alpha)) + (Haut * System.Math.Sin(alpha)), 0, 0, 0, false, ContourChamfer.Type9, macro.i, 0, 0, 0);
                    un_inline(pCam, Niveau.AME, Xent + cosa + (Rad * System.Math.Sin(alpha)) - (Haut * System.Math.Cos(alpha)), Yent + sina - (Rad * System.Math.Cos(alpha)) - (Haut * System.Math.Sin(alpha)), 0, 0, 0, false, ContourChamfer.Type9, macro.i, 0, 0, 0);
                    // The corner arc centre is the corner moved Haut inward along both sides. Here
                    // that is centre + Rad·u - Rad·v - Haut·u + Haut·v.
                    X1 = Xent + cosa + (Rad * System.Math.Sin(alpha)) - (Haut * System.Math.Cos(alpha)) - (Haut * System.Math.Sin(alpha));
                    Y1 = Yent + sina - (Rad * System.Math.Cos(alpha)) - (Haut * System.Math.Sin(alpha)) + (Haut * System.Math.Cos(alpha));
                    // The arc's start and end angles come from Angle_2_Points applied to the two
                    // tangent points around this corner centre. The other three corners repeat
                    // this pattern.
                    startAngle = Angle_2_Points(Xent + cosa + (Rad * System.Math.Sin(alpha)) - (Haut * System.Math.Cos(alpha)), Yent + sina - (Rad * System.Math.Cos(alpha)) - (Haut * System.Math.Sin(alpha)), X1, Y1);
                    endAngle = Angle_2_Points(Xent + cosa + (Rad * System.Math.Sin(alpha)) - (Haut * System.Math.Sin(alpha)), Yent + sina - (Rad * System.Math.Cos(alpha)) + (Haut * System.Math.Cos(alpha)), X1, Y1);
                    un_inline(pCam, Niveau.AME, X1, Y1, Haut, startAngle, endAngle, false, ContourChamfer.Type9, macro.i, 0, 0, 0);
                    un_inline(pCam, Niveau.AME, Xent + cosa + (Rad * System.Math.Sin(alpha)) - (Haut * System.Math.Sin(alpha)), Yent + sina - (Rad * System.Math.Cos(alpha)) + (Haut * System.Math.Cos(alpha)), 0, 0, 0, false, ContourChamfer.Type9, macro.i, 0, 0, 0);
                    un_inline(pCam, Niveau.AME, Xent + cosa - (Rad * System.Math.Sin(alpha)) + (Haut * System.Math.Sin(alpha)), Yent + sina + (Rad * System.Math.Cos(alpha)) - (Haut * System.Math.Cos(alpha)), 0, 0, 0, false, ContourChamfer.Type9, macro.i, 0, 0, 0);
                    X1 = Xent + cosa - (Rad * System.Math.Sin(alpha)) + (Haut * System.Math.Sin(alpha)) - (Haut * System.Math.Cos(alpha));
                    Y1 = Yent + sina + (Rad * System.Math.Cos(alpha)) - (Haut * System.Math.Cos(alpha)) - (Haut * System.Math.Sin(alpha));
                    startAngle = Angle_2_Points(Xent + cosa - (Rad * System.Math.Sin(alpha)) + (Haut * System.Math.Sin(alpha)), Yent + sina + (Rad * System.Math.Cos(alpha)) - (Haut * System.Math.Cos(alpha)), X1, Y1);
                    endAngle = Angle_2_Points(Xent + cosa - (Rad * System.Math.Sin(alpha)) - (Haut * System.Math.Cos(alpha)), Yent + sina + (Rad * System.Math.Cos(alpha)) - (Haut * System.Math.Sin(alpha)), X1, Y1);
                    un_inline(pCam, Niveau.AME, X1, Y1, Haut, startAngle, endAngle, false, ContourChamfer.Type9, macro.i, 0, 0, 0);
                    un_inline(pCam, Niveau.AME, Xent + cosa - (Rad * System.Math.Sin(alpha)) - (Haut * System.Math.Cos(alpha)), Yent + sina + (Rad * System.Math.Cos(alpha)) - (Haut * System.Math.Sin(alpha)), 0, 0, 0, false, ContourChamfer.Type9, macro.i, 0, 0, 0);
                    un_inline(pCam, Niveau.AME, Xent - cosa - (Rad * System.Math.Sin(alpha)) + (Haut * System.Math.Cos(alpha)), Yent - sina + (Rad * System.Math.Cos(alpha)) + (Haut * System.Math.Sin(alpha)), 0, 0, 0, false, ContourChamfer.Type9, macro.i, 0, 0, 0);
                    X1 = Xent - cosa - (Rad * System.Math.Sin(alpha)) + (Haut * System.Math.Cos(alpha)) + (Haut * System.Math.Sin(alpha));
                    Y1 = Yent - sina + (Rad * System.Math.Cos(alpha)) + (Haut * System.Math.Sin(alpha)) - (Haut * System.Math.Cos(alpha));
                    startAngle = Angle_2_Points(Xent - cosa - (Rad * System.Math.Sin(alpha)) + (Haut * System.Math.Cos(alpha)), Yent - sina + (Rad * System.Math.Cos(alpha)) + (Haut * System.Math.Sin(alpha)), X1, Y1);
                    endAngle = Angle_2_Points(Xent - cosa - (Rad * System.Math.Sin(alpha)) + (Haut * System.Math.Sin(alpha)), Yent - sina + (Rad * System.Math.Cos(alpha)) - (Haut * System.Math.Cos(alpha)), X1, Y1);
                    un_inline(pCam, Niveau.AME, X1, Y1, Haut, startAngle, endAngle, false, ContourChamfer.Type9, macro.i, 0, 0, 0);
                    un_inline(pCam, Niveau.AME, Xent - cosa - (Rad * System.Math.Sin(alpha)) + (Haut * System.Math.Sin(alpha)), Yent - sina + (Rad * System.Math.Cos(alpha)) - (Haut * System.Math.Cos(alpha)), 0, 0, 0, false, ContourChamfer.Type9, macro.i, 0, 0, 0);
                    un_inline(pCam, Niveau.AME, Xent - cosa + (Rad * System.Math.Sin(alpha)) - (Haut * System.Math.Sin(alpha)), Yent - sina - (Rad * System.Math.Cos(alpha)) + (Haut * System.Math.Cos(alpha)), 0, 0, 0, false, ContourChamfer.Type9, macro.i, 0, 0, 0);
                    X1 = Xent - cosa + (Rad * System.Math.Sin(alpha)) - (Haut * System.Math.Sin(alpha)) + (Haut * System.Math.Cos(alpha));
                    Y1 = Yent - sina - (Rad * System.Math.Cos(alpha)) + (Haut * System.Math.Cos(alpha)) + (Haut * System.Math.Sin(alpha));
                    startAngle = Angle_2_Points(Xent - cosa + (Rad * System.Math.Sin(alpha)) - (Haut * System.Math.Sin(alpha)), Yent - sina - (Rad * System.Math.Cos(alpha)) + (Haut * System.Math.Cos(alpha)), X1, Y1);
                    endAngle = Angle_2_Points(Xent - cosa + (Rad * System.Math.Sin(alpha)) + (Haut * System.Math.Cos(alpha)), Yent - sina - (Rad * System.Math.Cos(alpha)) + (Haut * System.Math.Sin(alpha)), X1, Y1);
                    un_inline(pCam, Niveau.AME, X1, Y1, Haut, startAngle, endAngle, false, ContourChamfer.Type9, macro.i, 0, 0, 0);
                    // Only this last edge of the square passes true, closing the rounded square.
                    un_inline(pCam, Niveau.AME, Xent - cosa + (Rad * System.Math.Sin(alpha)) + (Haut * System.Math.Cos(alpha)), Yent - sina - (Rad * System.Math.Cos(alpha)) + (Haut * System.Math.Sin(alpha)), 0, 0, 0, true, ContourChamfer.Type9, macro.i, 0, 0, 0);
                    // Yent is reset for each column, so each inner pass walks one column upward
                    // from b.
                    Yent = Yent + macro.l;
                }

                Xent = Xent + macro.j;
            }

            // The scan covers every inline of pCam, so any Type12 inline already present before
            // this macro ran is also set to milling. Count() is evaluated on each pass.
            for(int i = 0; i < pCam.Inline.Count(); i++)
                if(pCam.Inline[i].Chamfer == ContourChamfer.Type12)
                    pCam.Inline[i].Process = ContourProcess.Milling;
        }

        /// <summary>
        /// GenerateContour36
        /// </summary>
        /// <param name="pCam">Camshape on which the macro will be run</param>
        private void GenerateContour36(CCam pCam)
        {
            // Radians are needed only for Cos and Sin; the arcs below take macro.alpha and
            // macro.beta in degrees as they are.
            double alng = macro.alpha * System.Math.PI / 180;
            double blng = macro.beta * System.Math.PI / 180;
            // The cut-out is a curved slot of half-width s centred on radius r around (a, b),
            // running from angle alpha to beta. The path starts at the outer edge (r+s) on the
            // alpha side.
            un_inline(pCam, Niveau.AME, macro.a + ((macro.r + macro.s) * System.Math.Cos(alng)), macro.b + ((macro.r + macro.s) * System.Math.Sin(alng)), 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            // The end cap is a half circle of radius s centred on radius r. Its start angle comes
            // from Angle_2_Points for the inner edge point and the cap centre, and it ends half a
            // turn later.
            double aint = Angle_2_Points(macro.a + ((macro.r - macro.s) * System.Math.Cos(alng)), macro.b + ((macro.r - macro.s) * System.Math.Sin(alng)), macro.a + (macro.r * System.Math.Cos(alng)), macro.b + (macro.r * System.Math.Sin(alng)));
            double bint = aint + 180;
            // Both angles are folded into 0 to 360, so 360 itself is kept. Example: aint=270 gives
            // bint=450, which folds to 90.
            while(aint > 360)
                aint -= 360;
            while(aint < 0)
                aint += 360;
            while(bint > 360)
                bint -= 360;
            while(bint < 0)
                bint += 360;
            un_inline(pCam, Niveau.AME, macro.a + (macro.r * System.Math.Cos(alng)), macro.b + (macro.r * System.Math.Sin(alng)), macro.s, aint, bint, false, ContourChamfer.None, 0, 0, 0, 0);
            un_inline(pCam, Niveau.AME, macro.a + ((macro.r - macro.s) * System.Math.Cos(alng)), macro.b + ((macro.r - macro.s) * System.Math.Sin(alng)), 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            // The inner edge is an arc of radius r-s from alpha to beta.
            un_inline(pCam, Niveau.AME, macro.a, macro.b, macro.r - macro.s, macro.alpha, macro.beta, false, ContourChamfer.None, 0, 0, 0, 0);
            un_inline(pCam, Niveau.AME, macro.a + ((macro.r - macro.s) * System.Math.Cos(blng)), macro.b + ((macro.r - macro.s) * System.Math.Sin(blng)), 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            // At the beta end the cap angle is taken from the outer edge point, the reverse of the
            // alpha end, because the path arrives along the inner edge.
            aint = Angle_2_Points(macro.a + ((macro.r + macro.s) * System.Math.Cos(blng)), macro.b + ((macro.r + macro.s) * System.Math.Sin(blng)), macro.a + (macro.r * System.Math.Cos(blng)), macro.b + (macro.r * System.Math.Sin(blng)));
            bint = aint + 180;
            while(aint > 360)
                aint -= 360;
            while(aint < 0)
                aint += 360;
            while(bint > 360)
                bint -= 360;
            while(bint < 0)
                bint += 360;
            un_inline(pCam, Niveau.AME, macro.a + (macro.r * System.Math.Cos(blng)), macro.b + (macro.r * System.Math.Sin(blng)), macro.s, aint, bint, false, ContourChamfer.None, 0, 0, 0, 0);
            un_inline(pCam, Niveau.AME, macro.a + ((macro.r + macro.s) * System.Math.Cos(blng)), macro.b + ((macro.r + macro.s) * System.Math.Sin(blng)), 0, 0, 0, false, ContourChamfer.None, 0, 0, 0, 0);
            // The outer edge is an arc of radius r+s over the same alpha to beta range as the
            // inner edge.
            un_inline(pCam, Niveau.AME, macro.a, macro.b, macro.r + macro.s, macro.alpha, macro.beta, false, ContourChamfer.None, 0, 0, 0, 0);
            // Returning to the first point with true closes the slot.
            un_inline(pCam, Niveau.AME, macro.a + ((macro.r + macro.s) * System.Math.Cos(alng)), macro.b + ((macro.r + macro.s) * System.Math.Sin(alng)), 0, 0, 0, true, ContourChamfer.None, 0, 0, 0, 0);
        }
    }
}
