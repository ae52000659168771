/*
 * Draw2D builds a closed web outline, a section outline and three single-line regions, then adds
 * them all to regions. The web loop starts at the origin, climbs a bevelled bottom edge, rounds
 * the R corner, and then runs up the left side. From there it takes the Q and S corners across to
 * x = C, and it closes along the top at Height - TopFlangeThickness. The section outline converts
 * H and G from degrees, like ALFA and BETA.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F121")]
    sealed class G1F121 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var o_frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var o_frontWeb_bf = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, o_frontWeb);
            var o_bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            var o_bottomFlange_bf = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, o_bottomFlange);
            var o_frontWeb2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            var A1 = new Point2D(0, 0);
            // The bottom edge splits upward into BottomFlangeThickness - A - B, A and B; with 20,
            // 2 and 6, A4 is at y 12, A5 at y 18 and A2 at x 12·tan(ALFA).
            var A2 = new Point2D((BottomFlangeThickness - A - B) * Math.Tan(ALFA * Math.PI / 180), 0);
            var A4 = new Point2D(0, BottomFlangeThickness - B - A);
            var A5 = new Point2D(0, BottomFlangeThickness - B);
            var E1 = new Point2D(B * Math.Tan(BETA * Math.PI / 180), BottomFlangeThickness);
            var R1 = new Point2D(R, BottomFlangeThickness);
            var B1 = new Point2D(0, BottomFlangeThickness + R);
            var C1 = new Point2D(0, Height - BottomFlangeThickness - D - Math.Abs(Q));
            var C3 = new Point2D(Math.Abs(Q), Height - BottomFlangeThickness - D);
            // C2 lies 2·S left of E2 on the same y, so the radius-S arc between them spans a full
            // diameter.
            var C2 = new Point2D(C - 2 * S, Height - BottomFlangeThickness - D);
            var E2 = new Point2D(C, Height - BottomFlangeThickness - D);
            var D2 = new Point2D(C, Height - TopFlangeThickness);
            var D1 = new Point2D(0, Height - TopFlangeThickness);
            var F1 = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2);
            var F4 = new Point2D(F * Math.Tan(H * Math.PI / 180), TopFlangeWidth / 2 - WebThickness / 2);
            var F2 = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2 + F);
            var F5 = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2 + F + E);
            var F3 = new Point2D((WebThickness - E - F) * Math.Tan(G * Math.PI / 180), TopFlangeWidth / 2 + WebThickness / 2);
            var A3 = new Point2D(0, TopFlangeWidth / 2 + WebThickness / 2);

            o_frontWeb.DrawLine(A1, A2);
            o_frontWeb.DrawLine(A2, A4);
            o_frontWeb.DrawLine(A4, A5);
            o_frontWeb.DrawLine(A5, E1);
            o_frontWeb.DrawLine(E1, R1);
            if (R == 0) o_frontWeb.DrawLine(R1, B1);
            else o_frontWeb.DrawArc(R1, B1, R, false);
            o_frontWeb.DrawLine(B1, C1);
            // The sign of Q only chooses the arc's direction, because the points use Math.Abs(Q);
            // a zero Q gives a straight line.
            if (Q > 0)
                o_frontWeb.DrawArc(C1, C3, Q, false);
            else if (Q < 0)
                o_frontWeb.DrawArc(C3, C1, -Q, false);
            else o_frontWeb.DrawLine(C1, C3);
            o_frontWeb.DrawLine(C3, C2);
            if (S != 0) o_frontWeb.DrawArc(C2, E2, S, false);
            else o_frontWeb.DrawLine(C2, E2);
            o_frontWeb.DrawLine(E2, D2);
            o_frontWeb.DrawLine(D2, D1);
            o_frontWeb.DrawLine(D1, A1);

            o_bottomFlange.DrawLine(F1, F4);
            o_bottomFlange.DrawLine(F4, F2);
            o_bottomFlange.DrawLine(F2, F5);
            o_bottomFlange.DrawLine(F5, F3);
            o_bottomFlange.DrawLine(F3, A3);
            o_bottomFlange.DrawLine(A3, F1);

            // The |Q| in C1.Y cancels; Height 300, BottomFlangeThickness 10, D 20, R 15 and Q 5
            // give a vertical line at x 0 from -20 to 220.
            o_bottomFlange_bf.DrawLine(0, -B1.Y + R / 3, 0, C1.Y - 2 * B1.Y + Math.Abs(Q));
            o_frontWeb_bf.DrawLine(A2.X, 0, A2.X, TopFlangeWidth);
            // C3.X - |Q| is 0 and C2.X + S is C - S, so the segment runs along y = Height -
            // BottomFlangeThickness - D, with G, H, E and F passed alongside.
            o_frontWeb2.DrawLine(C3.X - Math.Abs(Q), C3.Y, C2.X + S, C2.Y, G, H, E, F);

            regions.Add(o_frontWeb);
            regions.Add(o_frontWeb_bf);
            regions.Add(o_bottomFlange);
            regions.Add(o_bottomFlange_bf);
            regions.Add(o_frontWeb2);
        }
    }
}
