/*
 * Adds one front-web region from the top-left origin, built with WebThickness + WebRadius as its
 * third argument, holding a single circle at (E, -T).
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "R2")]
    sealed class FenlavanR2: MacroManagerBase
    {

        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft, WebThickness + WebRadius);
            region.DrawCircle(E, -T, R);

            
            regions.Add(region);
        }
    }
}
