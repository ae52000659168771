/*
 * Builds the flat cut geometry for the template registered under the robot name G1F165. Here the
 * web profile starts at X = 0, not at A. The contour climbs from the bottom edge through K and J
 * to the flange thickness, then follows an optional fillet of radius R, and then runs straight up
 * to (A, Height). Draw2D fills six MacroRegion objects from these points, together with a circle
 * at (A, Height) and a closed top-flange profile. Each region is then added to the inherited
 * regions list.
 */
using System;
using ValvoNia.Cad.Geometry.Geometry2D;

#pragma warning disable CA2211 // Campos no constantes deben ser visibles

namespace ValvoNia.Cad.Macro.MacroManager;

/// <summary>
///     Plantilla de máquina tipo 1
///     G1F165
/// </summary>
[MacroModeler(RobotName = "G1F165")]
internal sealed class G1F165 : MacroManagerBase
{
    protected override void Draw2D()
    {
        var web = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
        var bottomflange = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, web);
        var contraweb = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
        var contrabottomflange = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, contraweb);
        var topflange = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft);
        var topweb = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft, topflange);
        // The tangent is A over the height left above the flange and fillet; Height = 300,
        // BottomFlangeThickness = 20, R = 10 and A = 270 give atan(1) = π/4. A zero denominator
        // yields ±π/2 from the infinite double quotient.
        var angle = Math.Atan(this.A / (this.Height - this.BottomFlangeThickness - this.R));

        var p0 = new Point2D(0, 0);
        // Offsets are tan of degree angles converted with π/180; K = 12 and BETA = 45 give p1.X =
        // 12.
        var p1 = new Point2D(this.K * Math.Tan(this.BETA * Math.PI / 180d), 0d);
        var p2 = new Point2D(0d, this.K);
        var p3 = new Point2D(0d, this.K + this.J);
        // p4's X covers the thickness left above K and J at the ALFA slope, so p4 reaches Y =
        // BottomFlangeThickness.
        var p4 = new Point2D((this.BottomFlangeThickness - this.K - this.J) * Math.Tan(this.ALFA * Math.PI / 180d), this.BottomFlangeThickness);
        var p5 = new Point2D(this.R, this.BottomFlangeThickness);
        // X is R * sin(angle) on the radius-R arc; when R is zero it is fixed at 0.2.
        var p6 = new Point2D(this.R == 0d ? 0.2 : this.R * Math.Sin(angle), this.BottomFlangeThickness + this.R * Math.Cos(angle));
        var p7 = new Point2D(this.A, this.Height);
        var p8 = new Point2D(0d, this.Height);
        var center = new Point2D(this.A, this.Height);

        var f0 = new Point2D(-this.A, this.BottomFlangeWidth / 2d - this.WebThickness / 2d);
        var f1 = new Point2D(this.I * Math.Tan(this.G * Math.PI / 180d), this.BottomFlangeWidth / 2d - this.WebThickness / 2d);
        var f2 = new Point2D(0d, this.BottomFlangeWidth / 2d - this.WebThickness / 2d + this.I);
        var f3 = new Point2D(0d, this.BottomFlangeWidth / 2d - this.WebThickness / 2d + this.I + this.H);
        var f4 = new Point2D((this.WebThickness - this.I - this.H) * Math.Tan(this.F * Math.PI / 180d), this.BottomFlangeWidth / 2d + this.WebThickness / 2d);
        var f5 = new Point2D(-this.A, this.BottomFlangeWidth / 2d + this.WebThickness / 2d);

        // The web outline is closed from p0 through p8 and back to p0.
        web.DrawLine(p0, p1);
        web.DrawLine(p1, p2);
        web.DrawLine(p2, p3);
        web.DrawLine(p3, p4);
        web.DrawLine(p4, p5);

        // A zero R draws the fillet as a straight segment, since DrawArc takes R as its radius.
        if (this.R == 0d)
        {
            web.DrawLine(p5, p6);
        }
        else
        {
            web.DrawArc(p5, p6, this.R, false);
        }

        web.DrawLine(p6, p7);
        web.DrawLine(p7, p8);
        web.DrawLine(p8, p0);

        bottomflange.DrawLine(p1.X, 0d, p1.X, this.TopFlangeWidth);
        // The circle of radius S is centred on p7, the top corner at (A, Height).
        contraweb.DrawCircle(center, this.S);
        contrabottomflange.DrawLine(0d, 0d, 0d, this.TopFlangeWidth);

        topflange.DrawLine(f0, f1);
        topflange.DrawLine(f1, f2);
        topflange.DrawLine(f2, f3);
        topflange.DrawLine(f3, f4);
        topflange.DrawLine(f4, f5);
        topflange.DrawLine(f5, f0);

        // This line starts at p6's height on X = 0 and ends at the top corner (A, Height).
        topweb.DrawLine(0d, p6.Y, this.A, this.Height);

        this.regions.Add(web);
        this.regions.Add(bottomflange);
        this.regions.Add(contraweb);
        this.regions.Add(contrabottomflange);
        this.regions.Add(topflange);
        this.regions.Add(topweb);
    }
}
