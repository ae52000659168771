
/*
 * Builds notch and cutout outlines for three group-3 macro subtypes by making ordered calls to
 * un_entraxe. Positions come from the macro's lettered dimensions, the current y offset, the sign
 * multiplier sgn and the profile sizes Cam.Shape.B and Cam.Shape.H. The coordinates of consecutive
 * calls walk around each shape point by point, so reordering calls changes the path. The second
 * argument is either num_entr, which is advanced after a finished outline, or an edge comparison
 * converted to 0 or 1. DrawGroup3SubType34 also leaves its intermediate values in the fields a1,
 * b1, a2 and b2.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro.MacroManager;

using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Draws a slot of width 2*macro.r and depth macro.b with one arc, but only for a single
        /// category; any other categ value leaves the method without drawing.
        /// </summary>
        internal void DrawGroup3SubType32(CCam Cam)
        {
            if (categ == jm.fwd(88087))
            {
                // Level 1 measures the slot from y outward, and every other level measures it back
                // from Cam.Shape.B.
                if (niv == 1)
                {
                    // Convert.ToInt32(edge < 2) gives 1 for edge 0 or 1 and 0 otherwise; the other
                    // branch uses edge > 2, so edge == 2 yields 0 in both.
                    un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), macro.a - macro.r, y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None);
                    un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), macro.a - macro.r, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None);
                    // The call carrying macro.r and the angles 180 to 360 sits centred at macro.a,
                    // between the side points at macro.a - r and macro.a + r, rounding the bottom
                    // of the slot at depth macro.b.
                    un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), macro.a, y + (double)sgn * macro.b, macro.r, 180.0, 360.0, ContourChamfer.None);
                    un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), macro.a + macro.r, y + (double)sgn * macro.b, 0.0, 0.0, 0.0, ContourChamfer.None);
                    un_entraxe((Niveau)niv, Convert.ToInt32(edge < 2), macro.a + macro.r, y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None);
                    return;
                }

                // Mirrors the level-1 shape: the side points start at Cam.Shape.B and go inward by
                // macro.b, and the arc uses 0 to 180 instead of 180 to 360.
                un_entraxe((Niveau)niv, Convert.ToInt32(edge > 2), macro.a - macro.r, y + (double)sgn * Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None);
                un_entraxe((Niveau)niv, Convert.ToInt32(edge > 2), macro.a - macro.r, y + (double)sgn * (Cam.Shape.B - macro.b), 0.0, 0.0, 0.0, ContourChamfer.None);
                un_entraxe((Niveau)niv, Convert.ToInt32(edge > 2), macro.a, y + (double)sgn * (Cam.Shape.B - macro.b), macro.r, 0.0, 180.0, ContourChamfer.None);
                un_entraxe((Niveau)niv, Convert.ToInt32(edge > 2), macro.a + macro.r, y + (double)sgn * (Cam.Shape.B - macro.b), 0.0, 0.0, 0.0, ContourChamfer.None);
                un_entraxe((Niveau)niv, Convert.ToInt32(edge > 2), macro.a + macro.r, y + (double)sgn * Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None);
            }
        }

        /// <summary>
        /// Emits a 14-point web outline at Niveau.AME, followed by one 8-point outline for each of
        /// the upper and lower flanges.
        /// </summary>
        internal void DrawGroup3SubType33(CCam Cam)
        {
            // The web slot has width macro.b centred on macro.a and runs from y to y + sgn *
            // Cam.Shape.H.
            un_entraxe(Niveau.AME, num_entr, macro.a - macro.b / 2.0, y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, macro.a - macro.b / 2.0, y + (double)sgn * (macro.c - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None);
            // Each side bulges outward by macro.d over a height of 2*macro.r centred at macro.c.
            // For example, c=50 and r=10 put the bulge between 40 and 60.
            un_entraxe(Niveau.AME, num_entr, macro.a - macro.b / 2.0 - macro.d, y + (double)sgn * (macro.c - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None);
            // The left bulge uses the angles 90 to 270, and the right bulge below uses 270 to 90,
            // so the two ends mirror each other.
            un_entraxe(Niveau.AME, num_entr, macro.a - macro.b / 2.0 - macro.d, y + (double)sgn * macro.c, macro.r, 90.0, 270.0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, macro.a - macro.b / 2.0 - macro.d, y + (double)sgn * (macro.c + macro.r), 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, macro.a - macro.b / 2.0, y + (double)sgn * (macro.c + macro.r), 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, macro.a - macro.b / 2.0, y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, macro.a + macro.b / 2.0, y + (double)sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, macro.a + macro.b / 2.0, y + (double)sgn * (macro.c + macro.r), 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, macro.a + macro.b / 2.0 + macro.d, y + (double)sgn * (macro.c + macro.r), 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, macro.a + macro.b / 2.0 + macro.d, y + (double)sgn * macro.c, macro.r, 270.0, 90.0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, macro.a + macro.b / 2.0 + macro.d, y + (double)sgn * (macro.c - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, macro.a + macro.b / 2.0, y + (double)sgn * (macro.c - macro.r), 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, macro.a + macro.b / 2.0, y + (double)sgn * 0.0, 0.0, 0.0, 0.0, ContourChamfer.None);
            // Advanced only after the web outline is complete, so all 14 web calls share one
            // num_entr value.
            num_entr++;

            // The flange outlines ignore y and sgn and use fixed negative offsets from 0, with
            // edge flags instead of num_entr.
            un_entraxe(Niveau.AILE_SUP, Convert.ToInt32(edge < 2), macro.a - macro.b / 2.0, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None);
            // The left side drops to -(j+l) over width n, then steps back to -j. The right side
            // drops to -(j+k) over width m.
            un_entraxe(Niveau.AILE_SUP, Convert.ToInt32(edge < 2), macro.a - macro.b / 2.0, -macro.j - macro.l, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_SUP, Convert.ToInt32(edge < 2), macro.a - macro.b / 2.0 + macro.n, -macro.j - macro.l, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_SUP, Convert.ToInt32(edge < 2), macro.a - macro.b / 2.0 + macro.n, -macro.j, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_SUP, Convert.ToInt32(edge < 2), macro.a + macro.b / 2.0 - macro.m, -macro.j, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_SUP, Convert.ToInt32(edge < 2), macro.a + macro.b / 2.0 - macro.m, -macro.j - macro.k, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_SUP, Convert.ToInt32(edge < 2), macro.a + macro.b / 2.0, -macro.j - macro.k, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_SUP, Convert.ToInt32(edge < 2), macro.a + macro.b / 2.0, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None);

            // Same stepped shape for the lower flange: depths e+g on the left and e+f on the
            // right, with widths h and i, stepping at -e.
            un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge > 2), macro.a - macro.b / 2.0, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge > 2), macro.a - macro.b / 2.0, -macro.e - macro.g, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge > 2), macro.a - macro.b / 2.0 + macro.h, -macro.e - macro.g, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge > 2), macro.a - macro.b / 2.0 + macro.h, -macro.e, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge > 2), macro.a + macro.b / 2.0 - macro.i, -macro.e, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge > 2), macro.a + macro.b / 2.0 - macro.i, -macro.e - macro.f, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge > 2), macro.a + macro.b / 2.0, -macro.e - macro.f, 0.0, 0.0, 0.0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_INF, Convert.ToInt32(edge > 2), macro.a + macro.b / 2.0, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None);
        }

        /// <summary>
        /// Draws a circular segment of radius macro.r and height macro.b, centred at x = macro.a.
        /// Nothing is drawn when macro.b exceeds 2*macro.r.
        /// </summary>
        internal void DrawGroup3SubType34(CCam Cam)
        {
            // macro.a : x, macro.b flèche, macro.r rayon
            if (macro.b <= 2.0 * macro.r)
            {
                // If macro.nom matches neither name, num stays 0. The else branch is then taken
                // with yRef = Cam.Shape.H, and the closing lines use (Niveau)0.
                short num = 0;
                if (macro.nom == jm.fwd(88105))
                {
                    num = 1;
                }
                if (macro.nom == jm.fwd(88097))
                {
                    num = 2;
                }

                // The chord half-width comes from Pythagoras. For example, r=10 and b=4 give
                // dist=6 and a1=sqrt(100-36)=8, so the chord spans a2-8 to a2+8.
                double dist = macro.r - macro.b;
                a1 = Math.Sqrt(macro.r * macro.r - dist * dist);
                b1 = Math.Sin(dist / macro.r) * 180.0 / Math.PI;
                a2 = macro.a;
                // Angle from the chord to the centre: atan(6/8) is about 36.87 degrees in that
                // example. It is used to trim the arc ends.
                b2 = Math.Atan(dist / a1) * 180.0 / Math.PI;
                double yRef = num == 1 ? 0.0 : Cam.Shape.H;

                if (num == 1)
                {
                    un_entraxe(Niveau.AME, Convert.ToInt32(edge > 2), a2 - a1, yRef, 0.0, 0.0, 0.0, ContourChamfer.None);
                    // For num 1, the centre lies at -dist, below the chord at 0, and the arc runs
                    // from 180+b2 to -b2.
                    un_entraxe(Niveau.AME, Convert.ToInt32(edge > 2), a2, 0.0 - dist, macro.r, 180.0 + b2, 0.0 - b2, ContourChamfer.None);
                    un_entraxe(Niveau.AME, Convert.ToInt32(edge > 2), a2 + a1, yRef, 0.0, 0.0, 0.0, ContourChamfer.None);
                    // The AME_ARRIERE outline repeats the segment with the centre at +dist, with a
                    // flipped angle range.
                    un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32(edge > 2), a2 - a1, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None);
                    un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32(edge > 2), a2, dist, macro.r, -(180.0 - b2), 0.0 - b2, ContourChamfer.None);
                    un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32(edge > 2), a2 + a1, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None);
                    num_entr++;
                }
                else
                {
                    un_entraxe(Niveau.AME, Convert.ToInt32(edge > 2), a2 - a1, yRef, 0.0, 0.0, 0.0, ContourChamfer.None);
                    // Otherwise the centre sits at yRef + dist, and the rear copy negates yRef and
                    // dist.
                    un_entraxe(Niveau.AME, Convert.ToInt32(edge > 2), a2, dist + yRef, macro.r, b2, 180.0 - b2, ContourChamfer.None);
                    un_entraxe(Niveau.AME, Convert.ToInt32(edge > 2), a2 + a1, yRef, 0.0, 0.0, 0.0, ContourChamfer.None);
                    un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32(edge > 2), a2 - a1, 0.0 - yRef, 0.0, 0.0, 0.0, ContourChamfer.None);
                    un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32(edge > 2), a2, 0.0 - dist - yRef, macro.r, b2, 180.0 - b2, ContourChamfer.None);
                    un_entraxe(Niveau.AME_ARRIERE, Convert.ToInt32(edge > 2), a2 + a1, 0.0 - yRef, 0.0, 0.0, 0.0, ContourChamfer.None);
                    num_entr++;
                }

                // Two straight lines at the chord ends run from 0 to -Cam.Shape.B. num_entr is
                // incremented after each line, so each gets its own value.
                un_entraxe((Niveau)num, num_entr, a2 - a1, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None);
                un_entraxe((Niveau)num, num_entr, a2 - a1, 0.0 - Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None);
                num_entr++;
                un_entraxe((Niveau)num, num_entr, a2 + a1, 0.0, 0.0, 0.0, 0.0, ContourChamfer.None);
                un_entraxe((Niveau)num, num_entr, a2 + a1, 0.0 - Cam.Shape.B, 0.0, 0.0, 0.0, ContourChamfer.None);
                num_entr++;
            }
        }
    }
}
