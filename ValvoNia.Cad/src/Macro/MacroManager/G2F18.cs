/*
 * Builds cut outlines for L profiles and, in the fallback branch, for every other profile type,
 * and adds several regions to the inherited list. A front-web contour covers x = 0 to A, with an
 * optional corner radius R and an optional ALFA-degree bevel near Height. A second front-web
 * contour, drawn only when BETA is nonzero, adds a slanted piece below Height -
 * BottomFlangeThickness. Top-flange regions hold straight lines at the cut positions and, when S
 * is nonzero, a rounded corner piece of radius S; the fallback repeats the flange-side pieces at
 * both flange edges.
 */
namespace ValvoNia.Cad.Macro.MacroManager;

using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

[MacroManager.MacroModeler(RobotName = "G2F18")]
internal sealed class G2F18 : MacroManagerBase
{
    protected override void Draw2D()
    {
        // the L Profile beam
        if (macro.Part.GetProfile().Type == SectionType.L)
        {
            MacroRegion front = new(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion soul = new(PartPlane.TopFlange, OriginType.BottomLeft, front);
            MacroRegion web = new(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion webSoul = new(PartPlane.TopFlange, OriginType.BottomLeft, web);
            MacroRegion triangle = new(PartPlane.TopFlange, OriginType.BottomLeft);

            // p1 and p2 sit R either side of the corner (0, Height - B), so an arc or, when R is
            // 0, a straight segment replaces that corner.
            Point2D p1 = new(0, Height - B - R);
            Point2D p2 = new(R, Height - B);
            Point2D p3 = new(A, Height - B);
            Point2D p4 = new(A, Height - BottomFlangeThickness + C + D);
            // ALFA is in degrees. Example: Height = 200, BottomFlangeThickness = 15, C = 5, D = 3,
            // A = 40, ALFA = 45 gives p4 = (40, 193) and p5 = (47, 200), a 45-degree edge over the
            // 7 units left above C + D.
            Point2D p5 = new(A + (BottomFlangeThickness - C - D) * Math.Tan(ALFA * Math.PI / 180), Height);
            Point2D p6 = new(0, Height);
            Point2D p7 = new(A, Height - BottomFlangeThickness);
            // With C = 5 and BETA = 30, p8 and p9 sit about 2.89 right of x = A, so the edge
            // p8→p12 leans BETA degrees from the line x = A.
            Point2D p8 = new(A + C * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness);
            Point2D p9 = new(A + C * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness - WebRadius);
            Point2D p10 = new(A, Height - BottomFlangeThickness - WebRadius);
            Point2D p11 = new(A, Height);
            Point2D p12 = new(A, Height - BottomFlangeThickness + C);

            if (R != 0)
                front.DrawArc(p2, p1, R);
            else
                front.DrawLine(p1, p2);
            front.DrawLine(p2, p3);
            front.DrawLine(p3, p4);
            // When ALFA is 0, p5 equals p11 because tan 0 is 0, so either branch ends where the
            // p5→p6 line starts.
            if (ALFA != 0)
                front.DrawLine(p4, p5);
            else
                front.DrawLine(p4, p11);
            front.DrawLine(p5, p6);
            front.DrawLine(p6, p1);

            if (BETA != 0)
            {
                // Walks p10→p9→p8→p12→p7→p10; p12, p7 and p10 all lie on x = A, so the last two
                // edges run along that line.
                web.DrawLine(p10, p9);
                web.DrawLine(p9, p8);
                web.DrawLine(p8, p12);
                web.DrawLine(p12, p7);
                web.DrawLine(p7, p10);
            }

            if (S != 0)
            {
                // Corner piece at (A, BottomFlangeWidth): two straight legs of length S joined by
                // an arc of radius S between their free ends.
                Point2D pTr3 = new(A + S, BottomFlangeWidth);
                Point2D pTr4 = new(A, BottomFlangeWidth - S);
                Point2D pTr5 = new(A, BottomFlangeWidth);

                triangle.DrawLine(pTr5, pTr4);
                triangle.DrawArc(pTr4, pTr3, S);
                triangle.DrawLine(pTr3, pTr5);
            }

            // soul sits at the bevel's top x, p5.X, across the full width; webSoul sits at p12.X,
            // which is A, starting WebThickness + E from y = 0.
            soul.DrawLine(p5.X, 0, p5.X, BottomFlangeWidth);
            webSoul.DrawLine(p12.X, WebThickness + E, p12.X, BottomFlangeWidth);

            // web and triangle are added even when BETA or S is 0 and nothing was drawn into them.
            regions.Add(front);
            regions.Add(web);
            regions.Add(soul);
            regions.Add(webSoul);
            regions.Add(triangle);
        }
        // the U Profile beam
        else
        {
            // Here web holds the contour that the L branch puts in front.
            MacroRegion web = new(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion soul = new(PartPlane.TopFlange, OriginType.BottomLeft, web);
            MacroRegion bottomWeb = new(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion bottomSoul = new(PartPlane.TopFlange, OriginType.BottomLeft, bottomWeb);
            MacroRegion topWeb = new(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion topSoul = new(PartPlane.TopFlange, OriginType.BottomLeft, topWeb);
            MacroRegion bottomTriangle = new(PartPlane.TopFlange, OriginType.BottomLeft);
            MacroRegion topTriangle = new(PartPlane.TopFlange, OriginType.BottomLeft);

            Point2D p1 = new(0, Height - B - R);
            Point2D p2 = new(R, Height - B);
            Point2D p3 = new(A, Height - B);
            Point2D p4 = new(A, Height - BottomFlangeThickness + C + D);
            Point2D p5 = new(A + (BottomFlangeThickness - C - D) * Math.Tan(ALFA * Math.PI / 180), Height);
            Point2D p6 = new(0, Height);
            Point2D p7 = new(A, Height - BottomFlangeThickness);
            Point2D p8 = new(A + C * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness);
            Point2D p9 = new(A + C * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness - WebRadius);
            Point2D p10 = new(A, Height - BottomFlangeThickness - WebRadius);
            Point2D p11 = new(A, Height);
            Point2D p12 = new(A, Height - BottomFlangeThickness + C);

            if (R != 0)
                web.DrawArc(p2, p1, R);
            else
                web.DrawLine(p1, p2);
            web.DrawLine(p2, p3);
            web.DrawLine(p3, p4);
            if (ALFA != 0)
                web.DrawLine(p4, p5);
            else
                web.DrawLine(p4, p11);
            web.DrawLine(p5, p6);
            web.DrawLine(p6, p1);

            if (BETA != 0)
            {
                bottomWeb.DrawLine(p10, p9);
                bottomWeb.DrawLine(p9, p8);
                bottomWeb.DrawLine(p8, p12);
                bottomWeb.DrawLine(p12, p7);
                bottomWeb.DrawLine(p7, p10);
                topWeb.DrawLine(p10, p9);
                topWeb.DrawLine(p9, p8);
                topWeb.DrawLine(p8, p12);
                topWeb.DrawLine(p12, p7);
                topWeb.DrawLine(p7, p10);
            }

            if (S != 0)
            {
                // pTr6, pTr2 and pTr1 form the same rounded piece as pTr5, pTr4 and pTr3, but at
                // (A, 0) on the opposite flange edge.
                Point2D pTr1 = new(A, S);
                Point2D pTr2 = new(A + S, 0);
                Point2D pTr3 = new(A + S, BottomFlangeWidth);
                Point2D pTr4 = new(A, BottomFlangeWidth - S);
                Point2D pTr5 = new(A, BottomFlangeWidth);
                Point2D pTr6 = new(A, 0);

                bottomTriangle.DrawLine(pTr6, pTr2);
                bottomTriangle.DrawArc(pTr2, pTr1, S);
                bottomTriangle.DrawLine(pTr1, pTr6);
                topTriangle.DrawLine(pTr5, pTr4);
                topTriangle.DrawArc(pTr4, pTr3, S);
                topTriangle.DrawLine(pTr3, pTr5);
            }

            soul.DrawLine(p5.X, 0, p5.X, BottomFlangeWidth);
            // The two lines leave a gap of WebThickness + 2E centred on the flange mid-width; with
            // BottomFlangeWidth = 100, WebThickness = 10 and E = 2 the first ends at y = 43 and
            // the second starts at y = 57.
            bottomSoul.DrawLine(p12.X, 0, p12.X, BottomFlangeWidth / 2 - WebThickness / 2 - E);
            topSoul.DrawLine(p12.X, BottomFlangeWidth / 2 + WebThickness / 2 + E, p12.X, BottomFlangeWidth);

            regions.Add(web);
            regions.Add(bottomWeb);
            regions.Add(topWeb);
            regions.Add(soul);
            regions.Add(bottomSoul);
            regions.Add(topSoul);
            regions.Add(bottomTriangle);
            regions.Add(topTriangle);
        }
    }
}
