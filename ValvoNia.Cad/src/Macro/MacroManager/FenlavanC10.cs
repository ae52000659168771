/*
 * Builds the C10 2D outline from five regions added to the inherited regions list: a closed web
 * outline with its top-flange line at the top-left end, the same pair mirrored at the bottom-right
 * end, and one web line forced to draw as a line. Each flange region is constructed from its web
 * region, so that web region has to exist first.
 */
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "C10")]
    sealed class FenlavanC10 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mrWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            MacroRegion mrFlange;
            // The five segments close the loop: (0,0) to (A+D,0), down by TopFlangeThickness, back
            // to x=A, slanting to (0,-Height+BottomFlangeThickness), then up to the start.
            mrWeb.DrawLine(0.0, 0.0, A + D, 0.0);
            mrWeb.DrawLine(A + D, 0.0, A + D, 0.0 - TopFlangeThickness);
            mrWeb.DrawLine(A + D, 0.0 - TopFlangeThickness, A, 0.0 - TopFlangeThickness);
            mrWeb.DrawLine(A, 0.0 - TopFlangeThickness, 0.0, 0.0 - Height + BottomFlangeThickness);
            mrWeb.DrawLine(0.0, 0.0 - Height + BottomFlangeThickness, 0.0, 0.0);
            regions.Add(mrWeb);

            mrFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, mrWeb);
            mrFlange.DrawLine(A + D, -TopFlangeWidth / 2.0, A + D, TopFlangeWidth / 2.0);
            regions.Add(mrFlange);

            // This is the first outline turned half a turn: each x becomes Length minus x and each
            // y changes sign, so the two flange thicknesses swap places.
            MacroRegion mrWeb2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomRight);
            mrWeb2.DrawLine(Length, 0.0, Length - A - D, 0.0);
            mrWeb2.DrawLine(Length - A - D, 0.0, Length - A - D, BottomFlangeThickness);
            mrWeb2.DrawLine(Length - A - D, BottomFlangeThickness, Length - A, BottomFlangeThickness);
            mrWeb2.DrawLine(Length - A, BottomFlangeThickness, Length, Height - TopFlangeThickness);
            mrWeb2.DrawLine(Length, Height - TopFlangeThickness, Length, 0.0);
            regions.Add(mrWeb2);

            MacroRegion mrFlange2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, mrWeb2);
            mrFlange2.DrawLine(Length, -TopFlangeWidth / 2.0, Length, TopFlangeWidth / 2.0);
            regions.Add(mrFlange2);

            var w = new MacroRegion(PartPlane.FrontWeb);
            w.ForceDrawingAsLine = true;
            // With Height 300 and both thicknesses 10, this diagonal runs from (0,-140) to
            // (Length,140).
            w.DrawLine(0.0, -Height / 2.0 + BottomFlangeThickness, Length, Height / 2.0 - TopFlangeThickness);
            regions.Add(w);
        }
    }
}
