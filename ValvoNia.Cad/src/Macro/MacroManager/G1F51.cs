/*
 * Builds the G1F51 cut as a rectangle on the top flange and one slanted line in a front web region
 * constructed with the top flange region. The rectangle is A deep and B wide, centred on half of
 * BottomFlangeWidth, and the sign of ALFA sets the line's direction.
 */
using System;

using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Cam3D;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F51")]
    internal sealed class G1F51 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            MacroRegion topFlangeBevel = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, topFlange);
            Point2D point1 = new Point2D(0, BottomFlangeWidth / 2 - B / 2);
            Point2D point2 = new Point2D(A, BottomFlangeWidth / 2 - B / 2);
            Point2D point3 = new Point2D(A, BottomFlangeWidth / 2 + B / 2);
            Point2D point4 = new Point2D(0, BottomFlangeWidth / 2 + B / 2);
            topFlange.DrawLine(point1, point2);
            topFlange.DrawLine(point2, point3);
            topFlange.DrawLine(point3, point4);
            topFlange.DrawLine(point4, point1);

            // Negative ALFA runs the line from the origin up and out to A plus the height's
            // offset; zero or positive ALFA runs it from the top down, so ALFA 0 gives a vertical
            // line on x = 0.
            if (ALFA < 0)
            {
                topFlangeBevel.DrawLine(0, 0, A + Height * Math.Tan(-ALFA * Math.PI / 180), Height);
            }
            else
            {
                topFlangeBevel.DrawLine(0, Height, Height * Math.Tan(ALFA * Math.PI / 180), 0);
            }
            regions.Add(topFlange);
            regions.Add(topFlangeBevel);
        }
    }
}
