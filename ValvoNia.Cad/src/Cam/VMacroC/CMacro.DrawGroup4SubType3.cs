/*
 * Four methods of the partial CMacro class each emit one or more groups of calls to un_entraxe,
 * and SubType6 also calls un_point. Each call passes a Niveau level, the current num_entr and two
 * coordinates built from Cam.Shape and macro values. Consecutive calls that share a num_entr form
 * one group, and each method increments num_entr after each group, so the counter must be valid
 * before a call and is left pointing at the next free group. The methods also overwrite the shared
 * fields a1, a2, b1, ad and aa.
 */
using ValvoNia;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Emits one two-call group whose first coordinate at each end is shifted by the tangent of
        /// the matching Cam.Break.cut angle, given in degrees.
        /// </summary>
        internal void DrawGroup4SubType3(CCam Cam)
        {
            a1 = a2 = 0;
            // The sign of cut[0,0] picks the distance the tangent is applied to. With H = 200,
            // macro.a = 50 and cut = -10, a1 = 50·tan 10° ≈ 8.82, while cut = +10 gives 150·tan
            // 10° ≈ 26.45. A zero angle keeps the 0 set just above.
            if (Cam.Break.cut[0, 0] < 0)
            {
                a1 = macro.a * Math.Tan(Math.Abs(Cam.Break.cut[0, 0]) * System.Math.PI / 180);
            }
            else if (Cam.Break.cut[0, 0] > 0)
            {
                a1 = (Cam.Shape.H - macro.a) * Math.Tan(Math.Abs(Cam.Break.cut[0, 0]) * System.Math.PI / 180);
            }
            // Same rule for the other end, using macro.b and cut[0,1].
            if (Cam.Break.cut[0, 1] < 0)
            {
                a2 = macro.b * Math.Tan(Math.Abs(Cam.Break.cut[0, 1]) * System.Math.PI / 180);
            }
            else if (Cam.Break.cut[0, 1] > 0)
            {
                a2 = (Cam.Shape.H - macro.b) * Math.Tan(Math.Abs(Cam.Break.cut[0, 1]) * System.Math.PI / 180);
            }
            un_entraxe(Niveau.AME, num_entr, a1, Cam.Shape.H - macro.a, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - a2, macro.b, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            num_entr++;
        }

        /// <summary>
        /// Emits three groups: six AME calls, then two AILE_SUP calls at Length - macro.b, then two
        /// AILE_INF calls at macro.a, with the second coordinate measured from ±Cam.Shape.B / 2.
        /// </summary>
        internal void DrawGroup4SubType4(CCam Cam)
        {
            un_entraxe(Niveau.AME, num_entr, macro.a, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.a, Cam.Shape.H - macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.b, macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.b, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // These two calls repeat the third and second positions in reverse order.
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.b, macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.a, Cam.Shape.H - macro.d, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            num_entr++;
            un_entraxe(Niveau.AILE_SUP, num_entr, Cam.Shape.Length - macro.b, -Cam.Shape.B / 2 + macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_SUP, num_entr, Cam.Shape.Length - macro.b, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            num_entr++;
            un_entraxe(Niveau.AILE_INF, num_entr, macro.a, Cam.Shape.B / 2 - macro.f, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_INF, num_entr, macro.a, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            num_entr++;
        }

        /// <summary>
        /// Emits two runs of repeated AME groups, one group per loop pass. The first run is
        /// measured down from Cam.Shape.H and the second up from 0, with each second run's
        /// coordinates reversed along the pitch macro.a.
        /// </summary>
        internal void DrawGroup4SubType5(CCam Cam)
        {
            double offset = 0;
            // Each pass starts at offset and advances by macro.a + macro.f. With Length = 1000, a
            // = 300 and f = 50, groups start at 0 and 350, and 700 stops the loop because 1000 is
            // not below 1000.
            while (offset + macro.a < Cam.Shape.Length)
            {
                un_entraxe(Niveau.AME, num_entr, offset + macro.b, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                // When macro.b or macro.c is zero, the extra call at Cam.Shape.E is skipped.
                if (macro.b != 0)
                {
                    un_entraxe(Niveau.AME, num_entr, offset + macro.b, Cam.Shape.H - Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                un_entraxe(Niveau.AME, num_entr, offset + macro.b + macro.d, Cam.Shape.H - macro.g, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, offset + macro.b + macro.d + macro.e, Cam.Shape.H - (macro.g + macro.i), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                if (macro.c != 0)
                {
                    un_entraxe(Niveau.AME, num_entr, offset + macro.a - macro.c, Cam.Shape.H - Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                un_entraxe(Niveau.AME, num_entr, offset + macro.a - macro.c, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                num_entr++;
                offset = offset + macro.a + macro.f;
            }
            // a1 and b1 are the angles, in radians, of the two slanted runs, from their rise over
            // their horizontal extent.
            a1 = Math.Atan2(macro.g, (macro.b + macro.d));
            b1 = Math.Atan2(macro.g + macro.i, (macro.a - macro.b - macro.d - macro.e));
            // This is the height of a triangle with base macro.a and base angles a1 and b1, so a2
            // is the apex height. With a = 300, b + d = 100, e = 100, g = 100 and i = 0, both
            // angles are 45° and a2 = 150.
            a2 = macro.a * Math.Sin(a1) * Math.Sin(b1) / Math.Sin(a1 + b1);
            // An apex below half the height starts the second run at 0. Otherwise the run is
            // shifted by the apex's horizontal distance minus the run over the remaining height.
            // In the example above, with H = 200, offset = 150 - 50 = 100.
            if (a2 < Cam.Shape.H / 2)
            {
                offset = 0;
            }
            else
            {
                offset = a2 / Math.Tan(a1) - (Cam.Shape.H - a2) / Math.Tan(b1);
                // A negative shift is clamped so the second run never starts before 0.
                if (offset < 0)
                {
                    offset = 0;
                }
            }
            while (offset + macro.a < Cam.Shape.Length)
            {
                un_entraxe(Niveau.AME, num_entr, offset + macro.a - macro.b, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                if (macro.b != 0)
                {
                    un_entraxe(Niveau.AME, num_entr, offset + macro.a - macro.b, Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                un_entraxe(Niveau.AME, num_entr, offset + macro.a - macro.b - macro.d, macro.g, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, offset + macro.a - macro.b - macro.d - macro.e, macro.g + macro.i, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                if (macro.c != 0)
                {
                    un_entraxe(Niveau.AME, num_entr, offset + macro.c, Cam.Shape.E, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                }
                un_entraxe(Niveau.AME, num_entr, offset + macro.c, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
                num_entr++;
                offset = offset + macro.a + macro.f;
            }
        }

        /// <summary>
        /// Emits four un_point calls and then two AME groups. Each group contains two calls that
        /// pass macro.r plus the angles ad and aa, while every other call passes zeros in those
        /// three positions.
        /// </summary>
        internal void DrawGroup4SubType6(CCam Cam)
        {
            double alpha = default;
            un_point(Niveau.AME, 3, 0, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // macro.alpha is used through its absolute value here and throughout, so its sign only
            // reaches ad.
            un_point(Niveau.AME, 0, Cam.Shape.H * Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180), 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, 1, 0, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_point(Niveau.AME, 2, Cam.Shape.H * Math.Tan(Math.Abs(macro.alpha) * System.Math.PI / 180), Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // The local alpha, in degrees, is atan(macro.a / ((Length -
            // macro.a)·tan|macro.alpha|)). With a = 100, Length = 1100 and macro.alpha = 45°, this
            // is atan(0.1) ≈ 5.71°.
            alpha = Math.Atan(macro.a / ((Cam.Shape.Length - macro.a) * Math.Tan(Math.Abs(macro.alpha) * System.Math.PI / 180))) * 180 / System.Math.PI;
            un_entraxe(Niveau.AME, num_entr, 0, Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            // This point and the one two calls later both lie at distance macro.r from the
            // position passed with macro.r on the next call.
            un_entraxe(Niveau.AME, num_entr, macro.a * Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180) - macro.r * Math.Sin(System.Math.Abs(macro.alpha) * System.Math.PI / 180), Cam.Shape.H - (macro.a - macro.r * Math.Cos(System.Math.Abs(macro.alpha) * System.Math.PI / 180)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            ad = 270 - macro.alpha;
            // ad stays in degrees as computed, while aa is converted to radians.
            aa = Math.Abs(alpha) * System.Math.PI / 180;
            un_entraxe(Niveau.AME, num_entr, macro.a * Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180), Cam.Shape.H - macro.a, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.a * Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180) + macro.r * Math.Cos(Math.Abs(alpha) * System.Math.PI / 180), Cam.Shape.H - (macro.a - macro.r * Math.Sin(Math.Abs(alpha) * System.Math.PI / 180)), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - (Cam.Shape.H - macro.c) * Math.Tan(Math.Abs(macro.alpha) * System.Math.PI / 180), Cam.Shape.H - macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - Cam.Shape.H * Math.Tan(Math.Abs(macro.alpha) * System.Math.PI / 180), Cam.Shape.H, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            num_entr++;
            // The second group is the first group reflected through (Length / 2, H / 2), listed in
            // reverse order. For example, (Length - H·tan|macro.alpha|, H) maps to
            // (H·tan|macro.alpha|, 0).
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.H * Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180), 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, (Cam.Shape.H - macro.c) * Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180), macro.c, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - (macro.a * Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180) + macro.r * Math.Cos(Math.Abs(alpha) * System.Math.PI / 180)), macro.a - macro.r * Math.Sin(Math.Abs(alpha) * System.Math.PI / 180), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            ad = 90 - macro.alpha;
            aa = Math.Abs(alpha) * System.Math.PI / 180 - 180;
            // This call passes the reflected centre (Length - macro.a·tan|macro.alpha|, macro.a).
            // The calls before and after it again lie at distance macro.r from that point.
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - macro.a * Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180), macro.a, macro.r, ad, aa, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - (macro.a * Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180) - macro.r * Math.Sin(System.Math.Abs(macro.alpha) * System.Math.PI / 180)), macro.a - macro.r * Math.Cos(System.Math.Abs(macro.alpha) * System.Math.PI / 180), 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length, 0, 0, 0, 0, ContourChamfer.None, 0, 0, 0, 0);
            num_entr++;
        }
    }
}
