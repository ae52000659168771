/*
 * Builds a closed outline on the front web and a matching cut line on the top flange, then adds
 * both to regions. The outline runs right along a horizontal, turns up through an optional arc of
 * radius R, and climbs a tangent line to (A, Height - TopFlangeThickness). It then steps back
 * through slanted edges to the left edge, and the flange line sits at the x where the outline
 * reaches Height.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F60")]
    internal sealed class G2F60 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion regionFront;
            MacroRegion regionBottom;
            Point2D p5, p6, p7, p9, p10, p11, p12, p13, p14;
            // These values give the tangent from p9 to the circle of radius R centred at (C - R,
            // Height - TopFlangeThickness - B + R). wlf is the tangent length and beta - alfa is
            // its angle below horizontal, which makes p7 the tangent point. With C - A - R = 3, B
            // - R = 4 and R = 3, this gives wlf 4, deltaX 3.84 and deltaY 1.12.
            double wlf = Math.Sqrt((C - A - R) * (C - A - R) + (B - R) * (B - R) - R * R);
            double alfa = Math.Asin(R / Math.Sqrt((C - A - R) * (C - A - R) + (B - R) * (B - R)));
            double beta = Math.Asin((B - R) / Math.Sqrt((C - A - R) * (C - A - R) + (B - R) * (B - R)));
            double deltaX = wlf * Math.Cos(beta - alfa);
            double deltaY = wlf * Math.Sin(beta - alfa);
            regionFront = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            regionBottom = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, regionFront);

            p5 = new Point2D(0, Height - TopFlangeThickness - B);
            p6 = new Point2D(C - R, Height - TopFlangeThickness - B);
            p7 = new Point2D(A + deltaX, Height - TopFlangeThickness - deltaY);
            regionFront.DrawLine(p5, p6);
            // With R of zero, alfa is 0 and p7 falls on p6 when C is not below A, so skipping the
            // arc still leaves the outline closed.
            if (R != 0)
                regionFront.DrawArc(p6, p7, R, false);
            p9 = new Point2D(A, Height - TopFlangeThickness);
            regionFront.DrawLine(p7, p9);
            p10 = new Point2D(E * Math.Tan(BETA * Math.PI / 180), Height - TopFlangeThickness);
            regionFront.DrawLine(p9, p10);
            p11 = new Point2D(0, Height - TopFlangeThickness + E);
            regionFront.DrawLine(p10, p11);
            p12 = new Point2D(0, Height - TopFlangeThickness + E + D);
            regionFront.DrawLine(p11, p12);
            // The edge from p12 to p13 rises TopFlangeThickness - E - D and leans ALFA degrees
            // from vertical, just as p10 to p11 leans BETA degrees over height E.
            p13 = new Point2D((TopFlangeThickness - E - D) * Math.Tan(ALFA * Math.PI / 180), Height);
            p14 = new Point2D(0, Height);
            regionFront.DrawLine(p12, p13);
            regionFront.DrawLine(p13, p14);
            regionFront.DrawLine(p14, p5);

            regionBottom.DrawLine(p13.X, 0, p13.X, BottomFlangeWidth);
            regions.Add(regionFront);
            regions.Add(regionBottom);
        }
    }
}
