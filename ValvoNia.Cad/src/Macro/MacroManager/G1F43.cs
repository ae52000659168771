/*
 * Lays out a web rectangle whose bottom and top edges sit BottomFlangeThickness + B + C/2 in from
 * y = 0 and y = Height. Two circles of radius C/2 are centred on the rectangle's left corners, and
 * three flange regions each hold the same straight segment. Each flange region is paired through
 * its constructor with one of the three web-plane regions. Everything is drawn before any region
 * is appended: rectangle first, then the flange segments, then the circles.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Cam3D;

    [MacroModeler(RobotName="G1F43")]
    internal sealed class G1F43 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion lowerHoleRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion upperHoleRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // The third constructor argument links each flange region to the rectangle or to one
            // of the two circle regions.
            MacroRegion webFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, webRegion);
            MacroRegion lowerHoleFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, lowerHoleRegion);
            MacroRegion upperHoleFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, upperHoleRegion);
            // With Height=400, BottomFlangeThickness=15, B=20 and C=30, the rectangle spans y = 50
            // to 350.
            Point2D lowerLeft = new Point2D(0.0, this.BottomFlangeThickness + this.B + (this.C / 2.0));
            Point2D lowerRight = new Point2D(this.A, this.BottomFlangeThickness + this.B + (this.C / 2.0));
            Point2D upperRight = new Point2D(this.A, this.Height - this.BottomFlangeThickness - this.B - (this.C / 2.0));
            Point2D upperLeft = new Point2D(0.0, this.Height - this.BottomFlangeThickness - this.B - (this.C / 2.0));

            webRegion.DrawLine(lowerLeft, lowerRight, 0.0, 0.0, 0.0, 0.0);
            webRegion.DrawLine(lowerRight, upperRight, 0.0, 0.0, 0.0, 0.0);
            webRegion.DrawLine(upperRight, upperLeft, 0.0, 0.0, 0.0, 0.0);
            webRegion.DrawLine(upperLeft, lowerLeft, 0.0, 0.0, 0.0, 0.0);
            // The circles reuse the rectangle's left corner points as centres, so they move with B
            // and C.
            lowerHoleRegion.DrawCircle(lowerLeft, this.C / 2.0, 0.0, 0.0, 0.0, 0.0);
            upperHoleRegion.DrawCircle(upperLeft, this.C / 2.0, 0.0, 0.0, 0.0, 0.0);

            // Each segment lies at x = 0 and spans half the flange width ∓ (WebThickness/2 +
            // WebRadius); width 200, thickness 10 and WebRadius 12 give y = 83 to 117.
            webFlangeRegion.DrawLine(0.0, (this.BottomFlangeWidth / 2.0) - (this.WebThickness / 2.0) - this.WebRadius, 0.0, (this.BottomFlangeWidth / 2.0) + (this.WebThickness / 2.0) + this.WebRadius, 0.0, 0.0, 0.0, 0.0);
            lowerHoleFlangeRegion.DrawLine(0.0, (this.BottomFlangeWidth / 2.0) - (this.WebThickness / 2.0) - this.WebRadius, 0.0, (this.BottomFlangeWidth / 2.0) + (this.WebThickness / 2.0) + this.WebRadius, 0.0, 0.0, 0.0, 0.0);
            upperHoleFlangeRegion.DrawLine(0.0, (this.BottomFlangeWidth / 2.0) - (this.WebThickness / 2.0) - this.WebRadius, 0.0, (this.BottomFlangeWidth / 2.0) + (this.WebThickness / 2.0) + this.WebRadius, 0.0, 0.0, 0.0, 0.0);

            base.regions.Add(webRegion);
            base.regions.Add(webFlangeRegion);
            base.regions.Add(lowerHoleFlangeRegion);
            base.regions.Add(upperHoleFlangeRegion);
            base.regions.Add(lowerHoleRegion);
            base.regions.Add(upperHoleRegion);
        }
    }
}
