/*
 * Builds a stepped six-segment web outline and a single top-flange line, both with a bottom-left
 * origin, with the flange region created from the web region.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// M.G4F88.039
    /// </summary>
    [MacroModeler(RobotName = "G2F88")]
    internal sealed class G2F88 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var sidePlate = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            var flange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, sidePlate);

            // With Height 300, B 50, D 20, A 40 and C 30, the outline runs through (0,250),
            // (70,250), (70,270), (40,270), (40,300) and (0,300), then closes.
            var point0 = new Point2D(0, Height - B);
            var point1 = new Point2D(A + C, Height - B);
            var point2 = new Point2D(A + C, Height - B + D);
            var point3 = new Point2D(A, Height - B + D);
            var point4 = new Point2D(A, Height);
            var point5 = new Point2D(0, Height);

            sidePlate.DrawLine(point0, point1);
            sidePlate.DrawLine(point1, point2);
            sidePlate.DrawLine(point2, point3);
            sidePlate.DrawLine(point3, point4);
            sidePlate.DrawLine(point4, point5);
            sidePlate.DrawLine(point5, point0);

            // The flange line sits at x = A, the x of the web's upper step.
            flange.DrawLine(point4.X, 0, point4.X, BottomFlangeWidth);

            regions.Add(sidePlate);
            regions.Add(flange);
        }
    }
}
