/*
 * Builds cutting contours on the AME level for a profile of length Cam.Shape.Length and height
 * Cam.Shape.H by passing successive points and arcs to un_entraxe under the current contour number
 * num_entr. DrawGroup4SubType16 makes two contours. One runs along y = macro.b with half-circle
 * notches of diameter macro.d every macro.e. The other runs along H - macro.b with quarter arcs at
 * the same pitch. Both run leftward from Length - macro.a to a limit a1, where a partial arc is
 * cut short. DrawGroup4SubType17 and 18 each make one straight-sided contour that dips below the
 * top edge. Each method increments num_entr after every contour it finishes, so the next contour
 * gets a new number, and the class-level b1 and a1 are overwritten as scratch values.
 */
using System;
using Newtonsoft.Json.Linq;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;
using Math = System.Math;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Macro;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using ValvoNia.Single;

namespace ValvoNia.Cad.Cam.VMacroC
{
    partial class CMacro
    {
        /// <summary>
        /// Both contours walk right to left in steps of macro.e from entr = Length - a - m. The
        /// first macro.n pitches are drawn whole with no checks, then a while loop keeps drawing
        /// pitches and trims any that cross a1. Points are sent in drawing order, so reordering
        /// calls reshapes the contour.
        /// </summary>
        internal void DrawGroup4SubType16(CCam Cam)
        {
            double entr;

            // Start x of the first full pitch: the right edge at Length - a, moved left by the
            // margin macro.m.
            entr = Cam.Shape.Length - macro.a - macro.m;
            // The first contour begins on the bottom edge at the right end, x = Length - a.
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.a, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            // 2 * d / 2 equals d, so this tests m > (e - d) / 2, that is, whether a notch half a
            // pitch right of entr reaches into the margin m. With e = 40 and d = 20, a notch is
            // drawn when m > 10.
            if (macro.m > (macro.e - 2 * macro.d / 2) / 2)
            {
                // cote droit

                if (macro.m >= macro.e / 2 + macro.d / 2)
                {
                    // Here m ≥ e/2 + d/2, so the whole notch centred at entr + e/2 fits in the
                    // margin: rise to y = b, run to its right edge, then a full 0 to 180 degree
                    // arc of radius d/2.
                    un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.a, macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_entraxe(Niveau.AME, num_entr, entr + (macro.e / 2 + macro.d / 2), macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_entraxe(Niveau.AME, num_entr, entr + macro.e / 2, macro.b, macro.d / 2, 0, 180, ContourChamfer.None, 0, 0, 0, 0);
                }
                else
                {
                    // The edge at Length - a cuts the notch, and b1 is the angle in degrees whose
                    // cosine is the centre-to-edge distance over the radius. With e = 40, d = 20
                    // and m = 25, acos(5 / 10) = 60, and the height offset on the next line is
                    // sqrt(100 - 25) ≈ 8.66.
                    b1 = Math.Acos((macro.m - macro.e / 2) / (macro.d / 2)) * 180 / Math.PI;
                    un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.a, macro.b - Math.Sqrt((macro.d / 2) * (macro.d / 2) - (macro.m - macro.e / 2) * (macro.m - macro.e / 2)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    un_entraxe(Niveau.AME, num_entr, entr + macro.e / 2, macro.b, macro.d / 2, b1, 180, ContourChamfer.None, 0, 0, 0, 0);
                }
                // The notch's left edge at entr + e/2 - d/2 brings the contour back onto y = b.
                un_entraxe(Niveau.AME, num_entr, entr + (macro.e / 2 - macro.d / 2), macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else if (macro.m >= 0)
            {
                // cote droit
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.a, macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            }

            // groupe a

            un_entraxe(Niveau.AME, num_entr, entr, macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // Each pass draws one full pitch: a flat to the notch's right edge, a half arc centred
            // e/2 left of entr, the notch's left edge, then the pitch end at entr - e.
            for (int i = 0; i < macro.n; i++)
            {
                un_entraxe(Niveau.AME, num_entr, entr - (macro.e - 2 * macro.d / 2) / 2, macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, entr - macro.e / 2, macro.b, macro.d / 2, 0, 180, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, entr - (macro.e / 2 + macro.d / 2), macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, entr - macro.e, macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                entr = entr - macro.e;
            }
            // Left limit shared by both contours. Length = 1000, a = 10, m = 25, e = 40, n = 3 and
            // o = 50 give a1 = 1000 - 10 - 25 - 120 - 50 = 795.
            a1 = Cam.Shape.Length - macro.a - macro.m - macro.e * macro.n - macro.o;

            // Draws further pitches past the n whole ones until entr reaches a1. Each nested test
            // checks how far into the next pitch a1 falls and ends the run exactly at a1.
            while (entr > a1)
            {
                if (entr - (macro.e - 2 * macro.d / 2) / 2 > a1)
                {
                    un_entraxe(Niveau.AME, num_entr, entr - (macro.e / 2 - macro.d / 2), macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // The whole notch, down to its left edge at entr - e/2 - d/2, lies to the
                    // right of a1.
                    if (entr - (macro.e / 2 + macro.d / 2) >= a1)
                    {
                        un_entraxe(Niveau.AME, num_entr, entr - macro.e / 2, macro.b, macro.d / 2, 0, 180, ContourChamfer.None, 0, 0, 0, 0);
                        un_entraxe(Niveau.AME, num_entr, entr - (macro.e / 2 + macro.d / 2), macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        // If a1 falls in the flat after the notch, the flat stops at a1 instead of
                        // at the pitch end.
                        if (entr - macro.e >= a1)
                        {
                            un_entraxe(Niveau.AME, num_entr, entr - macro.e, macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                        else
                        {
                            un_entraxe(Niveau.AME, num_entr, a1, macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                    }
                    else
                    {
                        // a1 falls inside the notch, so the arc stops at 180 - b1, where its x,
                        // centre - (d/2)·cos(b1), equals a1. With d = 20 and entr - e/2 - a1 = 5,
                        // b1 = 60 and the arc runs from 0 to 120.
                        b1 = Math.Acos((entr - macro.e / 2 - a1) / (macro.d / 2)) * 180 / Math.PI;
                        un_entraxe(Niveau.AME, num_entr, entr - macro.e / 2, macro.b, macro.d / 2, 0, 180 - b1, ContourChamfer.None, 0, 0, 0, 0);
                        un_entraxe(Niveau.AME, num_entr, a1, macro.b - macro.d / 2 * Math.Sin(b1 * Math.PI / 180), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }
                }
                else
                {
                    // a1 lies before the notch begins, so the flat ends at a1.
                    un_entraxe(Niveau.AME, num_entr, a1, macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                entr = entr - macro.e;
            }
            // Drops to y = 0 at a1, which ends the first contour.
            un_entraxe(Niveau.AME, num_entr, a1, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);



            // The second contour gets its own number and starts on the top edge at x = Length - a.
            num_entr++;
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.a, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            // A quarter arc of radius d/2 centred at (Length - a - m, H - b) turns from 270 to 0
            // degrees, and it fits only when m ≥ d/2.
            if (macro.m >= macro.d / 2)
            {
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.a, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.a - macro.m + macro.d / 2, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.a - macro.m, Cam.Shape.H - macro.b, macro.d / 2, 270, 0, ContourChamfer.None, 0, 0, 0, 0);
            }
            else if (macro.m > 0)
            {
                // The right edge cuts the quarter arc. With d = 20 and m = 5, b1 = acos(0.5) = 60,
                // the arc runs 270 to 300, and the entry height is H - b + sqrt(100 - 25) ≈ H - b
                // + 8.66. With m ≤ 0 no arc is drawn.
                b1 = Math.Acos(macro.m / (macro.d / 2)) * 180 / Math.PI;

                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.a, Cam.Shape.H - macro.b + Math.Sqrt((macro.d / 2) * (macro.d / 2) - macro.m * macro.m), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.a - macro.m, Cam.Shape.H - macro.b, macro.d / 2, 270, 360 - b1, ContourChamfer.None, 0, 0, 0, 0);
            }
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.a - macro.m, Cam.Shape.H - macro.b + macro.d / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);

            entr = Cam.Shape.Length - macro.a - macro.m;
            // Each pass adds a quarter arc from 180 to 270 at entr, a flat at H - b, a quarter arc
            // from 270 to 0 at entr - e, and the point d/2 above that centre. A pitch of e
            // therefore holds a flat of e - d.
            for (int i = 0; i < macro.n; i++)
            {
                un_entraxe(Niveau.AME, num_entr, entr, Cam.Shape.H - macro.b, macro.d / 2, 180, 270, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, entr - macro.d / 2, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, entr - macro.e + macro.d / 2, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, entr - macro.e, Cam.Shape.H - macro.b, macro.d / 2, 270, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, entr - macro.e, Cam.Shape.H - macro.b + macro.d / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                entr = entr - macro.e;
            }
            // Same pitch as above, cut at a1 on whichever arc or flat it crosses.
            while (entr > a1)
            {
                if (entr - macro.d / 2 >= a1)
                {
                    un_entraxe(Niveau.AME, num_entr, entr, Cam.Shape.H - macro.b, macro.d / 2, 180, 270, ContourChamfer.None, 0, 0, 0, 0);
                    un_entraxe(Niveau.AME, num_entr, entr - macro.d / 2, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    // The flat reaches the next arc only if entr - e + d/2 lies right of a1;
                    // otherwise it stops at a1.
                    if (entr - macro.e + macro.d / 2 > a1)
                    {
                        un_entraxe(Niveau.AME, num_entr, entr - macro.e + macro.d / 2, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        if (entr - macro.e >= a1)
                        {
                            un_entraxe(Niveau.AME, num_entr, entr - macro.e, Cam.Shape.H - macro.b, macro.d / 2, 270, 0, ContourChamfer.None, 0, 0, 0, 0);
                            un_entraxe(Niveau.AME, num_entr, entr - macro.e, Cam.Shape.H - macro.b + macro.d / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                        else
                        {
                            // entr - e - a1 is negative here, so b1 exceeds 90. With d = 20 and
                            // entr - e - a1 = -5, b1 = 120 and the arc starts at 300, whose x is
                            // centre + 5 = a1, and the end point lies 8.66 above H - b.
                            b1 = Math.Acos((entr - macro.e - a1) / (macro.d / 2)) * 180 / Math.PI;
                            un_entraxe(Niveau.AME, num_entr, entr - macro.e, Cam.Shape.H - macro.b, macro.d / 2, 180 + b1, 0, ContourChamfer.None, 0, 0, 0, 0);
                            un_entraxe(Niveau.AME, num_entr, a1, Cam.Shape.H - macro.b + macro.d / 2 * Math.Sin(b1 * Math.PI / 180), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                        }
                    }
                    else
                    {
                        un_entraxe(Niveau.AME, num_entr, a1, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                    }
                }
                else
                {
                    // a1 falls inside the first quarter arc. With d = 20 and entr - a1 = 5, b1 =
                    // 60, so the arc starts at 240 degrees, where x = entr - 5 = a1.
                    b1 = Math.Acos((entr - a1) / (macro.d / 2)) * 180 / Math.PI;
                    un_entraxe(Niveau.AME, num_entr, entr, Cam.Shape.H - macro.b, macro.d / 2, 180 + b1, 270, ContourChamfer.None, 0, 0, 0, 0);
                    un_entraxe(Niveau.AME, num_entr, a1, Cam.Shape.H - macro.b + Math.Sqrt((macro.d / 2) * (macro.d / 2) - Math.Abs(entr - a1) * (Math.Abs(entr - a1))), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                entr = entr - macro.e;
            }
            // Rises to the top edge at a1 to close the second contour, then num_entr moves on for
            // the next one.
            un_entraxe(Niveau.AME, num_entr, a1, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            num_entr++;
        }

        /// <summary>
        /// A four-point outline: from the top-left corner down to (b, H - d), across to (Length -
        /// a, H - c), then back up to the top-right corner, so d and c set the depth at each end.
        /// </summary>
        internal void DrawGroup4SubType17(CCam Cam)
        {
            un_entraxe(Niveau.AME, num_entr, 0, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.b, Cam.Shape.H - macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.a, Cam.Shape.H - macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            num_entr++;
        }

        /// <summary>
        /// The same outline as DrawGroup4SubType17 with two extra points after (b, H - d): a step g
        /// right and l up, then h right and i down.
        /// </summary>
        internal void DrawGroup4SubType18(CCam Cam)
        {
            un_entraxe(Niveau.AME, num_entr, 0, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.b, Cam.Shape.H - macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.b + macro.g, Cam.Shape.H - macro.d + macro.l, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.b + macro.g + macro.h, Cam.Shape.H - macro.d + macro.l - macro.i, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.a, Cam.Shape.H - macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            num_entr++;
        }
    }
}
