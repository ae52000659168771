/*
 * Builds a triangular notch on the front web and a single top-flange line at x = 0 spanning
 * TopFlangeWidth / 2 ± (WebThickness / 2 + WebRadius), and appends both regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F83")]
    internal sealed class G2F83 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            MacroRegion topFlange;

            topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, web);

            // The notch is symmetric about y = Height - A, so Height 300, A 50 and B 10 give (0,
            // 240), (10, 250) and (0, 260).
            var notchBottom = new Point2D(0d, Height - A - B);
            var notchTip = new Point2D(B, Height - A);
            var notchTop = new Point2D(0d, Height - A + B);

            web.DrawLine(notchBottom, notchTip);
            web.DrawLine(notchTip, notchTop);
            web.DrawLine(notchTop, notchBottom);

            topFlange.DrawLine(0, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            regions.Add(web);
            regions.Add(topFlange);
        }
    }
}
