/*
 * Adds one closed outline on the top flange plane, built with TopFlangeThickness + WebRadius: two
 * straight edges from x = E - A / 2 to E + A / 2 at y = B + R and y = B - R, joined at each end by
 * an arc drawn with R. I-section profiles use B directly as the y offset, and every other profile
 * shifts all y values by -TopFlangeWidth / 2.
 */
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "B11")]
    internal sealed class FenlavanB11 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.GetPart().GetProfile().Type == SectionType.I)
            {
                MacroRegion region = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);

                region.DrawLine(E - A / 2, B + R, E + A / 2, B + R, 0, 0, 0, 0);

                region.DrawArc(E + A / 2, B - R, E + A / 2, B + R, R, false, 0, 0, 0, 0);

                region.DrawLine(E + A / 2, B - R, E - A / 2, B - R, 0, 0, 0, 0);
                region.DrawArc(E - A / 2, B + R, E - A / 2, B - R, R, false, 0, 0, 0, 0);

                regions.Add(region);
                // Returning here keeps an I-section from also getting the shifted outline below.
                return;
            }

            MacroRegion region2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);

            region2.DrawLine(E - A / 2, -TopFlangeWidth / 2 + B + R, E + A / 2, -TopFlangeWidth / 2 + B + R, 0, 0, 0, 0);

            region2.DrawArc(E + A / 2, -TopFlangeWidth / 2 + B - R, E + A / 2, -TopFlangeWidth / 2 + B + R, R, false, 0, 0, 0, 0);

            region2.DrawLine(E + A / 2, -TopFlangeWidth / 2 + B - R, E - A / 2, -TopFlangeWidth / 2 + B - R, 0, 0, 0, 0);

            region2.DrawArc(E - A / 2, -TopFlangeWidth / 2 + B + R, E - A / 2, -TopFlangeWidth / 2 + B - R, R, false, 0, 0, 0, 0);

            regions.Add(region2);
        }
    }
}
