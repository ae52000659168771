/*
 * Builds the 2D outline for A13 as three regions, added to regions in this order: a slot with a
 * rounded end on the front web, a bevelled notch at the top-left of the front web, and a straight
 * top flange line tied to that notch region. The bevel angle comes from ALFA in degrees. The
 * slot's offset depends on the section type.
 */
using System;

using ValvoNia.Cad.Cam3D;

#pragma warning disable 0618 // В коде присутствует тип или член объекта, помеченный как устаревший.
namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName= "A13")]
    internal sealed class FenlavanA13 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            double regionOffset = WebThickness + WebRadius;
            // M sections use TopFlangeWidth as the slot region's offset instead of WebThickness +
            // WebRadius.
            if (macro.GetPart().GetProfile().Type == SectionType.M)
            {
                regionOffset = TopFlangeWidth;
            }
            MacroRegion mrW = new MacroRegion(PartPlane.FrontWeb,
                                              OriginType.TopLeft,
                                              regionOffset);
            mrW.DrawLine(0, -TopFlangeThickness - 5, A, -TopFlangeThickness - 5, 0, 0, 0, 0);
            // The arc's ends are B apart vertically, so radius B/2 closes the right end as a half
            // circle.
            mrW.DrawArc(A, -TopFlangeThickness - 5 - B, A, -TopFlangeThickness - 5, B / 2, false, 0, 0, 0, 0);
            mrW.DrawLine(A, -TopFlangeThickness - 5 - B, 0, -TopFlangeThickness - 5 - B, 0, 0, 0, 0);
            mrW.DrawLine(0, -TopFlangeThickness - 5 - B, 0, -TopFlangeThickness - 5, 0, 0, 0, 0);
            regions.Add(mrW);

            // Each bevel leans ALFA from the vertical. For example, TopFlangeThickness 20, C 10
            // and ALFA 30 give X = 5·tan30 ≈ 2.89 and Y = 10·tan30 ≈ 5.77. ALFA keeps its sign
            // here, so a negative angle gives negative X and Y.
            double X = (TopFlangeThickness / 2 - C / 2) * Math.Tan(ALFA * Math.PI / 180);
            double Y = (TopFlangeThickness / 2 - C / 2 + 5) * Math.Tan(ALFA * Math.PI / 180);

            mrW = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            mrW.DrawLine(0, 0, X, 0, 0, 0, 0, 0);
            mrW.DrawLine(X, 0, 0, -TopFlangeThickness / 2 + C / 2, 0, 0, 0, 0);
            mrW.DrawLine(0, -TopFlangeThickness / 2 + C / 2, 0, -TopFlangeThickness / 2 - C / 2, 0, 0, 0, 0);
            mrW.DrawLine(0, -TopFlangeThickness / 2 - C / 2, Y, -TopFlangeThickness - 5, 0, 0, 0, 0);
            mrW.DrawLine(Y, -TopFlangeThickness - 5, 0, -TopFlangeThickness - 5, 0, 0, 0, 0);
            mrW.DrawLine(0, -TopFlangeThickness - 5, 0, 0, 0, 0, 0, 0);
            regions.Add(mrW);

            MacroRegion mrV = new MacroRegion(PartPlane.TopFlange, OriginType.Default, mrW);
            mrV.DrawLine(X, -TopFlangeWidth / 2, X, TopFlangeWidth / 2, 0, 0, 0, 0);
            regions.Add(mrV);
        }
    }
}
#pragma warning restore 0618 // В коде присутствует тип или член объекта, помеченный как устаревший.
