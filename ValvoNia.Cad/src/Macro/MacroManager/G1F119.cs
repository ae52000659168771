/*
 * Builds the G1F119 macro drawing: Draw2D computes points from the inherited dimensions, draws one
 * closed outline on a front-web region with up to three rounded corners, adds one vertical line on
 * a bottom-flange region constructed with it, and adds both regions in that order.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F119")]
    internal sealed class G1F119 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Anima
            MacroRegion region0 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion region1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region0);

            Point2D a1 = new Point2D(0, 0);
            // a2–a3 leans ALFA degrees from the Y axis over the rise BottomFlangeThickness - A -
            // B, and a4–a5 leans BETA over the rise B.
            Point2D a2 = new Point2D((BottomFlangeThickness - A - B) * Math.Tan(ALFA * Math.PI / 180), 0);
            Point2D a3 = new Point2D(0, BottomFlangeThickness - B - A);
            Point2D a4 = new Point2D(0, BottomFlangeThickness - B);
            Point2D a5 = new Point2D(B * Math.Tan(BETA * Math.PI / 180), BottomFlangeThickness);
            Point2D a6 = new Point2D(R, BottomFlangeThickness);
            Point2D a7 = new Point2D(0, BottomFlangeThickness + R);
            Point2D a8 = new Point2D(0, Height - TopFlangeThickness - E - Q);
            Point2D a9 = new Point2D(Q, Height - TopFlangeThickness - E);
            Point2D a10 = new Point2D(C, Height - TopFlangeThickness - E);
            // a11 and a12 both lie S from the corner (C + D, Height - TopFlangeThickness), a11
            // back along the slope (D, E); with D = 4, E = 3, S = 2.5 they are (C + 2, Height -
            // TopFlangeThickness - 1.5) and (C + 6.5, Height - TopFlangeThickness).
            Point2D a11 = new Point2D(C + D - S * Math.Cos(Math.Atan(E / D)), Height - TopFlangeThickness - S * Math.Sin(Math.Atan(E / D)));
            Point2D a12 = new Point2D(C + D + S, Height - TopFlangeThickness);
            Point2D a13 = new Point2D(0, Height - TopFlangeThickness);

            region0.DrawLine(a1, a2);
            region0.DrawLine(a2, a3);
            region0.DrawLine(a3, a4);
            region0.DrawLine(a4, a5);
            region0.DrawLine(a5, a6);
            // Each of R, Q and S falls back to a straight segment when zero.
            if (R == 0)
            {
                region0.DrawLine(a6, a7);
            }
            else
            {
                region0.DrawArc(a6, a7, R);
            }
            region0.DrawLine(a7, a8);
            if (Q == 0)
            {
                region0.DrawLine(a8, a9);
            }
            else
            {
                region0.DrawArc(a8, a9, Q);
            }
            region0.DrawLine(a9, a10);
            region0.DrawLine(a10, a11);
            if (S == 0)
            {
                region0.DrawLine(a11, a12);
            }
            else
            {
                region0.DrawArc(a11, a12, S);
            }
            region0.DrawLine(a12, a13);
            region0.DrawLine(a13, a1);

            region1.DrawLine(a2.X, 0, a2.X, TopFlangeWidth);

            regions.Add(region0);
            regions.Add(region1);
        }
    }
}
