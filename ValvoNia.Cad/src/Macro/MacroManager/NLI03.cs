/*
 * Cuts a right triangle with legs A along the bottom and B up the left edge of the web. When B
 * exceeds |Height - WebThickness|, it also adds a top-flange region, built with the triangle
 * region, that holds one line across TopFlangeWidth at x = 0.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NLI03")]
    sealed class NLI03 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = null;
            // Up to the limit, only the triangle is added and the method returns. For example,
            // Height 300 and WebThickness 10 keep B 290 web-only, while B 291 also adds the flange
            // line.
            if (B <= Math.Abs(Height - WebThickness))
            {
                region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                //Line: External (1)
                region.DrawLine(0, 0, A, 0, 0, 0, 0, 0);

                //Line: External (2)
                region.DrawLine(A, 0, 0, B, 0, 0, 0, 0);

                //Line: External (3)
                region.DrawLine(0, B, 0, 0, 0, 0, 0, 0);

                //Add Regions
                regions.Add(region);
                return;
            }

            region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            //Line: External (1)
            region.DrawLine(0, 0, A, 0, 0, 0, 0, 0);

            //Line: External (2)
            region.DrawLine(A, 0, 0, B, 0, 0, 0, 0);

            //Line: External (3)
            region.DrawLine(0, B, 0, 0, 0, 0, 0, 0);

            //Add Regions
            regions.Add(region);

            MacroRegion region2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, region);

            //Line: External (1)
            region2.DrawLine(0, 0, 0, TopFlangeWidth, 0, 0, 0, 0);

            //Add Regions
            regions.Add(region2);
        }
    }
}
