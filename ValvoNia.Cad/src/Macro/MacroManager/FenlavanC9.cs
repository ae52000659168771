/*
 * Builds the C9 2D outline from a bottom-left origin. It is a closed six-segment web outline whose
 * inner edge slopes by ALFA degrees, plus a top-flange line at the end of the top edge. ALFA keeps
 * its sign here, so a negative value puts the sloped points at negative x.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "C9")]
    sealed class FenlavanC9 : MacroManagerBase
    {
        protected override void Draw2D()
        {

            // This point is the upper end of the sloped edge: Height 300, B 40, TopFlangeThickness
            // 10 and ALFA 45 give (250, 290).
            var top = new devDept.Geometry.Point2D((Height - B - TopFlangeThickness) * Math.Tan((ALFA * Math.PI) / 180), Height - TopFlangeThickness);

            MacroRegion mrWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            mrWeb.DrawLine(0, 0, B * Math.Tan(Math.PI / 4.0), B);
            mrWeb.DrawLine(B * Math.Tan(Math.PI / 4.0), B, B * Math.Tan((ALFA * Math.PI) / 180), B);
            mrWeb.DrawLine(B * Math.Tan((ALFA * Math.PI) / 180), B, top.X, top.Y);
            // A 45° chamfer, TopFlangeThickness wide, rises to Height; the flange line below sits
            // at its end.
            mrWeb.DrawLine(top.X, top.Y, top.X + TopFlangeThickness * Math.Tan(Math.PI / 4.0), Height);
            mrWeb.DrawLine(top.X + TopFlangeThickness * Math.Tan(Math.PI / 4.0), Height, 0, Height);
            mrWeb.DrawLine(0, Height, 0, 0);
            regions.Add(mrWeb);

            MacroRegion mrFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, mrWeb);
            mrFlange.DrawLine(top.X + TopFlangeThickness * Math.Tan(Math.PI / 4.0), -TopFlangeWidth/2.0, top.X + TopFlangeThickness * Math.Tan(Math.PI / 4.0), TopFlangeWidth / 2.0);
            regions.Add(mrFlange);

        }
    }
}
