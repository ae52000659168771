/*
 * Draws one closed four-sided front-web outline from the origin to (A, 0), then to (C, B), then to
 * (0, Height) and back down. It also draws a bottom-flange line across the full flange width at x
 * = A and appends both regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F13A")]
    internal sealed class G1F13A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion Front = new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft);
            MacroRegion BottomMiddle = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Front);
            Point2D P1 = new Point2D(0,0);
            Point2D P2 = new Point2D(A,0);
            Point2D P3 = new Point2D(C,B); 
            Point2D P4 = new Point2D(0,Height);
            BottomMiddle.DrawLine(P2.X, 0, P2.X, BottomFlangeWidth);
            Front.DrawLine(P1,P2);
            Front.DrawLine(P2,P3);
            Front.DrawLine(P3,P4);
            Front.DrawLine(P4,P1);
            regions.Add(Front);
            regions.Add(BottomMiddle);
        }
    }
}
