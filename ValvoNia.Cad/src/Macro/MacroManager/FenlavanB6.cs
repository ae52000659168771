/*
 * Adds one triangle on the top flange plane with corners at (0, TopFlangeWidth / 2 + 1), the
 * computed top corner and (0, TopFlangeWidth / 2 - B).
 */
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "B6")]
    internal sealed class FenlavanB6 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Tan of this angle gives back A / B, so A = 20 and B = 10 put the top corner at x =
            // 22.
            double alfa = System.Math.Atan(A / B);

            MacroRegion region = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);

            region.DrawLine(0, TopFlangeWidth / 2 + 1, A + System.Math.Tan(alfa), (TopFlangeWidth / 2) + 1, 0, 0, 0, 0);

            region.DrawLine(A + System.Math.Tan(alfa), TopFlangeWidth / 2 + 1, 0, (TopFlangeWidth / 2) - B, 0, 0, 0, 0);

            region.DrawLine(0, TopFlangeWidth / 2 - B, 0, (TopFlangeWidth / 2) + 1, 0, 0, 0, 0);

            regions.Add(region);
        }
    }
}
