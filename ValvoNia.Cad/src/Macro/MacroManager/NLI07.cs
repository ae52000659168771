/*
 * Draws up to two 30° triangular cuts on the front web: one at the bottom corner sized by A and
 * one at the top corner sized by B. Each is skipped when its value is exactly zero. The top cut
 * also adds a top-flange rectangle built from the top web triangle.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NLI07")]
    internal sealed class NLI07 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (Math.Abs(A) > 0)
            {
                MacroRegion Region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                Region.DrawLine(0, 0, 0, A, 0, 0, 0, 0);
                Region.DrawLine(0, A, Math.Tan(Math.PI / 6) * A, 0, 0, 0, 0, 0);
                Region.DrawLine(Math.Tan(Math.PI / 6) * A, 0, 0, 0, 0, 0, 0, 0);
                regions.Add(Region);
            }
            if (Math.Abs(B) > 0)
            {
                MacroRegion Region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                Region.DrawLine(0, Height, 0, Height - B, 0, 0, 0, 0);
                Region.DrawLine(0, Height - B, Math.Tan(Math.PI / 6) * B, Height, 0, 0, 0, 0);
                Region.DrawLine(Math.Tan(Math.PI / 6) * B, Height, 0, Height, 0, 0, 0, 0);
                regions.Add(Region);
                double subpart_angle = 0;
                if (Math.Abs(B) > 0)
                    subpart_angle = Math.Atan((Math.Tan(Math.PI / 6) * B) / B);

                // Equals tan(30°)·(B - WebThickness). For B = 10 and WebThickness = 4 it is
                // 0.577·6 ≈ 3.46.
                double subpart_width = Math.Tan(Math.PI / 6) * B - WebThickness * Math.Tan(Math.PI / 6);

                MacroRegion Region2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Region);
                Region2.DrawLine(0, 0, subpart_width, 0, 0, 0, 0, 0);
                // Only this far edge passes subpart_angle as its fifth argument; the other three
                // edges pass zero there.
                Region2.DrawLine(subpart_width, 0, subpart_width, TopFlangeWidth, subpart_angle, 0, 0, 0);
                Region2.DrawLine(subpart_width, TopFlangeWidth, 0, TopFlangeWidth, 0, 0, 0, 0);
                Region2.DrawLine(0, TopFlangeWidth, 0, 0, 0, 0, 0, 0);
                regions.Add(Region2);
            }
        }
    }
}
