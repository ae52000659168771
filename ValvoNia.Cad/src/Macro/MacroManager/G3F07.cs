/*
 * Draws one circle of diameter B at x = A on the bottom flange, in a region given Height, and
 * reports that it cannot be relocated.
 */
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F07")]
    internal sealed class G3F07 : MacroManagerBase
    {
        internal override bool CanRelocate => false;

        protected override void Draw2D()
        {
            var region = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, Height);
            region.DrawCircle(A, 0, B / 2);
            regions.Add(region);
        }
    }
}
