/*
 * Draws one circle in the front web centred at (A, B) with radius C / 2, so C is its diameter;
 * ALFA and D are passed through to the circle.
 */
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F31")]
    internal sealed class G3F31 : MacroManagerBase
    {
        //N5=Otvor u web-u
        protected override void Draw2D()
        {
            MacroRegion flange = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            flange.DrawCircle(A, B, C / 2, ALFA, 0, D, 0);
            regions.Add(flange);
        }
    }
}
