/*
 * Builds the flat outlines for the G1F87B macro: a six-sided front web measured down from Height,
 * a five-sided top flange, a six-sided bottom flange, and one cut line on the bottom flange. Web
 * heights are taken as Height minus the flange and G and H offsets, so the profile is laid out
 * from the top. Each outline is closed with DrawLine calls, and the four regions are then added to
 * regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F87B")]
    sealed class G1F87B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Created first because bottomFlangeCut takes web in its constructor.
            MacroRegion web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            MacroRegion bottomFlangeCut; MacroRegion topFlange; MacroRegion bottomFlange;

            Point2D webPt1; Point2D webPt2; Point2D webPt3; Point2D webPt4; Point2D webPt5; Point2D webPt6;
            Point2D topPt1; Point2D topPt2; Point2D topPt3; Point2D topPt4; Point2D topPt5;
            Point2D bottomPt1; Point2D bottomPt2; Point2D bottomPt3; Point2D bottomPt4; Point2D bottomPt5; Point2D bottomPt6;

            bottomFlangeCut = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, web);
            topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, BottomFlangeThickness);

            webPt1 = new Point2D(0, Height - BottomFlangeThickness);
            // This X is where the top flange edge from (A + B, BottomFlangeWidth) to (A, E)
            // crosses y = BottomFlangeWidth / 2. For example, with A 50, B 30, width 200 and E 20,
            // it is 50 + 80 * 30 / 180 = 63.33.
            webPt2 = new Point2D(A + (BottomFlangeWidth / 2 - E) * (B / (BottomFlangeWidth - E)), Height - BottomFlangeThickness);
            webPt3 = new Point2D((D - BottomFlangeWidth / 2) * (A / D) + I, Height - G);
            // The X (D - BottomFlangeWidth / 2) * A / D matches the bottom flange edge from (A,
            // TopFlangeWidth) to (0, TopFlangeWidth - D) at y = TopFlangeWidth - BottomFlangeWidth
            // / 2.
            webPt4 = new Point2D((D - BottomFlangeWidth / 2) * (A / D), Height - G - H);
            webPt5 = new Point2D((D - BottomFlangeWidth / 2) * (A / D), TopFlangeThickness);
            webPt6 = new Point2D(0, TopFlangeThickness);

            topPt1 = new Point2D(0, BottomFlangeWidth);
            topPt2 = new Point2D(A + B, BottomFlangeWidth);
            topPt3 = new Point2D(A, E);
            topPt4 = new Point2D(A, 0);
            topPt5 = new Point2D(0, 0);

            bottomPt1 = new Point2D(0, TopFlangeWidth);
            bottomPt2 = new Point2D(A, TopFlangeWidth);
            // The edge from bottomPt2 to here falls D while moving back A, so its X shrinks in
            // proportion to the remaining height.
            bottomPt3 = new Point2D(0, TopFlangeWidth - D);
            bottomPt4 = new Point2D(0, C);
            bottomPt5 = new Point2D(F, 0);
            bottomPt6 = new Point2D(0, 0);

            web.DrawLine(webPt1, webPt2);
            web.DrawLine(webPt2, webPt3);
            web.DrawLine(webPt3, webPt4);
            web.DrawLine(webPt4, webPt5);
            web.DrawLine(webPt5, webPt6);
            web.DrawLine(webPt6, webPt1);

            topFlange.DrawLine(topPt1, topPt2);
            topFlange.DrawLine(topPt2, topPt3);
            topFlange.DrawLine(topPt3, topPt4);
            topFlange.DrawLine(topPt4, topPt5);
            topFlange.DrawLine(topPt5, topPt1);

            bottomFlange.DrawLine(bottomPt1, bottomPt2);
            bottomFlange.DrawLine(bottomPt2, bottomPt3);
            bottomFlange.DrawLine(bottomPt3, bottomPt4);
            bottomFlange.DrawLine(bottomPt4, bottomPt5);
            bottomFlange.DrawLine(bottomPt5, bottomPt6);
            bottomFlange.DrawLine(bottomPt6, bottomPt1);

            // A vertical line at webPt2.X, centred on BottomFlangeWidth / 2 and reaching
            // WebThickness / 2 + WebRadius to each side. With width 200, thickness 10 and radius
            // 12, it spans y 83 to y 117.
            bottomFlangeCut.DrawLine(webPt2.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, webPt2.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            regions.Add(web);
            regions.Add(topFlange);

            regions.Add(bottomFlange);
            regions.Add(bottomFlangeCut);
        }
    }
}
