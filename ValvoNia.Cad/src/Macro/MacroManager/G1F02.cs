using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F02")]
    internal sealed class G1F02 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                double halfWebThickness = WebThickness / 2;
                double halfTopFlangeWidth = TopFlangeWidth / 2;
                double halfBottomFlangeWidth = BottomFlangeWidth / 2;
                // Horizontal offset of the tilted bottom-flange edge from its centre: with
                // BottomFlangeWidth 200 and ALFA 45, half is 100 and tan(45°) is 1, so valueX is
                // 100.
                double valueX = halfBottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180);

                var mf = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var bottomCircleRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                // Takes mf as its third argument, so mf must be constructed above it;
                // topFlangeRegion is tied to topWebRegion the same way.
                var bottomFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, mf);
                var topWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var topCircleRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var topFlangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topWebRegion);
                MacroRegion bR = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);
                MacroRegion tF = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

                // p1 to p5 outline the lower web part, starting at height BottomFlangeThickness
                // rather than at the origin.
                var p1 = new Point2D(0, BottomFlangeThickness);
                var p2 = new Point2D(A, BottomFlangeThickness);
                var p3 = new Point2D(A, B);
                // p4 lies on the straight line through (0, D) and (A, B) at x = E: with A 100, B
                // 50, D 20 and E 40, y = 30·40/100 + 20 = 32.
                var p4 = new Point2D(E, (B - D) * E / A + D);
                var p5 = new Point2D(0, D + C);
                var p6 = new Point2D(0, Height - I - H);
                // p7 lies on the line through (0, Height − I) and p8 at x = L; at x = F the
                // formula gives (I − G) + Height − I = Height − G, which matches p8.
                var p7 = new Point2D(L, (I - G) * L / F + Height - I);
                var p8 = new Point2D(F, Height - G);
                var p9 = new Point2D(F, Height - TopFlangeThickness);
                var p10 = new Point2D(0, Height - TopFlangeThickness);
                var p11 = new Point2D(0, 0);
                // p11 to p14 form a quadrilateral on the bottom flange whose edge p12–p13 has its
                // midpoint at (A, halfBottomFlangeWidth) and is tilted by ALFA degrees.
                var p12 = new Point2D(A + valueX, 0);
                var p13 = new Point2D(A - valueX, BottomFlangeWidth);
                var p14 = new Point2D(0, BottomFlangeWidth);
                var p15 = new Point2D(0, 0);
                // Same construction for the top flange: the midpoint of p16–p17 is (F,
                // halfTopFlangeWidth), offset by halfTopFlangeWidth·tan(ALFA).
                var p16 = new Point2D(F - halfTopFlangeWidth * Math.Tan(ALFA * Math.PI / 180), 0);
                var p17 = new Point2D(F + halfTopFlangeWidth * Math.Tan(ALFA * Math.PI / 180), TopFlangeWidth);
                var p18 = new Point2D(0, TopFlangeWidth);

                // A zero R skips the circle, but bottomCircleRegion is still added to regions with
                // nothing drawn in it; the same holds for S and topCircleRegion.
                if (R != 0)
                    bottomCircleRegion.DrawCircle(p3, R);

                // Each outline is drawn as consecutive segments ending back at its first point, so
                // the shape is closed.
                mf.DrawLine(p1, p2);
                mf.DrawLine(p2, p3);
                mf.DrawLine(p3, p4);
                mf.DrawLine(p4, p5);
                mf.DrawLine(p5, p1);

                if (S != 0)
                {
                    topCircleRegion.DrawCircle(p8, S);
                }

                topWebRegion.DrawLine(p10, p9);
                topWebRegion.DrawLine(p9, p8);
                topWebRegion.DrawLine(p8, p7);
                topWebRegion.DrawLine(p7, p6);
                topWebRegion.DrawLine(p6, p10);

                bR.DrawLine(p11, p12);
                bR.DrawLine(p12, p13);
                bR.DrawLine(p13, p14);
                bR.DrawLine(p14, p11);

                tF.DrawLine(p15, p16);
                tF.DrawLine(p16, p17);
                tF.DrawLine(p17, p18);
                tF.DrawLine(p18, p15);

                // With BottomFlangeWidth 200, WebThickness 10 and WebRadius 15, this runs along x
                // = 0 from y 80 to y 120, covering the web plus WebRadius on each side.
                bottomFlangeRegion.DrawLine(0, halfBottomFlangeWidth - halfWebThickness - WebRadius, 0, halfBottomFlangeWidth + halfWebThickness + WebRadius);
                // Each marking line is centred on half the width of its own flange.
                topFlangeRegion.DrawLine(0, halfTopFlangeWidth - halfWebThickness - WebRadius, 0, halfTopFlangeWidth + halfWebThickness + WebRadius);

                // Regions are appended only after all drawing is done, and this is the order they
                // take in regions.
                regions.Add(mf);
                regions.Add(topWebRegion);
                regions.Add(bottomCircleRegion);
                regions.Add(topCircleRegion);
                regions.Add(bottomFlangeRegion);
                regions.Add(topFlangeRegion);
                regions.Add(bR);
                regions.Add(tF);
            }

            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion outerRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion innerRegion = new MacroRegion(
                    PartPlane.FrontWeb, OriginType.BottomLeft, WebRadius + WebThickness);
                MacroRegion outerBottomFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                MacroRegion bottomFlangeWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion lowerInnerRegion = new MacroRegion(
                    PartPlane.FrontWeb, OriginType.BottomLeft, WebRadius + WebThickness);
                MacroRegion topFlangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                MacroRegion bottomFlangeLowerRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, bottomFlangeWebRegion);
                MacroRegion topFlangeOuterRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, outerRegion);

                //Outer web
                var p1 = new Point2D(0, Height);
                var p2 = new Point2D(A, Height);
                var p3 = new Point2D(A, Height - B);
                var p4 = new Point2D(E, (D - B) * E / A + Height - D);
                var p5 = new Point2D(0, Height - D - C);

                //Lower web
                var p6 = new Point2D(0, 0);
                var p7 = new Point2D(F, 0);
                var p8 = new Point2D(F, G);
                // p9 lies on the line through (0, I) and (F, G) at x = L; at x = F it gives G,
                // matching p8.
                var p9 = new Point2D(L, (G - I) * L / F + I);
                var p10 = new Point2D(0, I + H);

                var p11 = new Point2D(0, BottomFlangeWidth);
                var p12 = new Point2D(F, BottomFlangeWidth);
                Point2D p13 = null;
                var p14 = new Point2D(0, 0);
                var p15 = new Point2D(0, 0);
                var p16 = new Point2D(A, 0);
                Point2D p17 = null;
                var p18 = new Point2D(0, BottomFlangeWidth);

                // The macro position picks the direction of the ALFA offset. Initial subtracts
                // BottomFlangeWidth·tan(ALFA) from the x of p13 and p17, and any other position
                // adds it. With BottomFlangeWidth 50 and ALFA 45, Initial gives p13 = (F − 50, 0).
                if (macro.GetPosition() == PartMacroPosition.Initial)
                {
                    p13 = new Point2D(F - BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), 0);
                    p17 = new Point2D(A - BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);
                }
                else
                {
                    p13 = new Point2D(F + BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), 0);
                    p17 = new Point2D(A + BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);
                }

                MacroRegion.GetArcFromLines(p4, p3, p2, R);
                MacroRegion.GetArcFromLines(p3, p4, p5, N);
                MacroRegion.GetArcFromLines(p7, p8, p9, S);
                MacroRegion.GetArcFromLines(p8, p9, p10, O);

                if (R != 0)
                {
                    innerRegion.DrawCircle(p3, R);
                }

                //Outer web
                outerRegion.DrawLine(p1, p2);
                outerRegion.DrawLine(p2, p3);
                outerRegion.DrawLine(p3, p4);
                outerRegion.DrawLine(p4, p5);
                outerRegion.DrawLine(p5, p1);

                if (S != 0)
                {
                    lowerInnerRegion.DrawCircle(p8, S);
                }

                //Lower web
                bottomFlangeWebRegion.DrawLine(p10, p9);
                bottomFlangeWebRegion.DrawLine(p9, p8);
                bottomFlangeWebRegion.DrawLine(p8, p7);
                bottomFlangeWebRegion.DrawLine(p7, p6);
                bottomFlangeWebRegion.DrawLine(p6, p10);

                bottomFlangeLowerRegion.DrawLine(p11, p12);
                bottomFlangeLowerRegion.DrawLine(p12, p13);
                bottomFlangeLowerRegion.DrawLine(p13, p14);
                bottomFlangeLowerRegion.DrawLine(p14, p11);

                topFlangeOuterRegion.DrawLine(p15, p16);
                topFlangeOuterRegion.DrawLine(p16, p17);
                topFlangeOuterRegion.DrawLine(p17, p18);
                topFlangeOuterRegion.DrawLine(p18, p15);

                // Both lines are centred on BottomFlangeWidth / 2 and span half the web thickness
                // plus WebRadius on each side.
                outerBottomFlangeRegion.DrawLine(0, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);
                topFlangeRegion.DrawLine(0, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);

                regions.Add(outerRegion);
                regions.Add(bottomFlangeWebRegion);
                regions.Add(innerRegion);
                regions.Add(lowerInnerRegion);
                regions.Add(outerBottomFlangeRegion);
                regions.Add(topFlangeRegion);
                regions.Add(bottomFlangeLowerRegion);
                regions.Add(topFlangeOuterRegion);
            }
        }
    }
}
