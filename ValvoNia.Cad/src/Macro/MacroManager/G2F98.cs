/*
 * Builds the G2F98 macro in one of two shapes, chosen by R. With R of 0 the outline ends in a
 * bevel up to the top edge, and a bevel mark is copied into two regions. Otherwise the outline is
 * cut square at the flange underside, the flange part goes into its own region, and the flange end
 * is traced with an arc of radius R. All eight regions are added in both cases, and any region a
 * branch does not draw into gets no geometry from this method.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = @"G2F98")]
    internal sealed class G2F98 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var topFlangeWebMacroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var topFlangeTopMacroRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topFlangeWebMacroRegion);
            var topFlangeBottomMacroRegion =
                new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var topFlangeMacroRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topFlangeBottomMacroRegion);
            var webMacroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var webTopFlangeMacroRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, webMacroRegion);
            var cutMacroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // cutTopFlange is paired with cutMacroRegion, in the same way that webTopFlange is
            // paired with webMacroRegion.
            var cutTopFlangeMacroRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, cutMacroRegion);

            var point0 = new Point2D(0, Height - B);
            // point1 and point2 form a chamfer E wide and F high at the corner at x A.
            var point1 = new Point2D(A - E, Height - B);
            var point2 = new Point2D(A, Height - B + F);
            var point3 = new Point2D(A, Height - TopFlangeThickness + D + C);
            // The rise from point3 to the top edge is TopFlangeThickness - D - C, multiplied by
            // tan(ALFA). Example: 20 - 2 - 3 = 15, and with ALFA 45 point4.X is A + 15.
            var point4 = new Point2D(A + (TopFlangeThickness - D - C) * Math.Tan(ALFA * Math.PI / 180), Height);
            var point5 = new Point2D(A, Height - TopFlangeThickness);
            var point6 = new Point2D(0, Height - TopFlangeThickness);
            var point7 = new Point2D(0, Height);
            // point9 and point8 bound a D-high bevel at BETA, and point10 and point11 repeat their
            // x values WebRadius lower.
            var point8 = new Point2D(A + D * Math.Tan(BETA * Math.PI / 180), Height - TopFlangeThickness);
            var point9 = new Point2D(A, Height - TopFlangeThickness + D);
            var point10 = new Point2D(A, Height - TopFlangeThickness - WebRadius);
            var point11 = new Point2D(A + D * Math.Tan(BETA * Math.PI / 180), Height - TopFlangeThickness - WebRadius);
            // point12 to point15 are the corners of an A by TopFlangeWidth rectangle in top flange
            // coordinates.
            var point12 = new Point2D(0, 0);
            var point13 = new Point2D(A, 0);
            var point14 = new Point2D(A, TopFlangeWidth);
            var point15 = new Point2D(0, TopFlangeWidth);

            // This is an exact comparison, so any non-zero R, however small, takes the arc branch.
            if (R == 0)
            {
                topFlangeWebMacroRegion.DrawLine(point0, point1);
                topFlangeWebMacroRegion.DrawLine(point1, point2);
                topFlangeWebMacroRegion.DrawLine(point2, point3);
                topFlangeWebMacroRegion.DrawLine(point3, point4);
                topFlangeWebMacroRegion.DrawLine(point4, point7);
                topFlangeWebMacroRegion.DrawLine(point7, point0);

                // The same garlavel is drawn into both webMacroRegion and cutMacroRegion so that each
                // owns its own flange-mark region.
                webMacroRegion.DrawLine(point10, point11);
                webMacroRegion.DrawLine(point11, point8);
                webMacroRegion.DrawLine(point8, point9);
                webMacroRegion.DrawLine(point9, point10);

                cutMacroRegion.DrawLine(point10, point11);
                cutMacroRegion.DrawLine(point11, point8);
                cutMacroRegion.DrawLine(point8, point9);
                cutMacroRegion.DrawLine(point9, point10);

                topFlangeTopMacroRegion.DrawLine(point4.X, 0, point4.X, TopFlangeWidth);

                // These two marks stop at the web faces and leave WebThickness uncovered in the
                // middle. They go into different regions, one paired with the web copy and one
                // with the cut copy.
                webTopFlangeMacroRegion.DrawLine(point8.X, 0, point8.X,
                    TopFlangeWidth / 2 - WebThickness / 2);
                cutTopFlangeMacroRegion.DrawLine(point8.X, TopFlangeWidth, point8.X,
                    TopFlangeWidth / 2 + WebThickness / 2);
            }
            else
            {
                // In this branch the front web outline stops at the flange underside (point5 and
                // point6), and the flange part above it is drawn separately into topFlangeBottom.
                topFlangeWebMacroRegion.DrawLine(point0, point1);
                topFlangeWebMacroRegion.DrawLine(point1, point2);
                topFlangeWebMacroRegion.DrawLine(point2, point5);
                topFlangeWebMacroRegion.DrawLine(point5, point6);
                topFlangeWebMacroRegion.DrawLine(point6, point0);

                topFlangeMacroRegion.DrawLine(point12, point13);
                // The edge at x A is drawn as an arc of radius R from (A, 0) to (A,
                // TopFlangeWidth).
                topFlangeMacroRegion.DrawArc(point13, point14, R);
                topFlangeMacroRegion.DrawLine(point14, point15);
                topFlangeMacroRegion.DrawLine(point15, point12);

                // The path runs along the underside to the bevel, up the bevel and the face at x
                // A, out along the ALFA bevel to the top edge, and back down at x 0.
                topFlangeBottomMacroRegion.DrawLine(point6, point8);
                topFlangeBottomMacroRegion.DrawLine(point8, point9);
                topFlangeBottomMacroRegion.DrawLine(point9, point3);
                topFlangeBottomMacroRegion.DrawLine(point3, point4);
                topFlangeBottomMacroRegion.DrawLine(point4, point7);
                topFlangeBottomMacroRegion.DrawLine(point7, point6);

                // This mark spans the web plus WebRadius on each side, centred on the flange.
                // Example: width 200, web 10 and radius 15 give 80 to 120.
                topFlangeTopMacroRegion.DrawLine(point4.X, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius,
                    point4.X, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);
            }

            regions.Add(topFlangeWebMacroRegion);
            regions.Add(topFlangeMacroRegion);
            regions.Add(topFlangeBottomMacroRegion);
            regions.Add(webMacroRegion);
            regions.Add(cutMacroRegion);
            regions.Add(topFlangeTopMacroRegion);
            regions.Add(webTopFlangeMacroRegion);
            regions.Add(cutTopFlangeMacroRegion);
        }
    }
}
