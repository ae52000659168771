/*
 * Emits one contour as calls to un_point and then marks which interaction flags the contour
 * touches. Eight points go on the current level niv: x comes from macro dimensions and y from
 * offsets off y, with each offset multiplied by sgn to set its direction. Four more points go on
 * levels AILE_SUP and AILE_INF. Their x is shifted by B·tan(alpha), and which end gets the shift
 * depends on edge. Only after all points are emitted does the method set two of the four
 * bInteraction flags.
 */
using System;

using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CMacro
    {
        internal void DrawGroup1SubType52(CCam Cam)
        {
            // A null Cam returns at once, so no points are emitted and no interaction flag is set.
            if (Cam == null)
            {
                return;
            }

            double num;
            double num2;

            // All eight points use y plus sgn times a distance, so the chain goes up or down from
            // y depending on sgn. Shape.H and Shape.E bound the span.
            un_point((Niveau)niv, edge, macro.f + macro.h, y, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.f + macro.h, y + sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.f, y + sgn * macro.g, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + sgn * macro.i, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, 0.0, y + sgn * (Cam.Shape.H - macro.d), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.H - macro.b), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            un_point((Niveau)niv, edge, macro.a + macro.c, y + sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
            // Only this last point of the chain uses 3 - edge, which maps 0↔3 and 1↔2.
            un_point((Niveau)niv, 3 - edge, macro.a + macro.c, y + sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);

            // An edge outside 0–3 matches no case, so no AILE points are emitted, but the flags
            // below are still set.
            switch (edge)
            {
                case 0:
                case 3:
                    // Example with B=100, A=10 and alpha=45°: tan is about 1, so num2 ≈ f+h-45.
                    // The points then sit at x≈num2+100 at y=-50 and at x=num2 at y=50.
                    num2 = macro.f + macro.h - (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(macro.alpha * Math.PI / 180.0);
                    un_point(Niveau.AILE_SUP, edge, num2 + Cam.Shape.B * Math.Tan(macro.alpha * Math.PI / 180.0), 0.0 - Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, num2, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    num2 = macro.a + macro.c - (Cam.Shape.B / 2.0 - Cam.Shape.A / 2.0) * Math.Tan(macro.alpha * Math.PI / 180.0);
                    un_point(Niveau.AILE_INF, edge, num2, Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, num2 + Cam.Shape.B * Math.Tan(macro.alpha * Math.PI / 180.0), 0.0 - Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    break;
                case 1:
                case 2:
                    // Unlike edges 0 and 3, this offset uses (B+A)/2, and the +B·tan shift moves
                    // to the y=+B/2 point. With the same numbers as above, num ≈ f+h-55.
                    num = macro.f + macro.h - (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(macro.alpha * Math.PI / 180.0);
                    un_point(Niveau.AILE_SUP, edge, num, 0.0 - Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_SUP, 3 - edge, num + Cam.Shape.B * Math.Tan(macro.alpha * Math.PI / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    num = macro.a + macro.c - (Cam.Shape.B / 2.0 + Cam.Shape.A / 2.0) * Math.Tan(macro.alpha * Math.PI / 180.0);
                    un_point(Niveau.AILE_INF, edge, num + Cam.Shape.B * Math.Tan(macro.alpha * Math.PI / 180.0), Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    un_point(Niveau.AILE_INF, 3 - edge, num, 0.0 - Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
                    break;
            }

            // Edges 0 and 3 set interaction flags 0 and 3; any other edge sets flags 1 and 2.
            if (edge == 0 || edge == 3)
            {
                bInteraction0 = true;
                bInteraction3 = true;
                return;
            }
            bInteraction1 = true;
            bInteraction2 = true;
        }
    }
}
