
/*
 * Adds one top-flange region, origin bottom-left, holding a single circle at (A, BottomFlangeWidth
 * - B) with C halved as its third argument.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName =nameof(G3F31A))]
    internal sealed class G3F31A: MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion flg = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft);

            flg.DrawCircle(A, BottomFlangeWidth - B, C / 2d, ALFA, 0d, D, 0d);
            regions.Add(flg);
        }
    }
}
