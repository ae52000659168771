/*
 * Adds one outline of six edges on the top flange plane, built with TopFlangeThickness +
 * WebRadius. It runs along y = TopFlangeWidth / 2 from x = 0, slants down towards y = B and turns
 * through an arc drawn with R. It then follows y = B back to x = C, cuts across to (0, B - C) and
 * closes by going up x = 0. Non-I profiles subtract TopFlangeWidth / 2 from the lower y values.
 */
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "B5")]
    internal sealed class FenlavanB5 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // ALFA is read as degrees with its sign dropped, so ALFA = -30 and ALFA = 30 both give
            // about 0.5236 radians.
            double alfa = System.Math.Abs(ALFA) * System.Math.PI / 180;

            if (macro.GetPart().GetProfile().Type == SectionType.I)
            {
                double rcos = R * System.Math.Cos(alfa);

                double l = ((TopFlangeWidth / 2) - B) * System.Math.Tan(alfa);

                double rsin = R * System.Math.Sin(alfa);

                double rcos1 = TopFlangeWidth / 2 - B - R;

                double d = (rsin + rcos1) * System.Math.Tan(alfa);

                // rest reduces to R - rsin because rcos1 cancels the rest of the width. With
                // TopFlangeWidth = 200, B = 40, R = 10 and 45 degrees, rcos1 = 50, rsin ≈ 7.07, d
                // ≈ 57.07 and rest ≈ 2.93, so the slanted edge ends at (A + 2.93, 42.93).
                double rest = TopFlangeWidth / 2 - B - rsin - rcos1;

                MacroRegion region = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);

                region.DrawLine(0, TopFlangeWidth / 2, A + ((TopFlangeWidth / 2) - B) * System.Math.Tan(alfa), TopFlangeWidth / 2, 0, 0, 0, 0);

                region.DrawLine(A + ((TopFlangeWidth / 2) - B) * System.Math.Tan(alfa), TopFlangeWidth / 2, A + l - d, B + rest, 0, 0, 0, 0);

                region.DrawArc(A + l - d - rcos, B, A + l - d, B + rest, R, false, 0, 0, 0, 0);

                region.DrawLine(A + l - d - rcos, B, C, B, 0, 0, 0, 0);
                // This edge ends at 0, B - C where the next one starts, so the outline
                // closes at that point.
                region.DrawLine(C, B, 0, B - C, 0, 0, 0, 0);
                region.DrawLine(0, B - C, 0, TopFlangeWidth / 2, 0, 0, 0, 0);

                regions.Add(region);

                return;
            }

            // These are the I-section quantities under other names. rcos3 again equals R - rsin2,
            // and the lower y values move by -TopFlangeWidth / 2.
            double rcos2 = R * System.Math.Cos(alfa);

            double B1 = ((TopFlangeWidth / 2) - B) * System.Math.Tan(alfa);

            double rsin2 = R * System.Math.Sin(alfa);

            double rcos4 = TopFlangeWidth / 2 - B - R;

            double l1 = (rsin2 + rcos4) * System.Math.Tan(alfa);

            double rcos3 = (TopFlangeWidth / 2) - B - rsin2 - rcos4;

            MacroRegion region2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);

            region2.DrawLine(0, TopFlangeWidth / 2, A + (TopFlangeWidth - B) * System.Math.Tan(alfa), TopFlangeWidth / 2, 0, 0, 0, 0);

            region2.DrawLine(A + (TopFlangeWidth - B) * System.Math.Tan(alfa), TopFlangeWidth / 2, A + B1 - l1, -(TopFlangeWidth / 2) + B + rcos3, 0, 0, 0, 0);

            region2.DrawArc(A + B1 - l1 - rcos2, -(TopFlangeWidth / 2) + B, A + B1 - l1, -(TopFlangeWidth / 2) + B + rcos3, R, false, 0, 0, 0, 0);

            region2.DrawLine(A + B1 - l1 - rcos2, -(TopFlangeWidth / 2) + B, C, -(TopFlangeWidth / 2) + B, 0, 0, 0, 0);

            region2.DrawLine(C, -(TopFlangeWidth / 2) + B, 0, -(TopFlangeWidth / 2) + B - C, 0, 0, 0, 0);

            region2.DrawLine(0, -(TopFlangeWidth / 2) + B - C, 0, TopFlangeWidth / 2, 0, 0, 0, 0);

            regions.Add(region2);
        }
    }
}
