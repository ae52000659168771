/*
 * Draws two optional triangular cuts on the top flange. One sits at the TopFlangeWidth edge with
 * legs A and B. The other sits at the zero edge with legs C and D, and it also adds a full-height
 * front-web line at x = C built from that triangle.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NRI02")]
    internal sealed class NRI02 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // The first cut needs both A and B nonzero; a zero in either leaves it out.
            if (Math.Abs(A) > 0)
            {
                if (Math.Abs(B) > 0)
                {
                    MacroRegion Region = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                    Region.DrawLine(0, TopFlangeWidth, A, TopFlangeWidth, 0, 0, 0, 0);
                    Region.DrawLine(A, TopFlangeWidth, 0, TopFlangeWidth - B, 0, 0, 0, 0);
                    Region.DrawLine(0, TopFlangeWidth - B, 0, TopFlangeWidth, 0, 0, 0, 0);
                    regions.Add(Region);
                }
            }
            // A zero in C or D skips both the flange triangle and the web line that depends on it.
            if (Math.Abs(D) > 0 && Math.Abs(C) > 0)
            {
                MacroRegion Region2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                Region2.DrawLine(0, 0, 0, D, 0, 0, 0, 0);
                Region2.DrawLine(0, D, C, 0, 0, 0, 0, 0);
                Region2.DrawLine(C, 0, 0, 0, 0, 0, 0, 0);
                regions.Add(Region2);
                MacroRegion Region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, Region2);
                Region.DrawLine(C, 0, C, Height, 0, 0, 0, 0);
                regions.Add(Region);
            }
        }
    }
}
