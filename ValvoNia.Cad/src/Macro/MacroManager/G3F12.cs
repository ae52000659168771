/*
 * Adds two separate circular regions of radius R on the top flange. num is B/2 times tan(ALFA). So
 * the lower circle's top point (A + num, −B/2) and the upper circle's bottom point (A − num, B/2)
 * are B apart vertically, on a line through (A, 0) at ALFA degrees from vertical.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F12")]
    sealed class G3F12 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            double num = Math.Sin(ALFA * Math.PI / 180) * B / (2 * Math.Cos(ALFA * Math.PI / 180));

            MacroRegion macroRegion1 = new MacroRegion(PartPlane.TopFlange);
            
            Point2D center = new Point2D(A + num, -B / 2 - R);

            macroRegion1.DrawCircle(center, R);

            MacroRegion macroRegion2 = new MacroRegion(PartPlane.TopFlange);

            Point2D center1 = new Point2D(A - num, B / 2 + R);

            macroRegion2.DrawCircle(center1, R);

            regions.Add(macroRegion1);
            regions.Add(macroRegion2);
        }
    }
}
