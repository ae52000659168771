/*
 * Builds six 2D regions from the dimensions held by MacroManagerBase: three closed outlines on the
 * FrontWeb plane and three flange-plane regions, each constructed with one of those outlines as
 * its third argument and given one line. The main outline runs from Height - TopFlangeThickness
 * down to TopFlangeThickness, with the TopFlangeThickness strip above it and the
 * BottomFlangeThickness strip below. All points are computed first, each outline is drawn end to
 * end, and the regions go into the inherited regions list at the end.
 */
using ValvoNia.Cad.Cam3D;
using System;


namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Represents the modeler for the G1F36B robot configuration.
    /// </summary>
    [MacroModeler(RobotName = "G1F36B")]
    internal sealed class G1F36B : MacroManagerBase
    {
        /// <summary>
        /// Draws 2D shapes and regions to define this part's 3D shape.
        /// </summary>
        protected override void Draw2D()
        {
            var frontWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var webFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWebRegion);
            var bottomWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var bottomFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, bottomWebRegion);
            var topWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var topFlangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topWebRegion);

            // A0 to A8 trace the main outline down from y = Height - TopFlangeThickness; C is
            // measured down from Height, and 2 * R up from TopFlangeThickness.
            var A0 = new Geometry.Geometry2D.Point2D(0,
                                                     Height - TopFlangeThickness);
            // Each X from A1 to A7 is shifted left by WebThickness / 2 * tan(ALFA), with ALFA in
            // degrees; ALFA = 0 removes the shift, so A1 sits exactly at B + A.
            var A1 = new Geometry.Geometry2D.Point2D(B + A - WebThickness / 2 * Math.Tan(ALFA * Math.PI / 180),
                                                     Height - TopFlangeThickness);
            var A2 = new Geometry.Geometry2D.Point2D(B + A - WebThickness / 2 * Math.Tan(ALFA * Math.PI / 180),
                                                     Height - C + R);
            var A3 = new Geometry.Geometry2D.Point2D(B + A - R - WebThickness / 2 * Math.Tan(ALFA * Math.PI / 180),
                                                     Height - C);
            var A4 = new Geometry.Geometry2D.Point2D(B - WebThickness / 2 * Math.Tan(ALFA * Math.PI / 180),
                                                     Height - C);
            var A5 = new Geometry.Geometry2D.Point2D(B - WebThickness / 2 * Math.Tan(ALFA * Math.PI / 180),
                                                     TopFlangeThickness + 2 * R);
            var A6 = new Geometry.Geometry2D.Point2D(B + D - R - WebThickness / 2 * Math.Tan(ALFA * Math.PI / 180),
                                                     TopFlangeThickness + 2 * R);
            var A7 = new Geometry.Geometry2D.Point2D(B + D - R - WebThickness / 2 * Math.Tan(ALFA * Math.PI / 180),
                                                     TopFlangeThickness);
            var A8 = new Geometry.Geometry2D.Point2D(0,
                                                     TopFlangeThickness);
            // A9, A11, A10 and A12 outline the top strip between Height - TopFlangeThickness and
            // Height, its far edge leaning from B + A up to B + A + TopFlangeThickness *
            // tan(BETA); A9 is the same point as A0.
            var A9 = new Geometry.Geometry2D.Point2D(0,
                                                     Height - TopFlangeThickness);
            var A10 = new Geometry.Geometry2D.Point2D(B + A + TopFlangeThickness * Math.Tan(BETA * Math.PI / 180),
                                                      Height);
            var A11 = new Geometry.Geometry2D.Point2D(B + A,
                                                      Height - TopFlangeThickness);
            var A12 = new Geometry.Geometry2D.Point2D(0,
                                                      Height);
            // A13 to A16 outline the bottom strip, whose far edge runs from BottomFlangeWidth *
            // tan(ALFA) - BottomFlangeThickness * tan(BETA) at y = 0 up to BottomFlangeWidth *
            // tan(ALFA); BottomFlangeWidth = 200, ALFA = 45 and BETA = 0 put that edge vertically
            // at X = 200.
            var A13 = new Geometry.Geometry2D.Point2D(0, 0);
            var A14 = new Geometry.Geometry2D.Point2D(BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180) -
                                                      BottomFlangeThickness * Math.Tan(BETA * Math.PI / 180),
                                                      0);
            var A15 = new Geometry.Geometry2D.Point2D(BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180),
                                                      BottomFlangeThickness);
            var A16 = new Geometry.Geometry2D.Point2D(0,
                                                      BottomFlangeThickness);

            frontWebRegion.DrawLine(A0, A1, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A1, A2, 0, 0, 0, 0);
            // The arc is given A3 then A2, the reverse of the walk order; when R = 0 both are (B +
            // A - shift, Height - C), so skipping it leaves no gap.
            if (R != 0)
            {
                frontWebRegion.DrawArc(A3, A2, this.R, false, 0, 0, 0, 0);
            }
            frontWebRegion.DrawLine(A3, A4, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A4, A5, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A5, A6, 0, 0, 0, 0);
            // R = 0 likewise makes A7 and A6 both (B + D - shift, TopFlangeThickness).
            if (R != 0)
            {
                frontWebRegion.DrawArc(A7, A6, this.R, false, 0, 0, 0, 0);
            }
            frontWebRegion.DrawLine(A7, A8, 0, 0, 0, 0);
            frontWebRegion.DrawLine(A8, A0, 0, 0, 0, 0);

            // The strip is walked A9, A11, A10, A12, so its slanted edge runs from the lower
            // corner A11 up to A10.
            topWebRegion.DrawLine(A9, A11, 0, 0, 0, 0);
            topWebRegion.DrawLine(A11, A10, 0, 0, 0, 0);
            topWebRegion.DrawLine(A10, A12, 0, 0, 0, 0);
            topWebRegion.DrawLine(A12, A9, 0, 0, 0, 0);

            bottomWebRegion.DrawLine(A13, A14, 0, 0, 0, 0);
            bottomWebRegion.DrawLine(A14, A15, 0, 0, 0, 0);
            bottomWebRegion.DrawLine(A15, A16, 0, 0, 0, 0);
            bottomWebRegion.DrawLine(A16, A13, 0, 0, 0, 0);

            // A vertical line at the main outline's A1.X, centred on BottomFlangeWidth / 2 and
            // spanning WebThickness + 2 * WebRadius.
            webFlangeRegion.DrawLine(A1.X,
                                     BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius,
                                     A1.X,
                                     BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius,
                                     0, 0, 0, 0);
            // The top flange cut uses TopFlangeWidth for both the span and the slant, not
            // BottomFlangeWidth.
            topFlangeRegion.DrawLine(A11.X,
                                     TopFlangeWidth,
                                     A11.X - TopFlangeWidth * Math.Tan(ALFA * Math.PI / 180),
                                     0, 0, 0, 0, 0);
            // This runs from (A15.X, 0) to (0, BottomFlangeWidth).
            bottomFlangeRegion.DrawLine(A15.X, 0,
                                        0,
                                        BottomFlangeWidth,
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
