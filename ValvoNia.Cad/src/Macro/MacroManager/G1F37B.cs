/*
 * Builds one closed outline on the bottom flange plane and adds it to regions. The path runs
 * point2D3, point2D2, point2D6, then an arc or a line to point2D5, then point2D4, the origin and
 * back to point2D3. Its heights are measured from half the flange width plus half the web
 * thickness.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.MacroManager;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F37B")]
    internal sealed class G1F37B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion macro = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
            Point2D point2D = new Point2D(0, 0);
            // The y value is BottomFlangeWidth/2 + WebThickness/2 + B, so width 200, web 10 and B
            // 20 give 125, and point2D3 adds C above that.
            Point2D point2D2 = new Point2D(D, BottomFlangeWidth / 2 + WebThickness / 2 + B);
            Point2D point2D3 = new Point2D(0, BottomFlangeWidth / 2 + WebThickness / 2 + B + C);
            macro.DrawLine(point2D3, point2D2);
            Point2D point2D4 = new Point2D(A, 0);
            Point2D point2D5 = new Point2D(A, BottomFlangeWidth / 2 + WebThickness / 2);
            // point2D6 sits R to the left of point2D5 and B above it, so the closing segment spans
            // R across and B up.
            Point2D point2D6 = new Point2D(A - R, BottomFlangeWidth / 2 + WebThickness / 2 + B);
            macro.DrawLine(point2D2, point2D6);
            // A zero radius draws a straight line between point2D6 and point2D5 in place of the
            // arc.
            if (R != 0)
            {
                macro.DrawArc(point2D5, point2D6, R);
            }
            else
            {
                macro.DrawLine(point2D6, point2D5);
            }

            macro.DrawLine(point2D5, point2D4);
            macro.DrawLine(point2D4, point2D);
            macro.DrawLine(point2D, point2D3);
            regions.Add(macro);
        }
    }
}
