/*
 * Adds five right-triangle regions: two on the front web, two on the bottom flange and one on the
 * top flange. Each triangle has one leg of length (thickness − A) along y and one of that length
 * times tan(ALFA) along x, with the right angle on x = 0. The front-web triangles use
 * BottomFlangeThickness and sit at y = 0 and y = Height. The flange triangles use WebThickness.
 * All five regions are appended in creation order.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F75")]
    internal sealed class G1F75 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion baselineVert = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
            MacroRegion baselineHori = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
            MacroRegion baselineBottom = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
            // baselineMid and baselineTop pass Height/2 − B/2 as the third constructor argument,
            // where the other regions pass Height or BottomFlangeWidth.
            MacroRegion baselineMid = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height / 2d - B / 2d);
            MacroRegion baselineTop = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Height / 2d - B / 2d);

            Point2D p1 = new Point2D(0, 0);
            // ALFA is in degrees and is converted to radians for Math.Tan. For example,
            // BottomFlangeThickness = 20, A = 5 and ALFA = 30 give legs of 15 and 15·tan 30° ≈
            // 8.66. Near 90° the tangent grows without bound, and a thickness below A gives
            // negative legs that flip the triangle.
            Point2D p2 = new Point2D((BottomFlangeThickness - A) * Math.Tan(ALFA * Math.PI / 180d), 0d);
            Point2D p3 = new Point2D(0d, BottomFlangeThickness - A);
            Point2D p4 = new Point2D(0d, Height);
            Point2D p5 = new Point2D((BottomFlangeThickness - A) * Math.Tan(ALFA * Math.PI / 180d), Height);
            // p4–p6 mirror p1–p3 downward from y = Height, so this triangle hangs from the top
            // edge instead of standing on y = 0.
            Point2D p6 = new Point2D(0d, Height - BottomFlangeThickness + A);
            Point2D p7 = new Point2D(0, 0);
            Point2D p8 = new Point2D((WebThickness - A) * Math.Tan(ALFA * Math.PI / 180d), 0d);
            Point2D p9 = new Point2D(0d, WebThickness - A);
            Point2D p10 = new Point2D(0d, BottomFlangeWidth);
            Point2D p11 = new Point2D((WebThickness - A) * Math.Tan(ALFA * Math.PI / 180d), BottomFlangeWidth);
            // p10–p12 mirror the web-thickness triangle downward from y = BottomFlangeWidth in the
            // same way. p13–p15 repeat p7–p9 unchanged for the top-flange region.
            Point2D p12 = new Point2D(0d, BottomFlangeWidth - WebThickness + A);
            Point2D p13 = new Point2D(0, 0);
            Point2D p14 = new Point2D((WebThickness - A) * Math.Tan(ALFA * Math.PI / 180d), 0d);
            Point2D p15 = new Point2D(0d, WebThickness - A);

            baselineVert.DrawLine(p1, p2, 0d, 0d, 0d, 0d);
            baselineVert.DrawLine(p2, p3, 0d, 0d, 0d, 0d);
            baselineVert.DrawLine(p3, p1, 0d, 0d, 0d, 0d);

            baselineHori.DrawLine(p4, p5, 0d, 0d, 0d, 0d);
            baselineHori.DrawLine(p5, p6, 0d, 0d, 0d, 0d);
            baselineHori.DrawLine(p6, p4, 0d, 0d, 0d, 0d);

            baselineBottom.DrawLine(p7, p8, 0d, 0d, 0d, 0d);
            baselineBottom.DrawLine(p8, p9, 0d, 0d, 0d, 0d);
            baselineBottom.DrawLine(p9, p7, 0d, 0d, 0d, 0d);

            baselineMid.DrawLine(p10, p11, 0d, 0d, 0d, 0d);
            baselineMid.DrawLine(p11, p12, 0d, 0d, 0d, 0d);
            baselineMid.DrawLine(p12, p10, 0d, 0d, 0d, 0d);

            baselineTop.DrawLine(p13, p14, 0d, 0d, 0d, 0d);
            baselineTop.DrawLine(p14, p15, 0d, 0d, 0d, 0d);
            baselineTop.DrawLine(p15, p13, 0d, 0d, 0d, 0d);

            regions.Add(baselineVert);
            regions.Add(baselineHori);
            regions.Add(baselineBottom);
            regions.Add(baselineMid);
            regions.Add(baselineTop);
        }
    }
}
