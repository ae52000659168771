/*
 * Cuts an A by B rectangle from the web origin, traced up, across, down and back. When B exceeds
 * |Height - WebThickness|, it also adds a top-flange region, constructed with the rectangle
 * region, that holds a single line across TopFlangeWidth at x = 0.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NLI04")]
    sealed class NLI04 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = null;
            // Both branches draw the identical rectangle; the test only decides whether the flange
            // region follows. For example, Height 400 and WebThickness 12 give a limit of 388, so
            // B 388 stays web-only.
            if (B <= Math.Abs(Height - WebThickness))
            {
                region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                //Line: External (1)
                region.DrawLine(0, 0, 0, B, 0, 0, 0, 0);

                //Line: External (2)
                region.DrawLine(0, B, A, B, 0, 0, 0, 0);

                //Line: External (3)
                region.DrawLine(A, B, A, 0, 0, 0, 0, 0);

                //Line: External (4)
                region.DrawLine(A, 0, 0, 0, 0, 0, 0, 0);

                //Add Regions
                regions.Add(region);
                return;
            }

            region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            //Line: External (1)
            region.DrawLine(0, 0, 0, B, 0, 0, 0, 0);

            //Line: External (2)
            region.DrawLine(0, B, A, B, 0, 0, 0, 0);

            //Line: External (3)
            region.DrawLine(A, B, A, 0, 0, 0, 0, 0);

            //Line: External (4)
            region.DrawLine(A, 0, 0, 0, 0, 0, 0, 0);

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
