/*
 * Builds the flat outlines for the G1F87A macro: a six-sided front web, a five-sided bottom
 * flange, a six-sided top flange, and one cut line on the bottom flange. The web's sloped corners
 * are placed where the flange edges cross the line y = BottomFlangeWidth / 2. Each outline is
 * closed with DrawLine calls, and the four regions are then added to regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F87A")]
    sealed class G1F87A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Created first because bottomFlangeCut takes web as a constructor argument.
            MacroRegion web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            MacroRegion bottomFlangeCut; MacroRegion bottomFlange; MacroRegion topFlange;

            Point2D webPt1; Point2D webPt2; Point2D webPt3; Point2D webPt4; Point2D webPt5; Point2D webPt6;
            Point2D bottomPt1; Point2D bottomPt2; Point2D bottomPt3; Point2D bottomPt4; Point2D bottomPt5;
            Point2D topPt1; Point2D topPt2; Point2D topPt3; Point2D topPt4; Point2D topPt5; Point2D topPt6;

            bottomFlangeCut = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, web);
            bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, TopFlangeThickness);

            webPt1 = new Point2D(0, BottomFlangeThickness);
            // This X is where the bottom flange edge from (A + B, 0) to (A, BottomFlangeWidth - E)
            // crosses y = BottomFlangeWidth / 2. For example, with A 50, B 30, width 200 and E 20,
            // it is 50 + 80 * 30 / 180 = 63.33.
            webPt2 = new Point2D(A + (BottomFlangeWidth / 2 - E) * (B / (BottomFlangeWidth - E)), BottomFlangeThickness);
            webPt3 = new Point2D((D - BottomFlangeWidth / 2) * (A / D) + I, G);
            // The X (D - BottomFlangeWidth / 2) * A / D is where the top flange edge from (A, 0)
            // to (0, D) crosses y = BottomFlangeWidth / 2. With A 50 and D 150 it is 16.67. It
            // goes negative when D is below half the width.
            webPt4 = new Point2D((D - BottomFlangeWidth / 2) * (A / D), G + H);
            webPt5 = new Point2D((D - BottomFlangeWidth / 2) * (A / D), Height - TopFlangeThickness);
            webPt6 = new Point2D(0, Height - TopFlangeThickness);

            bottomPt1 = new Point2D(0, 0);
            bottomPt2 = new Point2D(A + B, 0);
            bottomPt3 = new Point2D(A, BottomFlangeWidth - E);
            bottomPt4 = new Point2D(A, BottomFlangeWidth);
            bottomPt5 = new Point2D(0, BottomFlangeWidth);

            topPt1 = new Point2D(0, 0);
            topPt2 = new Point2D(A, 0);
            topPt3 = new Point2D(0, D);
            topPt4 = new Point2D(0, TopFlangeWidth - C);
            topPt5 = new Point2D(F, TopFlangeWidth);
            topPt6 = new Point2D(0, TopFlangeWidth);

            web.DrawLine(webPt1, webPt2);
            web.DrawLine(webPt2, webPt3);
            web.DrawLine(webPt3, webPt4);
            web.DrawLine(webPt4, webPt5);
            web.DrawLine(webPt5, webPt6);
            web.DrawLine(webPt6, webPt1);

            bottomFlange.DrawLine(bottomPt1, bottomPt2);
            bottomFlange.DrawLine(bottomPt2, bottomPt3);
            bottomFlange.DrawLine(bottomPt3, bottomPt4);
            bottomFlange.DrawLine(bottomPt4, bottomPt5);
            bottomFlange.DrawLine(bottomPt5, bottomPt1);

            topFlange.DrawLine(topPt1, topPt2);
            topFlange.DrawLine(topPt2, topPt3);
            topFlange.DrawLine(topPt3, topPt4);
            topFlange.DrawLine(topPt4, topPt5);
            topFlange.DrawLine(topPt5, topPt6);
            topFlange.DrawLine(topPt6, topPt1);

            // A vertical line at webPt2.X, centred on mid-width and spanning the web thickness
            // plus WebRadius on each side. With width 200, thickness 10 and radius 12, it runs
            // from y 83 to y 117.
            bottomFlangeCut.DrawLine(webPt2.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, webPt2.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            regions.Add(web);
            regions.Add(bottomFlange);
            regions.Add(topFlange);
            regions.Add(bottomFlangeCut);
        }
    }
}
