/*
 * Draws one closed 16-point outline on the front web for any section type, plus one line on the
 * bottom flange region at x = point2.X. The loop keeps to x = A between heights
 * BottomFlangeThickness and Height - BottomFlangeThickness. Two protrusions of width B, near y = C
 * and y = Height - C, end in half circles of radius R.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F32")]
    internal sealed class G1F32 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion bottomflange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region);

            Point2D point1 = new Point2D(0, 0);
            // With t = BottomFlangeThickness, point2 to point3 is a slanted edge at ALFA from
            // vertical that runs back to the left edge at y = t. For example, ALFA = 45 and t = 10
            // give point2 = (10, 0).
            Point2D point2 = new Point2D(BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180.0), 0d);
            Point2D point3 = new Point2D(0d, BottomFlangeThickness);
            Point2D point4 = new Point2D(A, BottomFlangeThickness);
            Point2D point5 = new Point2D(A, C - 2 * R);
            Point2D point6 = new Point2D(A + B, C - 2 * R);
            Point2D point7 = new Point2D(A + B, C);
            Point2D point8 = new Point2D(A, C);
            Point2D point9 = new Point2D(A, Height - C);
            Point2D point10 = new Point2D(A + B, Height - C);
            Point2D point11 = new Point2D(A + B, Height - C + 2 * R);
            Point2D point12 = new Point2D(A, Height - C + 2 * R);
            Point2D point13 = new Point2D(A, Height - BottomFlangeThickness);
            Point2D point14 = new Point2D(0d, Height - BottomFlangeThickness);
            // The same slanted edge at the top uses BETA, and point16 lets the loop close down the
            // left edge to point1.
            Point2D point15 = new Point2D(BottomFlangeThickness * Math.Tan(BETA * Math.PI / 180.0), Height);
            Point2D point16 = new Point2D(0d, Height);

            region.DrawLine(point1, point2);
            region.DrawLine(point2, point3);
            region.DrawLine(point3, point4);
            region.DrawLine(point4, point5);
            region.DrawLine(point5, point6);
            // point6 and point7 are 2R apart vertically, so the arc is a half circle. With R = 0
            // the points coincide and the arc is skipped.
            if (R != 0)
                region.DrawArc(point6, point7, R);

            region.DrawLine(point7, point8);
            region.DrawLine(point8, point9);
            region.DrawLine(point9, point10);
            // This is the same half-circle rule for the upper protrusion, from point10 up to
            // point11.
            if (R != 0)
                region.DrawArc(point10, point11, R);

            region.DrawLine(point11, point12);
            region.DrawLine(point12, point13);
            region.DrawLine(point13, point14);
            region.DrawLine(point14, point15);
            region.DrawLine(point15, point16);
            region.DrawLine(point16, point1);

            bottomflange.DrawLine(point2.X, 0d, point2.X, BottomFlangeWidth);

            regions.Add(region);
            regions.Add(bottomflange);
        }
    }
}
