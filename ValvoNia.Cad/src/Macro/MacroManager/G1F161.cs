/*
 * Draws G1F161 from three regions, added in order. The first is a front-web triangle with corners
 * (0,0), (A,0) and (0, Height - B). The second is a top-flange line at x = A tied to that
 * triangle. The third is a circle of radius R centred on the triangle's (A,0) corner, in its own
 * web region.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F161")]
    internal sealed class G1F161 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft),
                        region2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, region1),
                        region3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D point2 = new Point2D(0, 0),
                point6 = new Point2D(A, 0),
                point9 = new Point2D(0, Height - B);

            region1.DrawLine(point2, point6);
            region1.DrawLine(point6, point9);
            region1.DrawLine(point9, point2);

            // The line starts at -WebThickness rather than 0, so it extends below the region's
            // origin by the web thickness.
            region2.DrawLine(point6.X, -WebThickness, point6.X, TopFlangeWidth);

            region3.DrawCircle(A, 0, R);

            regions.Add(region1);
            regions.Add(region2);
            regions.Add(region3);
        }
    }
}
