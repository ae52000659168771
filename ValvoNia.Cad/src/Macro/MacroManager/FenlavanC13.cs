/*
 * Builds the C13 2D outline. Each end gets a triangular web cut and a flange line, and two forced
 * lines then cross the web with end offsets set by the same angle. ALFA is read in degrees and its
 * sign is dropped, so the two ends always lean in mirrored directions.
 */
using System;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "C13")]
    sealed class FenlavanC13 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // For Height 200 and ALFA 30 or -30, tan 30° ≈ 0.577, which gives top ≈ 115.5.
            var top = Height * Math.Tan(Math.Abs(ALFA) * Math.PI / 180.0);

            MacroRegion mrWeb = new MacroRegion(PartPlane.FrontWeb);
            // The closed triangle runs from (0,Height/2) down to (top,-Height/2), back along the
            // bottom to x=0, and up.
            mrWeb.DrawLine(0, Height / 2.0, top, -Height / 2.0);
            mrWeb.DrawLine(top, -Height / 2.0, 0, -Height / 2.0);
            mrWeb.DrawLine(0, -Height / 2.0,0, Height / 2.0);
            regions.Add(mrWeb);

            MacroRegion mrFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, mrWeb);
            mrFlange.DrawLine(0, -TopFlangeWidth / 2.0, 0, TopFlangeWidth / 2.0);
            regions.Add(mrFlange);

            MacroRegion mrWeb3 = new MacroRegion(PartPlane.FrontWeb);
            // The triangle is point-reflected about the other end, so its sloped edge meets the
            // top at x=Length-top.
            mrWeb3.DrawLine(Length, -Height / 2.0, Length - top, Height/2);
            mrWeb3.DrawLine(Length - top, Height / 2.0, Length, Height / 2.0);
            mrWeb3.DrawLine(Length, Height / 2.0, Length, -Height / 2.0);
            regions.Add(mrWeb3);

            var flangeBottom = new MacroRegion(PartPlane.TopFlange, OriginType.Default, mrWeb3);
            // This flange line sits at x=Length-top rather than at the end, and it is drawn from
            // +TopFlangeWidth/2 to -TopFlangeWidth/2.
            flangeBottom.DrawLine(Length - top, TopFlangeWidth / 2.0, Length - top, -TopFlangeWidth / 2.0);
            regions.Add(flangeBottom);

            var upper = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            upper.ForceDrawingAsLine = true;
            // The x offsets reuse the tan(|ALFA|) factor from top, scaled by B at the start and by
            // Height-TopFlangeThickness at the end.
            upper.DrawLine(B * Math.Tan(Math.Abs(ALFA)*Math.PI/180), -B, Length - (Height - TopFlangeThickness) * Math.Tan(Math.Abs(ALFA) * Math.PI / 180.0), -TopFlangeThickness);
            regions.Add(upper);

            var down = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            down.ForceDrawingAsLine = true;
            // This is the mirror of upper: the scales are swapped and the line sits near the
            // bottom.
            down.DrawLine((Height - BottomFlangeThickness) * Math.Tan(Math.Abs(ALFA) * Math.PI / 180.0), -Height + BottomFlangeThickness, Length - B * Math.Tan(Math.Abs(ALFA) * Math.PI / 180.0), -Height + B);
            regions.Add(down);
        }
    }
}
