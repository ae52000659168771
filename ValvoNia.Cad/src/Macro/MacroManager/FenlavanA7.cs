using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "A7")]
    sealed internal class FenlavanA7 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Unlike A4 to A6, d here is the angle ALFA in radians, not a length; it is used only
            // inside Math.Tan.
            double d = ALFA / 180.0 * Math.PI;

            // At the TopRight corner the angle is negated, so every flange slant below leans the
            // other way; for example, 30 degrees becomes -π/6.
            if (macro.GetCornerPosition() == PartMacroCornerPosition.TopRight)
            {
                d *= -1;
            }

            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

            region.DrawLine(0, 0, A, 0);    //正面ウェブ
            region.DrawLine(A, 0, A, -B);
            region.DrawLine(A, -B, C, -B);
            region.DrawLine(C, -B, 0, -B - C);
            region.DrawLine(0, -B - C, 0, 0);

            regions.Add(region);

            // The same loop is mirrored here, with positive y values because this region uses a
            // bottom-left origin.
            MacroRegion lowerRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            lowerRegion.DrawLine(0, 0, A, 0);
            lowerRegion.DrawLine(A, 0, A, B);
            lowerRegion.DrawLine(A, B, C, B);
            lowerRegion.DrawLine(C, B, 0, B + C);
            lowerRegion.DrawLine(0, B + C, 0, 0);

            regions.Add(lowerRegion);

            if (macro.GetPart().GetProfile().Type == SectionType.I)
            {
                MacroRegion topConectedRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default, region);

                topConectedRegion.DrawLine(0, TopFlangeWidth / 2.0, A + TopFlangeWidth / 2.0 * Math.Tan(d), TopFlangeWidth / 2.0);
                topConectedRegion.DrawLine(A + TopFlangeWidth / 2.0 * Math.Tan(d), TopFlangeWidth / 2.0, A - TopFlangeWidth / 2.0 * Math.Tan(d), -TopFlangeWidth / 2.0);
                topConectedRegion.DrawLine(A - TopFlangeWidth / 2.0 * Math.Tan(d), -TopFlangeWidth / 2.0, 0, -TopFlangeWidth / 2.0);
                topConectedRegion.DrawLine(0, -TopFlangeWidth / 2.0, 0, TopFlangeWidth / 2.0);

                regions.Add(topConectedRegion);

                MacroRegion bottomConectedRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, lowerRegion);

                // The bottom flange uses the opposite sign at its +half-width edge, so its slant
                // leans against the top flange's.
                bottomConectedRegion.DrawLine(0, BottomFlangeWidth / 2.0, A - BottomFlangeWidth / 2.0 * Math.Tan(d), BottomFlangeWidth / 2.0);
                bottomConectedRegion.DrawLine(A - BottomFlangeWidth / 2.0 * Math.Tan(d), BottomFlangeWidth / 2.0, A + BottomFlangeWidth / 2.0 * Math.Tan(d), -BottomFlangeWidth / 2.0);
                bottomConectedRegion.DrawLine(A + BottomFlangeWidth / 2.0 * Math.Tan(d), -BottomFlangeWidth / 2.0, 0, -BottomFlangeWidth / 2.0);
                bottomConectedRegion.DrawLine(0, -BottomFlangeWidth / 2.0, 0, BottomFlangeWidth / 2.0);

                regions.Add(bottomConectedRegion);
                // Returning here stops the non-I flange regions below from also being added.
                return;
            }

            MacroRegion topRegion = new MacroRegion(PartPlane.TopFlange, OriginType.Default, region);

            topRegion.DrawLine(0, -TopFlangeWidth / 2.0, A, -TopFlangeWidth / 2.0);
            // Other profiles pivot at (A, -half width) and shift the far edge by the full width
            // times tan d, about 115.5 for width 200 and 30 degrees.
            topRegion.DrawLine(A, -TopFlangeWidth / 2.0, A + TopFlangeWidth * Math.Tan(d), TopFlangeWidth / 2.0);
            topRegion.DrawLine(A + TopFlangeWidth * Math.Tan(d), TopFlangeWidth / 2.0, 0, TopFlangeWidth / 2.0);
            topRegion.DrawLine(0, TopFlangeWidth / 2.0, 0, -TopFlangeWidth / 2.0);

            regions.Add(topRegion);

            MacroRegion bottomRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, lowerRegion);

            bottomRegion.DrawLine(0, BottomFlangeWidth / 2.0, A, BottomFlangeWidth / 2.0);
            // The pivot here sits on the +half-width edge, the reverse of the top flange's pivot.
            bottomRegion.DrawLine(A, BottomFlangeWidth / 2.0, A + BottomFlangeWidth * Math.Tan(d), -BottomFlangeWidth / 2.0);
            bottomRegion.DrawLine(A + BottomFlangeWidth * Math.Tan(d), -BottomFlangeWidth / 2.0, 0, -BottomFlangeWidth / 2.0);
            bottomRegion.DrawLine(0, -BottomFlangeWidth / 2.0, 0, BottomFlangeWidth / 2.0);

            regions.Add(bottomRegion);
        }
    }
}
