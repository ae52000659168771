/*
 * Draws a fixed outline on the front web through (0,0), (C,0), (A,B), (D,Height) and (0,Height),
 * closing back to the origin, with no radius or section-type branching.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F34")]
    sealed class G1F34 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var plane = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var region = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, plane);
            var p1 = new Point2D(0, 0);
            var p2 = new Point2D(C, 0.0);
            var p3 = new Point2D(A, B);
            var p4 = new Point2D(D, Height);
            var p5 = new Point2D(0.0, Height);

            plane.DrawLine(p1, p2);
            plane.DrawLine(p2, p3);
            plane.DrawLine(p3, p4);
            plane.DrawLine(p4, p5);

            plane.DrawLine(p5, p1);
            // The flange line is placed at x = C, where the outline leaves the bottom edge, and
            // spans the full flange width.
            region.DrawLine(p2.X, 0, p2.X, BottomFlangeWidth);
            regions.Add(plane);
            regions.Add(region);
        }
    }
}
