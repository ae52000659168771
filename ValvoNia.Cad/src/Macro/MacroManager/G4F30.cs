/*
 * Draws two mirrored open outlines. On the front web, three connected lines run from the
 * bottom-left corner through (A, B) and (Length, D) to X = Length - C on the bottom edge. The same
 * path, reflected about mid-height so that each Y becomes Height minus Y, is drawn on the back
 * web. Both regions go into the regions list, front first.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F30")]
    internal sealed class G4F30 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion onAppleRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            {
                /**************************** Draw Outline *************************/
                MacroRegion region = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);

                Point3D p1 = new Point3D(0, 0);
                Point3D p2 = new Point3D(A, B);
                Point3D p3 = new Point3D(Length, D);
                Point3D p4 = new Point3D(Length - C, 0.00);

                // Each point mirrors p1–p4 as Height - Y, so here B and D measure down from the
                // top edge.
                Point3D p21 = new Point3D(0.00, Height);
                Point3D p22 = new Point3D(A, Height - B);
                Point3D p23 = new Point3D(Length, Height - D);
                Point3D p24 = new Point3D(Length - C, Height);

                onAppleRegion.DrawLine((Point2D)p1, (Point2D)p2);
                onAppleRegion.DrawLine((Point2D)p2, (Point2D)p3);
                onAppleRegion.DrawLine((Point2D)p3, (Point2D)p4);

                region.DrawLine((Point2D)p21, (Point2D)p22);
                region.DrawLine((Point2D)p22, (Point2D)p23);
                region.DrawLine((Point2D)p23, (Point2D)p24);

                regions.Add(onAppleRegion);
                regions.Add(region);
            }
        }
    }
}
