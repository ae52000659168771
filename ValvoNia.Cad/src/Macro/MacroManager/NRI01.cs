/*
 * Draws one closed five-edge outline on the top flange, offset by TopFlangeThickness + WebRadius,
 * spanning from the line TopFlangeWidth - D up to the flange edge at TopFlangeWidth.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    using ValvoNia.Cad.Cam3D;

    [MacroModeler(Name = "NRI01")]
    internal sealed class NRI01 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion Region = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, TopFlangeThickness + WebRadius);
            Region.DrawLine(0, TopFlangeWidth - D, C, TopFlangeWidth - D, 0, 0, 0, 0);
            Region.DrawLine(C, TopFlangeWidth - D, C, TopFlangeWidth - B, 0, 0, 0, 0);
            // Example: TopFlangeWidth 100, A 5, B 10, C 20 and D 30 trace (0,70), (20,70),
            // (20,90), (25,100), (0,100).
            Region.DrawLine(C, TopFlangeWidth - B, C + A, TopFlangeWidth, 0, 0, 0, 0);
            Region.DrawLine(C + A, TopFlangeWidth, 0, TopFlangeWidth, 0, 0, 0, 0);
            Region.DrawLine(0, TopFlangeWidth, 0, TopFlangeWidth - D, 0, 0, 0, 0);
            regions.Add(Region);
        }
    }
}
