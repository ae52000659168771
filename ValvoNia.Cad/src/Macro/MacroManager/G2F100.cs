/*
 * Draws one circle of radius R on the top flange, centred at x = -A and at y = TopFlangeWidth / 2
 * + B, and adds it to regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F100")]
    sealed class G2F100:MacroManagerBase
    {
        protected override void Draw2D()
        {
            Point2D cordePt;

            var fure = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
           
            cordePt = new Point2D(-A, TopFlangeWidth / 2 + B);
            fure.DrawCircle(cordePt, R);
           
            regions.Add(fure);
        }
    }

}
