/*
 * Draws the G1F99B cut with the G1F99A layout reflected in Y. The loop with the optional R corner
 * at point2D3 goes on the top flange, and the I-H loop goes on the bottom flange. The six-sided
 * web loop lies between Height - BottomFlangeThickness, J and TopFlangeThickness. The web corners
 * again follow the flange edges, and the single line sits on a bottom-flange region built with the
 * web region as third argument.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    using ValvoNia.Cad.Geometry.Geometry2D;
    using System;


    [MacroModeler(RobotName = "G1F99B")]
    internal sealed class G1F99B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion macroRegion = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion macroRegion1 = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, macroRegion);
            MacroRegion macroRegion2 = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, TopFlangeThickness + WebRadius);
            MacroRegion macroRegion3 = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, TopFlangeThickness + WebRadius);
            Point2D point2D = new Point2D(0.0, BottomFlangeWidth);
            Point2D point2D1 = new Point2D(A, BottomFlangeWidth);
            Point2D point2D2 = new Point2D(0.0, BottomFlangeWidth - B);
            Point2D point2D3 = new Point2D(C + D, E);
            Point2D point2D4 = new Point2D(C, 0.0);
            Point2D point2D5 = new Point2D(0, 0);
            Point2D point2D6 = new Point2D(0.0, TopFlangeWidth);
            Point2D point2D7 = new Point2D(I, TopFlangeWidth);
            Point2D point2D8 = new Point2D(H, G);
            Point2D point2D9 = new Point2D(F, 0.0);
            Point2D point2D10 = new Point2D(0, 0);
            Point2D point2D11 = new Point2D(0.0, Height - BottomFlangeThickness);
            // The edge from (A, BottomFlangeWidth) to (0, BottomFlangeWidth - B) is read at half
            // the width; A = 40, B = 80 and width 100 again give 15.
            Point2D point2D12 = new Point2D((B - BottomFlangeWidth / 2) * (A / B), Height - TopFlangeThickness);
            // Y is J here, yet the ALFA shift over Height - TopFlangeThickness - J is still added
            // to X.
            Point2D point2D13 = new Point2D(point2D12.X + (Height - TopFlangeThickness - J) * Math.Tan(ALFA * Math.PI / 180.0), J);
            // X of the edge from (I, TopFlangeWidth) to (H, G), taken TopFlangeWidth / 2 -
            // WebThickness / 2 in from the TopFlangeWidth side; the G1F99A sample values again
            // give 77.5.
            Point2D point2D14 = new Point2D(H + (TopFlangeWidth / 2 - G + WebThickness / 2) * ((I - H) / (TopFlangeWidth - G)), J);
            Point2D point2D15 = new Point2D(H + (TopFlangeWidth / 2 - G + WebThickness / 2) * ((I - H) / (TopFlangeWidth - G)),
                TopFlangeThickness);
            Point2D point2D16 = new Point2D(0.0, TopFlangeThickness);
            // The corner edges are passed from point2D4 toward point2D2, the reverse of the
            // drawing order. The drawing below therefore joins point2D2 to the arc's EndPoint and
            // the StartPoint to point2D4, while the arc itself is still drawn from StartPoint to
            // EndPoint.
            Arc2D arcFromLines = MacroRegion.GetArcFromLines(point2D4, point2D3, point2D2, R);

            macroRegion2.DrawLine(point2D, point2D1);
            macroRegion2.DrawLine(point2D1, point2D2);

            // R = 0 keeps the sharp corner at point2D3.
            if (R != 0.0)
            {
                macroRegion2.DrawLine(point2D2, arcFromLines.EndPoint);
                macroRegion2.DrawArc(arcFromLines.StartPoint, arcFromLines.EndPoint, arcFromLines.Radius);
                macroRegion2.DrawLine(arcFromLines.StartPoint, point2D4);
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

            // This web loop mirrors G1F99A's: from point2D12 along the ALFA slant to height J,
            // along X = point2D14.X to TopFlangeThickness, then back along X = 0.
            macroRegion.DrawLine(point2D11, point2D12);
            macroRegion.DrawLine(point2D12, point2D13);
            macroRegion.DrawLine(point2D13, point2D14);
            macroRegion.DrawLine(point2D14, point2D15);
            macroRegion.DrawLine(point2D15, point2D16);
            macroRegion.DrawLine(point2D16, point2D11);

            // Uses point2D11.X, the web cut's start, as G1F99A does.
            macroRegion1.DrawLine(point2D11.X, 0.0, point2D11.X, BottomFlangeWidth);

            regions.Add(macroRegion);
            regions.Add(macroRegion2);
            regions.Add(macroRegion3);
            regions.Add(macroRegion1);
        }
    }
}
