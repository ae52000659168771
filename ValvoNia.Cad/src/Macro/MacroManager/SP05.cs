/*
 * Draws an A wide by B high rectangle anchored at the web's bottom-left origin.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using System; using System.Linq; using System.Text;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "SP05")]
    class SP05 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = null;

            region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // Each side starts where the previous one ended: with A 60 and B 30 the corners run
            // (0,0), (0,30), (60,30), (60,0).
            region.DrawLine(0, 0, 0, B);
            region.DrawLine(0, B, A, B);
            region.DrawLine(A, B, A, 0);
            region.DrawLine(A, 0, 0, 0);
            regions.Add(region);

        }
    }
}
