/*
 * Draws A18 as a front web region whose slanted lower edge passes through (G, -D). A top flange
 * line at x = A follows, except for an L section at a bottom corner.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.GXF.Section.Data;

#pragma warning disable 0618 // В коде присутствует тип или член объекта, помеченный как устаревший.
namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "A18")]
    internal sealed class FenlavanA18 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mrW = new MacroRegion(PartPlane.FrontWeb,
                                              OriginType.TopLeft);
            mrW.DrawLine(0, 0, A, 0, 0, 0, 0, 0);
            mrW.DrawLine(A, 0, A, -B, 0, 0, 0, 0);
            mrW.DrawLine(A, -B, G, -D, 0, 0, 0, 0);
            mrW.DrawLine(G, -D, 0, -D - C, 0, 0, 0, 0);
            mrW.DrawLine(0, -D - C, 0, 0, 0, 0, 0, 0);
            regions.Add(mrW);

            // For L sections at the BottomLeft or BottomRight corner the method returns right
            // after the web region, so only that region is added. Every other case also gets the
            // top flange line.
            if (macro.GetPart().GetProfile().Type == SectionType.L)
            {
                if (macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft)
                {
                    return;
                }
                if (macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight)
                {
                    return;
                }
            }

            MacroRegion mrU = new MacroRegion(PartPlane.TopFlange, OriginType.TopLeft, mrW);
            mrU.DrawLine(A, 0, A, -TopFlangeWidth, 0, 0, 0, 0);
            regions.Add(mrU);
        }
    }
}
#pragma warning restore 0618 // В коде присутствует тип или член объекта, помеченный как устаревший.
