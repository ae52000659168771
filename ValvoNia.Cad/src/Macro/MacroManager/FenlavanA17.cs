/*
 * Draws A17 as one front web region and a top flange line at the top edge of the bevel. The web
 * region's top corner is bevelled by |ALFA| through the flange thickness, with a half-round of
 * radius R at the lower right and a 45° chamfer at the lower left.
 */
using System;

using ValvoNia.Cad.Cam3D;

#pragma warning disable 0618 // В коде присутствует тип или член объекта, помеченный как устаревший.
namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "A17")]
    internal sealed class FenlavanA17 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            double alfa = Math.Abs(ALFA) * Math.PI / 180;
            MacroRegion mrW = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            // Starting TopFlangeThickness·tan(alfa) past A - D makes the next line drop
            // TopFlangeThickness as it returns to A - D. For example, thickness 10 and ALFA 45
            // start it 10 beyond A - D.
            mrW.DrawLine(0, 0, A - D + TopFlangeThickness * Math.Tan(alfa), 0, 0, 0, 0, 0);
            mrW.DrawLine(A - D + TopFlangeThickness * Math.Tan(alfa), 0, A - D, -TopFlangeThickness, 0, 0, 0, 0);
            mrW.DrawLine(A - D, -TopFlangeThickness, A, -TopFlangeThickness, 0, 0, 0, 0);
            mrW.DrawLine(A, -TopFlangeThickness, A, -TopFlangeThickness - B, 0, 0, 0, 0);
            mrW.DrawArc((A - 2 * R), -TopFlangeThickness - B, A, -TopFlangeThickness - B, R, false, 0, 0, 0, 0);
            mrW.DrawLine(A - 2 * R, -TopFlangeThickness - B, C, -TopFlangeThickness - B, 0, 0, 0, 0);
            mrW.DrawLine(C, -TopFlangeThickness - B, 0, -TopFlangeThickness - B - C, 0, 0, 0, 0);
            mrW.DrawLine(0, -TopFlangeThickness - B - C, 0, 0, 0, 0, 0, 0);
            regions.Add(mrW);

            MacroRegion mrV = new MacroRegion(PartPlane.TopFlange, OriginType.TopLeft, mrW);
            // This line passes the signed ALFA and TopFlangeThickness as its extra arguments
            // instead of zeros.
            mrV.DrawLine(A - D + TopFlangeThickness * Math.Tan(alfa), 0, A - D + TopFlangeThickness * Math.Tan(alfa), -TopFlangeWidth, ALFA, 0, TopFlangeThickness, 0);
            regions.Add(mrV);
        }
    }
}
#pragma warning restore 0618 // В коде присутствует тип или член объекта, помеченный как устаревший.
