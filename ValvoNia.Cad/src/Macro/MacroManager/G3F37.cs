/*
 * Draws a triangle on the front web from (A, 0) and (A + C, 0) to (B, Height -
 * BottomFlangeThickness - D), plus one straight line across the bottom flange at x = A + C from 0
 * to BottomFlangeWidth; the flange region is built with the web region as its third argument.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = nameof(G3F37))]
    internal sealed class G3F37 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion web = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion bfg = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, web);

            Point2D p1 = new Point2D(A, 0);
            Point2D p2 = new Point2D(A + C, 0);
            Point2D p3 = new Point2D(B, Height - BottomFlangeThickness - D);


            web.DrawLine(p1, p2);
            web.DrawLine(p2, p3);
            web.DrawLine(p3, p1);

            bfg.DrawLine(p2.X, 0, p2.X, BottomFlangeWidth);
            regions.Add(web); regions.Add(bfg);
        }
    }
}
