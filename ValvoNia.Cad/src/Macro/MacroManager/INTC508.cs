/*
 * Draws a keyhole-like cut on one face chosen by F: 0 is the front web, 3 the back web, 1 the
 * bottom flange and 2 the top flange; any other F draws nothing. Each case builds two regions. One
 * is a circle of size D centred at (A, B). The other is an outline 2R wide that runs C back from
 * the centre and ends in an arc of radius R. On the back web and top flange the centre's second
 * coordinate is measured from Height or TopFlangeWidth instead. G only picks the constructor, and
 * the circle is always added first.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using static ValvoNia.Cad.Extensions.Extensions;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "INTC508")]
    internal sealed class INTC508 : MacroManagerBase
    {
        // VERSION 1.0
        // -------------------------------------------
        protected override void Draw2D()
        {
            if (F == 0)
            {
                MacroRegion intaglio = null;
                MacroRegion intaglioPrevious = null;

                // G equal to 0 passes BottomFlangeWidth as a third constructor argument to both
                // regions; any other G leaves it out, so the two regions of a case are always
                // built alike.
                if (G == 0)
                {
                    intaglio = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
                    intaglioPrevious = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
                }
                else
                {
                    intaglio = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                    intaglioPrevious = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                }

                //lavorazione 1
                var center = new Point2D(A, B);
                // With A = 100, B = 50, C = 40, R = 10 the outline corners are (60, 40), (100,
                // 40), (60, 60) and (100, 60). Its square end lies on x = A, through the circle
                // centre, and its rounded end is at x = A - C.
                var startPoint1 = new Point2D(A - C, B - R);
                var endPoint1 = new Point2D(A, B - R);
                var endPoint2 = new Point2D(A - C, B + R);
                var endpoint3 = new Point2D(A, B + R);

                intaglio.DrawCircle(center, D);
                intaglioPrevious.DrawLine(
                    endPoint1,
                    startPoint1);
                // The arc spans a chord of 2R with radius R, so it is a half circle; every case
                // passes it upper end first, lower end second, with false.
                intaglioPrevious.DrawArc(
                    endPoint2,
                    startPoint1,
                    R,
                    false);
                intaglioPrevious.DrawLine(
                    endPoint2,
                    endpoint3);
                intaglioPrevious.DrawLine(
                    endpoint3,
                    endPoint1);

                regions.Add(intaglio);
                regions.Add(intaglioPrevious);
            }

            //lavorazione 2
            if (F == 3)
            {
                MacroRegion intaglio = null;
                MacroRegion intaglioPrevious = null;

                if (G == 0)
                {
                    intaglio = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft, BottomFlangeWidth);
                    intaglioPrevious = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft, BottomFlangeWidth);
                }
                else
                {
                    intaglio = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
                    intaglioPrevious = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
                }

                // B is subtracted from Height, so for Height 300 and B = 50 the centre sits at y =
                // 250 and the outline spans y from 240 to 260.
                var center = new Point2D(A, Height - B);
                var startPoint1 = new Point2D(A - C, Height - B + R);
                var endPoint1 = new Point2D(A - C, Height - B - R);
                var endPoint2 = new Point2D(A, Height - B - R);
                var endPoint3 = new Point2D(A, Height - B + R);

                intaglio.DrawCircle(center, D);
                // Here the outline is traced head to tail: top edge leftward, arc down, bottom
                // edge rightward, then the square end back up.
                intaglioPrevious.DrawLine(
                    endPoint3,
                    startPoint1);
                intaglioPrevious.DrawArc(
                        startPoint1,
                        endPoint1,
                        R,
                        false);
                intaglioPrevious.DrawLine(
                    endPoint1,
                    endPoint2);
                intaglioPrevious.DrawLine(
                    endPoint2,
                    endPoint3);
                regions.Add(intaglio);
                regions.Add(intaglioPrevious);
            }

            //lavorazione 3
            if (F == 1)
            {
                MacroRegion intaglioBottom = null;
                MacroRegion intaglioBottomPrevious = null;

                if (G == 0)
                {
                    // The flange cases pass Height as the third argument when G is 0, where the
                    // web cases pass BottomFlangeWidth.
                    intaglioBottom = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
                    intaglioBottomPrevious = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
                }
                else
                {
                    intaglioBottom = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                    intaglioBottomPrevious = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                }


                var start1 = new Point2D(A, B);
                var start2 = new Point2D(A, B - R);
                var end1 = new Point2D(A - C, B - R);
                var end2 = new Point2D(A - C, B + R);
                var end3 = new Point2D(A, B + R);

                // The corners match the front-web case, laid out on the bottom flange from its
                // bottom-left origin.
                intaglioBottom.DrawCircle(start1, D);

                intaglioBottomPrevious.DrawLine(start2, end1);
                intaglioBottomPrevious.DrawArc(end2, end1, R, false);
                intaglioBottomPrevious.DrawLine(end2, end3);
                intaglioBottomPrevious.DrawLine(end3, start2);


                regions.Add(intaglioBottom);
                regions.Add(intaglioBottomPrevious);
            }

            //lavorazione 4
            if (F == 2)
            {
                MacroRegion intaglioTop = null;
                MacroRegion intaglioTopPrevious = null;

                if (G == 0)
                {
                    intaglioTop = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Height);
                    intaglioTopPrevious = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Height);
                }
                else
                {
                    intaglioTop = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                    intaglioTopPrevious = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                }


                // TopFlangeWidth - B measures the centre from the opposite edge, as Height - B
                // does on the back web; the outline then follows the back-web order.
                var start1 = new Point2D(A, TopFlangeWidth - B);
                var start2 = new Point2D(A - C, TopFlangeWidth - B + R);
                var start3 = new Point2D(A - C, TopFlangeWidth - B - R);
                var end1 = new Point2D(A, TopFlangeWidth - B - R);
                var end2 = new Point2D(A, TopFlangeWidth - B + R);

                intaglioTop.DrawCircle(start1, D);

                intaglioTopPrevious.DrawLine(end2, start2);
                intaglioTopPrevious.DrawArc(start2, start3, R, false);
                intaglioTopPrevious.DrawLine(start3, end1);
                intaglioTopPrevious.DrawLine(end1, end2);


                regions.Add(intaglioTop);
                regions.Add(intaglioTopPrevious);
            }
        }

    }
}
