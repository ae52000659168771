/*
 * Draw2D builds three closed outlines and two single-line regions, then adds all five to regions.
 * The web loop runs along BottomFlangeThickness to x = C + R, rounds the R corner, and rises at x
 * = C to the S corner. It closes along Height - TopFlangeThickness. The section outline uses the
 * same six-point shape as the web's companion sections, shifted right by C.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F122")]
    sealed class G1F122 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var o_bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            var o_frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var o_frontWeb_bf = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, o_frontWeb);
            var o_webSection = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            var o_bottomFlange_bf = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, o_webSection);

            var A1 = new Point2D(0, 0);
            var A2 = new Point2D(A, 0);
            var D1 = new Point2D(0, TopFlangeWidth / 2 - B / 2);
            var D2 = new Point2D(0, TopFlangeWidth / 2 + B / 2);
            var A4 = new Point2D(A, TopFlangeWidth);
            var A3 = new Point2D(0, TopFlangeWidth);
            var B1 = new Point2D(0, BottomFlangeThickness);
            // B2 is R to the right of E1 and R below it, so the fillet between them has radius R.
            var B2 = new Point2D(C + R, BottomFlangeThickness);
            var E1 = new Point2D(C, BottomFlangeThickness + R);
            var E2 = new Point2D(C, Height - TopFlangeThickness - Math.Abs(S));
            var C4 = new Point2D(C + Math.Abs(S), Height - TopFlangeThickness);
            var D4 = new Point2D(0, Height - TopFlangeThickness);
            var F2 = new Point2D(C, TopFlangeWidth / 2 - WebThickness / 2);
            var F4 = new Point2D(C + E * Math.Tan(BETA * Math.PI / 180), TopFlangeWidth / 2 - WebThickness / 2);
            var F1 = new Point2D(C, TopFlangeWidth / 2 - WebThickness / 2 + E);
            var F5 = new Point2D(C, TopFlangeWidth / 2 - WebThickness / 2 + E + D);
            // The band splits bottom to top into E, D and WebThickness - E - D; WebThickness 10, E
            // 3 and D 2 leave 5, which puts F3 at x = C + 5·tan(ALFA).
            var F3 = new Point2D(C + (WebThickness - E - D) * Math.Tan(ALFA * Math.PI / 180), TopFlangeWidth / 2 + WebThickness / 2);
            var F6 = new Point2D(C, TopFlangeWidth / 2 + WebThickness / 2);

            o_bottomFlange.DrawLine(A1, A2);
            // The right edge comes in from x = A to x = 0 across the middle band of height B,
            // centred at TopFlangeWidth/2, and then goes back out.
            o_bottomFlange.DrawLine(A2, D1);
            o_bottomFlange.DrawLine(D1, D2);
            o_bottomFlange.DrawLine(D2, A4);
            o_bottomFlange.DrawLine(A4, A3);
            o_bottomFlange.DrawLine(A3, A1);

            o_frontWeb.DrawLine(B1, B2);
            if (R == 0) o_frontWeb.DrawLine(B2, E1);
            else o_frontWeb.DrawArc(B2, E1, R, false);
            o_frontWeb.DrawLine(E1, E2);
            if (S != 0) o_frontWeb.DrawArc(E2, C4, S, false);
            else o_frontWeb.DrawLine(E2, C4);
            o_frontWeb.DrawLine(C4, D4);
            o_frontWeb.DrawLine(D4, B1);

            o_webSection.DrawLine(F2, F4);
            o_webSection.DrawLine(F4, F1);
            o_webSection.DrawLine(F1, F5);
            o_webSection.DrawLine(F5, F3);
            o_webSection.DrawLine(F3, F6);
            o_webSection.DrawLine(F6, F2);

            // The |S| cancels; Height 300, TopFlangeThickness 12, BottomFlangeThickness 10, R 15
            // and S 8 give a vertical line at x 0 from -20 to 238.
            o_bottomFlange_bf.DrawLine(0, -E1.Y + R / 3, 0, E2.Y - 2 * E1.Y + Math.Abs(S));
            o_frontWeb_bf.DrawLine(B2.X, 0, B2.X, TopFlangeWidth);

            regions.Add(o_bottomFlange);
            regions.Add(o_frontWeb);
            regions.Add(o_webSection);
            regions.Add(o_bottomFlange_bf);
            regions.Add(o_frontWeb_bf);
        }
    }
}
