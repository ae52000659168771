/*
 * Draws the G1F59 regions. There is a web outline set back by a slope from ALFA, and a
 * bottom-flange triangle with the same slope. There are stepped notches at the bottom and top of
 * the front web. There are bottom-flange regions built from those web regions. Each horizontal
 * offset starts from BottomFlangeWidth, or half of it less half the web, times tan(ALFA), so all
 * the regions share one slope. The seven regions are added at the end, in an order that differs
 * from the order they are built.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F59")]
    internal sealed class G1F59 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion regionR = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D PointA = new Point2D(0, BottomFlangeThickness);
            // Example: BottomFlangeWidth=100, WebThickness=10 and ALFA=45 give an offset of 45.
            // PointB.x is then 45+R and PointC.x is 45.
            Point2D PointB = new Point2D((BottomFlangeWidth / 2 - WebThickness / 2)
                * System.Math.Tan(DegreesToRadians(ALFA)) + R, BottomFlangeThickness);
            Point2D PointC = new Point2D((BottomFlangeWidth / 2 - WebThickness / 2)
                * System.Math.Tan(DegreesToRadians(ALFA)), BottomFlangeThickness + R);
            // The top corners are offset by BottomFlangeThickness, the same value used at the
            // bottom, so the outline is symmetric about mid-height.
            Point2D PointD = new Point2D((BottomFlangeWidth / 2 - WebThickness / 2)
                * System.Math.Tan(DegreesToRadians(ALFA)), Height - BottomFlangeThickness - R);
            Point2D PointE = new Point2D((BottomFlangeWidth / 2 - WebThickness / 2)
                * System.Math.Tan(DegreesToRadians(ALFA)) + R, Height - BottomFlangeThickness);
            Point2D PointF = new Point2D(0, Height - BottomFlangeThickness);

            //Construction de la region
            regionR.DrawLine(PointA, PointB);
            // With R=0, PointB and PointC coincide. The arc is skipped and the next line starts
            // from the same point.
            if (R != 0)
                regionR.DrawArc(PointB, PointC, R);
            regionR.DrawLine(PointC, PointD);
            if (R != 0)
                regionR.DrawArc(PointD, PointE, R);
            regionR.DrawLine(PointE, PointF);
            regionR.DrawLine(PointF, PointA);

            //Bordure semelle
            MacroRegion regionSemelleBordureR =
                new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, regionR);

            // The line runs across the web band at PointB.X, from WebThickness/2 + WebRadius below
            // the flange centre to the same distance above it.
            regionSemelleBordureR.DrawLine(PointB.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius,
                PointB.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            Point2D PointG = new Point2D(0, 0);
            Point2D PointH = new Point2D(BottomFlangeWidth *
                System.Math.Tan(DegreesToRadians(ALFA)), 0);
            Point2D PointI = new Point2D(0, BottomFlangeWidth);

            //region 4 Entaille ------------------------------------------------------
            MacroRegion regionTB = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

            regionTB.DrawLine(PointG, PointH);
            regionTB.DrawLine(PointH, PointI);
            regionTB.DrawLine(PointI, PointG);

            Point2D PointJ = new Point2D(0, 0);
            // The bottom notch steps at x = BottomFlangeWidth*tan(ALFA). K to L is a bevel at
            // angle A over a height of BottomFlangeThickness-C-D. L to M is vertical with height
            // C. M to N is a bevel at angle B over height D. Example with a base of 100,
            // BottomFlangeThickness=20, C=4, D=6 and A=B=45: K=(110,0), L=(100,10), M=(100,14),
            // N=(106,20).
            Point2D PointK = new Point2D(BottomFlangeWidth * System.Math.Tan(DegreesToRadians(ALFA))
                + (BottomFlangeThickness - C - D) * System.Math.Tan(DegreesToRadians(A)), 0);
            Point2D PointL = new Point2D(BottomFlangeWidth
                * System.Math.Tan(DegreesToRadians(ALFA)),
                BottomFlangeThickness - C - D);
            Point2D PointM = new Point2D(BottomFlangeWidth
                * System.Math.Tan(DegreesToRadians(ALFA)),
                BottomFlangeThickness - D);
            Point2D PointN = new Point2D(BottomFlangeWidth * System.Math.Tan(DegreesToRadians(ALFA))
                + D * System.Math.Tan(DegreesToRadians(B)), BottomFlangeThickness);
            Point2D PointO = new Point2D(0, BottomFlangeThickness);

            //Région 1 Entaille FRONT
            MacroRegion regionFT = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            regionFT.DrawLine(PointJ, PointK);
            regionFT.DrawLine(PointK, PointL);
            regionFT.DrawLine(PointL, PointM);
            regionFT.DrawLine(PointM, PointN);
            regionFT.DrawLine(PointN, PointO);
            regionFT.DrawLine(PointO, PointJ);

            Point2D PointP = new Point2D(0, Height);
            // Mirrors the bottom notch about the top edge, with G, H, E and F in the roles of C,
            // D, A and B.
            Point2D PointQ = new Point2D(BottomFlangeWidth * System.Math.Tan(DegreesToRadians(ALFA))
                + (BottomFlangeThickness - G - H) * System.Math.Tan(DegreesToRadians(E)), Height);
            Point2D PointR = new Point2D(BottomFlangeWidth
                * System.Math.Tan(DegreesToRadians(ALFA)),
                Height - BottomFlangeThickness + H + G);
            Point2D PointS = new Point2D(BottomFlangeWidth
                * System.Math.Tan(DegreesToRadians(ALFA)),
                Height - BottomFlangeThickness + H);
            Point2D PointT = new Point2D(BottomFlangeWidth * System.Math.Tan(DegreesToRadians(ALFA))
                + H * System.Math.Tan(DegreesToRadians(F)), Height - BottomFlangeThickness);
            Point2D PointU = new Point2D(0, Height - BottomFlangeThickness);

            //Région 2 Entaille FRONT haut
            MacroRegion regionFH = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            regionFH.DrawLine(PointP, PointQ);
            regionFH.DrawLine(PointQ, PointR);
            regionFH.DrawLine(PointR, PointS);
            regionFH.DrawLine(PointS, PointT);
            regionFH.DrawLine(PointT, PointU);
            regionFH.DrawLine(PointU, PointP);

            //Région Back
            MacroRegion regionB = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, regionFT);

            // This line is parallel to the triangle's hypotenuse but starts at PointK.X. With
            // PointK.X=110 and a base of 100, it runs from (110,0) to (10,100).
            regionB.DrawLine(PointK.X, 0, PointK.X - BottomFlangeWidth * System.Math.Tan(DegreesToRadians(ALFA)), BottomFlangeWidth);

            //Région Back haut
            MacroRegion regionBH = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, regionFH);

            // Same triangle as regionTB, but built with regionFH as its constructor argument
            // instead of Height.
            regionBH.DrawLine(PointG, PointH);
            regionBH.DrawLine(PointH, PointI);
            regionBH.DrawLine(PointI, PointG);

            regions.Add(regionR);
            regions.Add(regionTB);
            regions.Add(regionFT);
            regions.Add(regionFH);
            regions.Add(regionB);
            regions.Add(regionBH);
            regions.Add(regionSemelleBordureR);
        }
    }
}
