/*
 * Builds one closed triangular outline on the bottom flane, measured from its bottom-left corner,
 * and adds it to the inherited regions list as the only region.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F20")]
    sealed class G1F20 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            Point2D p1 = null, p2 = null, p3 = null;

            MacroRegion region1 = new MacroRegion(
                PartPlane.BottomFlange, OriginType.BottomLeft, Height);

            p1 = new Point2D(0, 0);
            p2 = new Point2D(A, 0);
            // The triangle's height along Y is the flange width minus B; for example, width 200
            // and B 120 put this corner at (0, 80).
            p3 = new Point2D(0, this.BottomFlangeWidth-B);

            region1.DrawLine(
                p1, p2);
            region1.DrawLine(
                p2, p3);
            region1.DrawLine(
                p3, p1);
            regions.Add(region1);
        }
    }
}
