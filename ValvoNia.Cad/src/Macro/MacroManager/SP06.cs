/*
 * Draws a band from the web's left edge that is A long and C tall, centred vertically at height B.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using System; using System.Linq; using System.Text;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "SP06")]
    class SP06 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = null;

            region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // With A 80, B 100 and C 20 the band covers x 0 to 80 and y 90 to 110. The four sides
            // are drawn end to end, so the outline closes.
            region.DrawLine(0, B - C / 2, A, B - C / 2);
            region.DrawLine(A, B - C / 2, A, B + C / 2);
            region.DrawLine(A, B + C / 2, 0, B + C / 2);
            region.DrawLine(0, B + C / 2, 0, B - C / 2);
            regions.Add(region);

        }
    }
}
