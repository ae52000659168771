/*
 * Draws one closed triangle on the front web, with a base B wide centred on x = A at height C + D
 * and an apex at (A, C), so the apex points down when D is positive.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F16")]
    sealed class G3F16 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            Point2D p1, p2, p3;
            var region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            p1 = new Point2D(A - B / 2, C + D);
            p2 = new Point2D(A + B / 2, C + D);
            p3 = new Point2D(A, C);
            region.DrawLine(p1, p2, 0, 0, 0, 0);
            region.DrawLine(p2, p3, 0, 0, 0, 0);
            region.DrawLine(p3, p1, 0, 0, 0, 0);
            regions.Add(region);
        }
    }
}
