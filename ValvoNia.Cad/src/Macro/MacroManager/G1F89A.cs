/*
 * Draws the G1F89A geometry: a closed seven-segment outline on the bottom flange with one radius R
 * arc at its inner corner, and a single slanted line on the front web created with that outline as
 * its third argument.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F89A")]

    sealed class G1F89A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mainContour = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion topContour1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, mainContour);

            Point2D v0;
            Point2D v1;
            Point2D v5;
            Point2D v7;
            Point2D v8;
            Point2D v9;
            Point2D v10;

            v5 = new Point2D(0, 0);
            // Both right-hand points lie Height * tan(ALFA) from x = 0; Height 200 and ALFA 10
            // give about 35.3.
            v8 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), 0);
            v7 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth - A);
            v0 = new Point2D(B - R, BottomFlangeWidth - A);
            v1 = new Point2D(B, BottomFlangeWidth - A + R); 
            v10 = new Point2D(B, BottomFlangeWidth);
            v9 = new Point2D(0, BottomFlangeWidth);

            mainContour.DrawLine(v5, v8);
            mainContour.DrawLine(v8, v7);
            mainContour.DrawLine(v7, v0);
            mainContour.DrawArc(v0, v1, R, false);
            mainContour.DrawLine(v1, v10);
            mainContour.DrawLine(v10, v9);
            mainContour.DrawLine(v9, v5);

            // The web line leans back by the same Height * tan(ALFA), running from (0, 0) to that
            // offset left of x = 0 at the top.
            topContour1.DrawLine(0, 0, -Height * Math.Tan(ALFA * Math.PI / 180), Height);

            regions.Add(mainContour);
            regions.Add(topContour1);
        }
    }

   

}
