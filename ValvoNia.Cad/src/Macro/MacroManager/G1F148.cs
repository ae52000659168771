/*
 * Draws milling regions: a bevelled, rounded top cut on the front web measured from the top-left,
 * its top-flange rectangle, a separate web rectangle, and a mirrored bottom cut with its
 * bottom-flange rectangle, all appended to regions. Drilling reaches an empty method and adds
 * nothing, and other macro types are ignored.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(MillName = "EST148")]
    internal sealed class G1F148 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            switch (macro.Type)
            {
                case PartMacroType.Drilling:
                    Draw_0();
                    break;
                case PartMacroType.Milling:
                    Draw_4100();
                    break;
            }
        }

        private void Draw_4100()
        {
            // Returns before t is computed, because R² - 2RS is negative once S > R/2; it also
            // returns when both are zero. With R = 20 and S = 5, t = √200 ≈ 14.14; with S = 0, t =
            // R.
            if ((R == 0 && S == 0) || S > R/2)
            {
                return;
            }

            double t = Math.Sqrt(R * R - 2 * R * S);

            // An S arc runs between point_10 (at depth Q + TopFlangeThickness) and point_14 at x =
            // I, then an R arc goes to point_15, whose y sets web_0's lower edge.
            Point2D point_10 = new Point2D(I - S, -Q - TopFlangeThickness);
            Point2D point_14 = new Point2D(I, -TopFlangeThickness - S - Q);
            Point2D point_15 = new Point2D(I - (S + t), -(TopFlangeThickness + R + Q));
            // Horizontal run of the two bevels, with N and O converted from degrees;
            // TopFlangeThickness 20, M 5, L 5 and N 45 give 10.
            double topOffset_0 = (TopFlangeThickness - M - L) * Math.Tan(N * Math.PI / 180.0);
            double topOffset_1 = M * Math.Tan(O * Math.PI / 180.0);

            // With a TopLeft origin y is negative downward; the outline runs along the top,
            // through bevel, vertical and bevel near x = I - J, out to I - S, round both arcs, and
            // back along y = point_15.Y to x = 0.
            MacroRegion web_0 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            {
                web_0.DrawLine(0, 0, I - J + topOffset_0, 0);
                web_0.DrawLine(I - J + topOffset_0, 0, I - J, -TopFlangeThickness + L + M);
                web_0.DrawLine(I - J, -TopFlangeThickness + L + M, I - J, -TopFlangeThickness + M);
                web_0.DrawLine(I - J, -TopFlangeThickness + M, I - J + topOffset_1, -TopFlangeThickness);
                web_0.DrawLine(I - J + topOffset_1, -TopFlangeThickness, I - S, -TopFlangeThickness);
                web_0.DrawLine(I - S, -TopFlangeThickness, I - S, -TopFlangeThickness - Q);
                web_0.DrawArc(point_14, point_10, S, false);
                web_0.DrawArc(point_15, point_14, R, false);
                web_0.DrawLine(point_15.X, point_15.Y, 0, point_15.Y);
                web_0.DrawLine(0, point_15.Y, 0, 0);
                regions.Add(web_0);
            }
            {
                // Rectangle from x = 0 to the upper bevel start, centred on y = 0 across
                // TopFlangeWidth, and linked to web_0.
                MacroRegion flange_0 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, web_0);
                flange_0.DrawLine(0, TopFlangeWidth / 2, I - J + topOffset_0, TopFlangeWidth / 2);
                flange_0.DrawLine(I - J + topOffset_0, TopFlangeWidth / 2, I - J + topOffset_0, -TopFlangeWidth / 2);
                flange_0.DrawLine(I - J + topOffset_0, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
                flange_0.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2);
                regions.Add(flange_0);
            }
            {
                // Rectangle T wide and K tall whose lower edge lies D above the bottom-left
                // origin.
                MacroRegion web_2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                web_2.DrawLine(0, D, T, D);
                web_2.DrawLine(T, D, T, D + K);
                web_2.DrawLine(T, D + K, 0, D + K);
                web_2.DrawLine(0, D + K, 0, D);
                regions.Add(web_2);
            }

            // Repeats web_0 with positive y from a BottomLeft origin, using A, C, E, F, G, H and P
            // in place of I, J, L, M, N, O and Q.
            Point2D point_11 = new Point2D(A - S, P + BottomFlangeThickness);
            Point2D point_12 = new Point2D(A, BottomFlangeThickness + S + P);
            Point2D point_16 = new Point2D(A - (S + t), BottomFlangeThickness + R + P);
            double bottomOffset_0 = (BottomFlangeThickness - F - E) * Math.Tan(G * Math.PI / 180.0);
            double bottomOffset_1 = F * Math.Tan(H * Math.PI / 180.0);

            MacroRegion web_1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            {
                web_1.DrawLine(0, 0, A - C + bottomOffset_0, 0);
                web_1.DrawLine(A - C + bottomOffset_0, 0, A - C, BottomFlangeThickness - F - E);
                web_1.DrawLine(A - C, BottomFlangeThickness - F - E, A - C, BottomFlangeThickness - F);
                web_1.DrawLine(A - C, BottomFlangeThickness - F, A - C + bottomOffset_1, BottomFlangeThickness);
                web_1.DrawLine(A - C + bottomOffset_1, BottomFlangeThickness, A - S, BottomFlangeThickness);
                web_1.DrawLine(A - S, BottomFlangeThickness, A - S, BottomFlangeThickness + P);
                web_1.DrawArc(point_11, point_12, S, false);
                web_1.DrawArc(point_12, point_16, R, false);
                web_1.DrawLine(point_16.X, point_16.Y, 0, point_16.Y);
                web_1.DrawLine(0, point_16.Y, 0, 0);
                regions.Add(web_1);
            }
            {
                // Reaches x = A - C + bottomOffset_0 and is linked to web_1.
                MacroRegion flange_1 = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, web_1);
                flange_1.DrawLine(0, BottomFlangeWidth / 2, A - C + bottomOffset_0, BottomFlangeWidth / 2);
                flange_1.DrawLine(A - C + bottomOffset_0, BottomFlangeWidth / 2, A - C + bottomOffset_0, -BottomFlangeWidth / 2);
                flange_1.DrawLine(A - C + bottomOffset_0, -BottomFlangeWidth / 2, 0, -BottomFlangeWidth / 2);
                flange_1.DrawLine(0, -BottomFlangeWidth / 2, 0, BottomFlangeWidth / 2);
                regions.Add(flange_1);
            }
        }

        private void Draw_0()
        {
        }
    }
}
