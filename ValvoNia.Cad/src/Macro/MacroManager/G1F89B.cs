/*
 * Draws the G1F89B geometry as the y-mirror of G1F89A on the top flange. It builds a closed
 * seven-segment outline with one radius R arc, measured from TopFlangeWidth down to 0. It also
 * draws a single slanted line on the front web, created with that outline as its third argument.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F89B")]

    sealed class G1F89B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mainContour = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            MacroRegion topContour1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, mainContour);

            Point2D v0;
            Point2D v1;
            Point2D v5;
            Point2D v6;
            Point2D v7;
            Point2D v8;
            Point2D v11;

            v6 = new Point2D(0, TopFlangeWidth);
            v8 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), TopFlangeWidth);
            v11 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), A);
            v0 = new Point2D(B - R, A);
            v1 = new Point2D(B, A - R);            
            v7 = new Point2D(B, 0);            
            v5 = new Point2D(0, 0);

            mainContour.DrawLine(v6, v8);
            mainContour.DrawLine(v8, v11);
            mainContour.DrawLine(v11, v0);
            // The arc is passed as v1 then v0, the reverse of the outline's order, with the same
            // flag as G1F89A.
            mainContour.DrawArc(v1, v0, R, false);
            mainContour.DrawLine(v1, v7);
            mainContour.DrawLine(v7, v5);
            mainContour.DrawLine(v5, v6);

            // The line runs from (0, Height) down to (-Height * tan(ALFA), 0), the reverse of
            // G1F89A's direction.
            topContour1.DrawLine(0, Height, -Height * Math.Tan(ALFA * Math.PI / 180), 0);

            regions.Add(mainContour);
            regions.Add(topContour1);
        }
    }

}
