/*
 * Draws a 60° triangular cut on the top flange at the TopFlangeWidth edge, offset by
 * TopFlangeThickness + WebRadius, with legs A and tan(60°)·A. A full-height front-web line is
 * added only when A exceeds |Height - TopFlangeThickness|.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    using System;

    using ValvoNia.Cad.Cam3D;

    [MacroModeler(Name = "NRI06")]
    internal sealed class NRI06 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion Region = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, TopFlangeThickness + WebRadius);
            // Here the web-line case is tested first. Height 200 and TopFlangeThickness 10 give a
            // threshold of 190, so A = 195 takes this branch.
            if (A > Math.Abs(Height - TopFlangeThickness))
            {
                Region.DrawLine(0, TopFlangeWidth, 0, TopFlangeWidth - A, 0, 0, 0, 0);
                // tan(π/3) ≈ 1.732, so A = 10 gives a second leg of 17.32.
                Region.DrawLine(0, TopFlangeWidth - A, Math.Tan(Math.PI / 3) * A, TopFlangeWidth, 0, 0, 0, 0);
                Region.DrawLine(Math.Tan(Math.PI / 3) * A, TopFlangeWidth, 0, TopFlangeWidth, 0, 0, 0, 0);
                regions.Add(Region);
                MacroRegion Region2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, Region);
                Region2.DrawLine(0, Height, 0, 0, 0, 0, 0, 0);
                regions.Add(Region2);
            }
            else
            {
                Region.DrawLine(0, TopFlangeWidth, 0, TopFlangeWidth - A, 0, 0, 0, 0);
                Region.DrawLine(0, TopFlangeWidth - A, Math.Tan(Math.PI / 3) * A, TopFlangeWidth, 0, 0, 0, 0);
                Region.DrawLine(Math.Tan(Math.PI / 3) * A, TopFlangeWidth, 0, TopFlangeWidth, 0, 0, 0, 0);
                regions.Add(Region);
            }
        }
    }
}
