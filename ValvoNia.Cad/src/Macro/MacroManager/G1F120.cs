/*
 * Draw2D builds five MacroRegion shapes from the base-class dimensions and the lettered values. It
 * first computes every corner as a Point2D. It then draws a closed loop of DrawLine and DrawArc
 * calls in three of the regions, each loop ending at the point where it started. The two regions
 * built with another region as third constructor argument each get one line from raw coordinates,
 * and all five are added to regions only at the end.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F120")]
    sealed class G1F120 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var o_topFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            var o_frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var o_frontWeb_bf = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, o_frontWeb);
            var o_bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            var o_bottomFlange_bf = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, o_bottomFlange);

            var A1 = new Point2D(0, 0);
            var A2 = new Point2D(C + A, 0);
            var B1 = new Point2D(0, BottomFlangeThickness);
            var B2 = new Point2D(R, BottomFlangeThickness);
            var C1 = new Point2D(0, Height - BottomFlangeThickness);
            var C2 = new Point2D(D, Height - BottomFlangeThickness - S);
            var C3 = new Point2D(D + S, Height - BottomFlangeThickness);
            // D1 and F1 take x = -C2.X, which is -D, and the band TopFlangeWidth/2 ±
            // WebThickness/2 is centred on TopFlangeWidth; for example, 200 and 10 give y 95 to
            // 105.
            var D1 = new Point2D(-C2.X, TopFlangeWidth / 2 - WebThickness / 2);
            var E1 = new Point2D(C, TopFlangeWidth / 2 - B / 2);
            var E2 = new Point2D(C, TopFlangeWidth / 2 + B / 2);
            var E3 = new Point2D(C + A, TopFlangeWidth);
            var E4 = new Point2D(0, TopFlangeWidth);
            var F1 = new Point2D(-C2.X, TopFlangeWidth / 2 + WebThickness / 2);
            var F2 = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2 + F);
            var F5 = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2 + F + E);
            // The band splits bottom to top into F, E and WebThickness - E - F, with the angles
            // converted from degrees; WebThickness 10, E 2, F 3 and ALFA 45 put F3 at x = 5.
            var F3 = new Point2D((WebThickness - E - F) * Math.Tan(ALFA * Math.PI / 180), TopFlangeWidth / 2 + WebThickness / 2);
            var F4 = new Point2D(F * Math.Tan(BETA * Math.PI / 180), TopFlangeWidth / 2 - WebThickness / 2);

            var G1 = new Point2D(R, BottomFlangeThickness + G - R);
            var H1 = new Point2D(0, BottomFlangeThickness + G);

            o_topFlange.DrawLine(A1, A2);
            o_topFlange.DrawLine(A2, E1);
            o_topFlange.DrawLine(E1, E2);
            o_topFlange.DrawLine(E2, E3);
            o_topFlange.DrawLine(E3, E4);
            o_topFlange.DrawLine(E4, A1);

            o_bottomFlange.DrawLine(D1, F4);
            o_bottomFlange.DrawLine(F4, F2);
            o_bottomFlange.DrawLine(F2, F5);
            o_bottomFlange.DrawLine(F5, F3);
            o_bottomFlange.DrawLine(F3, F1);
            o_bottomFlange.DrawLine(F1, D1);

            o_frontWeb.DrawLine(B1, B2);
            o_frontWeb.DrawLine(B2, G1);
            // G1 and H1 differ by R in both x and y; when R is zero, a line replaces the arc.
            if (R == 0) o_frontWeb.DrawLine(G1, H1);
            else o_frontWeb.DrawArc(G1, H1, R, false);
            o_frontWeb.DrawLine(H1, C2);
            o_frontWeb.DrawLine(C2, C3);
            o_frontWeb.DrawLine(C3, C1);
            o_frontWeb.DrawLine(C1, B1);

            // With Height 300, BottomFlangeThickness 10, G 40, S 5 and D 50, this runs from (0,
            // -50) to (50, 185).
            o_bottomFlange_bf.DrawLine(H1.X, -H1.Y, C2.X, C2.Y - 2 * H1.Y);
            o_frontWeb_bf.DrawLine(B2.X, 0, B2.X, TopFlangeWidth);

            regions.Add(o_topFlange);
            regions.Add(o_frontWeb_bf);
            regions.Add(o_frontWeb);
            regions.Add(o_bottomFlange);
            regions.Add(o_bottomFlange_bf);
        }
    }
}
