/*
 * Draws a closed outline on the front web, plus one line on a bottom flange region built with
 * macroRegion1 as its third argument. The outline starts at the origin and runs along the bottom,
 * back up a bevel through the bottom flange thickness and across a step at E and F with an
 * optional S corner arc. It then climbs to the top, rounds an optional R notch, drops down a
 * second bevel and returns to the origin.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.MacroManager;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F38A")]
    internal sealed class G1F38A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var macroRegion1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var macroRegion2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion1);
            var pointCenter = new Point2D(0, 0);
            // ALFA is in degrees and is converted to radians, and the bevel's horizontal run is
            // BottomFlangeThickness·tan(ALFA). Thickness 10 with ALFA 45 gives 10, which puts this
            // point at D + 10.
            var pointCpBottomLeft = new Point2D(D + BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180), 0);
            macroRegion1.DrawLine(pointCenter, pointCpBottomLeft);

            var pointE1 = new Point2D(D, BottomFlangeThickness);
            macroRegion1.DrawLine(pointCpBottomLeft, pointE1);

            var pointCpBottomRight = new Point2D(E, BottomFlangeThickness);
            macroRegion1.DrawLine(pointE1, pointCpBottomRight);

            var pointCpBottom = new Point2D(E, F - S);
            macroRegion1.DrawLine(pointCpBottomRight, pointCpBottom);

            var pointE2 = new Point2D(E - S, F);
            // When S is 0, pointCpBottom and pointE2 both equal (E, F), so skipping the arc leaves
            // no gap.
            if (S != 0)
            {
                macroRegion1.DrawArc(pointCpBottom, pointE2, S);
            }

            var pointCpTopRight = new Point2D(A, F);
            macroRegion1.DrawLine(pointE2, pointCpTopRight);

            var pointE3 = new Point2D(A, Height - TopFlangeThickness - 2 * R);
            var pointE4 = new Point2D(C - R, Height - TopFlangeThickness - 2 * R);

            var pointCpTopLeft = new Point2D(C - R, Height - TopFlangeThickness);
            var pointCpTopRight2 = new Point2D(B + BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180), Height - TopFlangeThickness);
            macroRegion1.DrawLine(pointCpTopRight, pointE3);
            // With R = 0, pointE3 lies at Height − TopFlangeThickness, the same height as
            // pointCpTopRight2, so one line replaces the notch. Otherwise the path moves left to C
            // − R and arcs up by 2R, a half turn of radius R.
            if (R != 0)
            {
                macroRegion1.DrawLine(pointE3, pointE4);
                macroRegion1.DrawArc(pointE4, pointCpTopLeft, R);
                macroRegion1.DrawLine(pointCpTopLeft, pointCpTopRight2);
            }
            else
            {
                macroRegion1.DrawLine(pointE3, pointCpTopRight2);
            }

            var pointCpTopCenter = new Point2D(B, Height);
            macroRegion1.DrawLine(pointCpTopRight2, pointCpTopCenter);

            var pointCpTopLeft2 = new Point2D(0, Height);
            macroRegion1.DrawLine(pointCpTopCenter, pointCpTopLeft2);
            macroRegion1.DrawLine(pointCpTopLeft2, pointCenter);

            // The flange line sits at the x of the bevel's foot, D plus the tangent offset, and
            // spans from TopFlangeWidth down to 0.
            macroRegion2.DrawLine(pointCpBottomLeft.X, TopFlangeWidth, pointCpBottomLeft.X, 0);

            regions.Add(macroRegion1);
            regions.Add(macroRegion2);
        }
    }
}
