/*
 * Builds a closed web outline that bevels across both flange thicknesses at angle ALFA, in
 * degrees, and runs along a slope between the flanges. Fillets of radius R and S are added where
 * they are nonzero. It also draws two equal band rectangles and three flange segments, each flange
 * region paired with one web-plane region. The slope factor k = (Height - D -
 * BottomFlangeThickness) / C is recomputed inline wherever needed, so C must be nonzero. All
 * points are computed first, then the web contour is drawn in order, and the regions are appended
 * in the order web, bands, flanges.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Cam3D;
    using System;

    [MacroModeler(RobotName="G1F44A")]
    internal sealed class G1F44A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion firstBandRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion secondBandRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion webFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, webRegion);
            MacroRegion firstBandFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, firstBandRegion);
            MacroRegion secondBandFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, secondBandRegion);
            Point2D origin = new Point2D(0.0, 0.0);
            // The bottom edge extends past A + B by BottomFlangeThickness × tan(ALFA), with ALFA
            // converted from degrees, so the segment up to flangeStep is a bevel; ALFA = 0 makes
            // it vertical.
            Point2D bottomCutEnd = new Point2D(this.A + this.B + this.BottomFlangeThickness * Math.Tan(this.ALFA * Math.PI / 180.0), 0.0);
            Point2D flangeStep = new Point2D(this.A + this.B, this.BottomFlangeThickness);
            Point2D lowerArcStart = new Point2D(this.A + this.B + base.R, this.BottomFlangeThickness);
            // The lower fillet of radius R is placed along the slope angle atan((Height - D -
            // BottomFlangeThickness) / C), the same slope the other points use.
            Point2D lowerArcEnd = new Point2D(this.A + this.B - base.R * Math.Cos(Math.Atan((this.Height - this.D - this.BottomFlangeThickness) / this.C)), this.BottomFlangeThickness - base.R * Math.Sin(Math.Atan((this.Height - this.D - this.BottomFlangeThickness) / this.C)));
            // slopeCorner is where the line of slope k through flangeStep meets the perpendicular
            // through leftStep (0, D). For Height=300, D=100, BottomFlangeThickness=20, C=90 and
            // A+B=50, k = 2 and x = 2/5 × 180 = 72, y = 100 - 72/2 = 64.
            Point2D slopeCorner = new Point2D((this.Height - this.D - this.BottomFlangeThickness) / this.C / (1.0 + (this.Height - this.D - this.BottomFlangeThickness) / this.C * ((this.Height - this.D - this.BottomFlangeThickness) / this.C)) * (this.D - this.BottomFlangeThickness + (this.Height - this.D - this.BottomFlangeThickness) / this.C * (this.A + this.B)), this.D - (this.Height - this.D - this.BottomFlangeThickness) / this.C / (1.0 + (this.Height - this.D - this.BottomFlangeThickness) / this.C * ((this.Height - this.D - this.BottomFlangeThickness) / this.C)) * (this.D - this.BottomFlangeThickness + (this.Height - this.D - this.BottomFlangeThickness) / this.C * (this.A + this.B)) / ((this.Height - this.D - this.BottomFlangeThickness) / this.C));
            Point2D leftStep = new Point2D(0.0, this.D);
            // By the definition of k, the point (C, Height - BottomFlangeThickness) lies on the
            // slope-k line from leftStep, and upperArcStart is R from it along that slope.
            Point2D upperArcStart = new Point2D(this.C - base.R * Math.Cos(Math.Atan((this.Height - this.D - this.BottomFlangeThickness) / this.C)), this.Height - this.BottomFlangeThickness - base.R * Math.Sin(Math.Atan((this.Height - this.D - this.BottomFlangeThickness) / this.C)));
            Point2D upperArcEnd = new Point2D(this.C + base.R, this.Height - this.TopFlangeThickness);
            Point2D topStep = new Point2D(this.C, this.Height - this.TopFlangeThickness);
            // The top bevel mirrors the bottom one and uses TopFlangeThickness × tan(ALFA) beyond
            // x = C.
            Point2D topCutEnd = new Point2D(this.C + this.TopFlangeThickness * Math.Tan(this.ALFA * Math.PI / 180.0), this.Height);
            Point2D topLeft = new Point2D(0.0, this.Height);
            Point2D bandOrigin = new Point2D(0.0, 0.0);
            Point2D bandBottomRight = new Point2D(this.A + this.B, 0.0);
            Point2D bandTopRight = new Point2D(this.A + this.B, this.D / 2.0);
            Point2D bandTopLeft = new Point2D(0.0, this.D / 2.0);
            // The middle point of each triple is the sharp vertex drawn when S is zero:
            // slopeCorner for the lower fillet and leftStep for the upper fillet.
            Arc2D lowerCornerArc = MacroRegion.GetArcFromLines(leftStep, slopeCorner, lowerArcEnd, this.S);
            Arc2D upperCornerArc = MacroRegion.GetArcFromLines(upperArcStart, leftStep, slopeCorner, this.S);

            webRegion.DrawLine(origin, bottomCutEnd, 0.0, 0.0, 0.0, 0.0);
            webRegion.DrawLine(bottomCutEnd, flangeStep, 0.0, 0.0, 0.0, 0.0);
            webRegion.DrawLine(flangeStep, lowerArcStart, 0.0, 0.0, 0.0, 0.0);
            // With R zero, lowerArcStart and lowerArcEnd both reduce to flangeStep, so omitting
            // the arc still leaves the contour connected.
            if (base.R != 0.0)
            {
                webRegion.DrawArc(lowerArcStart, lowerArcEnd, base.R, false, 0.0, 0.0, 0.0, 0.0);
            }
            // A nonzero S trims the lines at slopeCorner and leftStep to the fillet ends. Each
            // fillet is entered at its EndPoint and left from its StartPoint.
            if (this.S != 0.0)
            {
                webRegion.DrawLine(lowerArcEnd, lowerCornerArc.EndPoint, 0.0, 0.0, 0.0, 0.0);
                webRegion.DrawArc(lowerCornerArc.StartPoint, lowerCornerArc.EndPoint, lowerCornerArc.Radius, false, 0.0, 0.0, 0.0, 0.0);
                webRegion.DrawLine(lowerCornerArc.StartPoint, upperCornerArc.EndPoint, 0.0, 0.0, 0.0, 0.0);
                webRegion.DrawArc(upperCornerArc.StartPoint, upperCornerArc.EndPoint, upperCornerArc.Radius, false, 0.0, 0.0, 0.0, 0.0);
                webRegion.DrawLine(upperCornerArc.StartPoint, upperArcStart, 0.0, 0.0, 0.0, 0.0);
            }
            else
            {
                webRegion.DrawLine(lowerArcEnd, slopeCorner, 0.0, 0.0, 0.0, 0.0);
                webRegion.DrawLine(slopeCorner, leftStep, 0.0, 0.0, 0.0, 0.0);
                webRegion.DrawLine(leftStep, upperArcStart, 0.0, 0.0, 0.0, 0.0);
            }
            if (base.R != 0.0)
            {
                webRegion.DrawArc(upperArcStart, upperArcEnd, base.R, false, 0.0, 0.0, 0.0, 0.0);
            }
            webRegion.DrawLine(upperArcEnd, topStep, 0.0, 0.0, 0.0, 0.0);
            webRegion.DrawLine(topStep, topCutEnd, 0.0, 0.0, 0.0, 0.0);
            webRegion.DrawLine(topCutEnd, topLeft, 0.0, 0.0, 0.0, 0.0);
            webRegion.DrawLine(topLeft, origin, 0.0, 0.0, 0.0, 0.0);

            // The single flange segment crosses the full flange width at the x where the bottom
            // bevel ends.
            webFlangeRegion.DrawLine(bottomCutEnd.X, 0.0, bottomCutEnd.X, this.BottomFlangeWidth, 0.0, 0.0, 0.0, 0.0);

            // Both bands are the same rectangle, 0 to A + B wide and D/2 high, drawn into separate
            // regions so each can pair with its own flange region.
            firstBandRegion.DrawLine(bandOrigin, bandBottomRight, 0.0, 0.0, 0.0, 0.0);
            firstBandRegion.DrawLine(bandBottomRight, bandTopRight, 0.0, 0.0, 0.0, 0.0);
            firstBandRegion.DrawLine(bandTopRight, bandTopLeft, 0.0, 0.0, 0.0, 0.0);
            firstBandRegion.DrawLine(bandTopLeft, bandOrigin, 0.0, 0.0, 0.0, 0.0);
            secondBandRegion.DrawLine(bandOrigin, bandBottomRight, 0.0, 0.0, 0.0, 0.0);
            secondBandRegion.DrawLine(bandBottomRight, bandTopRight, 0.0, 0.0, 0.0, 0.0);
            secondBandRegion.DrawLine(bandTopRight, bandTopLeft, 0.0, 0.0, 0.0, 0.0);
            secondBandRegion.DrawLine(bandTopLeft, bandOrigin, 0.0, 0.0, 0.0, 0.0);

            // The two band flange segments cover the opposite sides of the web at x = A + B; width
            // 200 and WebThickness 10 give y from 200 down to 105 and from 0 up to 95.
            firstBandFlangeRegion.DrawLine(bandBottomRight.X, this.BottomFlangeWidth, bandBottomRight.X, (this.BottomFlangeWidth / 2.0) + (this.WebThickness / 2.0), 0.0, 0.0, 0.0, 0.0);
            secondBandFlangeRegion.DrawLine(bandBottomRight.X, 0.0, bandBottomRight.X, (this.BottomFlangeWidth / 2.0) - (this.WebThickness / 2.0), 0.0, 0.0, 0.0, 0.0);

            base.regions.Add(webRegion);
            base.regions.Add(firstBandRegion);
            base.regions.Add(secondBandRegion);
            base.regions.Add(webFlangeRegion);
            base.regions.Add(firstBandFlangeRegion);
            base.regions.Add(secondBandFlangeRegion);
        }
    }
}
