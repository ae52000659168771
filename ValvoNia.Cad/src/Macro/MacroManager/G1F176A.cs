/*
 * Draws a front web outline that starts BottomFlangeThickness + B above the bottom and reaches
 * Height, and one line across the bottom flange region, which is built with the front web region
 * passed in.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F176A")]
    internal sealed class G1F176A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion frw = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            MacroRegion top = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frw);

            Point2D p6 = new Point2D(0, BottomFlangeThickness + B);
            Point2D p4 = new Point2D(A, BottomFlangeThickness + B);
            Point2D p3 = new Point2D(C, Height - D);
            Point2D p2 = new Point2D(E, Height);
            Point2D p5 = new Point2D(0, Height);

            frw.DrawLine(p6, p4);
            frw.DrawLine(p4, p3);
            frw.DrawLine(p3, p2);
            frw.DrawLine(p2, p5);
            frw.DrawLine(p5, p6);

            // The flange line sits at x = A, under the web outline's lower right corner, and spans
            // 0 to BottomFlangeWidth; e.g. thickness 10 and B 20 put that corner at (A, 30).
            top.DrawLine(p4.X, 0, p4.X, BottomFlangeWidth);

            regions.Add(frw);
            regions.Add(top);
        }
    }
}
