/*
 * Builds the G1F73 bottom-flange cut from two regions: a six-segment outline and a separate full
 * circle of radius R centred at (-A, BottomFlangeWidth/2). Both regions are appended to the
 * inherited regions list, outline first.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F73")]
    internal sealed class G1F73 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion flange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
            MacroRegion hole = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

            Point2D center = new Point2D(-A, BottomFlangeWidth / 2d);
            Point2D start = new Point2D(0, 0);
            Point2D bottomEnd = new Point2D(B, 0d);
            // arcLow and arcHigh are where that circle crosses x = 0. The horizontal offset is A,
            // so the vertical half-span is sqrt(R² − A²) = R·sin(acos(A/R)); for example, A = 30
            // and R = 50 give ±40. If |A/R| > 1, Math.Acos returns NaN and both points get NaN
            // coordinates.
            Point2D arcLow = new Point2D(0d, BottomFlangeWidth / 2d - R * Math.Sin(Math.Acos(A / R)));
            Point2D arcHigh = new Point2D(0d, BottomFlangeWidth / 2d + R * Math.Sin(Math.Acos(A / R)));
            Point2D topEnd = new Point2D(B, BottomFlangeWidth);
            Point2D topStart = new Point2D(0d, BottomFlangeWidth);

            // The path goes from (0,0) to (B,0), back to the lower crossing, up x = 0 to the upper
            // crossing, out to (B, BottomFlangeWidth), and then closes along the top and left
            // edges.
            flange.DrawLine(start, bottomEnd, 0d, 0d, 0d, 0d);
            flange.DrawLine(bottomEnd, arcLow, 0d, 0d, 0d, 0d);
            flange.DrawLine(arcLow, arcHigh, 0d, 0d, 0d, 0d);
            flange.DrawLine(arcHigh, topEnd, 0d, 0d, 0d, 0d);
            flange.DrawLine(topEnd, topStart, 0d, 0d, 0d, 0d);
            flange.DrawLine(topStart, start, 0d, 0d, 0d, 0d);

            hole.DrawCircle(center, R, 0d, 0d, 0d, 0d);

            regions.Add(flange);
            regions.Add(hole);
        }
    }
}
