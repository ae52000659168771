/*
 * Builds a 2D cut pattern for both ends of a member. At the start it draws a web outline whose far
 * edge slopes 30 degrees from vertical, plus a top-flange outline with an arc. It then draws the
 * same two outlines mirrored about x = Length. Each outline is a closed chain of segments drawn
 * into its own MacroRegion, and all four regions are always appended to the inherited regions
 * list. All sizes come from inherited properties and none is checked here.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NDIF08")]
    sealed class NDIF08 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Six-segment closed loop from the origin: the bottom edge to B, a slope up to the
            // flange underside, a horizontal edge to the flange-outline x, a short rise to Height,
            // then the top and left edges back home. The slope's top x is B - (Height -
            // topFlangeThickness) * tan 30°. For example, Height 300, topFlangeThickness 15 and B
            // 300 give 300 - 285 * 0.5774 ≈ 135.5, and the horizontal edge then runs left to 95.
            MacroRegion regionWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness);

            // Read once into locals so every segment below uses the same values. webRadius only
            // feeds the flange regions' third constructor argument, WebThickness + webRadius.
            double topFlangeThickness = TopFlangeThickness;
            double webRadius = WebRadius;

            //Line: External (1)
            regionWeb.DrawLine(0, 0, B, 0, 0, 0, 0, 0);

            //Line: External (2)
            regionWeb.DrawLine(B, 0, B - (Height - topFlangeThickness) * Math.Tan(Math.PI / 6), Height - topFlangeThickness, 0, 0, 0, 0);

            //Line: External (3)
            regionWeb.DrawLine(B - (Height - topFlangeThickness) * Math.Tan(Math.PI / 6), Height - topFlangeThickness, (TopFlangeWidth - WebThickness) / 2, Height - topFlangeThickness, 0, 0, 0, 0);

            //Line: External (4)
            regionWeb.DrawLine((TopFlangeWidth - WebThickness) / 2, Height - topFlangeThickness, (TopFlangeWidth - WebThickness) / 2, Height, 0, 0, 0, 0);

            //Line: External (5)
            regionWeb.DrawLine((TopFlangeWidth - WebThickness) / 2, Height, 0, Height, 0, 0, 0, 0);

            //Line: External (6)
            regionWeb.DrawLine(0, Height, 0, 0, 0, 0, 0, 0);

            // The web cut stops under the flange at Height - topFlangeThickness, and its
            // horizontal edge sits at x = (TopFlangeWidth - WebThickness) / 2, the same x where
            // this flange outline turns.
            // Example: TopFlangeWidth 200, WebThickness 10 gives 95.
            MacroRegion regionFlangeTop = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, WebThickness + webRadius);

            //Line: External (1)
            regionFlangeTop.DrawLine(0, 0, (TopFlangeWidth - WebThickness) / 2, 0, 0, 0, 0, 0);

            //Line: External (2)
            regionFlangeTop.DrawLine((TopFlangeWidth - WebThickness) / 2, 0, (TopFlangeWidth - WebThickness) / 2, WebThickness, 0, 0, 0, 0);

            //Line: External (3)
            regionFlangeTop.DrawArc((TopFlangeWidth - WebThickness) / 2, TopFlangeWidth, (TopFlangeWidth - WebThickness) / 2, WebThickness, (TopFlangeWidth - WebThickness) / 2, true, 0, 0, 0, 0);

            //Line: External (4)
            regionFlangeTop.DrawLine((TopFlangeWidth - WebThickness) / 2, TopFlangeWidth, 0, TopFlangeWidth, 0, 0, 0, 0);

            //Line: External (5)
            regionFlangeTop.DrawLine(0, TopFlangeWidth, 0, 0, 0, 0, 0, 0);

            //Add Regions
            regions.Add(regionWeb);
            // The start pair is added before the end pair is built, so regions ends up holding
            // start web, start flange, end web, end flange in that order.
            regions.Add(regionFlangeTop);

            // Mirror of regionWeb about x = Length: every x becomes Length - x, so the slope now
            // rises toward +x. With Length 6000 and the numbers above, the bottom edge starts at
            // 5700 and the slope tops out near 5864.5.
            MacroRegion regionWeb2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness);

            //Line: External (1)
            regionWeb2.DrawLine(Length, 0, Length - B, 0, 0, 0, 0, 0);

            //Line: External (2)
            regionWeb2.DrawLine(Length - B, 0, Length - B + (Height - topFlangeThickness) * Math.Tan(Math.PI / 6), Height - topFlangeThickness, 0, 0, 0, 0);

            //Line: External (3)
            regionWeb2.DrawLine(Length - B + (Height - topFlangeThickness) * Math.Tan(Math.PI / 6), Height - topFlangeThickness, Length - (TopFlangeWidth - WebThickness) / 2, Height - topFlangeThickness, 0, 0, 0, 0);

            //Line: External (4)
            regionWeb2.DrawLine(Length - (TopFlangeWidth - WebThickness) / 2, Height - topFlangeThickness, Length - (TopFlangeWidth - WebThickness) / 2, Height, 0, 0, 0, 0);

            //Line: External (5)
            regionWeb2.DrawLine(Length - (TopFlangeWidth - WebThickness) / 2, Height, Length, Height, 0, 0, 0, 0);

            //Line: External (6)
            regionWeb2.DrawLine(Length, Height, Length, 0, 0, 0, 0, 0);

            // The flange arcs at both ends use radius (TopFlangeWidth - WebThickness) / 2 over a
            // chord from y = WebThickness to y = TopFlangeWidth, which is twice that radius, so
            // each arc is a half circle. For example, 200 and 10 give radius 95 over a 190 chord
            // centred at y = 105. This region passes the arc's end points in the order
            // WebThickness then TopFlangeWidth.
            MacroRegion regionTopFlangeRight = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, WebThickness + webRadius);

            //Line: External (1)
            regionTopFlangeRight.DrawLine(Length, 0, Length - (TopFlangeWidth - WebThickness) / 2, 0, 0, 0, 0, 0);

            //Line: External (2)
            regionTopFlangeRight.DrawLine(Length - (TopFlangeWidth - WebThickness) / 2, 0, Length - (TopFlangeWidth - WebThickness) / 2, WebThickness, 0, 0, 0, 0);

            //Line: External (3)
            regionTopFlangeRight.DrawArc(Length - (TopFlangeWidth - WebThickness) / 2, WebThickness, Length - (TopFlangeWidth - WebThickness) / 2, TopFlangeWidth, (TopFlangeWidth - WebThickness) / 2, true, 0, 0, 0, 0);

            //Line: External (4)
            regionTopFlangeRight.DrawLine(Length - (TopFlangeWidth - WebThickness) / 2, TopFlangeWidth, Length, TopFlangeWidth, 0, 0, 0, 0);

            //Line: External (5)
            regionTopFlangeRight.DrawLine(Length, TopFlangeWidth, Length, 0, 0, 0, 0, 0);

            //Add Regions
            regions.Add(regionWeb2);
            regions.Add(regionTopFlangeRight);
        }
    }
}
