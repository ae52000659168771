/*
 * Draws cut contours for a profile as ordered point lists passed to un_entraxe, each point tagged
 * with a face (AME, AILE_SUP or AILE_INF) and the current num_entr. Points sent with the same
 * num_entr value are consecutive points of one path, so each routine bumps num_entr once a path is
 * finished, and later calls continue from the shared counter. All sizes come from the macro fields
 * and from the length, height and width of Cam.Shape. SubType13 also writes the a1 and a2 fields
 * of the class, so their earlier values are lost.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{

    partial class CMacro
    {
        /// <summary>
        /// Builds one closed web contour: a trapezoidal wave across the height that runs from x = 0
        /// towards x = Length, then a return along the top edge y = H back to x = 0.
        /// </summary>
        internal void DrawGroup4SubType11(CCam Cam)
        {
            double x, y, xd, yd, x1, y1, xe, ye;
            int n1, TC;

            n1 = 1;
            // n1 picks which side of mid-height the wave starts on. With h > 0.01 the start is at
            // H/2 + b/2 and the crests are at H/2 - b/2; otherwise the two are swapped.
            if (macro.h > 0.01) { n1 = -1; }
            xd = Cam.Shape.Length; yd = 0;

            // TC is the last period index the loop may reach; each period is 2a + 2c long.
            // Example: Length 1000, f 100, g 50, a 100, c 50 gives (int)(950 / 300) = 3, so k runs
            // from 0 to 3 unless a break ends it sooner.
            TC = (int)((Cam.Shape.Length - macro.f - macro.g + macro.a) / (2 * macro.a + 2 * macro.c));
            // The first two points form a flat lead-in of length f on the starting side, beginning
            // at the left end.
            un_entraxe(Niveau.AME, num_entr, 0, (Cam.Shape.H / 2 - n1 * (macro.b / 2)), 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, macro.f, (Cam.Shape.H / 2 - n1 * (macro.b / 2)), 0, 0, 0, ContourChamfer.None);

            x = 0;
            y = Cam.Shape.H / 2 - n1 * (macro.b / 2);

            for (int k = 0; k <= TC; k++)
            {
                x1 = 0; y1 = 0;

                // The four vertices of period k sit at f + c, f + c + a, f + 2c + a and f + 2c +
                // 2a, each plus k times the period: a rise over c, a flat crest of a, a fall over
                // c and a flat trough of a. Example with f 100, c 50, a 100 and k = 0: x = 150,
                // 250, 300, 400.
                xe = macro.f + macro.c + k * (2 * macro.c + 2 * macro.a);
                ye = Cam.Shape.H / 2 + n1 * (macro.b / 2);
                // Before each vertex is kept, the segment from the current point is tested against
                // the end line x = Length. If it is crossed, the crossing point becomes the final
                // wave point and the loop stops.
                if (Intersection_Line_Line(ref x1, ref y1, x, y, xe, ye, xd, yd, Cam.Shape.Length, Cam.Shape.H, true))
                {
                    un_entraxe(Niveau.AME, num_entr, x1, y1, 0, 0, 0, ContourChamfer.None);
                    break;
                }
                // The second test uses the line x = Length - g. If that line is crossed, the point
                // added is (Length, y), with y taken from the start of the segment, and the loop
                // stops. The end-line test runs first, so it wins when both would be crossed.
                if (Intersection_Line_Line(ref x1, ref y1, x, y, xe, ye, xd - macro.g, yd, Cam.Shape.Length - macro.g, Cam.Shape.H, true))
                {
                    un_entraxe(Niveau.AME, num_entr, xd, y, 0, 0, 0, ContourChamfer.None);
                    break;
                }
                un_entraxe(Niveau.AME, num_entr, xe, ye, 0, 0, 0, ContourChamfer.None);
                // The accepted vertex becomes the start of the next segment, so every intersection
                // test measures from the last point that was output.
                x = xe;
                y = ye;

                xe = macro.f + macro.c + macro.a + k * (2 * macro.c + 2 * macro.a);
                ye = Cam.Shape.H / 2 + n1 * (macro.b / 2);
                if (Intersection_Line_Line(ref x1, ref y1, x, y, xe, ye, xd, yd, Cam.Shape.Length, Cam.Shape.H, true))
                {
                    un_entraxe(Niveau.AME, num_entr, x1, y1, 0, 0, 0, ContourChamfer.None);
                    break;
                }
                if (Intersection_Line_Line(ref x1, ref y1, x, y, xe, ye, xd - macro.g, yd, Cam.Shape.Length - macro.g, Cam.Shape.H, true))
                {
                    un_entraxe(Niveau.AME, num_entr, xd, y, 0, 0, 0, ContourChamfer.None);
                    break;
                }
                un_entraxe(Niveau.AME, num_entr, xe, ye, 0, 0, 0, ContourChamfer.None);
                x = xe;
                y = ye;

                xe = macro.f + macro.c + macro.a + macro.c + k * (2 * macro.c + 2 * macro.a);
                ye = Cam.Shape.H / 2 - n1 * (macro.b / 2);
                if (Intersection_Line_Line(ref x1, ref y1, x, y, xe, ye, xd, yd, Cam.Shape.Length, Cam.Shape.H, true))
                {
                    un_entraxe(Niveau.AME, num_entr, x1, y1, 0, 0, 0, ContourChamfer.None);
                    break;
                }
                if (Intersection_Line_Line(ref x1, ref y1, x, y, xe, ye, xd - macro.g, yd, Cam.Shape.Length - macro.g, Cam.Shape.H, true))
                {
                    un_entraxe(Niveau.AME, num_entr, xd, y, 0, 0, 0, ContourChamfer.None);
                    break;
                }
                un_entraxe(Niveau.AME, num_entr, xe, ye, 0, 0, 0, ContourChamfer.None);
                x = xe;
                y = ye;

                xe = macro.f + macro.c + macro.a + macro.c + macro.a + k * (2 * macro.c + 2 * macro.a);
                ye = Cam.Shape.H / 2 - n1 * (macro.b / 2);
                if (Intersection_Line_Line(ref x1, ref y1, x, y, xe, ye, xd, yd, Cam.Shape.Length, Cam.Shape.H, true))
                {
                    un_entraxe(Niveau.AME, num_entr, x1, y1, 0, 0, 0, ContourChamfer.None);
                    break;
                }
                if (Intersection_Line_Line(ref x1, ref y1, x, y, xe, ye, xd - macro.g, yd, Cam.Shape.Length - macro.g, Cam.Shape.H, true))
                {
                    un_entraxe(Niveau.AME, num_entr, xd, y, 0, 0, 0, ContourChamfer.None);
                    break;
                }
                un_entraxe(Niveau.AME, num_entr, xe, ye, 0, 0, 0, ContourChamfer.None);
                x = xe;
                y = ye;
            }
            // Closes the path along the top edge, from the far top corner back to (0, H).
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length, Cam.Shape.H, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, 0, Cam.Shape.H, 0, 0, 0, ContourChamfer.None);
            num_entr += 1;

        }

        internal void DrawGroup4SubType12(CCam Cam)
        {
            double dx;

            // A plate profile (Tole) gets one straight web line along y = 0 over the full length,
            // with no flange marks.
            if (Cam.Shape.Category == Base.Enums.Profile_Category.Tole)
            {
                un_entraxe(Niveau.AME, num_entr, 0, 0, 0, 0, 0, ContourChamfer.None);
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length, 0, 0, 0, 0, ContourChamfer.None);
                num_entr += 1;
                return;
            }
            // cote superieur
            dx = Cam.Shape.Length - macro.e;
            // Marks are placed from x = Length - e towards the origin in steps of d until dx is no
            // longer greater than d. Example: Length 1000, e 100, d 200 gives marks at 900, 700,
            // 500 and 300. The loop ends only if d is positive.
            while (dx - macro.d > 0)
            {
                un_entraxe(Niveau.AILE_SUP, num_entr, dx, macro.a, 0, 0, 0, ContourChamfer.None);
                // Each mark is a five-point path that ends where it started: from (dx, a) back by
                // |d - c| along the flange, up by b, then back over the same points. Each mark
                // gets its own num_entr.
                un_entraxe(Niveau.AILE_SUP, num_entr, dx - System.Math.Abs(macro.d - macro.c), macro.a, 0, 0, 0, ContourChamfer.None);
                un_entraxe(Niveau.AILE_SUP, num_entr, dx - System.Math.Abs(macro.d - macro.c), macro.a + macro.b, 0, 0, 0, ContourChamfer.None);
                un_entraxe(Niveau.AILE_SUP, num_entr, dx - System.Math.Abs(macro.d - macro.c), macro.a, 0, 0, 0, ContourChamfer.None);
                un_entraxe(Niveau.AILE_SUP, num_entr, dx, macro.a, 0, 0, 0, ContourChamfer.None);
                num_entr += 1;
                dx = dx - macro.d;
            }
            dx = Cam.Shape.Length - macro.e;
            // ' cote inferieur
            while (dx - macro.d > 0)
            {
                // The lower flange repeats the same pattern at height f in place of a.
                un_entraxe(Niveau.AILE_INF, num_entr, dx, macro.f, 0, 0, 0, ContourChamfer.None);
                un_entraxe(Niveau.AILE_INF, num_entr, dx - System.Math.Abs(macro.d - macro.c), macro.f, 0, 0, 0, ContourChamfer.None);
                un_entraxe(Niveau.AILE_INF, num_entr, dx - System.Math.Abs(macro.d - macro.c), macro.f + macro.b, 0, 0, 0, ContourChamfer.None);
                un_entraxe(Niveau.AILE_INF, num_entr, dx - System.Math.Abs(macro.d - macro.c), macro.f, 0, 0, 0, ContourChamfer.None);
                un_entraxe(Niveau.AILE_INF, num_entr, dx, macro.f, 0, 0, 0, ContourChamfer.None);
                num_entr += 1;
                dx = dx - macro.d;
            }
        }



        internal void DrawGroup4SubType13(CCam Cam)
        {
            // chanfreins sur le cote du dessous
            if (Cam.Break.cut[0, 0] < 0)
            {
                // The sign of each end-cut angle chooses which edge a1 and a2 are measured from.
                // The first line runs from height b to height a, so each end offset is that
                // distance times the tangent of the cut angle, which moves the line end onto the
                // slanted end. Example: cut 30°, b 20 gives a1 = 20 and x ≈ 11.55.
                a1 = Cam.Shape.H - macro.b;
            }
            else
            {
                a1 = macro.b;
            }
            if (Cam.Break.cut[0, 1] < 0)
            {
                a2 = macro.a;
            }
            else
            {
                a2 = Cam.Shape.H - macro.a;
            }
            // The angles in cut are read in degrees, turned into radians, and used as absolute
            // values; only their signs are used to choose the edge.
            un_entraxe(Niveau.AME, num_entr, a1 * Math.Tan(Math.Abs(Cam.Break.cut[0, 0]) * Math.PI / 180), macro.b, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - a2 * Math.Tan(Math.Abs(Cam.Break.cut[0, 1]) * Math.PI / 180), macro.a, 0, 0, 0, ContourChamfer.None);
            num_entr += 1;
            if (Cam.Break.cut[0, 0] < 0)
            {
                // For the second line the heights become H - a and H - b, so the edge choice for
                // each end is reversed compared with the first line.
                a1 = macro.a;
            }
            else
            {
                a1 = Cam.Shape.H - macro.a;
            }
            if (Cam.Break.cut[0, 1] < 0)
            {
                a2 = Cam.Shape.H - macro.b;
            }
            else
            {
                a2 = macro.b;
            }
            un_entraxe(Niveau.AME, num_entr, a1 * Math.Tan(Math.Abs(Cam.Break.cut[0, 0]) * Math.PI / 180), Cam.Shape.H - macro.a, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - a2 * Math.Tan(Math.Abs(Cam.Break.cut[0, 1]) * Math.PI / 180), Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None);
            num_entr += 1;
        }

        internal void DrawGroup4SubType14(CCam Cam)
        {
            int nbe;
            double dx;
            int index;

            // nbe counts how many repeats of length 2r + d fit, and dx is the leftover length that
            // sets where the first contour starts. Example: Length 1000, a 100, r 20, s 30, d 60
            // gives 750 / 100, so nbe = 7 and dx = 50.
            nbe = (int)((Cam.Shape.Length - macro.a - 3 * macro.r - 3 * macro.s) / (2 * macro.r + macro.d));
            dx = Cam.Shape.Length - macro.a - 3 * macro.r - 3 * macro.s - nbe * (2 * macro.r + macro.d);

            un_entraxe(Niveau.AME, num_entr, dx, Cam.Shape.H, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, dx, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, dx + macro.s, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None);
            // The loop runs nbe + 1 times. On exit index equals nbe + 1, and the closing points
            // below use that value.
            for (index = 0; index <= nbe; index++)
            {
                // This entry passes r and the angle pair 180, 0 where every other entry passes
                // zeros. Its x lies r past the start of the current repeat.
                un_entraxe(Niveau.AME, num_entr, dx + macro.s + index * (2 * macro.r + macro.d) + macro.r, Cam.Shape.H - macro.b, macro.r, 180, 0, ContourChamfer.None);
                un_entraxe(Niveau.AME, num_entr, dx + macro.s + index * (2 * macro.r + macro.d) + 2 * macro.r, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None);
                if (index < nbe)
                {
                    un_entraxe(Niveau.AME, num_entr, dx + macro.s + (index + 1) * (2 * macro.r + macro.d), Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None);
                }
            }
            // The end x works out to Length - a - r - s. In the example, dx 50 plus 2s, 8 × 2r and
            // 7d gives 850.
            un_entraxe(Niveau.AME, num_entr, dx + macro.s + index * (2 * macro.r + macro.d) - macro.d + macro.s, Cam.Shape.H - macro.b, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, dx + macro.s + index * (2 * macro.r + macro.d) - macro.d + macro.s, Cam.Shape.H, 0, 0, 0, ContourChamfer.None);
            num_entr += 1;

            // This lower-flange rectangle spans the full width B between the two ends of the first
            // web contour. No increment follows it, so it shares its num_entr with the next web
            // contour.
            un_entraxe(Niveau.AILE_INF, num_entr, dx, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_INF, num_entr, dx, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_INF, num_entr, dx + macro.s + index * (2 * macro.r + macro.d) - macro.d + macro.s, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_INF, num_entr, dx + macro.s + index * (2 * macro.r + macro.d) - macro.d + macro.s, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None);

            // The second web contour mirrors the first. It starts a from the far end at y = 0, its
            // notches open up from height b, and its arc entries use the angle pair 0, 180. In the
            // example it runs from x = 900 down to x = 100.
            dx = macro.a;
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - dx, 0, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - dx, macro.b, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - (dx + macro.s), macro.b, 0, 0, 0, ContourChamfer.None);
            for (index = 0; index <= nbe; index++)
            {
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - (dx + macro.s + index * (2 * macro.r + macro.d) + macro.r), macro.b, macro.r, 0, 180, ContourChamfer.None);
                un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - (dx + macro.s + index * (2 * macro.r + macro.d) + 2 * macro.r), macro.b, 0, 0, 0, ContourChamfer.None);
                if (index < nbe)
                {
                    un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - (dx + macro.s + (index + 1) * (2 * macro.r + macro.d)), macro.b, 0, 0, 0, ContourChamfer.None);
                }
            }
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - (dx + macro.s + index * (2 * macro.r + macro.d) - macro.d + macro.s), macro.b, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AME, num_entr, Cam.Shape.Length - (dx + macro.s + index * (2 * macro.r + macro.d) - macro.d + macro.s), 0, 0, 0, 0, ContourChamfer.None);
            num_entr += 1;

            // The upper-flange rectangle spans the second contour. No increment follows it, so the
            // next caller will use the same num_entr.
            un_entraxe(Niveau.AILE_SUP, num_entr, Cam.Shape.Length - (dx + macro.s + index * (2 * macro.r + macro.d) - macro.d + macro.s), Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_SUP, num_entr, Cam.Shape.Length - (dx + macro.s + index * (2 * macro.r + macro.d) - macro.d + macro.s), -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_SUP, num_entr, Cam.Shape.Length - dx, -Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None);
            un_entraxe(Niveau.AILE_SUP, num_entr, Cam.Shape.Length - dx, Cam.Shape.B / 2, 0, 0, 0, ContourChamfer.None);
        }
    }
}
