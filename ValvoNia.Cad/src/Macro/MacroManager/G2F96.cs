/*
 * Draws the G2F96 macro as two bevel triangles on the front web starting at x 0, each paired with
 * a marking line on the top flange, and adds the four regions to the inherited list.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = @"G2F96")]
    internal sealed class G2F96 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var topFlangeWebMacroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var topFlangeTopMacroRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topFlangeWebMacroRegion);
            var topFlangeBottomMacroRegion =
                new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var topFlangeMacroRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topFlangeBottomMacroRegion);

            // Each triangle starts at x 0, either C or D above the flange underside, and rises to
            // the top edge at Height. Its top corner is offset by the remaining rise times the
            // tangent of ALFA or BETA, both in degrees, and point4 and point5 are the same corner.
            var point0 = new Point2D(0, Height - TopFlangeThickness + C);
            var point2 = new Point2D((TopFlangeThickness - C) * Math.Tan(ALFA * Math.PI / 180),
                Height);
            var point4 = new Point2D(0, Height);

            var point1 = new Point2D(0, Height - TopFlangeThickness + D);
            var point3 = new Point2D((TopFlangeThickness - D) * Math.Tan(BETA * Math.PI / 180),
                Height);
            var point5 = new Point2D(0, Height);

            topFlangeWebMacroRegion.DrawLine(point0, point2);
            topFlangeWebMacroRegion.DrawLine(point2, point4);
            topFlangeWebMacroRegion.DrawLine(point4, point0);

            topFlangeBottomMacroRegion.DrawLine(point1, point3);
            topFlangeBottomMacroRegion.DrawLine(point3, point5);
            topFlangeBottomMacroRegion.DrawLine(point5, point1);

            // The first mark crosses the full flange width at the ALFA corner.
            topFlangeTopMacroRegion.DrawLine(point2.X, 0, point2.X, TopFlangeWidth);
            // This mark covers a length B across the width, measured in from the far edge by A.
            // Example: width 200, A 20 and B 50 give 180 down to 130.
            topFlangeMacroRegion.DrawLine(point3.X, TopFlangeWidth - A, point3.X, TopFlangeWidth - A - B);

            regions.Add(topFlangeWebMacroRegion);
            regions.Add(topFlangeBottomMacroRegion);
            regions.Add(topFlangeTopMacroRegion);
            regions.Add(topFlangeMacroRegion);
        }
    }
}
