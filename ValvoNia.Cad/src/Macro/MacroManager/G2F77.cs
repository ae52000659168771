/*
 * Builds the G2F77 outlines from a top-left origin, so depths are drawn as negative y. It draws a
 * ten-segment closed front web profile point to point, then a top flange region, created with the
 * web region, whose shape depends on M. ALFA and BETA are converted from degrees to radians once
 * and used as tangent slopes.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F77")]
    internal sealed class G2F77 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            double alfa = ALFA * Math.PI / 180;
            double beta = BETA * Math.PI / 180;

            #region Front Web

            var region = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);

            // The first two segments slant from x = A + (TopFlangeThickness−I−H)·tan alfa back to
            // x = A at that depth. For example, TopFlangeThickness = 20, I = 5, H = 5 and alfa =
            // 45° give an offset of 10.
            region.DrawLine(
                0,
                0,
                A + (TopFlangeThickness - I - H) * Math.Tan(alfa),
                0.0);

            region.DrawLine(
                A + (TopFlangeThickness - I - H) * Math.Tan(alfa),
                0.0,
                A,
                -TopFlangeThickness + I + H);

            region.DrawLine(
                A,
                -TopFlangeThickness + I + H,
                A,
                -TopFlangeThickness + I);

            // This segment and the next cut a wedge out to A + I·tan beta at depth
            // TopFlangeThickness, then return to x = A.
            region.DrawLine(
                A,
                -TopFlangeThickness + I,
                A + I * Math.Tan(beta),
                -TopFlangeThickness);

            region.DrawLine(
                A + I * Math.Tan(beta),
                -TopFlangeThickness,
                A,
                -TopFlangeThickness);

            region.DrawLine(
                A,
                -TopFlangeThickness,
                A,
                -B);

            // From depth B the edge passes through (C, −D) and (E, −F) to the left side at −F−G,
            // then rises back to the origin.
            region.DrawLine(
                A,
                -B,
                C,
                -D);

            region.DrawLine(
                C,
                -D,
                E,
                -F);

            region.DrawLine(
                E,
                -F,
                0.0,
                -F - G);

            region.DrawLine(
                0.0,
                -F - G,
                0,
                0);

            regions.Add(region);
            #endregion

            #region Top Flange

            // Positive M adds a vertex at (K, −M) between the top edge's end at J and the bottom
            // end at L; otherwise J joins L directly.
            if (M > 0.0)
            {
                var topTrapezoid = new MacroRegion(PartPlane.TopFlange, OriginType.TopLeft, region);

                topTrapezoid.DrawLine(0, 0, J, 0);
                topTrapezoid.DrawLine(J, 0, K, -M);
                topTrapezoid.DrawLine(K, -M, L, -TopFlangeWidth);
                topTrapezoid.DrawLine(L, -TopFlangeWidth, 0, -TopFlangeWidth);
                topTrapezoid.DrawLine(0, -TopFlangeWidth, 0, 0);

                regions.Add(topTrapezoid);
            }
            else
            {
                var topTrapezoid = new MacroRegion(PartPlane.TopFlange, OriginType.TopLeft, region);

                topTrapezoid.DrawLine(0, 0, J, 0);
                topTrapezoid.DrawLine(J, 0, L, -TopFlangeWidth);
                topTrapezoid.DrawLine(L, -TopFlangeWidth, 0, -TopFlangeWidth);
                topTrapezoid.DrawLine(0, -TopFlangeWidth, 0, 0);

                regions.Add(topTrapezoid);
            }

            #endregion
        }
    }
}
