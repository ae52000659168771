/*
 * Builds the C11 2D outline from five regions. At the top-left end there is a closed seven-segment
 * web outline with its top-flange line, and at the bottom-right end the same pair is mirrored. A
 * single forced line then crosses the web between x=B and x=Length-B. Each flange region takes its
 * web region in the constructor, so the web region is built first.
 */
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "C11")]
    sealed class FenlavanC11 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mrWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

            // The path runs from (0,0) to (A,0), down by TopFlangeThickness, slants back to
            // (0,-C), then slants to (B,-Height+BottomFlangeThickness), drops to (B,-Height),
            // returns to (0,-Height) and goes up to the start.
            mrWeb.DrawLine(0.0, 0.0, A, 0.0);
            mrWeb.DrawLine(A, 0.0, A, 0.0 - TopFlangeThickness);
            mrWeb.DrawLine(A, 0.0 - TopFlangeThickness, 0.0, 0.0 - C);
            mrWeb.DrawLine(0.0, 0.0 - C, B, 0.0 - Height + BottomFlangeThickness);
            mrWeb.DrawLine(B, 0.0 - Height + BottomFlangeThickness, B, 0.0 - Height);
            mrWeb.DrawLine(B, 0.0 - Height, 0.0, 0.0 - Height);
            mrWeb.DrawLine(0.0, 0.0 - Height, 0.0, 0.0);
            regions.Add(mrWeb);

            MacroRegion mrFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, mrWeb);
            mrFlange.DrawLine(A, -TopFlangeWidth / 2.0, A, TopFlangeWidth / 2.0);
            regions.Add(mrFlange);

            MacroRegion mrWeb2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomRight);

            // Each x is mirrored to Length minus x and each y changes sign, so
            // BottomFlangeThickness takes the place of TopFlangeThickness at the x=Length-A step.
            mrWeb2.DrawLine(Length, 0.0, Length - A, 0.0);
            mrWeb2.DrawLine(Length - A, 0.0, Length - A, BottomFlangeThickness);
            mrWeb2.DrawLine(Length - A, BottomFlangeThickness, Length, C);            
            mrWeb2.DrawLine(Length, C, Length - B, Height - TopFlangeThickness);            
            mrWeb2.DrawLine(Length - B, Height - TopFlangeThickness, Length - B, Height);
            mrWeb2.DrawLine(Length - B, Height, Length, Height);
            mrWeb2.DrawLine(Length, Height, Length, 0.0);
            regions.Add(mrWeb2);

            MacroRegion mrFlange2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, mrWeb2);
            mrFlange2.DrawLine(Length, -TopFlangeWidth / 2.0, Length, TopFlangeWidth / 2.0);
            regions.Add(mrFlange2);

            var webBottom = new MacroRegion(PartPlane.FrontWeb);
            webBottom.ForceDrawingAsLine = true;
            // With Height 200 and both thicknesses 10, y runs from -90 at x=B to 90 at x=Length-B.
            webBottom.DrawLine(B, -Height / 2.0 + BottomFlangeThickness, Length - B, Height / 2.0 - TopFlangeThickness);
            regions.Add(webBottom);
        }
    }
}
