/*
 * Builds the 2D outlines for the macro tagged with robot name G1F100 through MacroModeler: a
 * five-sided profile on each flange and a four-sided profile on each web, all measured from a
 * bottom-left origin. Each outline is a closed chain of straight lines, and the four regions are
 * then appended to the inherited regions list.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F100")]
    internal sealed class G1F100 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var region8 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            Point2D p1;
            Point2D p2;
            Point2D p3;
            Point2D p4;
            Point2D p5;
            Point2D p6;
            Point2D p7;
            Point2D p8;
            Point2D p9;
            Point2D p10;
            Point2D p11;
            Point2D p12;
            Point2D p13;
            Point2D p14;
            Point2D p15;
            Point2D p16;
            Point2D p17;
            Point2D p18;
            MacroRegion region6, region7, region5;

            region6 = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
            region7 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            region5 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

            p1 = new Point2D(0, 0);
            // Bottom flange outline: the near edge runs to x = G + C, the profile steps in to x =
            // G at B short of the far edge, then out to x = G + A on the far edge; e.g. G = 100, C
            // = 20, A = 30, B = 15, BottomFlangeWidth = 80 gives (120, 0), (100, 65) and (130,
            // 80).
            p2 = new Point2D(G + C, 0);
            p3 = new Point2D(G, BottomFlangeWidth - B);
            p4 = new Point2D(G + A, BottomFlangeWidth);
            p5 = new Point2D(0, BottomFlangeWidth);

            p6 = new Point2D(0, 0);
            // Top flange outline repeats that shape with H, D, F and E, but its middle vertex sits
            // at height E measured from the origin rather than at a distance back from the far
            // edge.
            p7 = new Point2D(H + D, 0);
            p8 = new Point2D(H, E);
            p9 = new Point2D(H + F, TopFlangeWidth);
            p10 = new Point2D(0, TopFlangeWidth);

            // Back web spans y from BottomFlangeThickness to Height - BottomFlangeThickness; its
            // lower edge ends at the top flange's far-edge x (H + F) and its upper edge at the
            // bottom flange's near-edge x (G + C).
            p11 = new Point2D(0, BottomFlangeThickness);
            p12 = new Point2D(H + F, BottomFlangeThickness);
            p13 = new Point2D(G + C, Height - BottomFlangeThickness);
            p14 = new Point2D(0, Height - BottomFlangeThickness);

            // Front web pairs the flange values the other way round: G + A on the lower edge and H
            // + D on the upper edge.
            p15 = new Point2D(0, BottomFlangeThickness);
            p16 = new Point2D(G + A, BottomFlangeThickness);
            p17 = new Point2D(H + D, Height - BottomFlangeThickness);
            p18 = new Point2D(0, Height - BottomFlangeThickness);

            // Segments are drawn end to start, so each line begins where the previous one ended,
            // and the last line returns to the first point to close the outline.
            region5.DrawLine(p1, p2);
            region5.DrawLine(p2, p3);
            region5.DrawLine(p3, p4);
            region5.DrawLine(p4, p5);
            region5.DrawLine(p5, p1);

            region7.DrawLine(p6, p7);
            region7.DrawLine(p7, p8);
            region7.DrawLine(p8, p9);
            region7.DrawLine(p9, p10);
            region7.DrawLine(p10, p6);

            region6.DrawLine(p11, p12);
            region6.DrawLine(p12, p13);
            region6.DrawLine(p13, p14);
            region6.DrawLine(p14, p11);

            region8.DrawLine(p15, p16);
            region8.DrawLine(p16, p17);
            region8.DrawLine(p17, p18);
            region8.DrawLine(p18, p15);

            regions.Add(region8);
            regions.Add(region6);
            regions.Add(region7);
            regions.Add(region5);
        }
    }
}
