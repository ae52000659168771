/*
 * Always draws a triangular cut with legs A and B at the TopFlangeWidth edge of the top flange,
 * offset by TopFlangeThickness + WebRadius. It adds a full-height front-web line only when |B|
 * reaches TopFlangeWidth - TopFlangeThickness.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NRI03")]
    internal sealed class NRI03 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion Region = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, TopFlangeThickness + WebRadius);
            Region.DrawLine(0, TopFlangeWidth, A, TopFlangeWidth, 0, 0, 0, 0);
            Region.DrawLine(A, TopFlangeWidth, 0, TopFlangeWidth - B, 0, 0, 0, 0);
            Region.DrawLine(0, TopFlangeWidth - B, 0, TopFlangeWidth, 0, 0, 0, 0);
            regions.Add(Region);
            // With TopFlangeWidth 100 and TopFlangeThickness 10, B = 95 adds the web line and B =
            // 50 does not.
            if (!(Math.Abs(B) < TopFlangeWidth - TopFlangeThickness))
            {
                MacroRegion Region2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, Region);
                Region2.DrawLine(0, 0, 0, Height, 0, 0, 0, 0);
                regions.Add(Region2);
            }
        }
    }
}
