/*
 * Draws the G1F60 regions. The web outline has two rounded corners that lie on circles of radius R
 * centred at (M, BottomFlangeThickness) and (M, Height-BottomFlangeThickness). A bottom-flange
 * line sits at the outline's edge. Stepped notches at the bottom and top of the front web each
 * have a matching bottom-flange region. The notches use the same stepped shape as G1F59 but start
 * at M + BottomFlangeWidth*tan(ALFA). All six regions are added at the end.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;
using System;
using System.Security.Policy;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F60")]
    internal sealed class G1F60 : MacroManagerBase
    {
 
        protected override void Draw2D()
        {
            MacroRegion regionR = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D PointA = new Point2D(0, BottomFlangeThickness);
            Point2D PointB = new Point2D(M + R, BottomFlangeThickness);
            // PointB and PointC both lie on the circle of radius R around (M,
            // BottomFlangeThickness). For R=10 and L-BottomFlangeThickness=6 the offset is
            // sqrt(100-36)=8, so PointC=(M-8, L), which is 10 from the centre. R must be at least
            // the absolute value of L-BottomFlangeThickness, or Math.Sqrt yields NaN.
            Point2D PointC = new Point2D(M - Math.Sqrt(R * R - (L - BottomFlangeThickness)
                * (L - BottomFlangeThickness)), L);
            Point2D PointD = new Point2D(0, L);
            Point2D PointE = new Point2D(0, Height - L);
            // The same offset is used at the top, so PointF and PointG lie on the circle around
            // (M, Height-BottomFlangeThickness).
            Point2D PointF = new Point2D(M - Math.Sqrt(R * R - (L - BottomFlangeThickness)
                * (L - BottomFlangeThickness)), Height - L);
            Point2D PointG = new Point2D(M + R, Height - BottomFlangeThickness);
            Point2D PointH = new Point2D(0, Height - BottomFlangeThickness);

            //Construction de la region
            regionR.DrawLine(PointA, PointB);

            // With R=0 and L equal to BottomFlangeThickness, PointB and PointC coincide, so the
            // arc is skipped.
            if (R != 0)
                regionR.DrawArc(PointB, PointC, R);

            regionR.DrawLine(PointC, PointD);
            regionR.DrawLine(PointD, PointE);
            regionR.DrawLine(PointE, PointF);

            if (R != 0)
                regionR.DrawArc(PointF, PointG, R);

            regionR.DrawLine(PointG, PointH);
            regionR.DrawLine(PointH, PointA);

            //Region Back : bordure semelle
            MacroRegion regionB = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, regionR);

            // A line at PointB.X that reaches WebThickness/2 + WebRadius on each side of the
            // flange centre.
            regionB.DrawLine(PointB.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, PointB.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            //Région Front 1
            MacroRegion regionFront1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D PointI = new Point2D(0, 0);
            // Example with M=20, BottomFlangeWidth*tan(ALFA)=100, BottomFlangeThickness=20, C=4,
            // D=6 and A=B=45: PointJ=(130,0), PointK=(120,10), PointL=(120,14) and
            // PointM=(126,20).
            Point2D PointJ = new Point2D(M + BottomFlangeWidth * Math.Tan(DegreesToRadians(ALFA)) + (BottomFlangeThickness - C - D) * Math.Tan(DegreesToRadians(A)), 0);
            Point2D PointK = new Point2D(M + BottomFlangeWidth * Math.Tan(DegreesToRadians(ALFA)), BottomFlangeThickness - C - D);
            Point2D PointL = new Point2D(M + BottomFlangeWidth * Math.Tan(DegreesToRadians(ALFA)), BottomFlangeThickness - D);
            Point2D PointM = new Point2D(M + BottomFlangeWidth * Math.Tan(DegreesToRadians(ALFA)) + D * Math.Tan(DegreesToRadians(B)), BottomFlangeThickness);
            Point2D PointN = new Point2D(0, BottomFlangeThickness);

            //Region : Hatching FRONT 1
            regionFront1.DrawLine(PointI, PointJ);
            regionFront1.DrawLine(PointJ, PointK);
            regionFront1.DrawLine(PointK, PointL);
            regionFront1.DrawLine(PointL, PointM);
            regionFront1.DrawLine(PointM, PointN);
            regionFront1.DrawLine(PointN, PointI);

            //Région FRONT 2
            MacroRegion regionFront2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D PointO = new Point2D(0, Height);
            // The top notch mirrors the bottom one, with G, H, E and F in the roles of C, D, A and
            // B.
            Point2D PointP = new Point2D(M + BottomFlangeWidth * Math.Tan(DegreesToRadians(ALFA)) + (BottomFlangeThickness - G - H) * Math.Tan(DegreesToRadians(E)), Height);
            Point2D PointQ = new Point2D(M + BottomFlangeWidth * Math.Tan(DegreesToRadians(ALFA)), Height - BottomFlangeThickness + H + G);
            Point2D PointR = new Point2D(M + BottomFlangeWidth * Math.Tan(DegreesToRadians(ALFA)), Height - BottomFlangeThickness + H);
            Point2D PointS = new Point2D(M + BottomFlangeWidth * Math.Tan(DegreesToRadians(ALFA)) + H * Math.Tan(DegreesToRadians(F)), Height - BottomFlangeThickness);
            Point2D PointT = new Point2D(0, Height - BottomFlangeThickness);

            regionFront2.DrawLine(PointO, PointP);
            regionFront2.DrawLine(PointP, PointQ);
            regionFront2.DrawLine(PointQ, PointR);
            regionFront2.DrawLine(PointR, PointS);
            regionFront2.DrawLine(PointS, PointT);
            regionFront2.DrawLine(PointT, PointO);

            //Region Back 1 : entaille
            MacroRegion regionBack1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, regionFront1);

            // This line is parallel to the flange triangle's hypotenuse, starting at PointJ.X.
            // With PointJ.X=130 and BottomFlangeWidth*tan(ALFA)=100, it ends at (30,
            // BottomFlangeWidth).
            regionBack1.DrawLine(PointJ.X, 0, PointJ.X - BottomFlangeWidth * System.Math.Tan(DegreesToRadians(ALFA)), BottomFlangeWidth);

            //Region Back 2
            MacroRegion regionBack2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, regionFront2);

            // Unlike the notches, this triangle has no M offset. Its vertices are (0,0),
            // (BottomFlangeWidth*tan(ALFA), 0) and (0, BottomFlangeWidth).
            Point2D PointU = new Point2D(0, 0);
            Point2D PointV = new Point2D(BottomFlangeWidth * System.Math.Tan(DegreesToRadians(ALFA)), 0);
            Point2D PointW = new Point2D(0, BottomFlangeWidth);

            regionBack2.DrawLine(PointU, PointV);
            regionBack2.DrawLine(PointV, PointW);
            regionBack2.DrawLine(PointW, PointU);

            regions.Add(regionR);
            regions.Add(regionFront1);
            regions.Add(regionFront2);
            regions.Add(regionBack1);
            regions.Add(regionBack2);
            regions.Add(regionB);
        }
    }
}
