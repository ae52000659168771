/*
 * Draws the G1F58 regions on the bottom flange. The first is one closed path made of two corner
 * triangles joined back along x=0, with slopes from BETA and ALFA taken in degrees. The second is
 * a circle centred A to the left of the origin at mid-width. The path and the circle are added to
 * regions in that order.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F58")]
    internal sealed class G1F58 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            MacroRegion regionR = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

            Point2D PointA = new Point2D(0, 0);
            // Example: WebThickness=10, C=2 and BETA=45 give PointB=(8,0) and PointC=(0,8), so the
            // lower triangle has two legs of 8.
            Point2D PointB = new Point2D((WebThickness - C) * System.Math.Tan(DegreesToRadians(BETA)), 0);
            Point2D PointC = new Point2D(0, WebThickness - C);
            Point2D PointD = new Point2D(0, BottomFlangeWidth - WebThickness + B);
            // The upper triangle mirrors the lower one, with B and ALFA in place of C and BETA.
            // PointD sits WebThickness-B below the top edge.
            Point2D PointE = new Point2D((WebThickness - B) * System.Math.Tan(DegreesToRadians(ALFA)), BottomFlangeWidth);
            Point2D PointF = new Point2D(0, BottomFlangeWidth);

            regionR.DrawLine(PointA, PointB);
            regionR.DrawLine(PointB, PointC);
            regionR.DrawLine(PointC, PointD);
            regionR.DrawLine(PointD, PointE);
            regionR.DrawLine(PointE, PointF);
            regionR.DrawLine(PointF, PointA);

            MacroRegion regionFixationTrouR =
                new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

            Point2D PointI = new Point2D(-A, BottomFlangeWidth / 2);

            regionFixationTrouR.DrawCircle(PointI, R);

            regions.Add(regionR);

            regions.Add(regionFixationTrouR);
        }
    }
}
