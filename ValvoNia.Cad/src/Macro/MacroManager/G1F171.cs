/*
 * Draws the 2D outlines for this macro as six regions. Three lie on the front web, and each is
 * paired with a bottom-flange region that receives that web region as its third constructor
 * argument. The first web region is one closed outline, the second and third are strips at the
 * bottom and top of the web, and every flange region gets the same slanted line. All six are
 * appended to the inherited regions list at the end of Draw2D.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F171")]
    internal sealed class G1F171 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var region1 = new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft);
            var region2 = new MacroRegion(PartPlane.BottomFlange,OriginType.BottomLeft, region1);
            var region3 = new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft);
            var region4 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft,region3);
            var region5 = new MacroRegion(PartPlane.FrontWeb,OriginType.BottomLeft);
            var region6 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft,region5);
            // Points 1 to 10 trace one closed loop: along the bottom to x = A, up to height B,
            // back to x = 0, up to Height - D, out to x = C, up to Height and home again. The
            // corners at (A, B) and (C, Height - D) are rounded with radius R.
            Point2D start1 = new Point2D(0, 0);
            Point2D start2 = new Point2D(A, 0);
            Point2D start3 = new Point2D(A, B - R);
            Point2D start4 = new Point2D(A - R, B);
            Point2D start5 = new Point2D(0, B);
            Point2D start6 = new Point2D(0, Height - D);
            Point2D start7 = new Point2D(C - R, Height - D);
            Point2D start8 = new Point2D(C, Height - D + R);
            Point2D start9 = new Point2D(C, Height);
            Point2D start10 = new Point2D(0, Height);
            Point2D start11 = new Point2D(0, 0);
            Point2D start12 = new Point2D(A, 0);
            Point2D start13 = new Point2D(0, BottomFlangeThickness);
            Point2D start14 = new Point2D(A, BottomFlangeThickness);
            Point2D start15 = new Point2D(0, Height);
            Point2D start16 = new Point2D(C, Height);
            Point2D start17 = new Point2D(C, Height - BottomFlangeThickness);
            Point2D start18 = new Point2D(0, Height - BottomFlangeThickness);

            region1.DrawLine(start1, start2);
            region1.DrawLine(start2, start3);
            // With R = 0, start3 and start4 both fall at (A, B), so the line branch joins two
            // equal points and the corner stays sharp; start7 and start8 meet the same way at (C,
            // Height - D).
            if (R != 0)
                region1.DrawArc(start3, start4, R);
            else
                region1.DrawLine(start3, start4);
            region1.DrawLine(start4, start5);
            region1.DrawLine(start5, start6);
            region1.DrawLine(start6, start7);
            if (R != 0)
                region1.DrawArc(start7, start8, R);
            else
                region1.DrawLine(start7, start8);
            region1.DrawLine(start8, start9);
            region1.DrawLine(start9, start10);
            region1.DrawLine(start10, start1);
            // Bottom strip of flange thickness, A long, closed by four lines back to start11.
            region3.DrawLine(start11, start12);
            region3.DrawLine(start12, start14);
            region3.DrawLine(start14, start13);
            region3.DrawLine(start13, start11);
            // Top strip of flange thickness, C long.
            region5.DrawLine(start15, start16);
            region5.DrawLine(start16, start17);
            region5.DrawLine(start17, start18);
            region5.DrawLine(start18, start15);
            // The line crosses the full flange width from y = 0 to y = BottomFlangeWidth and leans
            // by ALFA degrees, converted to radians. For example BottomFlangeWidth = 100,
            // WebThickness = 10 and ALFA = 45 give x from A - 55 to A + 45, while ALFA = 0 gives a
            // straight line at x = A.
            region2.DrawLine(A - ((BottomFlangeWidth / 2d) + (WebThickness / 2d)) * Math.Tan((ALFA * Math.PI) / 180.0), 0d, A + ((BottomFlangeWidth / 2d) - (WebThickness / 2d)) * Math.Tan((ALFA * Math.PI) / 180.0), BottomFlangeWidth, 0d, 0d, 0d, 0d);
            region4.DrawLine(A - ((BottomFlangeWidth / 2d) + (WebThickness / 2d)) * Math.Tan((ALFA * Math.PI) / 180.0), 0d, A + ((BottomFlangeWidth / 2d) - (WebThickness / 2d)) * Math.Tan((ALFA * Math.PI) / 180.0), BottomFlangeWidth, 0d, 0d, 0d, 0d);
            region6.DrawLine(A - ((BottomFlangeWidth / 2d) + (WebThickness / 2d)) * Math.Tan((ALFA * Math.PI) / 180.0), 0d, A + ((BottomFlangeWidth / 2d) - (WebThickness / 2d)) * Math.Tan((ALFA * Math.PI) / 180.0), BottomFlangeWidth, 0d, 0d, 0d, 0d);
            // Regions are appended in the order 1, 2, 3, 5, 4, 6, so region5 comes before region4
            // in the list.
            this.regions.Add(region1);
            this.regions.Add(region2);
            this.regions.Add(region3);
            this.regions.Add(region5);
            this.regions.Add(region4);
            this.regions.Add(region6);
        }
    }
}
