/*
 * Cuts a rectangular slot into the web's top edge that is B wide, C deep and centred at x = A.
 * Each segment starts where the previous one ended, so the outline closes.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using System; using System.Linq; using System.Text;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "SP01")]
    class SP01 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = null;

            region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // With A 100, B 40 and C 25 the slot spans x 80 to 120 and runs from y = Height down
            // to y = Height - 25.
            region.DrawLine(A - B / 2, Height, A - B / 2, Height - C);
            region.DrawLine(A - B / 2, Height - C, A + B / 2, Height - C);
            region.DrawLine(A + B / 2, Height - C, A + B / 2, Height);
            region.DrawLine(A + B / 2, Height, A - B / 2, Height);

            regions.Add(region);
        }
    }
}
