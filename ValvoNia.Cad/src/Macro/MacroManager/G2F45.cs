/*
 * Draw2D traces a closed web outline that starts at x = -1 and runs through pn2 and pn4 to a
 * corner at pn5, which is rounded by R when R is nonzero. It then rises to pn6, slants to pn7 on
 * the top edge and returns along Height. The top flange gets a single line at pn7's x, spanning
 * TopFlangeWidth.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F45")]
    internal sealed class G2F45 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion ramo = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion levahorniPuklina;
            Point2D pn2, pn3, pn4, pn5, pn6, pn7, pn8;
            Arc2D arc;

            levahorniPuklina = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft, ramo);

            pn3 = new Point2D(-1, Height - D - C);
            pn2 = new Point2D(0, Height - D - C);
            // pn4 lies on the straight line from (0, Height - D) to pn5; with Height 500, D 100, B
            // 40, A 200 and E 50, it sits at (50, 415).
            pn4 = new Point2D(E, (D - B) * E / A + Height - D);
            pn5 = new Point2D(A, Height - B);
            pn6 = new Point2D(A, Height - BottomFlangeThickness + F);
            // ALFA is in degrees; the rise from pn6 to pn7 is BottomFlangeThickness - F, so with
            // ALFA 45 pn7 lies that same distance right of A.
            pn7 = new Point2D(A + (BottomFlangeThickness - F) * Math.Tan(ALFA * Math.PI / 180), Height);
            pn8 = new Point2D(-1, Height);
            arc = MacroRegion.GetArcFromLines(pn4, pn5, pn6, R);

            ramo.DrawLine(pn3, pn2);
            ramo.DrawLine(pn2, pn4);
            if (R == 0)
            {
                ramo.DrawLine(pn4, pn5);
                ramo.DrawLine(pn5, pn6);
            }
            else
            {
                ramo.DrawLine(pn4, arc.StartPoint);
                ramo.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius);
                ramo.DrawLine(arc.EndPoint, pn6);
            }
            ramo.DrawLine(pn6, pn7);
            ramo.DrawLine(pn7, pn8);
            ramo.DrawLine(pn8, pn3);

            levahorniPuklina.DrawLine(pn7.X, 0, pn7.X, TopFlangeWidth);

            regions.Add(ramo);
            regions.Add(levahorniPuklina);
        }
    }
}
