/*
 * Draws a triangular cut on the front web from the bottom-left origin and records it in regions.
 * If A is larger than the web height below the top flange, it also records a top-flange line built
 * from the web triangle.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NLI06")]
    internal sealed class NLI06 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion Region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // Both branches draw the same triangle. Only the else branch adds the flange line, for
            // example A = 195 with Height 200 and TopFlangeThickness 10.
            if (A <= Math.Abs(Height - TopFlangeThickness))
            {
                Region.DrawLine(0, 0, 0, A, 0, 0, 0, 0);
                // tan(π/3) ≈ 1.732, so A = 10 gives a horizontal leg of 17.32.
                Region.DrawLine(0, A, Math.Tan(Math.PI / 3) * A, 0, 0, 0, 0, 0);
                Region.DrawLine(Math.Tan(Math.PI / 3) * A, 0, 0, 0, 0, 0, 0, 0);
                regions.Add(Region);
            }
            else
            {
                Region.DrawLine(0, 0, 0, A, 0, 0, 0, 0);
                Region.DrawLine(0, A, Math.Tan(Math.PI / 3) * A, 0, 0, 0, 0, 0);
                Region.DrawLine(Math.Tan(Math.PI / 3) * A, 0, 0, 0, 0, 0, 0, 0);
                regions.Add(Region);
                MacroRegion Region2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Region);
                Region2.DrawLine(0, 0, 0, TopFlangeWidth, 0, 0, 0, 0);
                regions.Add(Region2);
            }
        }
    }
}
