/*
 * Draws a trapezoid notch on the front web centred at x = E, A wide at Height and C wide at depth
 * B. It then draws one straight line across the top flange in a region linked to the web region
 * and added after it.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F66")]
    sealed class G2F66 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var region2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, region1);

            var p0 = new Point2D(E - A / 2, Height);
            var p1 = new Point2D(E - C / 2, Height - B);
            var p2 = new Point2D(E + C / 2, Height - B);
            var p3 = new Point2D(E + A / 2, Height);

            region1.DrawLine(p0, p1);
            region1.DrawLine(p1, p2);
            region1.DrawLine(p2, p3);
            region1.DrawLine(p3, p0);

            // The flange line runs at x = E + A/2, the notch's top-right corner, from y = 0 to
            // TopFlangeWidth. For example, E = 100 and A = 40 put it at x = 120.
            region2.DrawLine(p3.X, 0, p3.X, TopFlangeWidth, 0, 0, 0, 0);

            regions.Add(region1);
            regions.Add(region2);
        }
    }
}
