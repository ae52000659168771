/*
 * Draws one closed triangle on the front web, with a base B wide centred on x = A at height C and
 * an apex at (A, C + D), so the apex sits above the base when D is positive.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F15")]
    sealed class G3F15 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            Point2D p1, p2, p3;

            var region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            p1 = new Point2D(A - B / 2, C);
            p2 = new Point2D(A + B / 2, C);
            p3 = new Point2D(A, C + D);

            region.DrawLine(p1, p2, 0, 0, 0, 0);
            region.DrawLine(p2, p3, 0, 0, 0, 0);
            region.DrawLine(p3, p1, 0, 0, 0, 0);
            regions.Add(region);
        }
    }
}
