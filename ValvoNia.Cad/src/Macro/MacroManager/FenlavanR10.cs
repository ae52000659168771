/*
 * Repeats a pair of open five-segment outlines along the front web: one drawn from the bottom-left
 * origin and rising to B, and one drawn from the top-left origin that mirrors it downward,
 * reversed left to right and shifted right by D2. Pairs repeat at a pitch of A + T, as many whole
 * pitches as fit in Length.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Macro;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "R10")]
    sealed class FenlavanR10 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            // Only whole repeats are drawn. Length 1000 with A + T = 90 gives floor(11.1) = 11
            // pairs, and a count of zero or less draws nothing.
            var count = Math.Floor(Length / (A+T)).ToInt32(0);
            MacroRegion region = null, subRegion = null;
            double X = A - G - D, D2, H;
            H = (Height - B - C - R) * X / (B - C);
            D2 = A - X - H;
            for (int i=0;i<count;i++)
            {
                double x = i * (A + T);
                region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                region.DrawLine(x, 0, x, C);
                region.DrawLine(x, C, x + D, B);
                region.DrawLine(x + D, B, x + D + G, B);
                region.DrawLine(x + D + G, B, x + A, C);
                region.DrawLine(x + A, C, x + A, 0);
                regions.Add(region);

                x += D2;
                subRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                subRegion.DrawLine(x, 0, x, -C);
                subRegion.DrawLine(x, -C, x + A - D - G, -B);
                subRegion.DrawLine(x + A - D - G, -B, x + A - D, -B);
                subRegion.DrawLine(x + A - D, -B, x + A, -C);
                subRegion.DrawLine(x + A, -C, x + A, 0);
                regions.Add(subRegion);
            }
        }
    }
}
