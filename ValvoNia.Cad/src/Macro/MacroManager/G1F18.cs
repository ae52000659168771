/*
 * Draws a closed front-web contour with a notch at each end of an inclined edge, plus one straight
 * mark on the top flange region tied to main. Both outer corners slope by ALFA, and the mark tilts
 * by BETA. The outline runs through the origin, p0, p2, p10, p6, p13, p15, p18, p20 and p22 in
 * order, then back to the origin.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager;

[MacroModeler(RobotName = "G1F18")]
internal sealed class G1F18 : MacroManagerBase
{
    protected override void Draw2D()
    {
        var main = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
        var regionTop = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, main);
        var firstPoint = new Point2D(0, 0);
        
        var p0 = new Point2D(A, 0);
        // Rises C from p0 while moving C * tan ALFA in X, so ALFA = 0 gives a vertical edge.
        var p2 = new Point2D(A+C*Math.Tan(ALFA*Math.PI/180), C);
        
        // (E - B) / (Height - C - F) is the X change per unit height along the line from (B, C) to
        // (E, Height - F). p6 lies H above its lower end and p13 lies L below its upper end, and
        // Height - C - F must not be zero.
        var p6 = new Point2D(B + H * ((E - B) / (Height - C - F)), C + H);
        // The notch end sits G to the right of p6 at Y = C, so p2 to p10 runs along the Y = C
        // level.
        var p10 = new Point2D(p6.X + G, C);
        
        var p13 = new Point2D(E - L * ((E - B) / (Height - C - F)), Height - F - L);
        var p15 = new Point2D(p13.X + I, Height - F);
        
        // Moves back F * tan ALFA from D over the top height F, matching the slope at p0 to p2.
        var p18 = new Point2D(D - F * Math.Tan(ALFA*Math.PI/180), Height - F);
        var p20 = new Point2D(D, Height);

        var p22 = new Point2D(0, Height);

        // Drawing top flange region
        regionTop.DrawLine(D - BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + WebThickness / 2 * Math.Tan(BETA * Math.PI / 180), 0, D + BottomFlangeWidth / 2 * Math.Tan(BETA * Math.PI / 180) + WebThickness / 2 * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth);

        // Drawing web region
        main.DrawLine(firstPoint,p0);
        main.DrawLine(p0,p2);
        
        main.DrawLine(p2,p10);
        main.DrawLine(p10,p6);
        
        main.DrawLine(p6,p13);
        main.DrawLine(p13,p15);
        
        main.DrawLine(p15,p18);
        main.DrawLine(p18,p20);
        
        main.DrawLine(p20,p22);
        main.DrawLine(p22,firstPoint);
        
        regions.Add(main);
        regions.Add(regionTop);
    }
}
