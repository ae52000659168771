/*
 * Adds one top flange region built with Height, holding a single circle at (E, 0) drawn with R.
 */
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "B10")]
    internal sealed class FenlavanB10 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.TopFlange, OriginType.Default, Height);
            region.DrawCircle(E, 0, R, 0, 0, 0, 0);

            regions.Add(region);
        }
    }
}
