/*
 * Draws macro A4 as a front-web outline shifted right by d, which is half the top flange width
 * times the tangent of ALFA. A strip of width d runs down the left edge to the full Height. A
 * slanted line is drawn across the top flange.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "A4")]
    sealed internal class FenlavanA4 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // ALFA is read in degrees and its magnitude is used, so d is never negative;
            // TopFlangeWidth 200 and ALFA 45 give d = 100.
            double d = TopFlangeWidth / 2.0 * Math.Tan(Math.Abs(ALFA / 180.0 * Math.PI));

            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

            region.DrawLine(0, 0, A + d, 0);
            region.DrawLine(A + d, 0, A + d, -B);
            region.DrawLine(A + d, -B, C + d, -B);
            region.DrawLine(C + d, -B, d, -B - C);
            region.DrawLine(d, -B - C, d, -Height);
            region.DrawLine(d, -Height, 0, -Height);
            region.DrawLine(0, -Height, 0, 0);

            regions.Add(region);

            var pattern = new MacroRegion(PartPlane.TopFlange, OriginType.Default, region);
            // Tan keeps ALFA's sign here, so for either sign the line's x spans A to A + 2d and
            // only the end at +half-width changes.
            pattern.DrawLine(A + d + TopFlangeWidth / 2.0 * Math.Tan(ALFA / 180.0 * Math.PI), TopFlangeWidth / 2.0,
                            A + d - TopFlangeWidth / 2.0 * Math.Tan(ALFA / 180.0 * Math.PI), -TopFlangeWidth / 2.0);

            regions.Add(pattern);
        }
    }
}
