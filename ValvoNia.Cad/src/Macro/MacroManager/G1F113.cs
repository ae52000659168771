/*
 * Builds a flat outline from the macro's dimensions. Corner points are computed first and then
 * traced in order, so each segment starts where the previous one ended. The outline has a
 * six-segment bottom-flange loop, a closed web profile with optional arcs, a second six-segment
 * loop, and one straight line in each of two further regions. The bottom region takes the web
 * region, and the front-web line region takes the second loop region, as a constructor argument.
 * All five regions are then added to the regions collection.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F113")]
    sealed class G1F113 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion flangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion bottomRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, webRegion);
            MacroRegion tempTopRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion downregion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, tempTopRegion);

            Point2D pointA = new Point2D(0, 0);
            Point2D pointB = new Point2D(A, 0);
            // C and D sit B apart, centred on TopFlangeWidth/2; e.g. width 200 and B 40 put them
            // at y 80 and 120.
            Point2D pointC = new Point2D(0, TopFlangeWidth / 2 - B / 2);
            Point2D pointD = new Point2D(0, TopFlangeWidth / 2 + B / 2);
            Point2D pointE = new Point2D(A, TopFlangeWidth);
            Point2D pointF = new Point2D(0, TopFlangeWidth);
            // G has A's coordinates but starts the web profile, which is traced into a different
            // region from A's loop.
            Point2D pointG = new Point2D(0, 0);
            // ALFA is in degrees and converted to radians; BottomFlangeThickness 20 with ALFA 45
            // puts H at x 20.
            Point2D pointH = new Point2D(BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180), 0);
            Point2D pointI = new Point2D(0, BottomFlangeThickness);
            // J and K are each R away from I, along x and y respectively, so the radius-R arc
            // between them turns a quarter circle; with R 0 both fall on I.
            Point2D pointJ = new Point2D(R, BottomFlangeThickness);
            Point2D pointK = new Point2D(0, BottomFlangeThickness + R);
            Point2D pointL = new Point2D(0, Height - TopFlangeThickness - Math.Abs(S));
            Point2D pointM = new Point2D(Math.Abs(S), Height - TopFlangeThickness);
            Point2D pointN = new Point2D(0, Height - TopFlangeThickness);
            Point2D pointO = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2);
            Point2D pointP = new Point2D(F * Math.Tan(E * Math.PI / 180), TopFlangeWidth / 2 - WebThickness / 2);
            Point2D pointQ = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2 + F);
            Point2D pointR = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2 + F + D);
            Point2D pointS = new Point2D((WebThickness - F - D) * Math.Tan(C * Math.PI / 180), TopFlangeWidth / 2 + WebThickness / 2);
            Point2D pointT = new Point2D(0, TopFlangeWidth / 2 + WebThickness / 2);

            flangeRegion.DrawLine(pointA, pointB);
            flangeRegion.DrawLine(pointB, pointC);
            flangeRegion.DrawLine(pointC, pointD);
            flangeRegion.DrawLine(pointD, pointE);
            flangeRegion.DrawLine(pointE, pointF);
            flangeRegion.DrawLine(pointF, pointA);

            webRegion.DrawLine(pointG, pointH);
            webRegion.DrawLine(pointH, pointI);
            webRegion.DrawLine(pointI, pointJ);

            if (R == 0)
            {
                webRegion.DrawLine(pointJ, pointK);
            }
            else
            {
                webRegion.DrawArc(pointJ, pointK, R);
            }

            webRegion.DrawLine(pointK, pointL);

            // Positive S draws the arc from L to M, negative S from M to L, and zero a straight
            // line; the points themselves use |S| and ignore the sign.
            if (S > 0)
            {
                webRegion.DrawArc(pointL, pointM, Math.Abs(S));
            }
            else if (S < 0)
            {
                webRegion.DrawArc(pointM, pointL, Math.Abs(S));
            }
            else
            {
                webRegion.DrawLine(pointL, pointM);
            }

            webRegion.DrawLine(pointM, pointN);
            webRegion.DrawLine(pointN, pointG);

            tempTopRegion.DrawLine(pointO, pointP);
            tempTopRegion.DrawLine(pointP, pointQ);
            tempTopRegion.DrawLine(pointQ, pointR);
            tempTopRegion.DrawLine(pointR, pointS);
            tempTopRegion.DrawLine(pointS, pointT);
            tempTopRegion.DrawLine(pointT, pointO);

            // The second y reduces to Height − TopFlangeThickness − 2·BottomFlangeThickness − 2·R
            // because |S| cancels; e.g. Height 300, both thicknesses 20 and R 9 give y from −29 +
            // 3 = −26 to 222.
            downregion.DrawLine(0, -pointK.Y + R / 3, 0, pointL.Y - 2 * pointK.Y + Math.Abs(S), 0, 0, 0, 0);
            // Vertical line at H's x, across the full TopFlangeWidth.
            bottomRegion.DrawLine(pointH.X, 0, pointH.X, TopFlangeWidth);

            regions.Add(flangeRegion);
            regions.Add(webRegion);
            regions.Add(tempTopRegion);
            regions.Add(downregion);
            regions.Add(bottomRegion);
        }
    }
}
