using ValvoNia.Cad.Cam3D;

#pragma warning disable 0618 // В коде присутствует тип или член объекта, помеченный как устаревший.
namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "A15")]
    internal sealed class FenlavanA15 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mrW = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            mrW.DrawLine(0, 0, A, 0, 0, 0, 0, 0);
            mrW.DrawLine(A, 0, A, -B, 0, 0, 0, 0);
            mrW.DrawLine(A, -B, C, -B, 0, 0, 0, 0);
            // The chamfer moves C in both x and y, so it runs at 45°.
            mrW.DrawLine(C, -B, 0, -B - C, 0, 0, 0, 0);
            mrW.DrawLine(0, -B - C, 0, 0, 0, 0, 0, 0);
            regions.Add(mrW);

            MacroRegion mrV = new MacroRegion(PartPlane.TopFlange, OriginType.TopLeft, mrW);
            mrV.DrawLine(A, 0, A, -TopFlangeWidth, 0, 0, 0, 0);
            regions.Add(mrV);

            if (macro.GetPart().GetProfile().Type == SectionType.I)
            {
                MacroRegion mrU = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);
                mrU.DrawLine(A, TopFlangeWidth / 2, A + D, TopFlangeWidth / 2, 0, 0, 0, 0);
                mrU.DrawLine(A + D, TopFlangeWidth / 2, A + D, WebThickness / 2, 0, 0, 0, 0);
                mrU.DrawLine(A + D, WebThickness / 2, A, WebThickness / 2, 0, 0, 0, 0);
                mrU.DrawLine(A, WebThickness / 2, A, TopFlangeWidth / 2, 0, 0, 0, 0);
                regions.Add(mrU);

                mrU = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);
                mrU.DrawLine(A, -TopFlangeWidth / 2, A + D, -TopFlangeWidth / 2, 0, 0, 0, 0);
                mrU.DrawLine(A + D, -TopFlangeWidth / 2, A + D, -WebThickness / 2, 0, 0, 0, 0);
                mrU.DrawLine(A + D, -WebThickness / 2, A, -WebThickness / 2, 0, 0, 0, 0);
                mrU.DrawLine(A, -WebThickness / 2, A, -TopFlangeWidth / 2, 0, 0, 0, 0);
                regions.Add(mrU);
            }
            else
            {
                if (macro.GetPart().GetProfile().Type == SectionType.U)
                {
                    // U sections get one rectangle from +TopFlangeWidth/2 to -TopFlangeWidth/2 +
                    // WebThickness. This leaves a strip WebThickness wide on the negative side
                    // only; with the numbers above it spans -44..50.
                    MacroRegion mrU1 = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
                    mrU1.DrawLine(A, +TopFlangeWidth / 2, A + D, +TopFlangeWidth / 2, 0, 0, 0, 0);
                    mrU1.DrawLine(A + D, +TopFlangeWidth / 2, A + D, -TopFlangeWidth / 2 + WebThickness, 0, 0, 0, 0);
                    mrU1.DrawLine(A + D, -TopFlangeWidth / 2 + WebThickness, A, -TopFlangeWidth / 2 + WebThickness, 0, 0, 0, 0);
                    mrU1.DrawLine(A, -TopFlangeWidth / 2 + WebThickness, A, TopFlangeWidth / 2, 0, 0, 0, 0);
                    regions.Add(mrU1);
                }
                else
                {
                    // Any other section type gets one rectangle between ±(TopFlangeWidth/2 -
                    // WebThickness), leaving a strip of WebThickness at both edges: -44..44 for
                    // the numbers above.
                    MacroRegion mrU2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
                    mrU2.DrawLine(A, TopFlangeWidth / 2 - WebThickness, A + D, TopFlangeWidth / 2 - WebThickness, 0, 0, 0, 0);
                    mrU2.DrawLine(A + D, TopFlangeWidth / 2 - WebThickness, A + D, -TopFlangeWidth / 2 + WebThickness, 0, 0, 0, 0);
                    mrU2.DrawLine(A + D, -TopFlangeWidth / 2 + WebThickness, A, -TopFlangeWidth / 2 + WebThickness, 0, 0, 0, 0);
                    mrU2.DrawLine(A, -TopFlangeWidth / 2 + WebThickness, A, TopFlangeWidth / 2 - WebThickness, 0, 0, 0, 0);
                    regions.Add(mrU2);
                }
            }
        }
    }
}
#pragma warning restore 0618 // В коде присутствует тип или член объекта, помеченный как устаревший.
