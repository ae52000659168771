/*
 * Adds one circle on the top flange plane, built with TopFlangeThickness + WebRadius and drawn
 * with R. It sits at (E, B) for I-section profiles and at (E, B - TopFlangeWidth / 2) for all
 * others, and the early return leaves only one region.
 */
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "B9")]
    internal sealed class FenlavanB9 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.GetPart().GetProfile().Type == SectionType.I)
            {
                MacroRegion region = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);

                region.DrawCircle(E, B, R, 0, 0, 0, 0);

                regions.Add(region);
                return;
            }

            MacroRegion region2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);

            region2.DrawCircle(E, -TopFlangeWidth / 2 + B, R, 0, 0, 0, 0);

            regions.Add(region2);
        }
    }
}
