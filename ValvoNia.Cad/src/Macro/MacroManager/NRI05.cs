/*
 * Draws a 30° triangular cut on the top flange at the TopFlangeWidth edge, offset by
 * TopFlangeThickness + WebRadius, with legs A and tan(30°)·A. When A exceeds |Height -
 * TopFlangeThickness|, it also adds a full-height front-web line built from that triangle.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NRI05")]
    internal sealed class NRI05 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion Region = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, TopFlangeThickness + WebRadius);
            // Only the threshold is taken as an absolute value; A is compared with its sign.
            // Height 200 and TopFlangeThickness 10 give 190.
            if (A <= Math.Abs(Height - TopFlangeThickness))
            {
                Region.DrawLine(0, TopFlangeWidth, 0, TopFlangeWidth - A, 0, 0, 0, 0);
                // tan(π/6) ≈ 0.577, so A = 10 gives a second leg of about 5.77.
                Region.DrawLine(0, TopFlangeWidth - A, Math.Tan(Math.PI / 6) * A, TopFlangeWidth, 0, 0, 0, 0);
                Region.DrawLine(Math.Tan(Math.PI / 6) * A, TopFlangeWidth, 0, TopFlangeWidth, 0, 0, 0, 0);
                regions.Add(Region);
            }
            else
            {
                Region.DrawLine(0, TopFlangeWidth, 0, TopFlangeWidth - A, 0, 0, 0, 0);
                Region.DrawLine(0, TopFlangeWidth - A, Math.Tan(Math.PI / 6) * A, TopFlangeWidth, 0, 0, 0, 0);
                Region.DrawLine(Math.Tan(Math.PI / 6) * A, TopFlangeWidth, 0, TopFlangeWidth, 0, 0, 0, 0);
                regions.Add(Region);
                MacroRegion Region2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, Region);
                Region2.DrawLine(0, Height, 0, 0, 0, 0, 0, 0);
                regions.Add(Region2);
            }
        }
    }
}
