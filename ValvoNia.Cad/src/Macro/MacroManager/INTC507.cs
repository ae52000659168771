/*
 * Adds to the inherited regions list, for one of four placements chosen by F, two regions: a
 * circle of size D centred on (A, B), and a closed outline C long and 2R tall. The outline is a
 * straight edge, an arc of radius R, a second straight edge and a closing edge, and it starts at
 * the circle's x. F picks the plane and the edge B is measured from. G picks which MacroRegion
 * constructor is used. An F outside 0 to 3 adds no region.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "INTC507")]
    internal sealed class INTC507 : MacroManagerBase
    {
        #region Protected

        /// <summary>
        /// The four if blocks test different values of F, so at most one runs per call. Each one
        /// builds its own front and flange regions, draws into them and appends both, the circle
        /// region first.
        /// </summary>
        protected override void Draw2D()
        {
            // Arriba Centrada.
            if (F == 0)
            {
                MacroRegion front = null;
                MacroRegion flange = null;
                // G == 0 uses the three-argument constructor with BottomFlangeWidth as the third
                // argument. Any other G uses the two-argument form.
                if (G == 0)
                {
                    front = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
                    flange = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
                }
                else
                {
                    front = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                    flange = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                }
                // The circle centre and the outline's closing edge share x = A, so the outline's
                // straight edges run from the circle centre out to x = A + C.
                Point2D center = new Point2D(A, B);
                front.DrawCircle(center, D
                                         , 0, 0, 0, 0);

                // Worked example: A = 50, B = 40, C = 30, R = 10 gives p2 (50, 30), p1 (80, 30),
                // p3 (80, 50) and p4 (50, 50). That is a 30 by 20 box whose right side is the arc.
                Point2D p1 = new Point2D(A + C, B - R);
                Point2D p2 = new Point2D(A, B - R);
                Point2D p3 = new Point2D(A + C, B + R);
                Point2D p4 = new Point2D(A, B + R);

                // The edges are drawn head to tail: the bottom edge to the right, the arc up the
                // right side, the top edge back left, then down x = A to the start.
                flange.DrawLine(p2, p1
                                 , 0, 0, 0, 0);
                flange.DrawArc(p1, p3, R, false
                                 , 0, 0, 0, 0);
                flange.DrawLine(p3, p4
                                 , 0, 0, 0, 0);
                flange.DrawLine(p4, p2
                                 , 0, 0, 0, 0);

                regions.Add(front);
                regions.Add(flange);
            }

            // Abajo Centrada.
            if (F == 3)
            {
                MacroRegion front = null;
                MacroRegion flange = null;
                // The same G rule as the F == 0 case, on the BackWeb plane.
                if (G == 0)
                {
                    front = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft, BottomFlangeWidth);
                    flange = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft, BottomFlangeWidth);
                }
                else
                {
                    front = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
                    flange = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
                }
                // Here B is measured down from Height. With Height = 200, B = 40 and R = 10, the
                // centre y is 160 and the outline spans y 150 to 170.
                Point2D center = new Point2D(A, Height - B);
                front.DrawCircle(center, D
                                         , 0, 0, 0, 0);

                Point2D p1 = new Point2D(A, Height - B + R);
                Point2D p2 = new Point2D(A + C, Height - B + R);
                Point2D p3 = new Point2D(A + C, Height - B - R);
                Point2D p4 = new Point2D(A, Height - B - R);

                // The edge order starts from the upper edge, but the arc again runs from the lower
                // corner p3 to the upper corner p2 with the same flag as in the F == 0 case.
                flange.DrawLine(p1, p2
                                 , 0, 0, 0, 0);
                flange.DrawArc(p3, p2, R, false
                                 , 0, 0, 0, 0);
                flange.DrawLine(p3, p4
                                 , 0, 0, 0, 0);
                flange.DrawLine(p4, p1
                                 , 0, 0, 0, 0);
                regions.Add(front);
                regions.Add(flange);
            }

            // Abajo extremo.
            if (F == 1)
            {
                MacroRegion front = null;
                MacroRegion flange = null;
                // On BottomFlange the third argument for G == 0 is Height rather than a flange
                // width. The coordinates and edge order repeat the F == 0 case.
                if (G == 0)
                {
                    front = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
                    flange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
                }
                else
                {
                    front = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                    flange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                }
                Point2D center = new Point2D(A, B);
                front.DrawCircle(center, D
                                         , 0, 0, 0, 0);
                Point2D p2 = new Point2D(A, B - R);
                Point2D p1 = new Point2D(A + C, B - R);
                Point2D p3 = new Point2D(A + C, B + R);
                Point2D p4 = new Point2D(A, B + R);

                flange.DrawLine(p2, p1
                                 , 0, 0, 0, 0);
                flange.DrawArc(p1, p3, R, false
                                 , 0, 0, 0, 0);
                flange.DrawLine(p3, p4
                                 , 0, 0, 0, 0);
                flange.DrawLine(p4, p2
                                 , 0, 0, 0, 0);
                regions.Add(front);
                regions.Add(flange);
            }

            // Arriba extremo.
            if (F == 2)
            {
                MacroRegion front = null;
                MacroRegion flange = null;
                if (G == 0)
                {
                    front = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Height);
                    flange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Height);
                }
                else
                {
                    front = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                    flange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                }

                // On TopFlange, B is measured back from TopFlangeWidth. TopFlangeWidth = 120, B =
                // 40 and R = 10 put the centre at y = 80 and the outline between y 70 and 90.
                Point2D center = new Point2D(A, TopFlangeWidth - B);
                front.DrawCircle(center, D
                                         , 0, 0, 0, 0);

                Point2D p1 = new Point2D(A + C, TopFlangeWidth - B - R);
                Point2D p2 = new Point2D(A, TopFlangeWidth - B - R);
                Point2D p3 = new Point2D(A + C, TopFlangeWidth - B + R);
                Point2D p4 = new Point2D(A, TopFlangeWidth - B + R);

                // These are the same four edges as in the other cases (top edge, arc from the
                // lower to the upper right corner, bottom edge, and the edge at x = A), drawn in a
                // different order.
                flange.DrawLine(p4, p3
                                 , 0, 0, 0, 0);
                flange.DrawArc(p1, p3, R, false
                                 , 0, 0, 0, 0);
                flange.DrawLine(p1, p2
                                 , 0, 0, 0, 0);
                flange.DrawLine(p2, p4
                                 , 0, 0, 0, 0);

                regions.Add(front);
                regions.Add(flange);
            }
        }
        #endregion
    }
}
