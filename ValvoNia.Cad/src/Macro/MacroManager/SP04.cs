/*
 * Cuts an A by B rectangle out of the web's top-left corner, measured down from y = Height.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using System; using System.Linq; using System.Text;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "SP04")]
    class SP04 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = null;

            region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // With A 60, B 30 and Height 200 the corners are (0,200), (0,170), (60,170) and
            // (60,200).
            region.DrawLine(0, Height, 0, Height - B);
            region.DrawLine(0, Height - B, A, Height - B);
            region.DrawLine(A, Height - B, A, Height);
            region.DrawLine(A, Height, 0, Height);

            regions.Add(region);
        }
    }
}
