/*
 * Adds one straight line across the full Length of the front web, at y = -T from the top-left
 * origin.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "R6")]
    sealed class FenlavanR6 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            region.DrawLine(0,-T,Length,-T);
            regions.Add(region);
        }
    }
}
