/*
 * Adds three front-web regions, all built with TopFlangeWidth: a circle at (0, -T), a circle at
 * (A, -T), and a closed rectangle C tall that spans x from 0 to A and is centred on y = -T.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "R9")]
    sealed class FenlavanR9 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft, TopFlangeWidth);
            // Each shape is drawn into its own region and added to regions as a separate entry.
            MacroRegion r1 = null, r2 = null;
            region.DrawCircle(0, -T, D);
            regions.Add(region);
            r1 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft, TopFlangeWidth);
            r1.DrawCircle(A, -T, R);
            regions.Add(r1);
            r2 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft, TopFlangeWidth);
            r2.DrawLine(0, -T + C / 2, A, -T + C / 2);
            r2.DrawLine(A, -T + C / 2, A, -T - C / 2);
            r2.DrawLine(A, -T - C / 2, 0, -T - C / 2);
            r2.DrawLine(0, -T - C / 2, 0, -T + C / 2);
            regions.Add(r2);
        }
    }
}
