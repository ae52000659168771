/*
 * Draws a main web outline with two end bevels and R-rounded corners, four small web triangles and
 * a six-edge bottom flange cut across the web. It also draws a flange or web line tied to each of
 * these. Regions 1–5 lie on the front web and region 6 on the bottom flange. Regions 7–11 are
 * built on the bottom flange with regions 1–5 as their third arguments, and region 12 on the web
 * with region 6. All twelve are added to regions, with region 6 placed after region 11.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.MacroManager;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F39")]
    internal sealed class G1F39 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var macroRegion1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var macroRegion2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var macroRegion3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var macroRegion4 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var macroRegion5 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var macroRegion6 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            var macroRegion7 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion1);
            var macroRegion8 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion2);
            var macroRegion9 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion3);
            var macroRegion10 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion4);
            var macroRegion11 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion5);
            var macroRegion12 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, macroRegion6);

            var p7 = new Point2D(0, 0);
            // The bottom bevel runs from (p8.X, 0) to (0, BottomFlangeThickness − A − B), a leg
            // tilted ALFA degrees from vertical. Thickness 20, A 5, B 5 and ALFA 45 give p8 = (10,
            // 0) and p9 = (0, 10).
            var p8 = new Point2D((BottomFlangeThickness - A - B) * Math.Tan(ALFA * Math.PI / 180), 0);
            var p9 = new Point2D(0, BottomFlangeThickness - A - B);

            var p1 = new Point2D(0, BottomFlangeThickness + K);
            // The endpoints of p2–p3 and of p4–p5 differ by R in both x and y, fitting a quarter
            // arc of radius R. With R = 0 each pair coincides, so the skipped arcs leave no gap.
            var p2 = new Point2D(C + R, BottomFlangeThickness + K);
            var p3 = new Point2D(C, BottomFlangeThickness + K + R);
            var p4 = new Point2D(C, Height - BottomFlangeThickness - K - R);
            var p5 = new Point2D(C + R, Height - BottomFlangeThickness - K);
            var p6 = new Point2D(0, Height - BottomFlangeThickness - K);

            var p10 = new Point2D(0, Height - BottomFlangeThickness + M + S);
            // The top bevel rises BottomFlangeThickness − S − M, from y = Height −
            // BottomFlangeThickness + M + S up to Height, running L degrees from vertical.
            var p11 = new Point2D((BottomFlangeThickness - S - M) * Math.Tan(L * Math.PI / 180), Height);
            var p14 = new Point2D(0, Height);
            var p15 = new Point2D(0, BottomFlangeThickness - B);

            // p15, p22 and p23 form a triangle of height B and base B·tan(BETA) just under y =
            // BottomFlangeThickness.
            var p22 = new Point2D(B * Math.Tan(BETA * Math.PI / 180), BottomFlangeThickness);
            var p23 = new Point2D(0, BottomFlangeThickness);

            // p12, p13 and p20 form a triangle of depth M and width M·tan(I) just above Height −
            // TopFlangeThickness.
            var p12 = new Point2D(0, Height - TopFlangeThickness + M);
            var p13 = new Point2D(0, Height - TopFlangeThickness);
            var p20 = new Point2D(M * Math.Tan(I * Math.PI / 180), Height - TopFlangeThickness);
            var p21 = new Point2D(C, BottomFlangeWidth / 2 - WebThickness / 2);

            // Across the web thickness at x = C, the flange cut has a lower bevel of leg
            // WebThickness − G − H at F degrees, a straight stretch of H, and an upper bevel of
            // leg G at E degrees. WebThickness 10, G 3 and H 2 put the y values at half the width
            // −5, +0, +2 and +5.
            var p16 = new Point2D(C + (WebThickness - G - H) * Math.Tan(F * Math.PI / 180), BottomFlangeWidth / 2 - WebThickness / 2);
            var p17 = new Point2D(C, BottomFlangeWidth / 2 + WebThickness / 2 - G - H);
            var p24 = new Point2D(C, BottomFlangeWidth / 2 + WebThickness / 2 - G);
            var p18 = new Point2D(C + G * Math.Tan(E * Math.PI / 180), BottomFlangeWidth / 2 + WebThickness / 2);
            var p19 = new Point2D(C, BottomFlangeWidth / 2 + WebThickness / 2);

            macroRegion1.DrawLine(p7, p8);
            macroRegion1.DrawLine(p8, p9);
            macroRegion1.DrawLine(p9, p1);
            macroRegion1.DrawLine(p1, p2);

            if (R != 0)
            {
                macroRegion1.DrawArc(p2, p3, R);
            }

            macroRegion1.DrawLine(p3, p4);

            if (R != 0)
            {
                macroRegion1.DrawArc(p4, p5, R);
            }

            macroRegion1.DrawLine(p5, p6);
            macroRegion1.DrawLine(p6, p10);
            macroRegion1.DrawLine(p10, p11);
            macroRegion1.DrawLine(p11, p14);
            macroRegion1.DrawLine(p14, p7);

            // The full-width flange line sits at p8.X, where the bottom bevel meets y = 0.
            macroRegion7.DrawLine(p8.X, 0, p8.X, BottomFlangeWidth);

            macroRegion2.DrawLine(p15, p22);
            macroRegion2.DrawLine(p22, p23);
            macroRegion2.DrawLine(p23, p15);

            // Regions 2 and 4 hold identical triangles, as do regions 3 and 5. They differ only by
            // the flange line drawn on the region linked to each.
            macroRegion4.DrawLine(p15, p22);
            macroRegion4.DrawLine(p22, p23);
            macroRegion4.DrawLine(p23, p15);

            macroRegion3.DrawLine(p12, p13);
            macroRegion3.DrawLine(p13, p20);
            macroRegion3.DrawLine(p20, p12);

            macroRegion5.DrawLine(p12, p13);
            macroRegion5.DrawLine(p13, p20);
            macroRegion5.DrawLine(p20, p12);

            // Each pair's lines stop D short of the web faces on either side. Width 200, web 10
            // and D 5 give 0–90 for regions 8 and 9 and 110–200 for regions 10 and 11.
            macroRegion8.DrawLine(p22.X, 0, p22.X, BottomFlangeWidth / 2 - WebThickness / 2 - D);
            macroRegion10.DrawLine(p22.X, BottomFlangeWidth / 2 + WebThickness / 2 + D, p22.X, BottomFlangeWidth);
            macroRegion9.DrawLine(p20.X, 0, p20.X, BottomFlangeWidth / 2 - WebThickness / 2 - D);
            macroRegion11.DrawLine(p20.X, BottomFlangeWidth / 2 + WebThickness / 2 + D, p20.X, BottomFlangeWidth);

            macroRegion6.DrawLine(p21, p16);
            macroRegion6.DrawLine(p16, p17);
            macroRegion6.DrawLine(p17, p24);
            macroRegion6.DrawLine(p24, p18);
            macroRegion6.DrawLine(p18, p19);
            macroRegion6.DrawLine(p19, p21);

            // Both ends derive from p3.Y, which is BottomFlangeThickness + K + R. The upper y
            // equals Height plus three times the lower y.
            macroRegion12.DrawLine(-0.1, -p3.Y + 0.6, -0.1, Height - 3 * p3.Y + 1.8);

            regions.Add(macroRegion1);
            regions.Add(macroRegion2);
            regions.Add(macroRegion3);
            regions.Add(macroRegion4);
            regions.Add(macroRegion5);
            regions.Add(macroRegion7);
            regions.Add(macroRegion8);
            regions.Add(macroRegion9);
            regions.Add(macroRegion10);
            regions.Add(macroRegion11);
            regions.Add(macroRegion6);
            regions.Add(macroRegion12);
        }
    }
}
