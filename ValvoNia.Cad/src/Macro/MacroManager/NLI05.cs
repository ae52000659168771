/*
 * Cuts a right triangle with a vertical leg A at x = 0 and a bottom leg A * tan 30°. It adds a
 * top-flange line across TopFlangeWidth only when A exceeds |Height - TopFlangeThickness|.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NLI05")]
    sealed class NLI05 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // For example, A 300 gives a bottom leg of about 173.2. With Height 300 and
            // TopFlangeThickness 15 the limit is 285, so the flange is added.
            bool withFlange = !(A <= Math.Abs(Height - TopFlangeThickness));

            //Line: External (1)
            region.DrawLine(0, 0, 0, A, 0, 0, 0, 0);

            //Line: External (2)
            region.DrawLine(0, A, Math.Tan(Math.PI / 6) * A, 0, 0, 0, 0, 0);

            //Line: External (3)
            region.DrawLine(Math.Tan(Math.PI / 6) * A, 0, 0, 0, 0, 0, 0, 0);

            //Add Regions
            regions.Add(region);

            if (!withFlange)
                return;

            MacroRegion region2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, region);

            //Line: External (1)
            region2.DrawLine(0, 0, 0, TopFlangeWidth, 0, 0, 0, 0);

            //Add Regions
            regions.Add(region2);
        }
    }
}
