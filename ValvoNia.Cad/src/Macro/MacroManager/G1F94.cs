/*
 * Adds two regions: a circle of radius R centred at the front web's default origin, and one
 * straight line on a top flange region that is built with the web region.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F94")]
    internal sealed class G1F94 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mainRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);


            mainRegion.DrawCircle(new Point2D(), R);
            regions.Add(mainRegion);

            MacroRegion region2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, mainRegion);
            // ALFA is in degrees, and the endpoints at ±Height·tan(ALFA) put the line through the
            // origin; for example, Height 100 and ALFA 45 give (-100, 100) to (100, -100).
            region2.DrawLine(-Height * Math.Tan(ALFA / 180 * Math.PI), Height, Height * Math.Tan(ALFA / 180 * Math.PI), -Height);
            regions.Add(region2);
        }
    }
}
