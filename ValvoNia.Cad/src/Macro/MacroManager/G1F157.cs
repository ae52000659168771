/*
 * Builds the 2D cut geometry for the macro tagged G1F157 on the front web, bottom flange and top
 * flange planes. It first works out the tangent points where straight runs meet the rounded lower
 * and upper copes. It then derives every point from inherited dimension members and draws closed
 * outlines for the web, for notches near its bottom and top, and for a flange cut, plus single
 * lines on flange-plane regions. Draw2D appends all eight regions to the inherited regions list at
 * the end.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Draw2D is the only member; A, B, C and the other dimensions are inherited, since the class
    /// declares no fields and no using static is present.
    /// </summary>
    [MacroModeler(RobotName = "G1F157")]
    internal sealed class G1F157 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            // frontWeb, lowerWeb, upperWeb and flangeCut receive closed outlines; bottomFlange,
            // lowerFlange, upperFlange and flangeCutWeb are each built with another region as
            // third argument and receive one straight line each.
            var frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);
            var lowerWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var lowerFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, lowerWeb);
            var upperWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var upperFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, upperWeb);
            var flangeCut = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            var flangeCutWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, flangeCut);

            // A - (A - C + D) simplifies to C - D, the horizontal run from the cope start to the
            // arc. The tangent length s2 comes from the right triangle whose hypotenuse runs to
            // the arc centre and whose other leg is R; the cope starts S above the flange, so the
            // rise to the centre is B - S - R. With C - D - R = 30, B - S - R = 40 and R = 10,
            // the hypotenuse is 50 and s2 = sqrt(2500 - 100) ≈ 49.0.
            double s2 = System.Math.Sqrt((A - (A - C + D) - R) * (A - (A - C + D) - R) + (B - S - R) * (B - S - R) - R * R);
            // R is the side opposite b2, so b2 is the angle between the line to the arc centre and
            // the tangent. a2 is that centre line's rise above horizontal. In the example above,
            // a2 ≈ 53.13° and b2 ≈ 11.54°. Asin needs the hypotenuse to be at least R, and at
            // least one leg must be non-zero. Otherwise these angles and s2 become NaN or come
            // from a division by zero.
            double b2 = System.Math.Asin(R / (System.Math.Sqrt((A - (A - C + D) - R) * (A - (A - C + D) - R) + (B - S - R) * (B - S - R))));
            double a2 = System.Math.Asin((B - S - R) / (System.Math.Sqrt((A - (A - C + D) - R) * (A - (A - C + D) - R) + (B - S - R) * (B - S - R))));
            // a2 - b2 is the tangent's direction, so k and l are its X and Y parts. In the
            // example, 41.6° gives k ≈ 36.6 and l ≈ 32.5, a point 10 from the centre at (30, 40).
            // With R = 0, b2 is 0 and k, l reduce to C - D and B - S, so lowerArcStart lands
            // exactly on lowerArcEnd.
            double k = s2 * System.Math.Cos(a2 - b2);
            double l = s2 * System.Math.Sin(a2 - b2);

            // The same tangent construction serves the upper cope, with I, J and K in place of A,
            // C and D. dx and dy are later subtracted downward from Height - BottomFlangeThickness
            // - S. With R = 0, upperArcEnd coincides with upperArcStart at (I, Height -
            // BottomFlangeThickness - B).
            double s1 = System.Math.Sqrt((I - (I - J + K) - R) * (I - (I - J + K) - R) + (B - S - R) * (B - S - R) - R * R);
            double b1 = System.Math.Asin(R / (System.Math.Sqrt((I - (I - J + K) - R) * (I - (I - J + K) - R) + (B - S - R) * (B - S - R))));
            double a1 = System.Math.Asin((B - S - R) / (System.Math.Sqrt((I - (I - J + K) - R) * (I - (I - J + K) - R) + (B - S - R) * (B - S - R))));
            double dx = s1 * System.Math.Cos(a1 - b1);
            double dy = s1 * System.Math.Sin(a1 - b1);

            var lowerOrigin = new Point2D(0, BottomFlangeThickness);
            var origin = new Point2D(0, 0);
            // Each PI / 180 factor converts a degree value to radians for Math.Tan. Each tan term
            // shifts a point along X by the height it spans times the tangent, so a 10-high edge
            // at 45° moves 10 along X.
            var lowerChamfer = new Point2D(A - C + (BottomFlangeThickness - F - E) * System.Math.Tan(G * System.Math.PI / 180), 0);
            var lowerNotchBottom = new Point2D(A - C, BottomFlangeThickness - F - E);
            var lowerNotchTop = new Point2D(A - C, BottomFlangeThickness - F);
            // lowerBevelEnd and lowerBevelStart both lie on the line at angle H through
            // lowerNotchTop, (A - C, BottomFlangeThickness - F), so the bevel continues the notch
            // edge.
            var lowerBevelEnd = new Point2D(A - C + F * System.Math.Tan(H * System.Math.PI / 180), BottomFlangeThickness);
            var lowerBevelStart = new Point2D(A - C + (F + S) * System.Math.Tan(H * System.Math.PI / 180), BottomFlangeThickness + S);
            var lowerCopeStart = new Point2D(A - C + D, BottomFlangeThickness + S);
            // The Y offset here is based on BottomFlangeThickness + S, the same reference as
            // lowerCopeStart, so the point lies on the tangent line from it.
            var lowerArcStart = new Point2D(A - C + D + k, BottomFlangeThickness + S + l);
            var lowerArcEnd = new Point2D(A - R, BottomFlangeThickness + B);
            // The line from lowerCopeEnd to upperCopeEnd uses X = L at the bottom and X = Q at the
            // top, so it is vertical only when L equals Q.
            var lowerCopeEnd = new Point2D(L, BottomFlangeThickness + B);
            var upperCopeEnd = new Point2D(Q, Height - BottomFlangeThickness - B);
            var upperArcStart = new Point2D(I - R, Height - BottomFlangeThickness - B);
            var upperArcEnd = new Point2D(I - J + K + dx, Height - BottomFlangeThickness - S - dy);
            var upperCopeStart = new Point2D(I - J + K, Height - BottomFlangeThickness - S);
            var upperBevelStart = new Point2D(I - J + (F + S) * System.Math.Tan(H * System.Math.PI / 180), Height - BottomFlangeThickness - S);
            var upperBevelEnd = new Point2D(I - J + F * System.Math.Tan(H * System.Math.PI / 180), Height - BottomFlangeThickness);
            var upperNotchBottom = new Point2D(I - J, Height - BottomFlangeThickness + F);
            var upperNotchTop = new Point2D(I - J, Height - BottomFlangeThickness + F + E);
            var upperChamfer = new Point2D(I - J + (BottomFlangeThickness - F - E) * System.Math.Tan(G * System.Math.PI / 180), Height);
            var topLeft = new Point2D(0, Height);
            var upperOrigin = new Point2D(0, Height - TopFlangeThickness);
            // The flange cut spans WebThickness centred on BottomFlangeWidth / 2 and starts at X =
            // L, the X of lowerCopeEnd. cutBevel and cutTip are pushed along X by tan(M) and
            // tan(ALFA) over the widths they span.
            var cutBottom = new Point2D(L, BottomFlangeWidth / 2 - WebThickness / 2);
            var cutBevel = new Point2D(L + (WebThickness - N - O) * System.Math.Tan(M * System.Math.PI / 180), BottomFlangeWidth / 2 - WebThickness / 2);
            var cutNotch = new Point2D(L, BottomFlangeWidth / 2 + WebThickness / 2 - N - O);
            var cutNose = new Point2D(L, BottomFlangeWidth / 2 + WebThickness / 2 - N);
            var cutTip = new Point2D(L + N * System.Math.Tan(ALFA * System.Math.PI / 180), BottomFlangeWidth / 2 + WebThickness / 2);
            var cutTop = new Point2D(L, BottomFlangeWidth / 2 + WebThickness / 2);

            // frontWeb is one closed loop: out along the lower bevel and cope, across at L/Q, back
            // through the upper cope and bevel, then down the left edge to lowerOrigin. Each
            // segment starts where the previous one ends.
            frontWeb.DrawLine(lowerOrigin, lowerBevelEnd);
            frontWeb.DrawLine(lowerBevelEnd, lowerBevelStart);
            frontWeb.DrawLine(lowerBevelStart, lowerCopeStart);
            frontWeb.DrawLine(lowerCopeStart, lowerArcStart);
            // Skipping the arc for R = 0 leaves no gap, because the arc's start and end are then
            // the same point, as traced above; the same holds for the upper arc.
            if (R != 0)
            {
                frontWeb.DrawArc(lowerArcStart, lowerArcEnd, R);
            }
            frontWeb.DrawLine(lowerArcEnd, lowerCopeEnd);
            frontWeb.DrawLine(lowerCopeEnd, upperCopeEnd);
            frontWeb.DrawLine(upperCopeEnd, upperArcStart);
            if (R != 0)
            {
                frontWeb.DrawArc(upperArcStart, upperArcEnd, R);
            }
            frontWeb.DrawLine(upperArcEnd, upperCopeStart);
            frontWeb.DrawLine(upperCopeStart, upperBevelStart);
            frontWeb.DrawLine(upperBevelStart, upperBevelEnd);
            frontWeb.DrawLine(upperBevelEnd, upperOrigin);
            frontWeb.DrawLine(upperOrigin, lowerOrigin);

            // lowerWeb closes the strip from Y = 0 to BottomFlangeThickness. It runs up an edge
            // slanted at G, up the notch of height E, then along the H bevel to lowerBevelEnd, a
            // point shared with frontWeb.
            lowerWeb.DrawLine(origin, lowerChamfer);
            lowerWeb.DrawLine(lowerChamfer, lowerNotchBottom);
            lowerWeb.DrawLine(lowerNotchBottom, lowerNotchTop);
            lowerWeb.DrawLine(lowerNotchTop, lowerBevelEnd);
            lowerWeb.DrawLine(lowerBevelEnd, lowerOrigin);
            lowerWeb.DrawLine(lowerOrigin, origin);

            // upperWeb closes the strip from upperOrigin to topLeft and shares upperBevelEnd with
            // frontWeb.
            upperWeb.DrawLine(upperOrigin, upperBevelEnd);
            upperWeb.DrawLine(upperBevelEnd, upperNotchBottom);
            upperWeb.DrawLine(upperNotchBottom, upperNotchTop);
            upperWeb.DrawLine(upperNotchTop, upperChamfer);
            upperWeb.DrawLine(upperChamfer, topLeft);
            upperWeb.DrawLine(topLeft, upperOrigin);

            flangeCut.DrawLine(cutBottom, cutBevel);
            flangeCut.DrawLine(cutBevel, cutNotch);
            flangeCut.DrawLine(cutNotch, cutNose);
            flangeCut.DrawLine(cutNose, cutTip);
            flangeCut.DrawLine(cutTip, cutTop);
            flangeCut.DrawLine(cutTop, cutBottom);

            // The line at X = 0 spans the web thickness plus WebRadius on each side of
            // BottomFlangeWidth / 2.
            bottomFlange.DrawLine(0, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);
            // The line crosses the full flange width, passing through lowerChamfer.X at mid-width
            // and skewed by BETA. With a width of 200, BETA = 0 gives a line straight across,
            // while 45° puts its ends 100 either side.
            lowerFlange.DrawLine(lowerChamfer.X + BottomFlangeWidth / 2 * System.Math.Tan(BETA * System.Math.PI / 180), 0, lowerChamfer.X - BottomFlangeWidth / 2 * System.Math.Tan(BETA * System.Math.PI / 180), BottomFlangeWidth);
            // The skew uses TopFlangeWidth because this line is drawn on the top flange.
            upperFlange.DrawLine(upperBevelEnd.X + TopFlangeWidth / 2 * System.Math.Tan(BETA * System.Math.PI / 180), TopFlangeWidth, upperBevelEnd.X - TopFlangeWidth / 2 * System.Math.Tan(BETA * System.Math.PI / 180), 0);
            // X is measured from lowerCopeEnd.X, so the line spans Q - L along X, starting at the
            // negated Y of lowerCopeEnd.
            flangeCutWeb.DrawLine(0, -lowerCopeEnd.Y, -lowerCopeEnd.X + upperCopeEnd.X, upperCopeEnd.Y - 2 * B - 2 * BottomFlangeThickness);

            regions.Add(frontWeb);
            regions.Add(lowerWeb);
            regions.Add(upperWeb);
            regions.Add(flangeCut);
            regions.Add(bottomFlange);
            regions.Add(lowerFlange);
            regions.Add(upperFlange);
            regions.Add(flangeCutWeb);
        }
    }
}
