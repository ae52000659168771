/*
 * Builds the G1F159 outline from three regions: a closed front-web profile, one bottom-flange line
 * tied to that profile, and a separate bottom-flange polygon shaped by A, B and C. The web
 * profile's lower corner is sized by R and its upper corner by S. L picks the form of both
 * corners: 0 gives an arc and 1 a straight chamfer. Every region is filled and then added in the
 * order 1, 2, 3.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F159")]
    internal sealed class G1F159 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft),
                region2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region1),
                region3 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

            Point2D point0 = new Point2D(0, BottomFlangeThickness),
                point5 = new Point2D(R, BottomFlangeThickness),
                point10 = new Point2D(0, BottomFlangeThickness + R),
                point9 = new Point2D(0, Height - S),
                point12 = new Point2D(S, Height),
                point14 = new Point2D(0, Height),
                point4 = new Point2D(0, 0),
                point6 = new Point2D(A, 0),
                point7 = new Point2D(A, TopFlangeWidth - C),
                point3 = new Point2D(A + B, TopFlangeWidth),
                point16 = new Point2D(0, TopFlangeWidth);

            region1.DrawLine(point0, point5);

            // With R = 0, point5 and point10 both equal point0, so no corner is drawn and the
            // edges meet at (0, BottomFlangeThickness); for L values other than 0 and 1, nothing
            // joins point5 to point10.
            if (R != 0)
            {
                if (L != 0)
                {
                    if (L == 1)
                    {
                        region1.DrawLine(point5, point10);
                    }
                }
                else
                {
                    region1.DrawArc(point5, point10, R);
                }
            }

            region1.DrawLine(point10, point9);

            // The top corner follows the same rule with S; for example S = 5 joins (0, Height - 5)
            // to (5, Height).
            if (S != 0)
            {
                if (L != 0)
                {
                    if (L == 1)
                    {
                        region1.DrawLine(point9, point12);
                    }
                }
                else
                {
                    region1.DrawArc(point9, point12, S);
                }
            }

            region1.DrawLine(point12, point14);
            region1.DrawLine(point14, point0);

            // The flange line sits at x = R, level with the end of the web's bottom edge, and
            // spans 0 to TopFlangeWidth.
            region2.DrawLine(point5.X, 0, point5.X, TopFlangeWidth);

            // The closed path runs (0,0), (A,0), (A, TopFlangeWidth - C), (A + B, TopFlangeWidth),
            // (0, TopFlangeWidth), so C = 10 and B = 20 make a slanted edge that rises 10 over 20
            // across.
            region3.DrawLine(point4, point6);
            region3.DrawLine(point6, point7);
            region3.DrawLine(point7, point3);
            region3.DrawLine(point3, point16);
            region3.DrawLine(point16, point4);

            regions.Add(region1);
            regions.Add(region2);
            regions.Add(region3);
        }
    }
}
