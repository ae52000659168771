/*
 * Draws A16 as one front web region and a top flange line at x = A + C that is tied to that
 * region. The region's right side drops TopFlangeThickness from x = A + C and then slants in to
 * (C, -B).
 */
using ValvoNia.Cad.Cam3D;

#pragma warning disable 0618 // В коде присутствует тип или член объекта, помеченный как устаревший.
namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "A16")]
    internal sealed class FenlavanA16 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mrW = new MacroRegion(PartPlane.FrontWeb,
                                              OriginType.TopLeft);
            mrW.DrawLine(0, 0, A + C, 0, 0, 0, 0, 0);
            mrW.DrawLine(A + C, 0, A + C, -TopFlangeThickness, 0, 0, 0, 0);
            mrW.DrawLine(A + C, -TopFlangeThickness, C, -B, 0, 0, 0, 0);
            mrW.DrawLine(C, -B, 0, -B, 0, 0, 0, 0);
            mrW.DrawLine(0, -B, 0, 0, 0, 0, 0, 0);
            regions.Add(mrW);

            MacroRegion mrU = new MacroRegion(PartPlane.TopFlange, OriginType.TopLeft, mrW);
            // This line shares its x with the web region's right edge.
            mrU.DrawLine(A + C, 0, A + C, -TopFlangeWidth, 0, 0, 0, 0);
            regions.Add(mrU);
        }
    }
}
#pragma warning restore 0618 // В коде присутствует тип или член объекта, помеченный как устаревший.
