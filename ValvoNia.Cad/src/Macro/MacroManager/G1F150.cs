/*
 * Draws a five-edge front-web outline with a slanted edge from (A, 0) to (0, Height - B) and a top
 * edge from (C, Height) back to (0, Height), plus a linked top-flange quadrilateral; both regions
 * are appended to regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F150")]
    internal sealed class G1F150 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion el = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);            

            MacroRegion flange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, el);

            Point2D point2d11 = new Point2D(0, 0);

            Point2D point2d1 = new Point2D(A, 0);

            Point2D point2d8 = new Point2D(0, Height - B);

            Point2D point2d6 = new Point2D(C, Height);

            Point2D point2d2 = new Point2D(0, Height);

            Point2D point2d3 = new Point2D(0, 0);

            Point2D point2d4 = new Point2D(C, 0);

            // The flange's far edge slants from x = C at y = 0 to C + D at TopFlangeWidth, so D =
            // 0 gives a plain rectangle.
            Point2D point2d7 = new Point2D(C + D, TopFlangeWidth);

            Point2D point2d5 = new Point2D(0, TopFlangeWidth);

            el.DrawLine(point2d11, point2d1);
            el.DrawLine(point2d1, point2d8);
            el.DrawLine(point2d8, point2d6);
            el.DrawLine(point2d6, point2d2);
            el.DrawLine(point2d2, point2d11);

            flange.DrawLine(point2d3, point2d4);
            flange.DrawLine(point2d4, point2d7);
            flange.DrawLine(point2d7, point2d5);
            flange.DrawLine(point2d5, point2d3);

            regions.Add(el);
            regions.Add(flange);
        }        
    }
}
