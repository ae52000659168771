/*
 * Draws one closed 14-point outline on the front web for any section type, plus one line on the
 * bottom flange region at x = point2.X. The bottom and top parts each get a bevel at ALFA or BETA
 * degrees, which are converted to radians for Math.Tan, and a half-circle end of radius R. Both
 * regions are then added to the inherited list.
 */
using System;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F31")]
    internal sealed class G1F31 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion bottomflange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region);

            Point2D point1 = new Point2D(0, 0);
            // With t = BottomFlangeThickness, the bevel from point2 to point3 crosses x = D
            // exactly at y = t. For example, ALFA = 45, t = 10, D = 50 give point2.X = 60, and
            // going up 10 the line moves left by 10 to x = 50.
            Point2D point2 = new Point2D(D + BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180.0), 0d);
            Point2D point3 = new Point2D(D - (C - BottomFlangeThickness - 2d * R) * Math.Tan(ALFA * Math.PI / 180.0), C - 2d * R);
            Point2D point4 = new Point2D(B, C - 2d * R);
            Point2D point5 = new Point2D(B, C);
            Point2D point6 = new Point2D(E, C);
            Point2D point7 = new Point2D(0d, C + F);
            Point2D point8 = new Point2D(0d, Height - C - F);
            Point2D point9 = new Point2D(E, Height - C);
            Point2D point10 = new Point2D(B, Height - C);
            Point2D point11 = new Point2D(B, Height - C + 2d * R);
            // This mirrors point3 for the top edge, so the BETA bevel crosses x = A at y = Height
            // - BottomFlangeThickness.
            Point2D point12 = new Point2D(A - (C - BottomFlangeThickness - 2d * R) * Math.Tan(BETA * Math.PI / 180.0), Height - C + 2d * R);
            Point2D point13 = new Point2D(A + BottomFlangeThickness * Math.Tan(BETA * Math.PI / 180.0), Height);
            Point2D point14 = new Point2D(0d, Height);

            region.DrawLine(point1, point2);
            region.DrawLine(point2, point3);
            region.DrawLine(point3, point4);
            // point4 and point5 are 2R apart vertically, so this arc is a half circle. With R = 0
            // the two points coincide and the arc is skipped.
            if (R != 0)
                region.DrawArc(point4, point5, R);

            region.DrawLine(point5, point6);
            region.DrawLine(point6, point7);
            region.DrawLine(point7, point8);
            region.DrawLine(point8, point9);
            region.DrawLine(point9, point10);
            if (R != 0)
                region.DrawArc(point10, point11, R);

            region.DrawLine(point11, point12);
            region.DrawLine(point12, point13);
            region.DrawLine(point13, point14);
            region.DrawLine(point14, point1);

            // The flange line lies at the bottom bevel's x on y=0.
            bottomflange.DrawLine(point2.X, 0d, point2.X, BottomFlangeWidth);

            regions.Add(region);
            regions.Add(bottomflange);
        }
    }
}
