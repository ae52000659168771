/*
 * Emits fixed point sequences for several macro subtypes by calling un_entraxe once per point,
 * passing a Niveau level, the shared counter num_entr, an x and a y coordinate, and zeros with
 * ContourChamfer.None for every remaining argument. Points passed with the same num_entr value
 * belong together, and after each such run the counter is incremented. Every method therefore
 * leaves num_entr larger than it found it, so the next caller starts on a fresh number.
 * Coordinates come from the macro fields a to m combined with the shape's H, B and E values. Order
 * within a run matters because it is the order in which the points are passed.
 */
namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        /// <summary>
        /// Passes one six-point web run, then four four-point flange runs, advancing num_entr five
        /// times in all.
        /// </summary>
        internal void DrawGroup3SubType13(CCam Cam)
        {
            // The web points go (b,0), (b,c), (a,H-c), (a,H) and then back through (a,H-c) and
            // (b,c), retracing the path; with b=100, c=20, a=150, H=300 that is (100,0), (100,20),
            // (150,280), (150,300), (150,280), (100,20).
            un_entraxe(Niveau.AME, num_entr, macro.b, 0, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.b, macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.a, Cam.Shape.H - macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.a, Cam.Shape.H, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.a, Cam.Shape.H - macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.b, macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            num_entr += 1;

            // Lower-flange run on the +0.5B side, placed around x=a: it starts at the edge y=0.5B,
            // steps in to y=d between x=a-f and x=a+g, and returns to the edge; for example a=500,
            // e=30, f=20, g=20, h=30, B=200, d=60 gives x 450, 480, 520, 550 at y 100, 60, 60,
            // 100.
            un_entraxe(Niveau.AILE_INF, num_entr, macro.a - macro.f - macro.e, 0.5d * Cam.Shape.B, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_INF, num_entr, macro.a - macro.f, macro.d, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_INF, num_entr, macro.a + macro.g, macro.d, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_INF, num_entr, macro.a + macro.g + macro.h, 0.5d * Cam.Shape.B, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            num_entr += 1;

            // Same shape on the -0.5B side, using i as the depth in from that edge and j, k, l, m
            // in place of f, e, g, h.
            un_entraxe(Niveau.AILE_INF, num_entr, macro.a - macro.j - macro.k, -0.5d * Cam.Shape.B, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_INF, num_entr, macro.a - macro.j, -0.5d * Cam.Shape.B + macro.i, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_INF, num_entr, macro.a + macro.l, -0.5d * Cam.Shape.B + macro.i, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_INF, num_entr, macro.a + macro.l + macro.m, -0.5d * Cam.Shape.B, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            num_entr += 1;

            // The upper-flange runs repeat the two lower-flange runs with x centred on b instead
            // of a, matching the web, which starts at x=b at y=0 and reaches x=a at y=H.
            un_entraxe(Niveau.AILE_SUP, num_entr, macro.b - macro.f - macro.e, 0.5d * Cam.Shape.B, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_SUP, num_entr, macro.b - macro.f, macro.d, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_SUP, num_entr, macro.b + macro.g, macro.d, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_SUP, num_entr, macro.b + macro.g + macro.h, 0.5d * Cam.Shape.B, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            num_entr += 1;

            un_entraxe(Niveau.AILE_SUP, num_entr, macro.b - macro.j - macro.k, -0.5d * Cam.Shape.B, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_SUP, num_entr, macro.b - macro.j, -0.5d * Cam.Shape.B + macro.i, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_SUP, num_entr, macro.b + macro.l, -0.5d * Cam.Shape.B + macro.i, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_SUP, num_entr, macro.b + macro.l + macro.m, -0.5d * Cam.Shape.B, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            num_entr += 1;
        }

        /// <summary>
        /// Has two layouts chosen by comparing categ with a decoded string; both pass only
        /// four-corner runs, four runs in the matching branch and three otherwise.
        /// </summary>
        internal void DrawGroup3SubType14(CCam Cam)
        {
            if (categ == StringDecoder.Decode(88066))
            {
                // Corners are always given in the order (-,-), (-,+), (+,+), (+,-) around a
                // centre, here x=a and y=0.5H-d, with half-width 0.5b and half-height 0.5c; with
                // a=100, b=40, c=20, d=30, H=200 the corners are (80,60), (80,80), (120,80),
                // (120,60).
                un_entraxe(Niveau.AME, num_entr, macro.a - 0.5d * macro.b, 0.5d * Cam.Shape.H - macro.d - 0.5d * macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, macro.a - 0.5d * macro.b, 0.5d * Cam.Shape.H - macro.d + 0.5d * macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, macro.a + 0.5d * macro.b, 0.5d * Cam.Shape.H - macro.d + 0.5d * macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME, num_entr, macro.a + 0.5d * macro.b, 0.5d * Cam.Shape.H - macro.d - 0.5d * macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                num_entr += 1;

                // The rear-web rectangle mirrors the front one across y=0, centred at y=-0.5H+d
                // with the same size.
                un_entraxe(Niveau.AME_ARRIERE, num_entr, macro.a - 0.5d * macro.b, -0.5d * Cam.Shape.H + macro.d - 0.5d * macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME_ARRIERE, num_entr, macro.a - 0.5d * macro.b, -0.5d * Cam.Shape.H + macro.d + 0.5d * macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME_ARRIERE, num_entr, macro.a + 0.5d * macro.b, -0.5d * Cam.Shape.H + macro.d + 0.5d * macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AME_ARRIERE, num_entr, macro.a + 0.5d * macro.b, -0.5d * Cam.Shape.H + macro.d - 0.5d * macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                num_entr += 1;

                // Both flange rectangles in this branch are identical: centred at x=a and
                // y=-0.5B+g, e wide and f high.
                un_entraxe(Niveau.AILE_SUP, num_entr, macro.a - 0.5d * macro.e, -0.5d * Cam.Shape.B + macro.g - 0.5d * macro.f, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AILE_SUP, num_entr, macro.a - 0.5d * macro.e, -0.5d * Cam.Shape.B + macro.g + 0.5d * macro.f, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AILE_SUP, num_entr, macro.a + 0.5d * macro.e, -0.5d * Cam.Shape.B + macro.g + 0.5d * macro.f, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AILE_SUP, num_entr, macro.a + 0.5d * macro.e, -0.5d * Cam.Shape.B + macro.g - 0.5d * macro.f, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                num_entr += 1;

                un_entraxe(Niveau.AILE_INF, num_entr, macro.a - 0.5d * macro.e, -0.5d * Cam.Shape.B + macro.g - 0.5d * macro.f, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AILE_INF, num_entr, macro.a - 0.5d * macro.e, -0.5d * Cam.Shape.B + macro.g + 0.5d * macro.f, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AILE_INF, num_entr, macro.a + 0.5d * macro.e, -0.5d * Cam.Shape.B + macro.g + 0.5d * macro.f, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                un_entraxe(Niveau.AILE_INF, num_entr, macro.a + 0.5d * macro.e, -0.5d * Cam.Shape.B + macro.g - 0.5d * macro.f, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
                num_entr += 1;
                // Returning here keeps the second layout from also being emitted after the first.
                return;
            }

            // Second layout: the web rectangle spans y from y+sgn*E to y+sgn*(H-E), so it stops E
            // short of each end of H; with y=0, sgn=1, E=10, H=200 it spans 10 to 190, and a
            // negative sgn lays it out on the other side of y.
            un_entraxe(Niveau.AME, num_entr, macro.a - 0.5d * macro.b, y + sgn * Cam.Shape.E, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.a - 0.5d * macro.b, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.a + 0.5d * macro.b, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.a + 0.5d * macro.b, y + sgn * Cam.Shape.E, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            num_entr += 1;

            // The flange rectangles here reuse the web width b, with height c centred at y=d, and
            // are the same on both flanges.
            un_entraxe(Niveau.AILE_SUP, num_entr, macro.a - 0.5d * macro.b, -0.5d * macro.c + macro.d, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_SUP, num_entr, macro.a - 0.5d * macro.b, 0.5d * macro.c + macro.d, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_SUP, num_entr, macro.a + 0.5d * macro.b, 0.5d * macro.c + macro.d, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_SUP, num_entr, macro.a + 0.5d * macro.b, -0.5d * macro.c + macro.d, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            num_entr += 1;

            un_entraxe(Niveau.AILE_INF, num_entr, macro.a - 0.5d * macro.b, -0.5d * macro.c + macro.d, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_INF, num_entr, macro.a - 0.5d * macro.b, 0.5d * macro.c + macro.d, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_INF, num_entr, macro.a + 0.5d * macro.b, 0.5d * macro.c + macro.d, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AILE_INF, num_entr, macro.a + 0.5d * macro.b, -0.5d * macro.c + macro.d, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            num_entr += 1;
        }

        /// <summary>
        /// Passes one three-point web run: an apex at (a, H-(d+c)) below two points at height H-c
        /// spaced b apart; with a=100, b=40, c=10, d=30, H=200 the points are (100,160), (120,190),
        /// (80,190).
        /// </summary>
        internal void DrawGroup3SubType15(CCam Cam)
        {
            un_entraxe(Niveau.AME, num_entr, macro.a, Cam.Shape.H - (macro.d + macro.c), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.a + 0.5d * macro.b, Cam.Shape.H - macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.a - 0.5d * macro.b, Cam.Shape.H - macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            num_entr += 1;
        }

        /// <summary>
        /// Flips SubType15: the apex sits at H-c and the two outer points lie d lower at H-(c+d);
        /// with the same numbers the points are (100,190), (120,160), (80,160).
        /// </summary>
        internal void DrawGroup3SubType16(CCam Cam)
        {
            un_entraxe(Niveau.AME, num_entr, macro.a, Cam.Shape.H - macro.c, 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.a + 0.5d * macro.b, Cam.Shape.H - (macro.c + macro.d), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            un_entraxe(Niveau.AME, num_entr, macro.a - 0.5d * macro.b, Cam.Shape.H - (macro.c + macro.d), 0, 0, 0, Blocs.ContourChamfer.None, 0, 0, 0, 0);
            num_entr += 1;
        }
    }
}
