/*
 * Adds cut outlines for a rectangle turned by ALFA degrees to the regions list, and picks the
 * shape and the face from the part's section type. U sections get a C by D rectangle centred at
 * (A, Height - B) on the front web. RO sections get an F by G rectangle with R-rounded corners,
 * centred at (E, Height / 2). Any other section gets the C by D rectangle centred at (A, B), on
 * the front web, the back web or both, as G selects. Corner arcs for the C by D shapes come from
 * MacroRegion.GetArcFromLines.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    using System;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Geometry.Geometry2D;

    [MacroModeler(RobotName = "G3F05", MillName = "INTC02", DDXName = "INTC02")]
    internal sealed class G3F05 : MacroManagerBase
    {
        /// <summary>
        /// Each branch builds one or two MacroRegion objects, adds lines and arcs in an order that
        /// walks the contour once round, and appends them to regions.
        /// </summary>
        protected override void Draw2D()
        {
            // STAMPO 2 profili U da saldare
            var AngleInRadians = -ALFA;
            // ALFA is negated and then converted from degrees with PI / 180. These four values are
            // the half C and half D offsets of the turned rectangle. sinAngle_C2 holds C/2 times
            // the cosine and cosAngle_C2 holds C/2 times the sine, while the D pair uses sine and
            // cosine as named. With ALFA = 0 they are C/2, 0, 0 and D/2.
            var sinAngle_C2 = C / (2) * Math.Cos(AngleInRadians * Math.PI / 180);
            var cosAngle_C2 = C / (2) * Math.Sin(AngleInRadians * Math.PI / 180);
            var sinAngle_D2 = D / (2) * Math.Sin(AngleInRadians * Math.PI / 180);
            var cosAngle_D2 = D / (2) * Math.Cos(AngleInRadians * Math.PI / 180);
            // Corners are the centre (A, Height - B) plus or minus both offsets: P1 (+C,+D), P2
            // (-C,+D), P3 (-C,-D), P4 (+C,-D). With ALFA = 0, A = 100, Height - B = 150, C = 40
            // and D = 20 they are P1 (120,160), P2 (80,160), P3 (80,140) and P4 (120,140).
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                var region_U = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                // Each call gets three consecutive corners and R, so its two lines meet at the
                // middle corner: arc_1 rounds P2, arc_2 rounds P3, arc_3 rounds P1 and arc_4
                // rounds P4.
                var arc_1 = MacroRegion.GetArcFromLines(
                    A + sinAngle_C2 + sinAngle_D2, Height - (B + cosAngle_C2 - cosAngle_D2),
                    A - sinAngle_C2 + sinAngle_D2, Height - (B - cosAngle_C2 - cosAngle_D2),
                    A - sinAngle_C2 - sinAngle_D2, Height - (B - cosAngle_C2 + cosAngle_D2),
                     R);

                var arc_2 = MacroRegion.GetArcFromLines(
                    A - sinAngle_C2 + sinAngle_D2, Height - (B - cosAngle_C2 - cosAngle_D2),
                    A - sinAngle_C2 - sinAngle_D2, Height - (B - cosAngle_C2 + cosAngle_D2),
                    A + sinAngle_C2 - sinAngle_D2, Height - (B + cosAngle_C2 + cosAngle_D2),
                     R);

                var arc_3 = MacroRegion.GetArcFromLines(
                    A + sinAngle_C2 - sinAngle_D2, Height - (B + cosAngle_C2 + cosAngle_D2),
                    A + sinAngle_C2 + sinAngle_D2, Height - (B + cosAngle_C2 - cosAngle_D2),
                    A - sinAngle_C2 + sinAngle_D2, Height - (B - cosAngle_C2 - cosAngle_D2),
                     R);

                var arc_4 = MacroRegion.GetArcFromLines(
                    A - sinAngle_C2 - sinAngle_D2, Height - (B - cosAngle_C2 + cosAngle_D2),
                    A + sinAngle_C2 - sinAngle_D2, Height - (B + cosAngle_C2 + cosAngle_D2),
                    A + sinAngle_C2 + sinAngle_D2, Height - (B + cosAngle_C2 - cosAngle_D2),
                     R);

                // SE non ci sono raccordi disegno un profilo semplice
                if (Math.Abs(R) <= 0.000001 || arc_1 == null || arc_2 == null || arc_3 == null || arc_4 == null)
                {
                    // In this sharp fallback, one null arc drops the rounding on all four corners,
                    // and the edges run P2, P3, P4, P1 and back to P2.
                    region_U.DrawLine(A - sinAngle_C2 + sinAngle_D2, Height - (B - cosAngle_C2 - cosAngle_D2), A - sinAngle_C2 - sinAngle_D2, Height - (B - cosAngle_C2 + cosAngle_D2));
                    region_U.DrawLine(A - sinAngle_C2 - sinAngle_D2, Height - (B - cosAngle_C2 + cosAngle_D2), A + sinAngle_C2 - sinAngle_D2, Height - (B + cosAngle_C2 + cosAngle_D2));
                    region_U.DrawLine(A + sinAngle_C2 - sinAngle_D2, Height - (B + cosAngle_C2 + cosAngle_D2), A + sinAngle_C2 + sinAngle_D2, Height - (B + cosAngle_C2 - cosAngle_D2));
                    region_U.DrawLine(A + sinAngle_C2 + sinAngle_D2, Height - (B + cosAngle_C2 - cosAngle_D2), A - sinAngle_C2 + sinAngle_D2, Height - (B - cosAngle_C2 - cosAngle_D2));
                }
                else
                {
                    // Going round P1, P2, P3, P4, each straight joins the end of one arc to the
                    // start of the next, and the last arc ends where the first line began. The
                    // contour stays closed only while this order and the start and end pairing are
                    // kept.
                    region_U.DrawLine(arc_3.EndPoint.X, arc_3.EndPoint.Y, arc_1.StartPoint.X, arc_1.StartPoint.Y);
                    region_U.DrawArc(arc_1.StartPoint, arc_1.EndPoint, arc_1.Radius, false);
                    region_U.DrawLine(arc_1.EndPoint.X, arc_1.EndPoint.Y, arc_2.StartPoint.X, arc_2.StartPoint.Y);
                    region_U.DrawArc(arc_2.StartPoint, arc_2.EndPoint, arc_2.Radius, false);
                    region_U.DrawLine(arc_2.EndPoint.X, arc_2.EndPoint.Y, arc_4.StartPoint.X, arc_4.StartPoint.Y);
                    region_U.DrawArc(arc_4.StartPoint, arc_4.EndPoint, arc_4.Radius, false);
                    region_U.DrawLine(arc_4.EndPoint.X, arc_4.EndPoint.Y, arc_3.StartPoint.X, arc_3.StartPoint.Y);
                    region_U.DrawArc(arc_3.StartPoint, arc_3.EndPoint, arc_3.Radius, false);
                }

                regions.Add(region_U);
            }
            // STAMPO 1 profilo R
            else if (macro.Part.GetProfile().Type == SectionType.RO)
            {
                // Only this branch passes a third argument, WebThickness + 10, to the region.
                var region_R = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness + 10);
                // p1 to p8 are where the straights meet the corner arcs of an F wide, G tall
                // rectangle centred at (E, Height / 2), taken along the bottom, the right side,
                // the top and the left side. An R above F / 2 or G / 2 would swap the ends of a
                // straight. With E = 100, F = 60, G = 40, R = 5 and Height = 200, p1 is (75,80)
                // and p3 is (130,85).
                var p1 = new Point2D(E - F / 2 + R, Height / 2 - G / 2);
                var p2 = new Point2D(E + F / 2 - R, Height / 2 - G / 2);
                var p3 = new Point2D(E + F / 2, Height / 2 - G / 2 + R);
                var p4 = new Point2D(E + F / 2, Height / 2 + G / 2 - R);
                var p5 = new Point2D(E + F / 2 - R, Height / 2 + G / 2);
                var p6 = new Point2D(E - F / 2 + R, Height / 2 + G / 2);
                var p7 = new Point2D(E - F / 2, Height / 2 + G / 2 - R);
                var p8 = new Point2D(E - F / 2, Height / 2 - G / 2 + R);

                // R is not tested here, so with R = 0 each arc starts and ends at the same point.
                region_R.DrawLine(p1, p2);
                region_R.DrawArc(p2, p3, R, false);
                region_R.DrawLine(p3, p4);
                region_R.DrawArc(p4, p5, R, false);
                region_R.DrawLine(p5, p6);
                region_R.DrawArc(p6, p7, R, false);
                region_R.DrawLine(p7, p8);
                region_R.DrawArc(p8, p1, R, false);
                regions.Add(region_R);
            }
            // STAMPO 3 Profilo HE
            else
            {
                // This branch is reached for every section type other than U and RO. Height -
                // (Height - B ...) cancels Height, so the corners are the U branch offsets around
                // (A, B). With the same corner names, arc_1 rounds P3, arc_3 rounds P2, arc_5
                // rounds P4 and arc_7 rounds P1.
                var region_HE = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                // Disegno il profilo
                var arc_1 =
                    MacroRegion.GetArcFromLines(
                    A - sinAngle_C2 + sinAngle_D2, Height - (Height - B - cosAngle_C2 - cosAngle_D2),
                    A - sinAngle_C2 - sinAngle_D2, Height - (Height - B - cosAngle_C2 + cosAngle_D2),
                    A + sinAngle_C2 - sinAngle_D2, Height - (Height - B + cosAngle_C2 + cosAngle_D2), R);
                var arc_3 =
                    MacroRegion.GetArcFromLines(
                    A + sinAngle_C2 + sinAngle_D2, Height - (Height - B + cosAngle_C2 - cosAngle_D2),
                    A - sinAngle_C2 + sinAngle_D2, Height - (Height - B - cosAngle_C2 - cosAngle_D2),
                    A - sinAngle_C2 - sinAngle_D2, Height - (Height - B - cosAngle_C2 + cosAngle_D2), R);
                var arc_5 =
                    MacroRegion.GetArcFromLines(
                    A - sinAngle_C2 - sinAngle_D2, Height - (Height - B - cosAngle_C2 + cosAngle_D2),
                    A + sinAngle_C2 - sinAngle_D2, Height - (Height - B + cosAngle_C2 + cosAngle_D2),
                    A + sinAngle_C2 + sinAngle_D2, Height - (Height - B + cosAngle_C2 - cosAngle_D2), R);
                var arc_7 =
                    MacroRegion.GetArcFromLines(
                    A + sinAngle_C2 - sinAngle_D2, Height - (Height - B + cosAngle_C2 + cosAngle_D2),
                    A + sinAngle_C2 + sinAngle_D2, Height - (Height - B + cosAngle_C2 - cosAngle_D2),
                    A - sinAngle_C2 + sinAngle_D2, Height - (Height - B - cosAngle_C2 - cosAngle_D2), R);

                // G picks the faces: 0 draws the front web only, 1 the back web only and 2 both;
                // any other value adds no region in this branch.
                if (G == 0 || G == 2)
                {
                    // SE non ci sono raccordi disegno un profilo semplice
                    if (Math.Abs(R) <= 0.000001 || arc_3 == null || arc_5 == null || arc_7 == null || arc_1 == null)
                    {
                        region_HE.DrawLine(A - sinAngle_C2 + sinAngle_D2, Height - (Height - B - cosAngle_C2 - cosAngle_D2), A - sinAngle_C2 - sinAngle_D2, Height - (Height - B - cosAngle_C2 + cosAngle_D2));
                        region_HE.DrawLine(A - sinAngle_C2 - sinAngle_D2, Height - (Height - B - cosAngle_C2 + cosAngle_D2), A + sinAngle_C2 - sinAngle_D2, Height - (Height - B + cosAngle_C2 + cosAngle_D2));
                        region_HE.DrawLine(A + sinAngle_C2 - sinAngle_D2, Height - (Height - B + cosAngle_C2 + cosAngle_D2), A + sinAngle_C2 + sinAngle_D2, Height - (Height - B + cosAngle_C2 - cosAngle_D2));
                        region_HE.DrawLine(A + sinAngle_C2 + sinAngle_D2, Height - (Height - B + cosAngle_C2 - cosAngle_D2), A - sinAngle_C2 + sinAngle_D2, Height - (Height - B - cosAngle_C2 - cosAngle_D2));
                    }
                    else
                    {
                        // This is the same walk as in the U branch, P1 to P4, starting from the
                        // end of arc_7.
                        region_HE.DrawLine(arc_7.EndPoint.X, arc_7.EndPoint.Y, arc_3.StartPoint.X, arc_3.StartPoint.Y);
                        region_HE.DrawArc(arc_3.StartPoint, arc_3.EndPoint, arc_3.Radius, false);
                        region_HE.DrawLine(arc_3.EndPoint.X, arc_3.EndPoint.Y, arc_1.StartPoint.X, arc_1.StartPoint.Y);
                        region_HE.DrawArc(arc_1.StartPoint, arc_1.EndPoint, arc_1.Radius, false);
                        region_HE.DrawLine(arc_1.EndPoint.X, arc_1.EndPoint.Y, arc_5.StartPoint.X, arc_5.StartPoint.Y);
                        region_HE.DrawArc(arc_5.StartPoint, arc_5.EndPoint, arc_5.Radius, false);
                        region_HE.DrawLine(arc_5.EndPoint.X, arc_5.EndPoint.Y, arc_7.StartPoint.X, arc_7.StartPoint.Y);
                        region_HE.DrawArc(arc_7.StartPoint, arc_7.EndPoint, arc_7.Radius, false);
                    }
                    regions.Add(region_HE);
                }

                if (G == 2 || G == 1)
                {
                    // The back web reuses the front coordinates as they are, with no sharp
                    // fallback. If any arc is null, no back region is added, and the near-zero R
                    // test is not made.
                    if (
                    arc_3 != null &&
                    arc_1 != null &&
                    arc_5 != null &&
                    arc_7 != null
                    )
                    {
                        var region_HE_Alt = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
                        region_HE_Alt.DrawLine(arc_7.EndPoint.X, arc_7.EndPoint.Y, arc_3.StartPoint.X, arc_3.StartPoint.Y);
                        region_HE_Alt.DrawArc(arc_3.StartPoint, arc_3.EndPoint, arc_3.Radius, false);
                        region_HE_Alt.DrawLine(arc_3.EndPoint.X, arc_3.EndPoint.Y, arc_1.StartPoint.X, arc_1.StartPoint.Y);
                        region_HE_Alt.DrawArc(arc_1.StartPoint, arc_1.EndPoint, arc_1.Radius, false);
                        region_HE_Alt.DrawLine(arc_1.EndPoint.X, arc_1.EndPoint.Y, arc_5.StartPoint.X, arc_5.StartPoint.Y);
                        region_HE_Alt.DrawArc(arc_5.StartPoint, arc_5.EndPoint, arc_5.Radius, false);
                        region_HE_Alt.DrawLine(arc_5.EndPoint.X, arc_5.EndPoint.Y, arc_7.StartPoint.X, arc_7.StartPoint.Y);
                        region_HE_Alt.DrawArc(arc_7.StartPoint, arc_7.EndPoint, arc_7.Radius, false);
                        regions.Add(region_HE_Alt);
                    }
                }
            }
        }
    }
}
