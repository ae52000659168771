/*
 * Builds the G1F57 machining regions. The first is a closed outline on the front web whose
 * vertical edge lines up with the far side of a circle. The second is that circle, drawn on the
 * bottom flange. The third is a single bottom-flange line at the outline's corner. All three take
 * their x positions from coordZSemelleHaut, R and S, and they are added to regions in that order.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F57")]
    internal sealed class G1F57 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            MacroRegion regionR = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            // Places the circle of PointG so it passes through (0,0) and (0,BottomFlangeWidth).
            // For R=60 and BottomFlangeWidth=96 this gives -sqrt(3600-2304) = -36. If R is below
            // half the flange width, Math.Sqrt returns NaN.
            double coordZSemelleHaut = -Math.Sqrt(R * R - (BottomFlangeWidth / 2)
                * (BottomFlangeWidth / 2));


            Point2D PointA = new Point2D(0, BottomFlangeThickness);

            Point2D PointB = new Point2D(coordZSemelleHaut + R + S,
                BottomFlangeThickness);

            // coordZSemelleHaut + R is the circle's far x: 24 in the example above. This keeps the
            // web edge from C to D on that line.
            Point2D PointC = new Point2D(coordZSemelleHaut + R,
                BottomFlangeThickness + S);

            regionR.DrawLine(PointA, PointB);

            if (S != 0)// Si rayon ext != 0
                regionR.DrawArc(PointB, PointC, S);

            Point2D PointD = new Point2D(coordZSemelleHaut + R,
                Height - TopFlangeThickness - S);

            regionR.DrawLine(PointC, PointD);

            Point2D PointE = new Point2D(coordZSemelleHaut + R + S,
                Height - TopFlangeThickness);

            if (S != 0)// Si rayon ext != 0
                regionR.DrawArc(PointD, PointE, S);

            Point2D PointF = new Point2D(0, Height - TopFlangeThickness);
            regionR.DrawLine(PointE, PointF);
            regionR.DrawLine(PointF, PointA);

            Point2D PointG = new Point2D(coordZSemelleHaut, BottomFlangeWidth / 2);

            //Region 2 : trou de fixation ---------------------------------------
            MacroRegion regionFixationTrouR =
                new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

            regionFixationTrouR.DrawCircle(PointG, R);

            //Region 3 : bordure semelle
            MacroRegion regionSemelleBordureR =
                new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, regionR);

            // The line sits at PointB.X and spans WebThickness/2 + WebRadius on each side of the
            // flange centre.
            regionSemelleBordureR.DrawLine(PointB.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius,
                PointB.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            regions.Add(regionR);

            regions.Add(regionFixationTrouR);

            regions.Add(regionSemelleBordureR);
        }
    }
}
