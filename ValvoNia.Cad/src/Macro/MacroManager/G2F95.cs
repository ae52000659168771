using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = @"G2F95")]
    internal sealed class G2F95 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var topFlangeWebMacroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // Each TopFlange region takes one FrontWeb region as its third argument: topFlangeTop
            // with topFlangeWeb, topFlange with topFlangeBottom, and webTopFlange with web.
            var topFlangeTopMacroRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topFlangeWebMacroRegion);
            var topFlangeBottomMacroRegion =
                new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var topFlangeMacroRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topFlangeBottomMacroRegion);
            var webMacroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var webTopFlangeMacroRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, webMacroRegion);
            var cutMacroRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            // point0 to point7 trace the main outline, with heights measured down from the flange
            // underside. point0 sits B below point1, and point1 sits 2R below point3, so when R is
            // 0, point2 and point3 coincide.
            var point0 = new Point2D(0, Height - TopFlangeThickness - F - 2 * R - B);
            var point1 = new Point2D(C, Height - TopFlangeThickness - F - 2 * R);
            var point2 = new Point2D(A + G, Height - TopFlangeThickness - F - 2 * R);
            var point3 = new Point2D(A + G, Height - TopFlangeThickness - F);
            var point4 = new Point2D(A, Height - TopFlangeThickness - F);
            // The bevel from point5 to point6 rises TopFlangeThickness - E - D and shifts right by
            // that rise times tan(ALFA), with ALFA in degrees. Example: thickness 20, E 3 and D 2
            // give a rise of 15, and ALFA 45 puts point6 at A + 15.
            var point5 = new Point2D(A, Height - TopFlangeThickness + E + D);
            var point6 = new Point2D(A + (TopFlangeThickness - E - D) * Math.Tan(ALFA * Math.PI / 180),
                Height);
            var point7 = new Point2D(0, Height);

            var point8 = new Point2D(A, Height - TopFlangeThickness - WebRadius);
            // point11 and point9 bound an E-high bevel at BETA that ends on the flange underside,
            // and point8 and point10 repeat their x values WebRadius lower.
            var point9 = new Point2D(A + E * Math.Tan(BETA * Math.PI / 180), Height - TopFlangeThickness);
            var point10 = new Point2D(A + E * Math.Tan(BETA * Math.PI / 180),
                Height - TopFlangeThickness - WebRadius);
            var point11 = new Point2D(A, Height - TopFlangeThickness + E);

            if (H > 0.0001 && I > 0.0001)
            {
                // The Initial/TopLeft and Final/BottomRight combinations draw the cut from the
                // point0 end toward point1, and every other combination draws the same segment
                // reversed.
                if ((macro.GetPosition() == PartMacroPosition.Initial &&
                     macro.GetCornerPosition() == PartMacroCornerPosition.TopLeft) ||
                    (macro.GetPosition() == PartMacroPosition.Final &&
                     macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight))
                {
                    // The line follows the point0-point1 slope of B over C, so C must be non-zero,
                    // and it is stretched 10 units past each end. Example: B 5 and C 20 shift each
                    // end 10 in x and 2.5 in y.
                    cutMacroRegion.DrawLine(point0.X - 10, point0.Y - 10 * B / C, point1.X + 10,
                        point1.Y + 10 * B / C, H, I, J, K);
                }
                else
                {
                    cutMacroRegion.DrawLine(point1.X + 10, point1.Y + 10 * B / C, point0.X - 10,
                        point0.Y - 10 * B / C, H, I, J, K);
                }

                regions.Add(cutMacroRegion);
            }

            topFlangeWebMacroRegion.DrawLine(point0, point1);
            topFlangeWebMacroRegion.DrawLine(point1, point2);
            // With R of 0, point2 and point3 are the same point, so the outline stays closed
            // without the arc.
            if (R > 0.0001)
            {
                topFlangeWebMacroRegion.DrawArc(point2, point3, R);
            }
            topFlangeWebMacroRegion.DrawLine(point3, point4);
            topFlangeWebMacroRegion.DrawLine(point4, point5);
            topFlangeWebMacroRegion.DrawLine(point5, point6);
            topFlangeWebMacroRegion.DrawLine(point6, point7);
            topFlangeWebMacroRegion.DrawLine(point7, point0);

            // topFlangeBottom and web receive the same closed quadrilateral: point8, point10,
            // point9, point11.
            topFlangeBottomMacroRegion.DrawLine(point8, point10);
            topFlangeBottomMacroRegion.DrawLine(point10, point9);
            topFlangeBottomMacroRegion.DrawLine(point9, point11);
            topFlangeBottomMacroRegion.DrawLine(point11, point8);

            webMacroRegion.DrawLine(point8, point10);
            webMacroRegion.DrawLine(point10, point9);
            webMacroRegion.DrawLine(point9, point11);
            webMacroRegion.DrawLine(point11, point8);

            topFlangeTopMacroRegion.DrawLine(point6.X, 0, point6.X, TopFlangeWidth);

            // These two lines stop at the web faces and leave a gap of WebThickness centred on the
            // flange. Example: width 200 and web 10 give 0 to 95 and 200 to 105.
            topFlangeMacroRegion.DrawLine(point9.X, 0, point9.X,
                TopFlangeWidth / 2 - WebThickness / 2);
            webTopFlangeMacroRegion.DrawLine(point9.X, TopFlangeWidth, point9.X,
                TopFlangeWidth / 2 + WebThickness / 2);

            // Each region is added after its drawing is done, and the cut region, when present, is
            // already first in the list.
            regions.Add(topFlangeWebMacroRegion);
            regions.Add(topFlangeTopMacroRegion);
            regions.Add(topFlangeBottomMacroRegion);
            regions.Add(webMacroRegion);
            regions.Add(topFlangeMacroRegion);
            regions.Add(webTopFlangeMacroRegion);
        }
    }
}
