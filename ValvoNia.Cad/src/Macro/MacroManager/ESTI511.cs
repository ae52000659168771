/*
 * Draws up to two corner outlines on the front web, each made of two straight legs along the axes
 * joined by an arc. The first is measured from the top-left origin using S, the second from the
 * bottom-left origin using R. Each is built and appended to the inherited regions list only when
 * its value exceeds 0.01 in magnitude, so with both near zero nothing is added.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "ESTI511")]
    internal sealed class ESTI511 : MacroManagerBase
    {
        // VERSION 1.0
        // -------------------------------------------
        protected override void Draw2D()
        {
            // The test is on magnitude, not sign: S = 0.005 is skipped, while S = -3 is still
            // drawn with its points on the opposite sides of the axes.
            if (Math.Abs(S) > 0.01)
            {
                var regionTop = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
                regionTop.DrawLine(
                    0, 0,
                    0, -S
                );
                regionTop.DrawArc(
                        0, -S,
                        S, 0,
                        S, false

                    );
                regionTop.DrawLine(
                    S, 0,
                    0, 0
                );
                regions.Add(regionTop);
            }

            if (Math.Abs(R) > 0.01)
            {
                var regionBottom = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                regionBottom.DrawLine(
                       0, 0,
                       0, R
                   );
                // For R = 8 the legs run 8 along each axis and the arc of radius 8 joins (8, 0) to
                // (0, 8).
                regionBottom.DrawArc(
                    R, 0,
                    0, R,
                    R, false
                    );
                regionBottom.DrawLine(
                    R, 0,
                    0, 0
                );
                regions.Add(regionBottom);
            }
        }
        // -------------------------------------------
    }
}
