/*
 * Draw2D outlines one closed five-point profile on the front web, stepping from (0, Height - D - E
 * - F) through x = C and x = B up to (A, Height), then returning along the top edge to x = 0, and
 * adds it to regions.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F47")]
    internal sealed class G2F47 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion ramo = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft, TopFlangeWidth);
            Point2D pn1, pn2, pn3, pn4, pn5;

            pn1 = new Point2D(0, Height - D - E - F);
            pn2 = new Point2D(C, Height - D - E);
            pn3 = new Point2D(B, Height - D);
            pn4 = new Point2D(A, Height);
            pn5 = new Point2D(0, Height);

            ramo.DrawLine(pn1, pn2);
            ramo.DrawLine(pn2, pn3);
            ramo.DrawLine(pn3, pn4);
            ramo.DrawLine(pn4, pn5);
            ramo.DrawLine(pn5, pn1);
            regions.Add(ramo);
        }
    }
}
