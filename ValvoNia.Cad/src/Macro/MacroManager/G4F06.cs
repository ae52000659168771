using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F06")]
    /// <summary>
    /// Macro pour macroforme en U ondulé
    /// </summary>
    internal sealed class G4F06 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Face
            MacroRegion regionFac = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            // The region is added with no lines drawn, so this macro produces an empty outline.
            regions.Add(regionFac);
        }
    }
}
