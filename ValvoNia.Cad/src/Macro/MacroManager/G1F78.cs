/*
 * Builds this macro's cut outlines as four 2D regions. The front web gets a closed 14-point
 * profile, the bottom and top flanges each get a closed five-point outline, and a second
 * bottom-flange region gets one straight line. Every coordinate is computed from the inherited
 * dimension properties, and each outline is drawn point to point and closed back to its first
 * point. The web profile and the single line use the same computed x, so the web cut lands where
 * the flange line is drawn. All four regions are added to regions at the end.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F78")]
    internal sealed class G1F78 : MacroManagerBase      
    {
        protected override void Draw2D()
        {
            // ==================================================================
            Point2D point2D;
            Point2D point2D2 = default(Point2D);
            Point2D point2D3 = default(Point2D);
            Point2D point2D4 = default(Point2D);
            Point2D point2D5 = default(Point2D);
            Point2D point2D6 = default(Point2D);
            Point2D point2D7 = default(Point2D);
            Point2D point2D8 = default(Point2D);
            Point2D point2D9 = default(Point2D);
            Point2D point2D10 = default(Point2D);
            Point2D point2D11 = default(Point2D);
            Point2D point2D12 = default(Point2D);
            Point2D point2D13 = default(Point2D);
            Point2D point2D14 = default(Point2D);

            // inicio del macro
            MacroRegion macroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // param2 is the only flange region built with the web region as its third argument;
            // param3 gets B and param4 gets D in that position.
            MacroRegion param2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion);
            MacroRegion param3 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, B);
            MacroRegion param4 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, D);

            // The web profile lies between y = BottomFlangeThickness and y = Height −
            // TopFlangeThickness. It returns to x = 0 at points 1, 7, 8 and 14, so its lower and
            // upper steps share the left edge.
            point2D = new Point2D(0.0, base.BottomFlangeThickness);
            // The x here is where the bottom-flange edge from (A+F, 0) to (A, G) crosses y =
            // BottomFlangeWidth/2 + WebThickness/2. For example, with A=10, F=50, G=100,
            // BottomFlangeWidth=150 and WebThickness=10, that is 10 + (100−75−5)·0.5 = 20. G = 0
            // gives an infinite or NaN x in double arithmetic, not an exception.
            point2D2 = new Point2D(A + (G - base.BottomFlangeWidth / 2.0 - base.WebThickness / 2.0) * (F / G), base.BottomFlangeThickness);
            point2D3 = new Point2D(A + (G - base.BottomFlangeWidth / 2.0 - base.WebThickness / 2.0) * (F / G), B);
            point2D4 = new Point2D(M, B);
            point2D5 = new Point2D(M, B + N);
            point2D6 = new Point2D(O, B + N);
            point2D7 = new Point2D(0.0, B + N + P);
            point2D8 = new Point2D(0.0, base.Height - D - L - Q);
            point2D9 = new Point2D(R, base.Height - D - L);
            point2D10 = new Point2D(K, base.Height - D - L);
            point2D11 = new Point2D(K, base.Height - D);
            // In the same way, this x is where the top-flange edge from (C, TopFlangeWidth−J) to
            // (C+I, TopFlangeWidth) crosses y = TopFlangeWidth − BottomFlangeWidth/2 −
            // WebThickness/2.
            point2D12 = new Point2D(C + (J - base.BottomFlangeWidth / 2.0 - base.WebThickness / 2.0) * (I / J), base.Height - D);
            point2D13 = new Point2D(C + (J - base.BottomFlangeWidth / 2.0 - base.WebThickness / 2.0) * (I / J), base.Height - base.TopFlangeThickness);
            point2D14 = new Point2D(0.0, base.Height - base.TopFlangeThickness);
            macroRegion.DrawLine(point2D, point2D2);
            macroRegion.DrawLine(point2D2, point2D3);
            macroRegion.DrawLine(point2D3, point2D4);
            macroRegion.DrawLine(point2D4, point2D5);
            macroRegion.DrawLine(point2D5, point2D6);
            macroRegion.DrawLine(point2D6, point2D7);
            macroRegion.DrawLine(point2D7, point2D8);
            macroRegion.DrawLine(point2D8, point2D9);
            macroRegion.DrawLine(point2D9, point2D10);
            macroRegion.DrawLine(point2D10, point2D11);
            macroRegion.DrawLine(point2D11, point2D12);
            macroRegion.DrawLine(point2D12, point2D13);
            macroRegion.DrawLine(point2D13, point2D14);
            // The last segment runs down the left edge and closes the web profile.
            macroRegion.DrawLine(point2D14, point2D);

            point2D = new Point2D(0, 0);
            // In the bottom-flange outline, the right side breaks at (A, G) between (A+F, 0) and
            // (A+E, BottomFlangeWidth).
            point2D2 = new Point2D(A + F, 0.0);
            point2D3 = new Point2D(A, G);
            point2D4 = new Point2D(A + E, base.BottomFlangeWidth);
            point2D5 = new Point2D(0.0, base.BottomFlangeWidth);
            param3.DrawLine(point2D, point2D2);
            param3.DrawLine(point2D2, point2D3);
            param3.DrawLine(point2D3, point2D4);
            param3.DrawLine(point2D4, point2D5);
            param3.DrawLine(point2D5, point2D);

            point2D = new Point2D(0, 0);
            point2D2 = new Point2D(C + H, 0.0);
            // In the top-flange outline, the right side breaks at (C, TopFlangeWidth − J),
            // measured down from the far edge.
            point2D3 = new Point2D(C, base.TopFlangeWidth - J);
            point2D4 = new Point2D(C + I, base.TopFlangeWidth);
            point2D5 = new Point2D(0.0, base.TopFlangeWidth);
            param4.DrawLine(point2D, point2D2);
            param4.DrawLine(point2D2, point2D3);
            param4.DrawLine(point2D3, point2D4);
            param4.DrawLine(point2D4, point2D5);
            param4.DrawLine(point2D5, point2D);

            // This repeats the expression used for point2D2 and point2D3 of the web profile. Both
            // must change together, or the flange line no longer meets the web cut.
            double cutX = A + (G - base.BottomFlangeWidth / 2.0 - base.WebThickness / 2.0) * (F / G);
            // The line crosses the full bottom-flange width from y = 0 to y = BottomFlangeWidth.
            param2.DrawLine(cutX, 0.0, cutX, base.BottomFlangeWidth);
            regions.Add(macroRegion);
            regions.Add(param3);
            regions.Add(param4);
            regions.Add(param2);
        }
    }
}
