namespace ValvoNia.Cad.Macro.MacroManager
{
    using ValvoNia.Cad.Geometry.Geometry2D;
    using System;


    [MacroModeler(RobotName = "G1F99A")]
    internal sealed class G1F99A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion macroRegion = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion macroRegion1 = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, macroRegion);
            MacroRegion macroRegion2 = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, TopFlangeThickness + WebRadius);
            MacroRegion macroRegion3 = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, TopFlangeThickness + WebRadius);
            Point2D point2D = new Point2D(0, 0);
            Point2D point2D1 = new Point2D(A, 0.0);
            Point2D point2D2 = new Point2D(0.0, B);
            Point2D point2D3 = new Point2D(C + D, BottomFlangeWidth - E);
            Point2D point2D4 = new Point2D(C, BottomFlangeWidth);
            Point2D point2D5 = new Point2D(0.0, BottomFlangeWidth);
            Point2D point2D6 = new Point2D(0, 0);
            Point2D point2D7 = new Point2D(I, 0.0);
            Point2D point2D8 = new Point2D(H, TopFlangeWidth - G);
            Point2D point2D9 = new Point2D(F, TopFlangeWidth);
            Point2D point2D10 = new Point2D(0.0, TopFlangeWidth);
            Point2D point2D11 = new Point2D(0.0, BottomFlangeThickness);
            // The edge from (A, 0) to (0, B) has X = A * (B - y) / B, taken here at y =
            // BottomFlangeWidth / 2. A = 40, B = 80 and width 100 give 15, and the result turns
            // negative once half the width exceeds B.
            Point2D point2D12 = new Point2D((B - BottomFlangeWidth / 2) * (A / B), TopFlangeThickness);
            Point2D point2D13 = new Point2D(point2D12.X + (Height - TopFlangeThickness - J) * Math.Tan(ALFA * Math.PI / 180.0), Height - J);
            // X of the edge from (I, 0) to (H, TopFlangeWidth - G) at y = TopFlangeWidth / 2 -
            // WebThickness / 2. I = 100, H = 60, TopFlangeWidth = 200, G = 40 and WebThickness =
            // 20 give 77.5; point2D15 reuses this X, so that web edge is vertical.
            Point2D point2D14 = new Point2D(H + (TopFlangeWidth / 2 - G + WebThickness / 2) * ((I - H) / (TopFlangeWidth - G)), Height - J);
            Point2D point2D15 = new Point2D(H + (TopFlangeWidth / 2 - G + WebThickness / 2) * ((I - H) / (TopFlangeWidth - G)),
                Height - TopFlangeThickness);
            Point2D point2D16 = new Point2D(0.0, Height - TopFlangeThickness);
            // Computed before the R check, even for R = 0. Only its start and end points are used,
            // and they replace the corner point2D3 when R is not 0.
            Arc2D arcFromLines = MacroRegion.GetArcFromLines(point2D2, point2D3, point2D4, R);
            macroRegion2.DrawLine(point2D, point2D1);
            macroRegion2.DrawLine(point2D1, point2D2);

            // R = 0 keeps a sharp corner at point2D3. Otherwise the path runs point2D2, arc start,
            // arc end, point2D4.
            if (R != 0.0)
            {
                macroRegion2.DrawLine(point2D2, arcFromLines.StartPoint);
                macroRegion2.DrawArc(arcFromLines.StartPoint, arcFromLines.EndPoint, arcFromLines.Radius);
                macroRegion2.DrawLine(arcFromLines.EndPoint, point2D4);
            }
            else
            {
                macroRegion2.DrawLine(point2D2, point2D3);
                macroRegion2.DrawLine(point2D3, point2D4);
            }
            macroRegion2.DrawLine(point2D4, point2D5);
            macroRegion2.DrawLine(point2D5, point2D);

            macroRegion3.DrawLine(point2D6, point2D7);
            macroRegion3.DrawLine(point2D7, point2D8);
            macroRegion3.DrawLine(point2D8, point2D9);
            macroRegion3.DrawLine(point2D9, point2D10);
            macroRegion3.DrawLine(point2D10, point2D6);

            // The web loop goes from point2D12 along the ALFA slant to point2D13, across at Height
            // - J, along X = point2D14.X to Height - TopFlangeThickness, and back along X = 0.
            macroRegion.DrawLine(point2D11, point2D12);
            macroRegion.DrawLine(point2D12, point2D13);
            macroRegion.DrawLine(point2D13, point2D14);
            macroRegion.DrawLine(point2D14, point2D15);
            macroRegion.DrawLine(point2D15, point2D16);
            macroRegion.DrawLine(point2D16, point2D11);

            // point2D11.X is 0, so this line runs along X = 0 across the full BottomFlangeWidth.
            macroRegion1.DrawLine(point2D11.X, 0.0, point2D11.X, BottomFlangeWidth);

            regions.Add(macroRegion);
            regions.Add(macroRegion2);
            regions.Add(macroRegion3);
            regions.Add(macroRegion1);
        }
    }
}
