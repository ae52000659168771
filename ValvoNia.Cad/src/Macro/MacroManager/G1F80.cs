/*
 * Cuts a stepped end into the upper and lower parts of a section: a web profile and a flange
 * rectangle for each. An angle alpha is found from a quadratic in J, R, K and B. It places a point
 * on a circle of radius R where a straight edge hands over to an arc, and the arc corner becomes a
 * plain corner when R is zero. The upper web profile uses a TopLeft origin with y negative
 * downward, and the lower profile a BottomLeft origin with y upward. The same alpha is reused for
 * the lower part. Regions are added in the order upper web, top flange, lower web, bottom flange.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(MillName = "EST80", RobotName = "G1F80")]
    internal sealed class G1F80 : MacroManagerBase     
    {
        protected override void Draw2D()
        {
            // xc
            double xc = J - R - K;
            // [ 2 x R - B ]
            double c = 2 * R - B;
            // Calculus
            // a
            double a = xc * xc - 4 * B * c;
            // x
            var x = System.Math.Abs((-1 * xc + System.Math.Sqrt(System.Math.Abs(a))) / 2 / B);

            // alpha
            double alpha = 2 * System.Math.Atan(x);
            // x1_m
            double p_x = I - R + R * System.Math.Sin(alpha);
            // y1_m
            double p_y = base.TopFlangeThickness + B - R - R * System.Math.Cos(alpha);

            if (System.Math.Abs(R - I) < 0.0001)
            {
                p_x = R;
                p_y = base.TopFlangeThickness;
            }

            // A p_y within 0.01 of the flange thickness is snapped onto it, so the arc starts
            // exactly on that edge.
            if (System.Math.Abs(p_y - base.TopFlangeThickness) < 0.01)
            {
                p_y = base.TopFlangeThickness;
            }

            // d is the horizontal run of the first slanted edge over the depth TopFlangeThickness
            // − M − L at N degrees. For example, TopFlangeThickness=20, M=5, L=5 and N=45 give d =
            // 10.
            double d = (base.TopFlangeThickness - M - L) * System.Math.Tan(N * Math.PI / 180.0);
            double dx = M * System.Math.Tan(O * Math.PI / 180.0);

            // With the TopLeft origin, points below the top edge have negative y, so every depth
            // is written with a minus sign.
            MacroRegion region_upper_flange_web = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            region_upper_flange_web.DrawLine(0, 0, I - J + d, 0);
            region_upper_flange_web.DrawLine(I - J + d, 0, I - J, -base.TopFlangeThickness + L + M);
            region_upper_flange_web.DrawLine(I - J, -base.TopFlangeThickness + L + M, I - J, -base.TopFlangeThickness + M);
            region_upper_flange_web.DrawLine(I - J, -base.TopFlangeThickness + M, I - J + dx, -base.TopFlangeThickness);
            region_upper_flange_web.DrawLine(I - J + dx, -base.TopFlangeThickness, I - K, -base.TopFlangeThickness);

            // The arc branch is taken only when R exceeds 0.0001 in magnitude. Otherwise the
            // corner is a straight slant to (I, −TopFlangeThickness − B).
            if (System.Math.Abs(R) > 0.0001)
            {
                region_upper_flange_web.DrawLine(I - K, -base.TopFlangeThickness, p_x, -p_y);
                Point2D param = new Point2D(p_x, -p_y);
                Point2D param2 = new Point2D(I - R, -base.TopFlangeThickness - B);
                // Both arc ends lie at distance R from (I − R, −(TopFlangeThickness + B − R)).
                // param2 is the circle's lowest point, where the horizontal bottom edge starts.
                region_upper_flange_web.DrawArc(param2, param, R);
                region_upper_flange_web.DrawLine(I - R, -base.TopFlangeThickness - B, 0, -base.TopFlangeThickness - B);
            }
            else
            {
                region_upper_flange_web.DrawLine(I - K, -base.TopFlangeThickness, I, -base.TopFlangeThickness - B);
                region_upper_flange_web.DrawLine(I, -base.TopFlangeThickness - B, 0, -base.TopFlangeThickness - B);
            }

            region_upper_flange_web.DrawLine(0, -base.TopFlangeThickness - B, 0, 0);
            regions.Add(region_upper_flange_web);

            // The top-flange rectangle spans the full flange width, centred on y = 0, and reaches
            // the same x = I − J + d as the web's top edge.
            MacroRegion region_top_flange_web = new MacroRegion(PartPlane.TopFlange, OriginType.Default, region_upper_flange_web);
            region_top_flange_web.DrawLine(0, base.TopFlangeWidth / 2, I - J + d, base.TopFlangeWidth / 2);
            region_top_flange_web.DrawLine(I - J + d, base.TopFlangeWidth / 2, I - J + d, -base.TopFlangeWidth / 2);
            region_top_flange_web.DrawLine(I - J + d, -base.TopFlangeWidth / 2, 0, -base.TopFlangeWidth / 2);
            region_top_flange_web.DrawLine(0, -base.TopFlangeWidth / 2, 0, base.TopFlangeWidth / 2);
            regions.Add(region_top_flange_web);
            // ------------------------------------------------------------

            d = (base.BottomFlangeThickness - F - E) * System.Math.Tan(G * Math.PI / 180.0);
            // In the lower part, E, F, G, H and A, C take the places of L, M, N, O and I, J from
            // the upper part.
            dx = F * System.Math.Tan(H * Math.PI / 180.0);
            // p_x and p_y are recomputed here from bottom-flange values, and the checks below may
            // reset them.
            p_x = A - R + R * System.Math.Sin(alpha);
            p_y = base.BottomFlangeThickness + B - R - R * System.Math.Cos(alpha);

            // alpha is not recomputed, so this point still uses the angle found from J, R, K and
            // B.
            if (System.Math.Abs(R - A) < 0.0001)
            {
                p_x = R;
                p_y = base.BottomFlangeThickness;
            }

            if (System.Math.Abs(p_y - base.BottomFlangeThickness) < 0.01)
            {
                p_y = base.BottomFlangeThickness;
            }

            // The BottomLeft origin makes y positive upward, so this profile follows the upper one
            // with the signs flipped.
            MacroRegion region_flange_web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            region_flange_web.DrawLine(0, 0, A - C + d, 0);
            region_flange_web.DrawLine(A - C + d, 0, A - C, base.BottomFlangeThickness - F - E);
            region_flange_web.DrawLine(A - C, base.BottomFlangeThickness - F - E, A - C, base.BottomFlangeThickness - F);
            region_flange_web.DrawLine(A - C, base.BottomFlangeThickness - F, A - C + dx, base.BottomFlangeThickness);

            // Here any nonzero R takes the arc branch.
            if (System.Math.Abs(R) > 0d)
            {
                region_flange_web.DrawLine(A - C + dx, base.BottomFlangeThickness, p_x, p_y);
                // This overload takes the start and end coordinates directly. The end (A − R,
                // BottomFlangeThickness + B) is the circle's top point.
                region_flange_web.DrawArc(p_x, p_y, A - R, base.BottomFlangeThickness + B, R);
                region_flange_web.DrawLine(A - R, base.BottomFlangeThickness + B, 0, base.BottomFlangeThickness + B);
            }
            else
            {
                region_flange_web.DrawLine(A - C + dx, base.BottomFlangeThickness, A, base.BottomFlangeThickness + B);
                region_flange_web.DrawLine(A, base.BottomFlangeThickness + B, 0, base.BottomFlangeThickness + B);
            }

            region_flange_web.DrawLine(0, base.BottomFlangeThickness + B, 0, 0);
            regions.Add(region_flange_web);

            MacroRegion region_base_flange_web = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, region_flange_web);
            // When d is at most 0.1, including zero or a negative d, no rectangle is drawn. Only
            // one cross line at x = A − C + d is emitted.
            if (d > 0.1)
            {
                region_base_flange_web.DrawLine(0, base.BottomFlangeWidth / 2, A - C + d, base.BottomFlangeWidth / 2);
                region_base_flange_web.DrawLine(A - C + d, base.BottomFlangeWidth / 2, A - C + d, -base.BottomFlangeWidth / 2);
                region_base_flange_web.DrawLine(A - C + d, -base.BottomFlangeWidth / 2, 0, -base.BottomFlangeWidth / 2);
                region_base_flange_web.DrawLine(0, -base.BottomFlangeWidth / 2, 0, base.BottomFlangeWidth / 2);
            }
            else
            {
                region_base_flange_web.DrawLine(A - C + d, -base.BottomFlangeWidth / 2, A - C + d, base.BottomFlangeWidth / 2);
            }

            // The bottom-flange region is added in both branches, even when it holds a single
            // line.
            regions.Add(region_base_flange_web);
        }
    }
}
