/*
 * Draws one closed six-point contour on the bottom flange. It has an edge from (B, 0) slanting
 * back to X = 0 and a gap of width C centred across the flange. Another edge goes from that gap
 * out to (A, BottomFlangeWidth).
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager;

[MacroModeler(RobotName = "G1F19")]
internal sealed class G1F19 : MacroManagerBase
{
    protected override void Draw2D()
    {
        var BOTTOM_FLANGE = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

        var pts_0 = new Point2D(0, 0);
        var pts_2 = new Point2D(B, 0);
        // The gap is centred on BottomFlangeWidth / 2; for example width 200 and C = 40 place it
        // from Y = 80 to Y = 120.
        var pts_8 = new Point2D(0, BottomFlangeWidth / 2 - C / 2);
        var pts_6 = new Point2D(0, BottomFlangeWidth / 2 + C / 2);
        var pts_4 = new Point2D(A, BottomFlangeWidth);
        var pts_5 = new Point2D(0, BottomFlangeWidth);

        BOTTOM_FLANGE.DrawLine(pts_0, pts_2);
        BOTTOM_FLANGE.DrawLine(pts_2, pts_8);
        BOTTOM_FLANGE.DrawLine(pts_8, pts_6);
        BOTTOM_FLANGE.DrawLine(pts_6, pts_4);
        BOTTOM_FLANGE.DrawLine(pts_4, pts_5);
        // Returns along X = 0 from BottomFlangeWidth to the origin, passing over the pts_8 to
        // pts_6 stretch of the gap.
        BOTTOM_FLANGE.DrawLine(pts_5, pts_0);
        regions.Add(BOTTOM_FLANGE);
    }
}
