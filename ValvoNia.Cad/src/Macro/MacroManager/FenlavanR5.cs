/*
 * Draws one open line along the front web that steps between -B/2 and B/2 in a repeating trapezoid
 * wave, then runs flat at -B/2 out to Length.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Macro;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "R5")]
    sealed class FenlavanR5 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            // Each period is 2A + 2C long: half of A low, C rising, A high, C falling, and half of
            // A low. Length 560 with A = 100 and C = 25 gives 2 periods ending at x = 500.
            var n = Math.Floor(Length / (2 * A + 2 * C)).ToInt32(0);
            var region = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);
            double lastX = 0.0;
            for (int i = 0; i < n; i++)
            {
                double X = i * (A / 2 + C + A + C + A / 2);
                region.DrawLine(X, -B / 2, X + A / 2, -B / 2);
                region.DrawLine(X + A / 2, -B / 2, X + A / 2 + C, B / 2);
                region.DrawLine(X + A / 2 + C, B / 2, X + A / 2 + C + A, B / 2);
                region.DrawLine(X + A / 2 + C + A, B / 2, X + A / 2 + C + A + C, -B / 2);
                region.DrawLine(X + A / 2 + C + A + C, -B / 2, X + A / 2 + C + A + C + A / 2, -B / 2);
                lastX = X + A / 2 + C + A + C + A / 2;
            }
            // This fills the remainder after the last whole period. With no periods, lastX stays 0
            // and the line spans the full Length.
            region.DrawLine(lastX, -B / 2, Length, -B / 2);
            regions.Add(region);
        }
    }
}
