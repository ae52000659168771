/*
 * Draws A14 as a front web region measured from the top-left corner, followed by a top flange line
 * at x = A that is linked to that region. One side of the web region slants by |ALFA| degrees,
 * ends in a half-round of radius R and runs into a chamfered lower edge.
 */
using System;

using ValvoNia.Cad.Cam3D;

#pragma warning disable 0618 // В коде присутствует тип или член объекта, помеченный как устаревший.
namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "A14")]
    internal sealed class FenlavanA14 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Math.Abs gives the same outline for ALFA and -ALFA.
            double alfa = Math.Abs(ALFA) * Math.PI / 180;
            MacroRegion mrW = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            mrW.DrawLine(0, 0, A, 0, 0, 0, 0, 0);
            mrW.DrawLine(A, 0, A - (Height - D - R + R * Math.Sin(alfa)) * Math.Tan(alfa), -Height + D + R - R * Math.Sin(alfa), 0, 0, 0, 0);
            // The arc's ends are 2R·cos(alfa) apart in x and 2R·sin(alfa) apart in y, which is 2R
            // in all, so radius R gives a half circle. With alfa 0 the side is vertical at x = A
            // and the arc spans A - 2R to A.
            mrW.DrawArc(A - (Height - D - R + R * Math.Sin(alfa)) * Math.Tan(alfa) - 2 * R * Math.Cos(alfa), -Height + D + R + R * Math.Sin(alfa), A - (Height - D - R + R * Math.Sin(alfa)) * Math.Tan(alfa), -Height + D + R - R * Math.Sin(alfa), R, false, 0, 0, 0, 0);
            mrW.DrawLine(A - (Height - D - R + R * Math.Sin(alfa)) * Math.Tan(alfa) - 2 * R * Math.Cos(alfa), -Height + D + R + R * Math.Sin(alfa), A - ((Height - B - C) * Math.Tan(alfa) + 2 * R / Math.Cos(alfa)), -Height + B + C, 0, 0, 0, 0);
            mrW.DrawLine((A - ((Height - B - C) * Math.Tan(alfa) + 2 * R / Math.Cos(alfa))), -Height + B + C, 0, -Height + B, 0, 0, 0, 0);
            mrW.DrawLine(0, -Height + B, 0, 0, 0, 0, 0, 0);
            regions.Add(mrW);

            MacroRegion mrV = new MacroRegion(PartPlane.TopFlange, OriginType.TopLeft, mrW);
            mrV.DrawLine(A, 0, A, -TopFlangeWidth, 0, 0, 0, 0);
            regions.Add(mrV);
        }
    }
}
#pragma warning restore 0618 // В коде присутствует тип или член объекта, помеченный как устаревший.
