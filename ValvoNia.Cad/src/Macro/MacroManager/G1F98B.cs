/*
 * Draws the G1F98B cut with the G1F98A layout reflected in Y. The five-sided loop goes on the top
 * flange, the four-sided flange loop goes on the bottom flange, and the web loop lies between G
 * and TopFlangeThickness. As before, the web corners follow the flange edges at half width. The
 * two single lines sit on regions built with another region as third argument.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    using ValvoNia.Cad.Geometry.Geometry2D;
    using System;


    [MacroModeler(RobotName = "G1F98B")]
    internal sealed class G1F98B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion macroRegion = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft);
            MacroRegion macroRegion1 = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft, macroRegion);
            MacroRegion macroRegion2 = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion macroRegion3 = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, macroRegion2);
            MacroRegion macroRegion4 = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft);
            // The five-sided loop runs (0, BottomFlangeWidth), (A, BottomFlangeWidth), (C,
            // BottomFlangeWidth - D), (B, 0), (0, 0) and closes on its start.
            Point2D point2D = new Point2D(0.0, BottomFlangeWidth);
            Point2D point2D1 = new Point2D(A, BottomFlangeWidth);
            Point2D point2D2 = new Point2D(C, BottomFlangeWidth - D);
            Point2D point2D3 = new Point2D(B, 0.0);
            Point2D point2D4 = new Point2D(0, 0);
            // Reading the edge from (C, BottomFlangeWidth - D) to (B, 0) at half the width gives
            // the same formula as when D is measured from 0. C = 50, B = 90, D = 20 and width 100
            // still give 65 before the ALFA shift.
            Point2D point2D5 = new Point2D(C + (BottomFlangeWidth / 2 - D) * (B - C) / (BottomFlangeWidth - D)
                - (Height - G) * Math.Tan(ALFA * Math.PI / 180.0), G);
            Point2D point2D6 = new Point2D(0.0, G);
            Point2D point2D7 = new Point2D(0.0, BottomFlangeWidth);

            macroRegion.DrawLine(point2D, point2D1);
            macroRegion.DrawLine(point2D1, point2D2);
            macroRegion.DrawLine(point2D2, point2D3);
            macroRegion.DrawLine(point2D3, point2D4);
            macroRegion.DrawLine(point2D4, point2D);

            // X is again the midpoint of E and F, and Y is TopFlangeThickness rather than Height -
            // TopFlangeThickness.
            Point2D point2D8 = new Point2D(E + TopFlangeWidth / 2 * (F - E) / TopFlangeWidth, TopFlangeThickness);
            Point2D point2D9 = new Point2D(F, BottomFlangeWidth);
            Point2D point2D10 = new Point2D(0, 0);
            Point2D point2D11 = new Point2D(E, 0.0);
            Point2D point2D12 = new Point2D(0.0, TopFlangeThickness);

            macroRegion2.DrawLine(point2D5, point2D8);
            macroRegion2.DrawLine(point2D8, point2D12);
            macroRegion2.DrawLine(point2D12, point2D6);
            macroRegion2.DrawLine(point2D6, point2D5);

            macroRegion4.DrawLine(point2D7, point2D9);
            macroRegion4.DrawLine(point2D9, point2D11);
            macroRegion4.DrawLine(point2D11, point2D10);
            macroRegion4.DrawLine(point2D10, point2D7);

            // Starts at (0, Height) and ends at height G, so it spans the same Height - G as the
            // offset in point2D5.
            macroRegion1.DrawLine(0.0, Height, -(Height - G) * Math.Tan(ALFA * Math.PI / 180.0), G);

            macroRegion3.DrawLine(point2D8.X, 0.0, point2D8.X, TopFlangeWidth);

            regions.Add(macroRegion1);
            regions.Add(macroRegion);
            regions.Add(macroRegion2);
            regions.Add(macroRegion3);
            regions.Add(macroRegion4);
        }
    }
}
