/*
 * Draws a front web outline from the bottom up to Height - BottomFlangeThickness - B, and one line
 * across the bottom flange region, which is built with the front web region passed in.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F176B")]
    internal sealed class G1F176B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion frw = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            MacroRegion bottom = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frw);

            // For example, Height 300, thickness 10 and B 20 put the top edge at y = 270.
            Point2D p5 = new Point2D(0, Height - BottomFlangeThickness - B);
            Point2D p4 = new Point2D(A, Height - BottomFlangeThickness - B);
            Point2D p2 = new Point2D(C, D);
            Point2D p1 = new Point2D(E, 0);
            Point2D p7 = new Point2D(0, 0);

            

            frw.DrawLine(p5, p4);
            frw.DrawLine(p4, p2);
            frw.DrawLine(p2, p1);
            frw.DrawLine(p1, p7);
            frw.DrawLine(p7, p5);

            // The flange line sits at x = E, where the web outline meets the bottom edge, and
            // spans 0 to BottomFlangeWidth.
            bottom.DrawLine(p1.X, 0, p1.X, BottomFlangeWidth);

            regions.Add(frw);
            regions.Add(bottom);
        }
    }
}
