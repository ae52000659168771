/*
 * Mirrors the G1F16A cut about the web height, measuring C and B down from Height instead of up
 * from zero. The contour runs along the bottom edge to X = F, up to Height - C - B, on a slope to
 * (A, Height - C), and back along the left edge. A circle of radius R goes in a separate front-web
 * region, and a mark at X = F crosses the bottom flange.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager;

[MacroModeler(RobotName = "G1F16B")]
internal sealed class G1F16B : MacroManagerBase
{
    protected override void Draw2D()
    {
        var MAIN = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
        var REGION_1_BOTTOM_RECT = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
        var REGION_1_TOP_RECT = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, MAIN);

        var pts_21 = new Point2D(0, Height - C);
        var pts_0 = new Point2D(A, Height - C);
        var pts_17 = new Point2D(F, Height - C - B);
        var pts_25 = new Point2D(F, 0);
        var pts_23 = new Point2D(0, 0);
        // Centre R below the upper edge at X = A, so the circle touches that edge at pts_0.
        var pts_4 = new Point2D(A, Height - C - R);

        // Spans BottomFlangeWidth because this mark lies on the bottom flange.
        REGION_1_TOP_RECT.DrawLine(pts_25.X,0,pts_25.X,BottomFlangeWidth);

        MAIN.DrawLine(pts_23, pts_25);
        MAIN.DrawLine(pts_25, pts_17);
        MAIN.DrawLine(pts_17, pts_0);
        MAIN.DrawLine(pts_0, pts_21);
        MAIN.DrawLine(pts_21, pts_23);

        REGION_1_BOTTOM_RECT.DrawCircle(pts_4, R);
        regions.Add(MAIN);
        regions.Add(REGION_1_BOTTOM_RECT);
        regions.Add(REGION_1_TOP_RECT);
    }
}
