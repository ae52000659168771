/*
 * Cuts a four-sided notch in the front web whose top edge, B wide, lies at Height and whose lower
 * edge, C wide, lies at height D, both centred on A.
 */
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    //N4A=Trokutasti izrez na gornjem rubu web-a
    [MacroModeler(RobotName = "G3F30A")]
    internal sealed class G3F30A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            Point2D topLeft;
            Point2D topLeft2D;
            Point2D topLeft2D1;
            Point2D topLeft2D2;

            MacroRegion flange = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);

            topLeft = new Point2D(A - B / 2d, Height);
            topLeft2D = new Point2D(A + B / 2d, Height);
            topLeft2D1 = new Point2D(A + C / 2d, D);
            topLeft2D2 = new Point2D(A - C / 2d, D);

            // The lines run top, right, bottom, left, each starting where the last ended, so the
            // outline closes; with A 100, B 40 and C 10 the top spans 80 to 120 and the bottom
            // spans 95 to 105.
            flange.DrawLine(topLeft, topLeft2D, 0, 0, 0, 0);
            flange.DrawLine(topLeft2D, topLeft2D1, 0, 0, 0, 0);
            flange.DrawLine(topLeft2D1, topLeft2D2, 0, 0, 0, 0);
            flange.DrawLine(topLeft2D2, topLeft, 0, 0, 0, 0);

            regions.Add(flange);
        }
    }
}
