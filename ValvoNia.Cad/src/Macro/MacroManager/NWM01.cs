/*
 * Cuts a V-shaped notch into the web's top edge: its base is B wide and centred at x = A, and its
 * apex is C deep.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using System; using System.Linq; using System.Text;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NWM01")]
    class NWM01 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = null;

            region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // With A 100, B 40 and C 30 the corners are (80,H), (100,H-30) and (120,H).
            region.DrawLine(A - B / 2, Height, A, Height - C);
            region.DrawLine(A, Height - C, A + B / 2, Height);
            region.DrawLine(A + B / 2, Height, A - B / 2, Height);

            regions.Add(region);
        }
    }
}
