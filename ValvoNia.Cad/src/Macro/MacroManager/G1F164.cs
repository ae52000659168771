/*
 * Builds the flat cut geometry for the template registered under the robot name G1F164, using the
 * same six-region layout as the other type-1 templates. The web contour has a corner at the top
 * made of two lines, p8 to p9, in place of a single point, and the top-flange profile is shifted
 * to X = B. Draw2D computes every point from inherited dimensions before it draws. It then draws
 * the web loop, a straight-or-arc fillet, a circle and the flange profile, and appends each region
 * to the inherited regions list.
 */
using System;
using ValvoNia.Cad.Geometry.Geometry2D;

#pragma warning disable CA2211 // Campos no constantes deben ser visibles

namespace ValvoNia.Cad.Macro.MacroManager;

/// <summary>
///     Plantilla de máquina tipo 1
///     G1F164
/// </summary>
[MacroModeler(RobotName = "G1F164")]
internal sealed class G1F164 : MacroManagerBase
{
    protected override void Draw2D()
    {
        var web = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
        var bottomflange = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, web);
        var contraweb = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
        var contrabottomflange = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, contraweb);
        var topflange = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft);
        var topweb = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft, topflange);
        // This angle comes from the ratio B/C and sets the direction from (B,
        // BottomFlangeThickness) to p6; C = 0 turns the quotient into an infinite double, giving
        // ±π/2.
        var angle = Math.Atan(this.B / this.C);

        var p0 = new Point2D(0, 0);
        // Degree inputs are converted with π/180 before Math.Tan; K = 8 and BETA = 45 give p1.X =
        // A + 8.
        var p1 = new Point2D(this.A + this.K * Math.Tan(this.BETA * Math.PI / 180d), 0d);
        var p2 = new Point2D(this.A, this.K);
        var p3 = new Point2D(this.A, this.K + this.J);
        // The slope from p3 to p4 covers the thickness that is left, BottomFlangeThickness - K -
        // J, so p4 lands on Y = BottomFlangeThickness.
        var p4 = new Point2D(this.A + (this.BottomFlangeThickness - this.K - this.J) * Math.Tan(this.ALFA * Math.PI / 180d), this.BottomFlangeThickness);
        var p5 = new Point2D(this.B + this.R, this.BottomFlangeThickness);
        var p6 = new Point2D(this.B - this.R * Math.Sin(angle), this.BottomFlangeThickness + this.R * Math.Cos(angle));
        var p7 = new Point2D(0d, this.BottomFlangeThickness + this.C);
        // p8 and p9 are each S away from (0, Height), the circle centre, so both ends of this
        // corner line lie on the circle; S = 5 gives (0, Height - 5) and (5, Height).
        var p8 = new Point2D(0d, this.Height - this.S);
        var p9 = new Point2D(this.S, this.Height);
        var p10 = new Point2D(0d, this.Height);
        var center = new Point2D(0d, this.Height);

        // All f points are offset to X = B. Their Y values run from BottomFlangeWidth/2 -
        // WebThickness/2 up by I, then H, then the remainder to BottomFlangeWidth/2 +
        // WebThickness/2.
        var f0 = new Point2D(this.B, this.BottomFlangeWidth / 2d - this.WebThickness / 2d);
        var f1 = new Point2D(this.B + this.I * Math.Tan(this.G * Math.PI / 180d), this.BottomFlangeWidth / 2d - this.WebThickness / 2d);
        var f2 = new Point2D(this.B, this.BottomFlangeWidth / 2d - this.WebThickness / 2d + this.I);
        var f3 = new Point2D(this.B, this.BottomFlangeWidth / 2d - this.WebThickness / 2d + this.I + this.H);
        var f4 = new Point2D(this.B + (this.WebThickness - this.I - this.H) * Math.Tan(this.F * Math.PI / 180d), this.BottomFlangeWidth / 2d + this.WebThickness / 2d);
        var f5 = new Point2D(this.B, this.BottomFlangeWidth / 2d + this.WebThickness / 2d);

        // The web loop runs p0 through p10 and closes back at p0.
        web.DrawLine(p0, p1);
        web.DrawLine(p1, p2);
        web.DrawLine(p2, p3);
        web.DrawLine(p3, p4);
        web.DrawLine(p4, p5);

        // A zero radius cannot be passed to DrawArc as a fillet, so the same two points are joined
        // by a line instead.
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
        web.DrawLine(p8, p9);
        web.DrawLine(p9, p10);
        web.DrawLine(p10, p0);

        bottomflange.DrawLine(p1.X, 0d, p1.X, this.TopFlangeWidth);
        contraweb.DrawCircle(center, this.S);
        contrabottomflange.DrawLine(0d, 0d, 0d, this.TopFlangeWidth);

        topflange.DrawLine(f0, f1);
        topflange.DrawLine(f1, f2);
        topflange.DrawLine(f2, f3);
        topflange.DrawLine(f3, f4);
        topflange.DrawLine(f4, f5);
        topflange.DrawLine(f5, f0);

        // This line runs from (0, BottomFlangeThickness) to X = -B, 0.2 above p7's height.
        topweb.DrawLine(0d, this.BottomFlangeThickness, -this.B, p7.Y + 0.2);

        this.regions.Add(web);
        this.regions.Add(bottomflange);
        this.regions.Add(contraweb);
        this.regions.Add(contrabottomflange);
        this.regions.Add(topflange);
        this.regions.Add(topweb);
    }
}
