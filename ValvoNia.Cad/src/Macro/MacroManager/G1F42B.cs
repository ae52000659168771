namespace ValvoNia.Cad.Macro.MacroManager
{
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Cam3D;
    using System;

    [MacroModeler(RobotName="G1F42B")]
    internal sealed class G1F42B : MacroManagerBase
    {
        /// <summary>
        /// All points are computed before drawing starts, and each DrawLine then begins where the
        /// previous segment ended, so every outline closes on its first point. The two if blocks
        /// test the section type separately, so any other type adds no region.
        /// </summary>
        protected override void Draw2D()
        {
            if (base.macro.Part.GetProfile().Type == SectionType.I)
            {
                MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion flangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, webRegion);
                Point2D topLeft = new Point2D(0.0, this.Height);
                Point2D topRight = new Point2D(this.A, this.Height);
                // cutCorner sits B left of x = A and C below the top; for example A=100, B=20,
                // C=40 and Height=300 give (80, 260).
                Point2D cutCorner = new Point2D(this.A - this.B, this.Height - this.C);
                // The ratio B/C recurs as a slope factor k, so C must be nonzero for it to be
                // finite. With the numbers above and D=30, k is 0.5 and cutBottom is (30, 260 + 50
                // × 0.5) = (30, 285).
                Point2D cutBottom = new Point2D(this.D, this.Height - this.C + (this.A - this.B - this.D) * (this.B / this.C));
                // slopeStart drops below cutBottom's height by (D - F) / k, which also needs B
                // nonzero; with F=10 this is 285 - 20 / 0.5 = 245.
                Point2D slopeStart = new Point2D(this.F, this.Height - this.C + (this.A - this.B - this.D) * (this.B / this.C) - (this.D - this.F) / (this.B / this.C));
                // sin(atan(k)) × cos(atan(k)) equals k / (1 + k²), so for k = 0.5 the bracketed
                // term, the height of the sloping line at x = E, is scaled by 0.4. The y formula
                // works out to slopeStart.Y - k × (x - F), so slopeCorner lies on the line through
                // slopeStart that falls k per unit of x.
                Point2D slopeCorner = new Point2D(this.E + (this.Height - (this.C - (this.A - this.B - this.D) * (this.B / this.C) + (this.D - this.F) / (this.B / this.C)) - (this.E - this.F) * (this.B / this.C)) * Math.Sin(Math.Atan(this.B / this.C)) * Math.Cos(Math.Atan(this.B / this.C)), this.Height - (this.C - (this.A - this.B - this.D) * (this.B / this.C) + (this.D - this.F) / (this.B / this.C) + (this.E - this.F) * (this.B / this.C) + (this.Height - (this.C - (this.A - this.B - this.D) * (this.B / this.C) + (this.D - this.F) / (this.B / this.C)) - (this.E - this.F) * (this.B / this.C)) * Math.Sin(Math.Atan(this.B / this.C)) * Math.Cos(Math.Atan(this.B / this.C)) * (this.B / this.C)));
                Point2D bottomCut = new Point2D(this.E, 0.0);
                Point2D bottomLeft = new Point2D(0.0, 0.0);
                Point2D flangeOrigin = new Point2D(0.0, 0.0);
                Point2D flangeCutStart = new Point2D(this.E + this.H, 0.0);
                // The two inner flange points straddle the flange's centre line by WebThickness/2
                // + I, each pulled 0.1 toward the centre; width 200, WebThickness 10 and I=5 give
                // y = 90.1 and 109.9.
                Point2D flangeInnerLow = new Point2D(this.E, (this.BottomFlangeWidth / 2.0) - (this.WebThickness / 2.0) - this.I + 0.1);
                Point2D flangeInnerHigh = new Point2D(this.E, (this.BottomFlangeWidth / 2.0) + (this.WebThickness / 2.0) + this.I - 0.1);
                Point2D flangeCutEnd = new Point2D(this.E + this.G, this.BottomFlangeWidth);
                Point2D flangeTopLeft = new Point2D(0.0, this.BottomFlangeWidth);
                // The middle argument is the vertex that the straight path uses when R is zero.
                // The three points are passed in the reverse of the drawing direction, and the
                // contour below reaches each arc at its EndPoint and leaves it from its
                // StartPoint.
                Arc2D topArc = MacroRegion.GetArcFromLines(cutBottom, cutCorner, topRight, base.R);
                Arc2D bottomArc = MacroRegion.GetArcFromLines(bottomCut, slopeCorner, slopeStart, base.R);

                webRegion.DrawLine(topLeft, topRight, 0.0, 0.0, 0.0, 0.0);
                // With R zero the contour keeps the sharp vertex at cutCorner; otherwise the two
                // straight pieces are trimmed to the fillet's ends.
                if (base.R == 0.0)
                {
                    webRegion.DrawLine(topRight, cutCorner, 0.0, 0.0, 0.0, 0.0);
                    webRegion.DrawLine(cutCorner, cutBottom, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    webRegion.DrawLine(topRight, topArc.EndPoint, 0.0, 0.0, 0.0, 0.0);
                    webRegion.DrawArc(topArc.StartPoint, topArc.EndPoint, topArc.Radius, false, 0.0, 0.0, 0.0, 0.0);
                    webRegion.DrawLine(topArc.StartPoint, cutBottom, 0.0, 0.0, 0.0, 0.0);
                }
                // The segment from cutBottom to slopeStart is shared by both corner treatments and
                // links the notch to the slope.
                webRegion.DrawLine(cutBottom, slopeStart, 0.0, 0.0, 0.0, 0.0);
                if (base.R != 0.0)
                {
                    webRegion.DrawLine(slopeStart, bottomArc.EndPoint, 0.0, 0.0, 0.0, 0.0);
                    webRegion.DrawArc(bottomArc.StartPoint, bottomArc.EndPoint, bottomArc.Radius, false, 0.0, 0.0, 0.0, 0.0);
                    webRegion.DrawLine(bottomArc.StartPoint, bottomCut, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    webRegion.DrawLine(slopeStart, slopeCorner, 0.0, 0.0, 0.0, 0.0);
                    webRegion.DrawLine(slopeCorner, bottomCut, 0.0, 0.0, 0.0, 0.0);
                }
                webRegion.DrawLine(bottomCut, bottomLeft, 0.0, 0.0, 0.0, 0.0);
                webRegion.DrawLine(bottomLeft, topLeft, 0.0, 0.0, 0.0, 0.0);

                // The flange outline runs (0,0) → (E+H, 0) → the two inner points at x = E → (E+G,
                // BottomFlangeWidth) → (0, BottomFlangeWidth) and back to (0,0), six segments in
                // all.
                flangeRegion.DrawLine(flangeOrigin, flangeCutStart, 0.0, 0.0, 0.0, 0.0);
                flangeRegion.DrawLine(flangeCutStart, flangeInnerLow, 0.0, 0.0, 0.0, 0.0);
                flangeRegion.DrawLine(flangeInnerLow, flangeInnerHigh, 0.0, 0.0, 0.0, 0.0);
                flangeRegion.DrawLine(flangeInnerHigh, flangeCutEnd, 0.0, 0.0, 0.0, 0.0);
                flangeRegion.DrawLine(flangeCutEnd, flangeTopLeft, 0.0, 0.0, 0.0, 0.0);
                flangeRegion.DrawLine(flangeTopLeft, flangeOrigin, 0.0, 0.0, 0.0, 0.0);

                // The web region is added before the flange region that was constructed with it as
                // its third argument.
                base.regions.Add(webRegion);
                base.regions.Add(flangeRegion);
            }
            if (base.macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, this.BottomFlangeWidth);
                Point2D origin = new Point2D(0.0, 0.0);
                Point2D bottomRight = new Point2D(this.A, 0.0);
                Point2D cutCorner = new Point2D(this.A - this.B, this.C);
                Point2D cutTop = new Point2D(this.D, this.C - (this.A - this.B - this.D) * (this.B / this.C));
                Point2D slopeStart = new Point2D(this.F, this.C - (this.A - this.B - this.D) * (this.B / this.C) + (this.D - this.F) / (this.B / this.C));
                Point2D slopeCorner = new Point2D(this.E + (this.Height - (this.C - (this.A - this.B - this.D) * (this.B / this.C) + (this.D - this.F) / (this.B / this.C)) - (this.E - this.F) * (this.B / this.C)) * Math.Sin(Math.Atan(this.B / this.C)) * Math.Cos(Math.Atan(this.B / this.C)), this.C - (this.A - this.B - this.D) * (this.B / this.C) + (this.D - this.F) / (this.B / this.C) + (this.E - this.F) * (this.B / this.C) + (this.Height - (this.C - (this.A - this.B - this.D) * (this.B / this.C) + (this.D - this.F) / (this.B / this.C)) - (this.E - this.F) * (this.B / this.C)) * Math.Sin(Math.Atan(this.B / this.C)) * Math.Cos(Math.Atan(this.B / this.C)) * (this.B / this.C));
                Point2D topCut = new Point2D(this.E, this.Height);
                Point2D topLeft = new Point2D(0.0, this.Height);
                Arc2D bottomArc = MacroRegion.GetArcFromLines(bottomRight, cutCorner, cutTop, base.R);
                Arc2D topArc = MacroRegion.GetArcFromLines(slopeStart, slopeCorner, topCut, base.R);

                region.DrawLine(origin, bottomRight, 0.0, 0.0, 0.0, 0.0);
                if (base.R == 0.0)
                {
                    region.DrawLine(bottomRight, cutCorner, 0.0, 0.0, 0.0, 0.0);
                    region.DrawLine(cutCorner, cutTop, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    region.DrawLine(bottomRight, bottomArc.StartPoint, 0.0, 0.0, 0.0, 0.0);
                    region.DrawArc(bottomArc.StartPoint, bottomArc.EndPoint, bottomArc.Radius, false, 0.0, 0.0, 0.0, 0.0);
                    region.DrawLine(bottomArc.EndPoint, cutTop, 0.0, 0.0, 0.0, 0.0);
                }
                region.DrawLine(cutTop, slopeStart, 0.0, 0.0, 0.0, 0.0);
                if (base.R != 0.0)
                {
                    region.DrawLine(slopeStart, topArc.StartPoint, 0.0, 0.0, 0.0, 0.0);
                    region.DrawArc(topArc.StartPoint, topArc.EndPoint, topArc.Radius, false, 0.0, 0.0, 0.0, 0.0);
                    region.DrawLine(topArc.EndPoint, topCut, 0.0, 0.0, 0.0, 0.0);
                }
                else
                {
                    region.DrawLine(slopeStart, slopeCorner, 0.0, 0.0, 0.0, 0.0);
                    region.DrawLine(slopeCorner, topCut, 0.0, 0.0, 0.0, 0.0);
                }
                // The top edge and left side close the outline back at the origin.
                region.DrawLine(topCut, topLeft, 0.0, 0.0, 0.0, 0.0);
                region.DrawLine(topLeft, origin, 0.0, 0.0, 0.0, 0.0);
                base.regions.Add(region);
            }
        }
    }
}
