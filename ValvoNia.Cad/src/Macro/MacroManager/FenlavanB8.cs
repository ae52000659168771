/*
 * Adds one rectangle A wide and B high on the top flange plane. I-section profiles get it centred
 * on y = 0 with the Default origin and built with Height. Every other profile gets it from (0, 0)
 * to (A, B) with the BottomLeft origin.
 */
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "B8")]
    internal sealed class FenlavanB8 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.GetPart().GetProfile().Type == SectionType.I)
            {
                MacroRegion region = new MacroRegion(PartPlane.TopFlange, OriginType.Default, Height);

                region.DrawLine(0, B / 2, A, B / 2, 0, 0, 0, 0);
                region.DrawLine(A, B / 2, A, -(B / 2), 0, 0, 0, 0);
                region.DrawLine(A, -(B / 2), 0, -(B / 2), 0, 0, 0, 0);
                region.DrawLine(0, -(B / 2), 0, B / 2, 0, 0, 0, 0);

                regions.Add(region);
                return;
            }

            double height = Height;

            // L profiles build the region with B instead of Height, and other non-I profiles keep
            // Height.
            if (macro.GetPart().GetProfile().Type == SectionType.L)
            {
                height = B;
            }

            MacroRegion region2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, height);

            region2.DrawLine(0, 0, A, 0, 0, 0, 0, 0);
            region2.DrawLine(A, 0, A, B, 0, 0, 0, 0);
            region2.DrawLine(A, B, 0, B, 0, 0, 0, 0);
            region2.DrawLine(0, B, 0, 0, 0, 0, 0, 0);

            regions.Add(region2);
        }
    }
}
