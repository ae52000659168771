/*
 * Draws the G1F98A cut as five regions: closed loops on the bottom flange, front web and top
 * flange, plus one line on each of two regions built with another region as third argument. All
 * points come from the dimensions A to G, ALFA and the section sizes. The web loop's corners are
 * taken from the two flange edges, so moving a flange edge also moves the web cut.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    using ValvoNia.Cad.Geometry.Geometry2D;
    using System;


    [MacroModeler(RobotName = "G1F98A")]
    internal sealed class G1F98A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion macroRegion = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft);
            MacroRegion macroRegion1 = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft, macroRegion);
            MacroRegion macroRegion2 = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion macroRegion3 = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, macroRegion2);
            MacroRegion macroRegion4 = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft);
            Point2D point2D = new Point2D(0, 0);
            Point2D point2D1 = new Point2D(A, 0.0);
            Point2D point2D2 = new Point2D(C, D);
            Point2D point2D3 = new Point2D(B, BottomFlangeWidth);
            Point2D point2D4 = new Point2D(0.0, BottomFlangeWidth);
            // X of the flange edge from (C, D) to (B, BottomFlangeWidth) at half the width, minus
            // the ALFA slope (degrees turned into radians) over Height - G. For example, C = 50, B
            // = 90, D = 20 and width 100 give 65, and ALFA = 45 with Height - G = 100 shifts it to
            // -35.
            Point2D point2D5 = new Point2D(C + (BottomFlangeWidth / 2 - D) * (B - C) / (BottomFlangeWidth - D)
                - (Height - G) * Math.Tan(ALFA * Math.PI / 180.0), Height - G);
            Point2D point2D6 = new Point2D(0.0, Height - G);
            Point2D point2D7 = new Point2D(0, 0);
            macroRegion.DrawLine(point2D, point2D1);
            macroRegion.DrawLine(point2D1, point2D2);
            macroRegion.DrawLine(point2D2, point2D3);
            macroRegion.DrawLine(point2D3, point2D4);
            macroRegion.DrawLine(point2D4, point2D);

            // TopFlangeWidth cancels out, leaving the midpoint of E and F, the point where the
            // edge from (F, 0) to (E, TopFlangeWidth) crosses half the width; E = 20 and F = 60
            // give 40.
            Point2D point2D8 = new Point2D(E + TopFlangeWidth / 2 * (F - E) / TopFlangeWidth,
                Height - TopFlangeThickness);
            Point2D point2D9 = new Point2D(F, 0.0);
            Point2D point2D10 = new Point2D(0.0, TopFlangeWidth);
            Point2D point2D11 = new Point2D(E, TopFlangeWidth);
            Point2D point2D12 = new Point2D(0.0, Height - TopFlangeThickness);

            macroRegion2.DrawLine(point2D5, point2D8);
            macroRegion2.DrawLine(point2D8, point2D12);
            macroRegion2.DrawLine(point2D12, point2D6);
            macroRegion2.DrawLine(point2D6, point2D5);

            macroRegion4.DrawLine(point2D7, point2D9);
            macroRegion4.DrawLine(point2D9, point2D11);
            macroRegion4.DrawLine(point2D11, point2D10);
            macroRegion4.DrawLine(point2D10, point2D7);

            // This line uses the same ALFA offset over Height - G that point2D5 subtracts, so it
            // slants the same way as the web loop's lower edge.
            macroRegion1.DrawLine(0, 0, -(Height - G) * Math.Tan(ALFA * Math.PI / 180.0), Height - G);

            // Crosses the whole top-flange width at point2D8.X, where the web loop meets the
            // top-flange edge.
            macroRegion3.DrawLine(point2D8.X, 0.0, point2D8.X, TopFlangeWidth);

            // Regions are added with the web line first, not in the order they were created.
            regions.Add(macroRegion1);
            regions.Add(macroRegion);
            regions.Add(macroRegion2);
            regions.Add(macroRegion3);
            regions.Add(macroRegion4);
        }
    }
}
