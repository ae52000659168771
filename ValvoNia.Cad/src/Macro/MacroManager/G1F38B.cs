/*
 * Draws a closed front-web outline whose bevel and E/F step hang down from Height, with an
 * optional R notch and a second bevel near y = 0. It also adds one line on a bottom flange region
 * linked to that outline. The path starts at (D, Height), runs through the step and notch, returns
 * through the origin and closes at the start.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.MacroManager;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F38B")]
    internal sealed class G1F38B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var macroRegion1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var macroRegion2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, macroRegion1);
            var pointStart = new Point2D(D, Height);
            // The bevel drops BottomFlangeThickness while moving right by
            // BottomFlangeThickness·tan(ALFA degrees). With thickness 12 and ALFA 0, the point
            // lies straight below at (D, Height − 12).
            var pointCpBottomLeft = new Point2D(D + BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180), Height - BottomFlangeThickness);
            macroRegion1.DrawLine(pointStart, pointCpBottomLeft);

            var pointCpBottomRight = new Point2D(E, Height - BottomFlangeThickness);
            macroRegion1.DrawLine(pointCpBottomLeft, pointCpBottomRight);

            var pointE2 = new Point2D(E, Height - F + S);
            macroRegion1.DrawLine(pointCpBottomRight, pointE2);

            var pointCpBottom = new Point2D(E - S, Height - F);
            // The arc test here uses S and its endpoints are offset by S, so the outline closes
            // for any S.
            if (S != 0)
            {
                macroRegion1.DrawArc(pointCpBottom, pointE2, S);
            }

            var pointCpTopRight = new Point2D(A, Height - F);
            macroRegion1.DrawLine(pointCpBottom, pointCpTopRight);

            var pointE3 = new Point2D(A, TopFlangeThickness + 2 * R);
            var pointE4 = new Point2D(C - R, TopFlangeThickness + 2 * R);

            var pointCpTopLeft = new Point2D(C - R, TopFlangeThickness);
            macroRegion1.DrawLine(pointCpTopRight, pointE3);
            // This line is drawn whatever R is. With R = 0, pointE4 and pointCpTopLeft both become
            // (C, TopFlangeThickness), so skipping the arc leaves no gap.
            macroRegion1.DrawLine(pointE3, pointE4);
            if (R != 0)
            {
                macroRegion1.DrawArc(pointCpTopLeft, pointE4, R);
            }

            var pointCpTopCenter = new Point2D(B, TopFlangeThickness);
            macroRegion1.DrawLine(pointCpTopLeft, pointCpTopCenter);

            // The lower bevel reuses BottomFlangeThickness·tan(ALFA) as its run and ends on y = 0
            // at B plus that offset.
            var pointCpTopRight2 = new Point2D(B + BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180), 0);
            macroRegion1.DrawLine(pointCpTopCenter, pointCpTopRight2);

            var pointCpTopLeft2 = new Point2D(0, 0);
            macroRegion1.DrawLine(pointCpTopRight2, pointCpTopLeft2);
            macroRegion1.DrawLine(pointCpTopLeft2, pointStart);

            // The flange line sits at the x of that lower bevel's end and spans from
            // TopFlangeWidth down to 0.
            macroRegion2.DrawLine(pointCpTopRight2.X, TopFlangeWidth, pointCpTopRight2.X, 0);

            regions.Add(macroRegion1);
            regions.Add(macroRegion2);
        }
    }
}
