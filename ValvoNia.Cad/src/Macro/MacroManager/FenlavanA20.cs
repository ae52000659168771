/*
 * Draws the A20 outline as one closed front-web contour of lines and two arcs, measured from the
 * top-left origin. It then adds a top-flange line built with that contour passed in, placed at x =
 * A + C·tan(alfa), which is where the contour's top edge ends.
 */
using ValvoNia.Cad.Cam3D;
using System;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "A20")]
    sealed internal class FenlavanA20 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            double alfa = Math.Abs(ALFA) * Math.PI / 180;
            //0  A  C  B  D  R  G
            var w1 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            // The contour runs from (0,0) along the top edge, slants down by C, then slants down
            // again to the first arc. It continues along the bottom edge at y =
            // -TopFlangeThickness - B, through the second arc, up the edge at x = A - D, across
            // the step at y = -BETA, and down the G chamfer back to the left edge.
            w1.DrawLine(0, 0, A + C * Math.Tan(alfa), 0, 0, 0, 0, 0);
            w1.DrawLine(A + C * Math.Tan(alfa), 0, A, -C, 0, 0, 0, 0);
            // The slant drops k = TopFlangeThickness - C + B - R - R·sin(alfa). For example, T=10,
            // C=2, B=3, R=1, ALFA=0 gives k=10, so the slant ends at (A,-12) and the arc runs to
            // (A-1,-13), one R left of and below that point.
            w1.DrawLine(A, -C, A + (TopFlangeThickness - C + B - R - R * Math.Sin(alfa)) * Math.Tan(alfa), -C - (TopFlangeThickness - C + B - R - R * Math.Sin(alfa)), 0, 0, 0, 0);
            w1.DrawArc(A + (TopFlangeThickness - C + B - R - R * Math.Sin(alfa)) * Math.Tan(alfa) - R * Math.Cos(alfa), -TopFlangeThickness - B, A + (TopFlangeThickness - C + B - R - R * Math.Sin(alfa)) * Math.Tan(alfa), -C - (TopFlangeThickness - C + B - R - R * Math.Sin(alfa)), R, false, 0, 0, 0, 0);
            w1.DrawLine(A + (TopFlangeThickness - C + B - R - R * Math.Sin(alfa)) * Math.Tan(alfa) - R * Math.Cos(alfa), -TopFlangeThickness - B, A - D + R, -TopFlangeThickness - B, 0, 0, 0, 0);
            w1.DrawArc(A - D, -TopFlangeThickness - B + R, A - D + R, -TopFlangeThickness - B, R, false, 0, 0, 0, 0);
            w1.DrawLine(A - D, -TopFlangeThickness - B + R, A - D, -BETA, 0, 0, 0, 0);
            w1.DrawLine(A - D, -BETA, G, -BETA, 0, 0, 0, 0);
            w1.DrawLine(G, -BETA, 0, -BETA - G, 0, 0, 0, 0);
            w1.DrawLine(0, -BETA - G, 0, 0, 0, 0, 0, 0);
            regions.Add(w1);
            var p = new MacroRegion(PartPlane.TopFlange, OriginType.TopLeft, w1);
            // The line spans the full flange width, from -TopFlangeWidth to 0, at the x where w1's
            // top edge ends.
            p.DrawLine(A + C * Math.Tan(alfa), -TopFlangeWidth, A + C * Math.Tan(alfa), 0, 0, 0, 0, 0);
            regions.Add(p);
        }
    }
}
