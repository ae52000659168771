/*
 * Draws one closed four-sided slot on the front web, centred at height B with vertical width C;
 * its lower edge reaches X = A, its upper edge X = D, and the right side slopes when A and D
 * differ.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager;

[MacroModeler(RobotName = "G1F17")]
internal sealed class G1F17 : MacroManagerBase
{
    protected override void Draw2D()
    {
        var webRegion = new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft);

        // For example B = 100 and C = 20 put the lower edge at Y = 90 and the upper edge at Y =
        // 110.
        var pts_1 = new Point2D(0, B - C / 2);
        var pts_3 = new Point2D(A, B - C / 2);
        var pts_6 = new Point2D(D, B + C / 2);
        var pts_8 = new Point2D(0, B + C / 2);

        webRegion.DrawLine(pts_1, pts_3);
        webRegion.DrawLine(pts_3, pts_6);
        webRegion.DrawLine(pts_6, pts_8);
        webRegion.DrawLine(pts_8, pts_1);
        
        regions.Add(webRegion);
    }
}
