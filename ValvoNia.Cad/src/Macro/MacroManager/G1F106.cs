/*
 * Builds eight 2D regions for one macro without checking the section type: a front-web outline
 * between the flanges with two rounded corners, a five-sided outline on each flange, two outlines
 * across the flange thickness with angled cuts, a double-bevel outline on the bottom flange at the
 * web, and two open lines. The slanted front-web edge is tied to the flange outlines through X2
 * and X3, which are read off their sloped edges at y = BottomFlangeWidth/2 ± WebThickness/2, so
 * changing B, G, C or E, H, F also moves that edge. All regions are appended to the inherited
 * regions list.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F106")]
    internal sealed class G1F106 :
        MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion wzMiddleCheek_BottomFlange = new MacroRegion(PartPlane.FrontWeb,
                OriginType.BottomLeft);

            MacroRegion bf1 = new MacroRegion(PartPlane.BottomFlange,
                OriginType.BottomLeft,
                wzMiddleCheek_BottomFlange);

            MacroRegion web1 = new MacroRegion(PartPlane.FrontWeb,
            OriginType.BottomLeft);
            MacroRegion web2 = new MacroRegion(PartPlane.FrontWeb,
            OriginType.BottomLeft);

            MacroRegion region_down_flangeChamferLink_1 = new MacroRegion(PartPlane.BottomFlange,
                OriginType.BottomLeft,
                web1);

            MacroRegion region_web_link_bottom = new MacroRegion(PartPlane.BottomFlange,
                OriginType.BottomLeft);

            MacroRegion region_up_weldLine = new MacroRegion(PartPlane.FrontWeb,
                OriginType.BottomLeft,
                region_web_link_bottom);

            MacroRegion region_down_flangeChamferLink_2 = new MacroRegion(PartPlane.TopFlange,
                OriginType.BottomLeft,
                web2);

            // X2 is the x where the bottom-flange edge from start_2 (B, 0) to start_3 (G, C)
            // crosses y = BottomFlangeWidth/2 + WebThickness/2; with B 100, G 60, C 150,
            // BottomFlangeWidth 200 and WebThickness 10 the crossing height is 105 and X2 is 60 +
            // 45 × 40/150 = 72. C must be non-zero, or the division gives a non-finite value.
            double X2 = G + ((C - (BottomFlangeWidth / 2) - (WebThickness / 2)) * ((B - G) / C));
            // X3 is the x where the top-flange edge from x3 (H, BottomFlangeWidth − F) to x4 (E,
            // BottomFlangeWidth) crosses y = BottomFlangeWidth/2 − WebThickness/2; with H 60, E
            // 100, F 150 and the sizes above, X3 is 60 + 45 × 40/150 = 72. F must be non-zero.
            double X3 = H + ((F - (BottomFlangeWidth / 2) - (WebThickness / 2)) * ((E - H) / F));
            // offset is how far a line from (X2, 0) to (X3, Height) shifts sideways over
            // BottomFlangeThickness, which places the slanted edge at X2 + offset on the lower
            // line and X3 − offset on the upper line; Height must be non-zero.
            double offset = BottomFlangeThickness * (X3 - X2) / Height;

            Point2D d1 = new Point2D(0, BottomFlangeThickness);
            Point2D r1p1 = new Point2D(R + X2 + offset, BottomFlangeThickness);
            // The angle atan((X3 − X2)/Height) is the lean of that edge from the vertical, and
            // r1p3 and r1p4 sit R along the edge from its two corners while r1p1 and d2 sit R
            // along the horizontal lines. With X2 = X3 the angle is 0, so r1p1 is (X2 + R,
            // BottomFlangeThickness) and r1p3 is (X2, BottomFlangeThickness + R).
            Point2D r1p3 = new Point2D(X2 + offset + R * Math.Sin(Math.Atan((X3 - X2) / Height)), BottomFlangeThickness + R * Math.Cos(Math.Atan((X3 - X2) / Height)));
            Point2D r1p4 = new Point2D(X3 - offset - R * Math.Sin(Math.Atan((X3 - X2) / Height)), Height - TopFlangeThickness - R * Math.Cos(Math.Atan((X3 - X2) / Height)));
            Point2D d2 = new Point2D(X3 - offset + R, Height - TopFlangeThickness);
            Point2D d3 = new Point2D(0, Height - TopFlangeThickness);

            Point2D start_1 = new Point2D(0, 0);
            Point2D start_2 = new Point2D(B, 0);
            Point2D start_3 = new Point2D(G, C);
            Point2D start_4 = new Point2D(A, BottomFlangeWidth);
            Point2D start_5 = new Point2D(0, BottomFlangeWidth);

            Point2D x1 = new Point2D(0, 0);
            Point2D x2 = new Point2D(D, 0);
            Point2D x3 = new Point2D(H, BottomFlangeWidth - F);
            Point2D x4 = new Point2D(E, BottomFlangeWidth);
            Point2D x5 = new Point2D(0, BottomFlangeWidth);

            Point2D down_rib_weldline = new Point2D(0, 0);
            Point2D down_rib_weldline2 = new Point2D((A) + (BottomFlangeThickness / 2 - K / 2) * Math.Tan((I * Math.PI) / 180), 0);
            Point2D down_rib_chamferLink1 = new Point2D(A, BottomFlangeThickness / 2 - K / 2);
            Point2D down_rib_chamferLink2 = new Point2D(A, BottomFlangeThickness / 2 + K / 2);
            Point2D down_rib_chamferLink3 = new Point2D(A + (BottomFlangeThickness / 2 - K / 2) * Math.Tan((J * Math.PI) / 180), BottomFlangeThickness);
            Point2D lowerRib_weldEnd = new Point2D(0, BottomFlangeThickness);

            Point2D up_rib_weldline_end = new Point2D(0, Height);
            // The upper outline mirrors the lower one just below Height, using D, N and the angles
            // M and L, and its depth is also taken from BottomFlangeThickness.
            Point2D up_rib_chamfer_link3 = new Point2D(D + ((BottomFlangeThickness / 2) - N / 2) * (Math.Tan((M * Math.PI) / 180)), Height);
            Point2D up_rib_chamferLink = new Point2D(D, Height - BottomFlangeThickness / 2 + N / 2);
            Point2D up_rib_chamfer_link2 = new Point2D(D, Height - BottomFlangeThickness / 2 - N / 2);
            Point2D up_rib_weldline_start = new Point2D(D + ((BottomFlangeThickness / 2) - N / 2) * (Math.Tan((L * Math.PI) / 180)), Height - BottomFlangeThickness);
            Point2D up_rib_chamferLink1 = new Point2D(0, Height - BottomFlangeThickness);

            // These points form two triangles that share the vertical edge x = r1p3.X and meet at
            // web1_ on the mid-line BottomFlangeWidth/2; each reaches out by WebThickness/2 times
            // the tangent of P below or O above, so WebThickness 10 and P 45 put web5_ 5 to the
            // right.
            Point2D web4_ = new Point2D(r1p3.X, BottomFlangeWidth / 2 - WebThickness / 2);
            Point2D web5_ = new Point2D(r1p3.X + (WebThickness / 2) * Math.Tan(P * Math.PI / 180), BottomFlangeWidth / 2 - WebThickness / 2);
            Point2D web1_ = new Point2D(r1p3.X, BottomFlangeWidth / 2);
            Point2D web2_ = new Point2D(r1p3.X + (WebThickness / 2) * Math.Tan(O * Math.PI / 180), BottomFlangeWidth / 2 + WebThickness / 2);
            Point2D web3_ = new Point2D(r1p3.X, BottomFlangeWidth / 2 + WebThickness / 2);

            wzMiddleCheek_BottomFlange.DrawLine(d1, r1p1);
            wzMiddleCheek_BottomFlange.DrawArc(r1p1, r1p3, R, false);
            wzMiddleCheek_BottomFlange.DrawLine(r1p3, r1p4);
            wzMiddleCheek_BottomFlange.DrawArc(r1p4, d2, R, false);
            wzMiddleCheek_BottomFlange.DrawLine(d2, d3);
            wzMiddleCheek_BottomFlange.DrawLine(d3, d1);

            // The bottom-flange outline is the five-sided shape (0, 0), (B, 0), (G, C), (A,
            // BottomFlangeWidth), (0, BottomFlangeWidth); its second edge is the one X2 is
            // measured on.
            region_down_flangeChamferLink_1.DrawLine(start_1, start_2);
            region_down_flangeChamferLink_1.DrawLine(start_2, start_3);
            region_down_flangeChamferLink_1.DrawLine(start_3, start_4);
            region_down_flangeChamferLink_1.DrawLine(start_4, start_5);
            region_down_flangeChamferLink_1.DrawLine(start_5, start_1);

            // The top-flange outline is (0, 0), (D, 0), (H, BottomFlangeWidth − F), (E,
            // BottomFlangeWidth), (0, BottomFlangeWidth); its third edge is the one X3 is measured
            // on.
            region_down_flangeChamferLink_2.DrawLine(x1, x2);
            region_down_flangeChamferLink_2.DrawLine(x2, x3);
            region_down_flangeChamferLink_2.DrawLine(x3, x4);
            region_down_flangeChamferLink_2.DrawLine(x4, x5);
            region_down_flangeChamferLink_2.DrawLine(x5, x1);

            web1.DrawLine(down_rib_weldline, down_rib_weldline2);
            web1.DrawLine(down_rib_weldline2, down_rib_chamferLink1);
            web1.DrawLine(down_rib_chamferLink1, down_rib_chamferLink2);
            web1.DrawLine(down_rib_chamferLink2, down_rib_chamferLink3);
            web1.DrawLine(down_rib_chamferLink3, lowerRib_weldEnd);
            web1.DrawLine(lowerRib_weldEnd, down_rib_weldline);

            web2.DrawLine(up_rib_weldline_end, up_rib_chamfer_link3);
            web2.DrawLine(up_rib_chamfer_link3, up_rib_chamferLink);
            web2.DrawLine(up_rib_chamferLink, up_rib_chamfer_link2);
            web2.DrawLine(up_rib_chamfer_link2, up_rib_weldline_start);
            web2.DrawLine(up_rib_weldline_start, up_rib_chamferLink1);
            web2.DrawLine(up_rib_chamferLink1, up_rib_weldline_end);

            region_web_link_bottom.DrawLine(web4_, web5_);
            region_web_link_bottom.DrawLine(web5_, web1_);
            region_web_link_bottom.DrawLine(web1_, web2_);
            region_web_link_bottom.DrawLine(web2_, web3_);
            region_web_link_bottom.DrawLine(web3_, web4_);

            // This open line is given in coordinates relative to r1p3: its horizontal extent
            // r1p4.X − r1p3.X equals that of the straight slanted edge, so it is vertical when X2
            // equals X3.
            region_up_weldLine.DrawLine(0, -r1p3.Y, -r1p3.X + r1p4.X, 2 * r1p4.Y - r1p3.Y - Height);
            // bf1 gets one open line across the full flange width at the x of r1p1, where the
            // lower rounded corner starts.
            bf1.DrawLine(r1p1.X, 0, r1p1.X, BottomFlangeWidth);

            this.regions.Add(wzMiddleCheek_BottomFlange);
            this.regions.Add(region_web_link_bottom);
            this.regions.Add(region_down_flangeChamferLink_1);
            this.regions.Add(region_down_flangeChamferLink_2);
            this.regions.Add(web1);
            this.regions.Add(web2);
            this.regions.Add(region_up_weldLine);
            this.regions.Add(bf1);

        }
    }
}
