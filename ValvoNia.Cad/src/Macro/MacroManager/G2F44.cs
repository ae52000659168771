/*
 * Draw2D outlines a closed profile on the front web and a rectangle on the top flange, then
 * appends both regions to regions. The web profile runs from pn1 along an optional S arc, then
 * across a corner at pn3 that becomes an R arc when R is nonzero, and returns along the top edge
 * at Height.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F44")]
    internal sealed class G2F44 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion ramo = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion levahorniPuklina;
            Point2D pn1, pn2, pn3, pn4, pn5, pn6, pn7, pn8, pn9;
            Arc2D arc;

            levahorniPuklina = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, ramo);

            pn1 = new Point2D(0, Height - C - S);
            pn2 = new Point2D(S, Height - C);
            pn3 = new Point2D(A, Height - C);
            pn4 = new Point2D(A + B, Height);
            pn5 = new Point2D(0, Height);
            pn6 = new Point2D(0, 0);
            pn7 = new Point2D(0, BottomFlangeWidth);
            pn8 = new Point2D(A + B, 0);
            pn9 = new Point2D(A + B, BottomFlangeWidth);
            arc = MacroRegion.GetArcFromLines(pn2, pn3, pn4, R);

            // When S is 0, pn1 and pn2 both sit at (0, Height - C), so skipping the arc still
            // leaves the outline closed; with S = 10, C = 30 and Height = 500, the arc joins (10,
            // 470) to (0, 460).
            if (S != 0)
                ramo.DrawArc(pn2, pn1, S);
            if (R != 0)
            {
                ramo.DrawLine(pn2, arc.StartPoint);
                ramo.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius);
                ramo.DrawLine(arc.EndPoint, pn4);
            }
            else
            {
                ramo.DrawLine(pn2, pn3);
                ramo.DrawLine(pn3, pn4);
            }
            ramo.DrawLine(pn4, pn5);
            ramo.DrawLine(pn5, pn1);

            levahorniPuklina.DrawLine(pn6, pn7);
            levahorniPuklina.DrawLine(pn7, pn9);
            levahorniPuklina.DrawLine(pn9, pn8);
            levahorniPuklina.DrawLine(pn8, pn6);

            regions.Add(ramo);
            regions.Add(levahorniPuklina);
        }
    }
}
