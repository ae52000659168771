/*
 * Traces one closed seven-edge outline on the top flange and adds it to regions. The region uses a
 * bottom-left origin and takes A as its third argument. The outline runs from (0,0) along y = 0,
 * up to height E at x = B + C + D, and then inward to the notch line at TopFlangeWidth − F. It
 * then rises to the full width at x = B and returns along x = 0.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F99")]
    sealed class G2F99:MacroManagerBase
    {

        protected override void Draw2D()
        {
            Point2D pt1, pt2, pt3, pt4, pt5, pt6, pt7;

            var leg1_Pos_Measured = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, A);

            pt6 = new Point2D(B, TopFlangeWidth);
            pt2 = new Point2D(0, 0);
            pt3 = new Point2D(B + C + D, 0);
            pt4 = new Point2D(B + C + D, E);
            pt5 = new Point2D(B + C, TopFlangeWidth - F);
            pt7 = new Point2D(B, TopFlangeWidth - F);
            pt1 = new Point2D(0, TopFlangeWidth);


            // Each line starts where the previous one ended and the last ends at pt2, so the path
            // is closed; with B = 10, C = 20 and D = 5, the bottom edge runs from x = 0 to x = 35.
            leg1_Pos_Measured.DrawLine(pt2, pt3);
            leg1_Pos_Measured.DrawLine(pt3, pt4);
            leg1_Pos_Measured.DrawLine(pt4, pt5);
            leg1_Pos_Measured.DrawLine(pt5, pt7);
            leg1_Pos_Measured.DrawLine(pt7, pt6);
            leg1_Pos_Measured.DrawLine(pt6, pt1);
            leg1_Pos_Measured.DrawLine(pt1, pt2);


            regions.Add(leg1_Pos_Measured);

        }
    }

}
