/*
 * Draws a front-web contour whose lower edge sits at Y = C from X = 0 to A, rises on a slope to
 * (F, C + B), then goes straight up to Height and back along the top and left edges. A circle of
 * radius R goes into its own front-web region, and a mark at X = F crosses the top flange in a
 * region tied to MAIN.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager;

[MacroModeler(RobotName = "G1F16A")]
internal sealed class G1F16A : MacroManagerBase
{
    protected override void Draw2D()
    {
        var MAIN = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
        var REGION_1_BOTTOM_BOTTOM_RECT = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
        var REGION_1_TOP_RECT = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, MAIN);

        var pointsMain = new Point2D(0, C);
        var pointsMain_2 = new Point2D(A, C);
        var pointsMain_6 = new Point2D(F, C + B);
        var pointsMain_7 = new Point2D(F, Height);
        var pointsMain_9 = new Point2D(0, Height);
        // Circle centre lies R above the lower edge at X = A, so the circle touches that edge at
        // pointsMain_2.
        var pointsMain_4 = new Point2D(A, C + R);

        // The flange mark at X = F uses TopFlangeWidth as its length, since it lies on
        // the top flange.
        REGION_1_TOP_RECT.DrawLine(pointsMain_7.X, 0, pointsMain_7.X, TopFlangeWidth);

        // Drawing main flange
        MAIN.DrawLine(pointsMain, pointsMain_2);
        // From (A, C) the slope climbs to (F, C + B), so when F equals A this edge is vertical.
        MAIN.DrawLine(pointsMain_2, pointsMain_6);
        MAIN.DrawLine(pointsMain_6, pointsMain_7);
        MAIN.DrawLine(pointsMain_7, pointsMain_9);
        MAIN.DrawLine(pointsMain_9, pointsMain);
        REGION_1_BOTTOM_BOTTOM_RECT.DrawCircle(pointsMain_4, R);

        regions.Add(MAIN);
        regions.Add(REGION_1_BOTTOM_BOTTOM_RECT);
        regions.Add(REGION_1_TOP_RECT);
    }
}
