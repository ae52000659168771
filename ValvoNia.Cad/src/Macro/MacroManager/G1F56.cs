/*
 * Draw2D draws one closed rectangle, A wide and C tall, centred B below the top edge of the front
 * web. It also adds six regions that each hold a single line, drawn with ALFA as the third
 * argument. Three are on the front web: the full-height edge at x = 0 and the two long edges of
 * that upper rectangle. The other three are on the back web: the same full-height edge and the two
 * long edges of a matching rectangle centred B above the bottom. That lower rectangle is never
 * drawn as a closed contour.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Macro.MacroManager;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F56")]
    internal sealed class G1F56 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion regionSection1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
            MacroRegion regionTFL1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion regionTFL2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion regionTFL3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion regionBFL1 = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
            MacroRegion regionBFL2 = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
            MacroRegion regionBFL3 = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
            // With Height 400, B 50 and C 20, the upper rectangle spans y 340 to 360 and the lower
            // one spans y 40 to 60.
            Point2D p = new Point2D(0, Height - B - C / 2d);
            Point2D p1 = new Point2D(A, Height - B - C / 2d);
            Point2D p2 = new Point2D(A, Height - B + C / 2d);
            Point2D p3 = new Point2D(0, Height - B + C / 2d);
            Point2D p4 = new Point2D(0, B - C / 2d);
            Point2D p5 = new Point2D(A, B - C / 2d);
            Point2D p6 = new Point2D(A, B + C / 2d);
            Point2D p7 = new Point2D(0, B + C / 2d);
            Point2D p8 = new Point2D(0, 0);
            Point2D p9 = new Point2D(0, Height);
            regionSection1.DrawLine(p, p1, 0, 0, 0, 0);
            regionSection1.DrawLine(p1, p2, 0, 0, 0, 0);
            regionSection1.DrawLine(p2, p3, 0, 0, 0, 0);
            regionSection1.DrawLine(p3, p, 0, 0, 0, 0);
            regionTFL1.DrawLine(p8, p9, ALFA, 0, 0, 0);
            regionTFL2.DrawLine(p, p1, ALFA, 0, 0, 0);
            regionTFL3.DrawLine(p2, p3, ALFA, 0, 0, 0);
            regionBFL1.DrawLine(p8, p9, ALFA, 0, 0, 0);
            // regionBFL2 takes the lower long edge (p4 → p5) and regionBFL3 the upper one (p6 →
            // p7), which is drawn from x = A back to x = 0.
            regionBFL2.DrawLine(p4, p5, ALFA, 0, 0, 0);
            regionBFL3.DrawLine(p6, p7, ALFA, 0, 0, 0);
            this.regions.Add(regionSection1);
            this.regions.Add(regionTFL1);
            this.regions.Add(regionTFL2);
            this.regions.Add(regionTFL3);
            this.regions.Add(regionBFL1);
            this.regions.Add(regionBFL2);
            this.regions.Add(regionBFL3);
        }
    }
}
