/*
 * Builds a flat outline from the macro's dimensions. Corner points are computed from thicknesses,
 * widths and degree angles, then traced as lines and arcs into four regions: a closed web profile,
 * a six-segment bottom-flange loop, and one straight line in each of the other two. The bottom
 * region takes the web region, and the front-web line region takes the loop region, as a
 * constructor argument, so each partner is created first. All four regions are then added to the
 * regions collection.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F112")]
    sealed class G1F112 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion bottomRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, webRegion);
            MacroRegion tempTopRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion downregion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, tempTopRegion);

            Point2D pointA = new Point2D(0, 0);
            // Angles are in degrees and converted to radians for Math.Tan; e.g. TopFlangeThickness
            // 20, A 5, B 5 and ALFA 45 put B at x = 10 · tan 45° = 10.
            Point2D pointB = new Point2D((TopFlangeThickness - A - B) * Math.Tan(ALFA * Math.PI / 180), 0);
            Point2D pointC = new Point2D(0, TopFlangeThickness - A - B);
            Point2D pointD = new Point2D(0, TopFlangeThickness - B);
            Point2D pointE = new Point2D(B * Math.Tan(BETA * Math.PI / 180), TopFlangeThickness);
            // F and G are R apart along both axes, so the radius-R arc between them turns a
            // quarter circle; with R 0 they coincide.
            Point2D pointF = new Point2D(G + R, TopFlangeThickness);
            Point2D pointG = new Point2D(G, TopFlangeThickness + R);
            Point2D pointH = new Point2D(0, TopFlangeThickness + R);
            Point2D pointI = new Point2D(0, Height - TopFlangeThickness - Math.Abs(S));
            Point2D pointJ = new Point2D(Math.Abs(S), Height - TopFlangeThickness);
            Point2D pointK = new Point2D(0, Height - TopFlangeThickness);
            // L to Q span a band WebThickness wide centred on TopFlangeWidth/2; e.g. width 200 and
            // thickness 10 give y from 95 to 105.
            Point2D pointL = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2);
            Point2D pointM = new Point2D(F * Math.Tan(E * Math.PI / 180), TopFlangeWidth / 2 - WebThickness / 2);
            Point2D pointN = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2 + F);
            Point2D pointO = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2 + F + D);
            Point2D pointP = new Point2D((WebThickness - F - D) * Math.Tan(C * Math.PI / 180), TopFlangeWidth / 2 + WebThickness / 2);
            Point2D pointQ = new Point2D(0, TopFlangeWidth / 2 + WebThickness / 2);

            webRegion.DrawLine(pointA, pointB);
            webRegion.DrawLine(pointB, pointC);
            webRegion.DrawLine(pointC, pointD);
            webRegion.DrawLine(pointD, pointE);
            webRegion.DrawLine(pointE, pointF);

            if (R == 0)
            {
                webRegion.DrawLine(pointF, pointG);
            }
            else
            {
                webRegion.DrawArc(pointF, pointG, R);
            }

            webRegion.DrawLine(pointG, pointH);
            webRegion.DrawLine(pointH, pointI);

            if (S > 0)
            {
                webRegion.DrawArc(pointI, pointJ, Math.Abs(S));
            }
            else if (S < 0)
            {
                webRegion.DrawArc(pointJ, pointI, Math.Abs(S));
            }
            else
            {
                webRegion.DrawLine(pointI, pointJ);
            }

            webRegion.DrawLine(pointJ, pointK);
            webRegion.DrawLine(pointK, pointA);

            tempTopRegion.DrawLine(pointL, pointM);
            tempTopRegion.DrawLine(pointM, pointN);
            tempTopRegion.DrawLine(pointN, pointO);
            tempTopRegion.DrawLine(pointO, pointP);
            tempTopRegion.DrawLine(pointP, pointQ);
            tempTopRegion.DrawLine(pointQ, pointL);

            // The second y reduces to Height − 3·TopFlangeThickness − 2·R because the |S| terms
            // cancel; e.g. Height 300, TopFlangeThickness 20 and R 9 give y from −29 + 3 = −26 to
            // 222.
            downregion.DrawLine(0, -pointH.Y + R / 3, 0, pointI.Y - 2 * pointH.Y + Math.Abs(S), 0, 0, 0, 0);
            bottomRegion.DrawLine(pointB.X, 0, pointB.X, TopFlangeWidth);

            regions.Add(webRegion);
            regions.Add(tempTopRegion);
            regions.Add(downregion);
            regions.Add(bottomRegion);
        }
    }
}
