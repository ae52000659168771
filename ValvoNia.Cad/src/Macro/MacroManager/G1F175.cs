/*
 * Draws one closed front web outline through seven points: the top edge from (0, Height) to (A,
 * Height), three points lying F, G and H below the top, then down to (E, 0), and back along the
 * bottom and the left side. The region is built with BottomFlangeWidth as an extra argument.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Geometry.Geometry2D;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F175")]
    internal sealed class G1F175 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion frw = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);

            Point2D p1 = new Point2D(0, Height);
            Point2D p2 = new Point2D(A, Height);
            Point2D p3 = new Point2D(B, Height - F);
            Point2D p4 = new Point2D(C, Height - G);
            Point2D p5 = new Point2D(D, Height - H);
            Point2D p6 = new Point2D(E, 0);
            Point2D p7 = new Point2D(0, 0);

            frw.DrawLine(p1, p2);
            frw.DrawLine(p2, p3);
            frw.DrawLine(p3, p4);
            frw.DrawLine(p4, p5);
            frw.DrawLine(p5, p6);
            frw.DrawLine(p6, p7);
            frw.DrawLine(p7, p1);

            regions.Add(frw);
        }
    }
}
