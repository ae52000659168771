/*
 * Builds a flat outline from the macro's dimensions. Corner points are computed from thicknesses,
 * widths and degree angles, and the lower web corners are shifted right by G. The points are then
 * traced as lines and arcs into four regions: a closed web profile with up to three optional arcs,
 * a six-segment bottom-flange loop, and one straight line in each of two further regions. The
 * bottom region takes the web region, and the front-web line region takes the loop region, as a
 * constructor argument. The regions are then added to the regions collection.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F114")]
    sealed class G1F114 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion bottomRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, webRegion);
            MacroRegion tempTopRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion downregion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, tempTopRegion);

            Point2D pointA = new Point2D(0, 0);
            // Example: G 5, TopFlangeThickness 20, A 5, B 5 and ALFA 45 put B at x = 5 + 10 · tan
            // 45° = 15.
            Point2D pointB = new Point2D(G + (TopFlangeThickness - B - A) * Math.Tan(ALFA * Math.PI / 180), 0);
            Point2D pointC = new Point2D(G, TopFlangeThickness - B - A);
            Point2D pointD = new Point2D(G, TopFlangeThickness - B);
            Point2D pointE = new Point2D(G + B * Math.Tan(BETA * Math.PI / 180), TopFlangeThickness);
            Point2D pointF = new Point2D(G + R, TopFlangeThickness);
            // With R 10 and H 6, Asin(0.6) has cosine 0.8, so x = G − 8. A real result needs |H| ≤
            // R, and the R 0 branch keeps H/R from being evaluated.
            Point2D pointG = new Point2D(R == 0 ? G : G - R * Math.Cos(Math.Asin(H / R)), TopFlangeThickness + H);
            Point2D pointH = new Point2D(Q, TopFlangeThickness + H);
            Point2D pointI = new Point2D(0, TopFlangeThickness + H + Q);
            Point2D pointJ = new Point2D(0, Height - TopFlangeThickness - Math.Abs(S));
            Point2D pointK = new Point2D(Math.Abs(S), Height - TopFlangeThickness);
            Point2D pointL = new Point2D(0, Height - TopFlangeThickness);
            // M to R span a band WebThickness wide, centred on TopFlangeWidth/2.
            Point2D pointM = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2);
            Point2D pointN = new Point2D(F * Math.Tan(E * Math.PI / 180), TopFlangeWidth / 2 - WebThickness / 2);
            Point2D pointO = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2 + F);
            Point2D pointP = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2 + F + D);
            Point2D pointQ = new Point2D((WebThickness - F - D) * Math.Tan(C * Math.PI / 180), TopFlangeWidth / 2 + WebThickness / 2);
            Point2D pointR = new Point2D(0, TopFlangeWidth / 2 + WebThickness / 2);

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

            if (Q != 0)
            {
                webRegion.DrawArc(pointH, pointI, Q);
            }
            else
            {
                webRegion.DrawLine(pointH, pointI);
            }

            webRegion.DrawLine(pointI, pointJ);

            // The sign of S only swaps the arc's endpoint order, since J and K use |S|; zero gives
            // a straight corner.
            if (S > 0)
            {
                webRegion.DrawArc(pointJ, pointK, Math.Abs(S));
            }
            else if (S < 0)
            {
                webRegion.DrawArc(pointK, pointJ, Math.Abs(S));
            }
            else
            {
                webRegion.DrawLine(pointJ, pointK);
            }

            webRegion.DrawLine(pointK, pointL);
            webRegion.DrawLine(pointL, pointA);

            tempTopRegion.DrawLine(pointM, pointN);
            tempTopRegion.DrawLine(pointN, pointO);
            tempTopRegion.DrawLine(pointO, pointP);
            tempTopRegion.DrawLine(pointP, pointQ);
            tempTopRegion.DrawLine(pointQ, pointR);
            tempTopRegion.DrawLine(pointR, pointM);

            // The second y reduces to Height − 3·TopFlangeThickness − 2·H − 2·Q because |S|
            // cancels; e.g. Height 300, TopFlangeThickness 20, H 6 and Q 9 give y from −35 + 3 =
            // −32 to 210.
            downregion.DrawLine(0, -pointI.Y + Q / 3, 0, pointJ.Y - 2 * pointI.Y + Math.Abs(S), 0, 0, 0, 0);
            // Vertical line at B's x, across the full TopFlangeWidth.
            bottomRegion.DrawLine(pointB.X, 0, pointB.X, TopFlangeWidth);

            regions.Add(webRegion);
            regions.Add(bottomRegion);
            regions.Add(tempTopRegion);
            regions.Add(downregion);
        }
    }
}
