/*
 * Builds a cut pattern for both ends of a member: a start web outline with a 45-degree sloped
 * edge, a top-flange outline with an arc, and both mirrored about x = Length. All four regions are
 * drawn and added only when B exceeds Height times tan 45°. Otherwise Draw2D adds nothing.
 * Segments are chained end to start into each MacroRegion, and the regions are added start pair
 * first.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NDIF09")]
    sealed class NDIF09 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Math.Tan(Math.PI / 4) is about 1 but not exactly 1 in double, so the test is
            // effectively B > Height, with an exact tie decided by rounding. For example, Height
            // 300 with B 250 adds no region at all.
            if (B > this.Height * Math.Tan(Math.PI / 4))
            {
                // The slope's horizontal run is (Height - TopFlangeThickness) * tan 45°, about
                // Height - TopFlangeThickness. For example, Height 300, TopFlangeThickness 15 and
                // B 400 put its top at x ≈ 115. Because the guard needs B > Height, that top x
                // always ends up beyond roughly TopFlangeThickness.
                MacroRegion regionWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness);

                //Line: External (1)
                regionWeb.DrawLine(0, 0, B, 0, 0, 0, 0, 0);

                //Line: External (2)
                regionWeb.DrawLine(B, 0, B - (Height - TopFlangeThickness) * Math.Tan(Math.PI / 4), Height - TopFlangeThickness, 0, 0, 0, 0);

                //Line: External (3)
                regionWeb.DrawLine(B - (Height - TopFlangeThickness) * Math.Tan(Math.PI / 4), Height - TopFlangeThickness, (TopFlangeWidth - WebThickness) / 2, Height - TopFlangeThickness, 0, 0, 0, 0);

                //Line: External (4)
                regionWeb.DrawLine((TopFlangeWidth - WebThickness) / 2, Height - TopFlangeThickness, (TopFlangeWidth - WebThickness) / 2, Height, 0, 0, 0, 0);

                //Line: External (5)
                regionWeb.DrawLine((TopFlangeWidth - WebThickness) / 2, Height, 0, Height, 0, 0, 0, 0);

                //Line: External (6)
                regionWeb.DrawLine(0, Height, 0, 0, 0, 0, 0, 0);

                // Five-segment flange outline whose arc has radius (TopFlangeWidth - WebThickness)
                // / 2 over a chord twice that length at x = (TopFlangeWidth - WebThickness) / 2,
                // making it a half circle. For example, 200 and 10 give radius 95 over a 190
                // chord.
                MacroRegion regionFlangeBottom = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, WebThickness + WebRadius);

                //Line: External (1)
                regionFlangeBottom.DrawLine(0, 0, (TopFlangeWidth - WebThickness) / 2, 0, 0, 0, 0, 0);

                //Line: External (2)
                regionFlangeBottom.DrawLine((TopFlangeWidth - WebThickness) / 2, 0, (TopFlangeWidth - WebThickness) / 2, WebThickness, 0, 0, 0, 0);

                //Line: External (3)
                regionFlangeBottom.DrawArc((TopFlangeWidth - WebThickness) / 2, TopFlangeWidth, (TopFlangeWidth - WebThickness) / 2, WebThickness, (TopFlangeWidth - WebThickness) / 2, true, 0, 0, 0, 0);

                //Line: External (4)
                regionFlangeBottom.DrawLine((TopFlangeWidth - WebThickness) / 2, TopFlangeWidth, 0, TopFlangeWidth, 0, 0, 0, 0);

                //Line: External (5)
                regionFlangeBottom.DrawLine(0, TopFlangeWidth, 0, 0, 0, 0, 0, 0);

                //Add Regions
                regions.Add(regionWeb);
                regions.Add(regionFlangeBottom);

                // Mirror of regionWeb: each x becomes Length - x, so the slope rises toward +x
                // from Length - B.
                MacroRegion regionWeb2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness);

                //Line: External (1)
                regionWeb2.DrawLine(Length, 0, Length - B, 0, 0, 0, 0, 0);

                //Line: External (2)
                regionWeb2.DrawLine(Length - B, 0, Length - B + (Height - TopFlangeThickness) * Math.Tan(Math.PI / 4), Height - TopFlangeThickness, 0, 0, 0, 0);

                //Line: External (3)
                regionWeb2.DrawLine(Length - B + (Height - TopFlangeThickness) * Math.Tan(Math.PI / 4), Height - TopFlangeThickness, Length - (TopFlangeWidth - WebThickness) / 2, Height - TopFlangeThickness, 0, 0, 0, 0);

                //Line: External (4)
                regionWeb2.DrawLine(Length - (TopFlangeWidth - WebThickness) / 2, Height - TopFlangeThickness, Length - (TopFlangeWidth - WebThickness) / 2, Height, 0, 0, 0, 0);

                //Line: External (5)
                regionWeb2.DrawLine(Length - (TopFlangeWidth - WebThickness) / 2, Height, Length, Height, 0, 0, 0, 0);

                //Line: External (6)
                regionWeb2.DrawLine(Length, Height, Length, 0, 0, 0, 0, 0);

                // Mirrored flange; its arc's end points are passed in the order WebThickness then
                // TopFlangeWidth.
                MacroRegion regionFlangeTop = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, WebThickness + WebRadius);

                //Line: External (1)
                regionFlangeTop.DrawLine(Length, 0, Length - (TopFlangeWidth - WebThickness) / 2, 0, 0, 0, 0, 0);

                //Line: External (2)
                regionFlangeTop.DrawLine(Length - (TopFlangeWidth - WebThickness) / 2, 0, Length - (TopFlangeWidth - WebThickness) / 2, WebThickness, 0, 0, 0, 0);

                //Line: External (3)
                regionFlangeTop.DrawArc(Length - (TopFlangeWidth - WebThickness) / 2, WebThickness, Length - (TopFlangeWidth - WebThickness) / 2, TopFlangeWidth, (TopFlangeWidth - WebThickness) / 2, true, 0, 0, 0, 0);

                //Line: External (4)
                regionFlangeTop.DrawLine(Length - (TopFlangeWidth - WebThickness) / 2, TopFlangeWidth, Length, TopFlangeWidth, 0, 0, 0, 0);

                //Line: External (5)
                regionFlangeTop.DrawLine(Length, TopFlangeWidth, Length, 0, 0, 0, 0, 0);

                //Add Regions
                regions.Add(regionWeb2);
                regions.Add(regionFlangeTop);
            }
        }
    }
}
