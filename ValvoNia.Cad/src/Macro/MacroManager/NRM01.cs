/*
 * Draws one closed trapezoidal cut on the top flange centred on x = A. Its bottom edge is B wide
 * at depth C below TopFlangeWidth, and its top corners extend out by D on the left and E on the
 * right.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    using ValvoNia.Cad.Cam3D;

    [MacroModeler(Name = "NRM01")]
    internal sealed class NRM01 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion Region = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            // Example: A 50, B 20, C 10, D 5 and E 5 give corners at x 35, 40, 60 and 65.
            Region.DrawLine(A - (B / 2) - D, TopFlangeWidth, A - (B / 2), TopFlangeWidth - C, 0, 0, 0, 0);
            Region.DrawLine(A - (B / 2), TopFlangeWidth - C, A + (B / 2), TopFlangeWidth - C, 0, 0, 0, 0);
            Region.DrawLine(A + (B / 2), TopFlangeWidth - C, A + (B / 2) + E, TopFlangeWidth, 0, 0, 0, 0);
            Region.DrawLine(A + (B / 2) + E, TopFlangeWidth, A - (B / 2) - D, TopFlangeWidth, 0, 0, 0, 0);

            regions.Add(Region);
        }
    }
}
