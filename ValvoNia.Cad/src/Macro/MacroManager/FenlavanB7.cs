/*
 * Adds one rectangle on the top flange plane, built with TopFlangeThickness + WebRadius. It spans
 * x = E - A / 2 to E + A / 2 and reaches B down from y = TopFlangeWidth / 2, with its four edges
 * running head to tail back to the start point.
 */
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "B7")]
    internal sealed class FenlavanB7 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);

            region.DrawLine(E - A / 2, TopFlangeWidth / 2, E + A / 2, TopFlangeWidth / 2, 0, 0, 0, 0);
            region.DrawLine(E + A / 2, TopFlangeWidth / 2, E + A / 2, TopFlangeWidth / 2 - B, 0, 0, 0, 0);
            region.DrawLine(E + A / 2, TopFlangeWidth / 2 - B, E - A / 2, TopFlangeWidth / 2 - B, 0, 0, 0, 0);
            region.DrawLine(E - A / 2, TopFlangeWidth / 2 - B, E - A / 2, TopFlangeWidth / 2, 0, 0, 0, 0);

            regions.Add(region);
        }
    }
}
