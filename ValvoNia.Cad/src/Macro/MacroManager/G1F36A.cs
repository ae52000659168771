/*
 * Builds the 2D outlines of a part from the dimensions held by MacroManagerBase and passes them on
 * through the inherited regions list. Three closed outlines are drawn on the FrontWeb plane: a
 * bottom strip of height BottomFlangeThickness, a top strip of height TopFlangeThickness, and a
 * main outline between them whose corners may be rounded by R. Each flange-plane region is built
 * with one of these web outlines as its third argument and gets a single line. All points are
 * computed first, then each outline is drawn end to end, and the six regions are added last.
 */
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Represents the modeler for the G1F36A robot configuration.
    /// </summary>
    [MacroModeler(RobotName = "G1F36A")]
    internal sealed class G1F36A : MacroManagerBase
    {
        /// <summary>
        /// Draws 2D shapes and regions to define this part's 3D shape.
        /// </summary>
        protected override void Draw2D()
        {
            // Each flange-plane region is constructed with a FrontWeb region as its third
            // argument, giving the pairs front/webFlange, bottom/bottomFlange and top/topFlange.
            var frontWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var webFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWebRegion);
            var bottomWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var bottomFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, bottomWebRegion);
            var topWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var topFlangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topWebRegion);

            // A0 to A8 trace the main outline, which stays between y = BottomFlangeThickness and y
            // = Height - TopFlangeThickness, where the bottom and top strips meet it.
            var A0 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(0,
                                                                 BottomFlangeThickness);
            // Every X from A1 to A7 is shifted left by WebThickness / 2 * tan(ALFA), with ALFA
            // converted from degrees to radians; WebThickness = 10 and ALFA = 45 give a shift of
            // 5, so B = 100 and A = 50 put A1 at X = 145.
            var A1 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(B + A - WebThickness / 2 * Math.Tan(ALFA * Math.PI / 180),
                                                                 BottomFlangeThickness);
            var A2 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(B + A - WebThickness / 2 * Math.Tan(ALFA * Math.PI / 180),
                                                                 C - R);
            var A3 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(B + A - R - WebThickness / 2 * Math.Tan(ALFA * Math.PI / 180),
                                                                 C);
            var A4 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(B - WebThickness / 2 * Math.Tan(ALFA * Math.PI / 180),
                                                                 C);
            var A5 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(B - WebThickness / 2 * Math.Tan(ALFA * Math.PI / 180),
                                                                 Height - TopFlangeThickness - 2 * R);
            var A6 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(B + D - R - WebThickness / 2 * Math.Tan(ALFA * Math.PI / 180),
                                                                 Height - TopFlangeThickness - 2 * R);
            var A7 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(B + D - R - WebThickness / 2 * Math.Tan(ALFA * Math.PI / 180),
                                                                 Height - TopFlangeThickness);
            var A8 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(0,
                                                                 Height - TopFlangeThickness);
            // A9 to A12 form the bottom strip from y = 0 to y = BottomFlangeThickness; its far
            // edge leans by BETA, running from B + A + BottomFlangeThickness * tan(BETA) at y = 0
            // to B + A at the top, and BETA = 0 makes it vertical.
            var A9 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(0, 0);
            var A10 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(B + A + BottomFlangeThickness * Math.Tan(BETA * Math.PI / 180),
                                                                  0);
            var A11 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(B + A,
                                                                  BottomFlangeThickness);
            var A12 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(0,
                                                                  BottomFlangeThickness);
            // A13 to A16 form the top strip between Height - TopFlangeThickness and Height; its
            // far edge starts at BottomFlangeWidth * tan(ALFA) and moves left by
            // TopFlangeThickness * tan(BETA) at the top.
            var A13 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(0,
                                                                  Height - TopFlangeThickness);
            var A14 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180),
                                                                  Height - TopFlangeThickness);
            var A15 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180) -
                                                                  TopFlangeThickness * Math.Tan(BETA * Math.PI / 180),
                                                                  Height);
            var A16 = new ValvoNia.Cad.Geometry.Geometry2D.Point2D(0,
                                                                  Height);

            frontWebRegion.DrawLine(A0, A1, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A1, A2, 0, 0, 0, 0);
            // With R = 0, A2 and A3 are the same point (B + A - shift, C), so skipping the arc
            // leaves no gap in the outline.
            if (R != 0)
            {
                frontWebRegion.DrawArc(A2, A3, this.R, false, 0, 0, 0, 0);
            }
            frontWebRegion.DrawLine(A3, A4, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A4, A5, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A5, A6, 0, 0, 0, 0);
            // R = 0 likewise makes A6 and A7 both (B + D - shift, Height - TopFlangeThickness).
            if (R != 0)
            {
                frontWebRegion.DrawArc(A6, A7, this.R, false, 0, 0, 0, 0);
            }
            frontWebRegion.DrawLine(A7, A8, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A8, A0, 0, 0, 0, 0);

            bottomWebRegion.DrawLine(A9, A10, 0, 0, 0, 0);
            bottomWebRegion.DrawLine(A10, A11, 0, 0, 0, 0);
            bottomWebRegion.DrawLine(A11, A12, 0, 0, 0, 0);
            bottomWebRegion.DrawLine(A12, A9, 0, 0, 0, 0);

            topWebRegion.DrawLine(A13, A14, 0, 0, 0, 0);
            topWebRegion.DrawLine(A14, A15, 0, 0, 0, 0);
            topWebRegion.DrawLine(A15, A16, 0, 0, 0, 0);
            topWebRegion.DrawLine(A16, A13, 0, 0, 0, 0);

            // The line sits at X = A1.X, centred on BottomFlangeWidth / 2 with a span of
            // WebThickness + 2 * WebRadius; BottomFlangeWidth = 200, WebThickness = 10 and
            // WebRadius = 5 give Y = 90 to Y = 110.
            webFlangeRegion.DrawLine(A1.X,
                                     BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius,
                                     A1.X,
                                     BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius,
                                     0, 0, 0, 0);
            // Starts at the bottom strip's far corner X and leans by ALFA across the whole
            // BottomFlangeWidth, ending BottomFlangeWidth * tan(ALFA) further left; ALFA = 0 gives
            // a straight line at X = A10.X.
            bottomFlangeRegion.DrawLine(A10.X,
                                        0,
                                        A10.X - BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180),
                                        BottomFlangeWidth, 0, 0, 0, 0);
            topFlangeRegion.DrawLine(A14.X,
                                     TopFlangeWidth,
                                     0,
                                     0,
                                     0, 0, 0, 0);

            regions.Add(frontWebRegion);
            regions.Add(bottomWebRegion);
            regions.Add(bottomFlangeRegion);
            regions.Add(webFlangeRegion);
            regions.Add(topWebRegion);
            regions.Add(topFlangeRegion);
        }

    }
}
