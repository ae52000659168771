/*
 * Adds one closed outline on the top flange plane, built with TopFlangeThickness + WebRadius: two
 * vertical edges at x = E + R and x = E - R running from y = B to y = B + A, joined at y = B and
 * at y = B + A by arcs drawn with R. Non-I profiles shift every y value by -TopFlangeWidth / 2.
 */
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "B12")]
    internal sealed class FenlavanB12 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.GetPart().GetProfile().Type == SectionType.I)
            {
                MacroRegion region = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);

                region.DrawLine(E + R, B + A, E + R, B, 0, 0, 0, 0);
                region.DrawArc(E - R, B, E + R, B, R, false, 0, 0, 0, 0);
                region.DrawLine(E - R, B, E - R, B + A, 0, 0, 0, 0);
                region.DrawArc(E + R, B + A, E - R, B + A, R, false, 0, 0, 0, 0);

                regions.Add(region);
                return;
            }

            MacroRegion region2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);

            // With TopFlangeWidth = 200 and B = 30, these edges start at y = -70 instead of 30.
            region2.DrawLine(E + R, -TopFlangeWidth / 2 + B + A, E + R, -TopFlangeWidth / 2 + B, 0, 0, 0, 0);

            region2.DrawArc(E - R, -TopFlangeWidth / 2 + B, E + R, -TopFlangeWidth / 2 + B, R, false, 0, 0, 0, 0);

            region2.DrawLine(E - R, -TopFlangeWidth / 2 + B, E - R, -TopFlangeWidth / 2 + B + A, 0, 0, 0, 0);

            region2.DrawArc(E + R, -TopFlangeWidth / 2 + B + A, E - R, -TopFlangeWidth / 2 + B + A, R, false, 0, 0, 0, 0);

            regions.Add(region2);
        }
    }
}
