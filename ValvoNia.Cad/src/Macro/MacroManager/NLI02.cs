/*
 * Draws one closed five-segment web outline from the origin: up to D, across to C, up to B,
 * diagonally down to (C + A, 0), and back along the bottom. It always adds this single region and
 * checks no size.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NLI02")]
    sealed class NLI02 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            //Line: External (1)
            region.DrawLine(0, 0, 0, D, 0, 0, 0, 0);

            //Line: External (2)
            region.DrawLine(0, D, C, D, 0, 0, 0, 0);

            //Line: External (3)
            region.DrawLine(C, D, C, B, 0, 0, 0, 0);

            //Line: External (4)
            region.DrawLine(C, B, C + A, 0, 0, 0, 0, 0);

            //Line: External (5)
            region.DrawLine(C + A, 0, 0, 0, 0, 0, 0, 0);

            //Add Regions
            regions.Add(region);
        }
    }
}
