/*
 * Draws macro A5 with the A4 layout: a front-web outline shifted right by d, a left strip down to
 * Height and a slanted top-flange line. The corner at (A + d, -B) is rounded by an arc of radius
 * R, drawn with its flag set to false.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "A5")]
    sealed internal class FenlavanA5 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // ALFA is in degrees and its magnitude is used, so d stays non-negative whatever the
            // sign of ALFA.
            double d = TopFlangeWidth / 2.0 * Math.Tan(Math.Abs(ALFA / 180.0 * Math.PI));
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

            region.DrawLine(0, 0, A + d, 0);
            region.DrawLine(A + d, 0, A + d, -B + R);
            // With A=100, d=50, B=60, R=10 the arc joins (140,-60) and (150,-50).
            region.DrawArc(A + d - R, -B, A + d, -B + R, R, false);
            region.DrawLine(A + d - R, -B, C + d, -B);
            region.DrawLine(C + d, -B, d, -B - C);
            region.DrawLine(d, -B - C, d, -Height);
            region.DrawLine(d, -Height, 0, -Height);
            region.DrawLine(0, -Height, 0, 0);

            regions.Add(region);

            var pattern = new MacroRegion(PartPlane.TopFlange, OriginType.Default, region);
            pattern.DrawLine(A + d + TopFlangeWidth / 2.0 * Math.Tan(ALFA / 180.0 * Math.PI), TopFlangeWidth / 2.0,
                            A + d - TopFlangeWidth / 2.0 * Math.Tan(ALFA / 180.0 * Math.PI), -TopFlangeWidth / 2.0);

            regions.Add(pattern);
        }
    }
}
