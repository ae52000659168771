/*
 * Cuts a right-angled triangle with two legs of length A from the web's top-left corner.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using System; using System.Linq; using System.Text;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NWI04")]
    class NWI04 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = null;

            region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            region.DrawLine(0, Height, 0, Height - A);
            // A / Math.Tan(PI/4) is A up to rounding, so A = 20 and Height = 200 give the corners
            // (0,200), (0,180) and (20,200).
            region.DrawLine(0, Height - A, A / Math.Tan(Math.PI / 4), Height);
            region.DrawLine(A / Math.Tan(Math.PI / 4), Height, 0, Height);

            regions.Add(region);
        }
    }
}
