/*
 * Adds 2D outlines for the G4F22 macro to the inherited regions list, choosing the shape set from
 * the part profile's section type (I, M or U), with BottomFlangeWidth written as W below. Each
 * branch first draws one set of open polylines on the bottom and top flange planes, spanning X
 * from C to B. It then repeats that set along X in steps of B until the position where the next
 * copy would end reaches Length. Each polyline goes into its own new MacroRegion, so every repeat
 * adds fresh regions rather than extending earlier ones. A profile type other than I, M or U adds
 * nothing.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Registered under the robot name G4F22 through the MacroModeler attribute. The names macro,
    /// regions, BottomFlangeWidth, Length and A to F are not declared here and are inherited.
    /// </summary>
    [MacroModeler(RobotName = "G4F22")]
    internal sealed class G4F22 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
        // m and t receive the two-segment outlines, m1 and t1 the three-segment ones. All four are
        // anchored at the BottomLeft origin of their flange plane.
        MacroRegion m = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
        MacroRegion m1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
        MacroRegion t = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
        MacroRegion t1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
        Point3D p1 = new Point3D(C, BottomFlangeWidth / 2 + A / 2 + F);
        Point3D p2 = new Point3D(C, BottomFlangeWidth / 2 + A / 2);
        Point3D p3 = new Point3D(B, BottomFlangeWidth / 2 + A / 2);
        Point3D p4 = new Point3D(C, BottomFlangeWidth / 2 - A / 2 - F);
        Point3D p5 = new Point3D(C, BottomFlangeWidth / 2 - A / 2);
        Point3D p6 = new Point3D(B, BottomFlangeWidth / 2 - A / 2);
        Point3D p7 = new Point3D(B, D);

        // tp1 is never drawn. It sits at x=0 on the same Y as p3 and serves only as the fixed
        // point that the loop measures from.
        Point3D tp1 = new Point3D(0, BottomFlangeWidth / 2 + A / 2);
        Point3D tp2 = new Point3D(C, BottomFlangeWidth / 2 - A / 2 - F);
        Point3D tp3 = new Point3D(C, BottomFlangeWidth / 2 - A / 2);
        Point3D tp4 = new Point3D(B, BottomFlangeWidth / 2 - A / 2);
        Point3D tp5 = new Point3D(C, BottomFlangeWidth / 2 + A / 2 + F);
        Point3D tp6 = new Point3D(C, BottomFlangeWidth / 2 + A / 2);
        Point3D tp7 = new Point3D(B, BottomFlangeWidth / 2 + A / 2);
        Point3D tp8 = new Point3D(B, BottomFlangeWidth - D);


        m.DrawLine(p1, p2);
        m.DrawLine(p2, p3);
        m1.DrawLine(p4, p5);
        m1.DrawLine(p5, p6);
        m1.DrawLine(p6, p7);
        t.DrawLine(tp2, tp3);
        t.DrawLine(tp3, tp4);
        t1.DrawLine(tp5, tp6);
        t1.DrawLine(tp6, tp7);
        t1.DrawLine(tp7, tp8);
        regions.Add(m);
        regions.Add(m1);
        regions.Add(t);
        regions.Add(t1);

        // j starts at 0, so with a positive Length the body runs at least once. Each pass moves
        // every point B further along X and then sets j to where the following copy would end.
        // Example with C=20, B=100 and Length=350: copies span x 20 to 100, 120 to 200 and 220 to
        // 300, then j becomes 400 and the loop stops. j only increases when B is positive.
        for (double j = 0; j < Length;)
        {
          MacroRegion mm = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
          MacroRegion mm1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
          MacroRegion tm = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
          MacroRegion tm1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
          // Only X is carried over from the previous point. Y is recomputed from the same formula
          // each pass, so every copy keeps the first set's Y layout.
          p1 = new Point3D(p1.X + B, BottomFlangeWidth / 2 + A / 2 + F);
          p2 = new Point3D(p2.X + B, BottomFlangeWidth / 2 + A / 2);
          p3 = new Point3D(p3.X + B, BottomFlangeWidth / 2 + A / 2);
          p4 = new Point3D(p4.X + B, BottomFlangeWidth / 2 - A / 2 - F);
          p5 = new Point3D(p5.X + B, BottomFlangeWidth / 2 - A / 2);
          p6 = new Point3D(p6.X + B, BottomFlangeWidth / 2 - A / 2);
          // p7, and tp8 below, keep the fixed Y values D and W-D whatever A and F are, so each
          // third segment always ends at those heights.
          p7 = new Point3D(p7.X + B, D);
          tp2 = new Point3D(tp2.X + B, BottomFlangeWidth / 2 - A / 2 - F);
          tp3 = new Point3D(tp3.X + B, BottomFlangeWidth / 2 - A / 2);
          tp4 = new Point3D(tp4.X + B, BottomFlangeWidth / 2 - A / 2);
          tp5 = new Point3D(tp5.X + B, BottomFlangeWidth / 2 + A / 2 + F);
          tp6 = new Point3D(tp6.X + B, BottomFlangeWidth / 2 + A / 2);
          tp7 = new Point3D(tp7.X + B, BottomFlangeWidth / 2 + A / 2);
          tp8 = new Point3D(tp8.X + B, BottomFlangeWidth - D);
          // op3 lies one step past p3 and shares tp1's Y, with tp1 at x=0. The distance therefore
          // comes out as the X where the next copy would end, which is p3.X + B.
          Point3D op3 = new Point3D(p3.X + B, BottomFlangeWidth / 2 + A / 2);
          j = Point3D.Distance(tp1, op3);
          mm.DrawLine(p1, p2);
          mm.DrawLine(p2, p3);
          regions.Add(mm);
          mm1.DrawLine(p4, p5);
          mm1.DrawLine(p5, p6);
          mm1.DrawLine(p6, p7);
          tm.DrawLine(tp2, tp3);
          tm.DrawLine(tp3, tp4);
          tm1.DrawLine(tp5, tp6);
          tm1.DrawLine(tp6, tp7);
          tm1.DrawLine(tp7, tp8);
          regions.Add(mm1);
          regions.Add(tm);
          regions.Add(tm1);
        }
            }

            // M sections draw four three-sided rectangles of height D, each open on the edge
            // facing W/2. The bottom flange ones are centred at W/2 ± A/2 and the top flange ones
            // at W/2 ± E/2, all spanning x from C to B. Example with W=200, A=60 and D=10: the
            // upper bottom-flange outline runs (C,125) to (C,135) to (B,135) to (B,125), leaving
            // y=125 open.
            if (macro.Part.GetProfile().Type == SectionType.M)
            {
                MacroRegion d = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                MacroRegion d1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                MacroRegion e = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                MacroRegion e1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                // op3 is never drawn. It is the x=0 reference whose Y matches op4, so the loop's
                // distance reduces to op4's X.
                Point3D op3 = new Point3D(0, BottomFlangeWidth / 2 + A / 2 + D / 2);
                Point3D p1 = new Point3D(C, BottomFlangeWidth / 2 + A / 2 - D / 2);
                Point3D p2 = new Point3D(C, BottomFlangeWidth / 2 + A / 2 + D / 2);
                Point3D p3 = new Point3D(B, BottomFlangeWidth / 2 + A / 2 + D / 2);
                Point3D p4 = new Point3D(B, BottomFlangeWidth / 2 + A / 2 - D / 2);
                Point3D tp1 = new Point3D(C, BottomFlangeWidth / 2 - A / 2 + D / 2);
                Point3D tp2 = new Point3D(C, BottomFlangeWidth / 2 - A / 2 - D / 2);
                Point3D tp3 = new Point3D(B, BottomFlangeWidth / 2 - A / 2 - D / 2);
                Point3D tp4 = new Point3D(B, BottomFlangeWidth / 2 - A / 2 + D / 2);
                Point3D bp1 = new Point3D(C, BottomFlangeWidth / 2 + E / 2 - D / 2);
                Point3D bp2 = new Point3D(C, BottomFlangeWidth / 2 + E / 2 + D / 2);
                Point3D bp3 = new Point3D(B, BottomFlangeWidth / 2 + E / 2 + D / 2);
                Point3D bp4 = new Point3D(B, BottomFlangeWidth / 2 + E / 2 - D / 2);
                Point3D bp5 = new Point3D(C, BottomFlangeWidth / 2 - E / 2 + D / 2);
                Point3D bp6 = new Point3D(C, BottomFlangeWidth / 2 - E / 2 - D / 2);
                Point3D bp7 = new Point3D(B, BottomFlangeWidth / 2 - E / 2 - D / 2);
                Point3D bp8 = new Point3D(B, BottomFlangeWidth / 2 - E / 2 + D / 2);
                d.DrawLine(p1, p2);
                d.DrawLine(p2, p3);
                d.DrawLine(p3, p4);
                d1.DrawLine(tp1, tp2);
                d1.DrawLine(tp2, tp3);
                d1.DrawLine(tp3, tp4);
                e.DrawLine(bp1, bp2);
                e.DrawLine(bp2, bp3);
                e.DrawLine(bp3, bp4);
                e1.DrawLine(bp5, bp6);
                e1.DrawLine(bp6, bp7);
                e1.DrawLine(bp7, bp8);

                regions.Add(d);
                regions.Add(d1);
                regions.Add(e);
                regions.Add(e1);
                for (double j = 0; j < Length;)
                {
                    MacroRegion dd = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                    MacroRegion dd1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                    MacroRegion e_2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                    MacroRegion e1_1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

                    p1 = new Point3D(p1.X + B, BottomFlangeWidth / 2 + A / 2 - D / 2);
                    p2 = new Point3D(p2.X + B, BottomFlangeWidth / 2 + A / 2 + D / 2);
                    p3 = new Point3D(p3.X + B, BottomFlangeWidth / 2 + A / 2 + D / 2);
                    p4 = new Point3D(p4.X + B, BottomFlangeWidth / 2 + A / 2 - D / 2);
                    tp1 = new Point3D(tp1.X + B, BottomFlangeWidth / 2 - A / 2 + D / 2);
                    tp2 = new Point3D(tp2.X + B, BottomFlangeWidth / 2 - A / 2 - D / 2);
                    tp3 = new Point3D(tp3.X + B, BottomFlangeWidth / 2 - A / 2 - D / 2);
                    tp4 = new Point3D(tp4.X + B, BottomFlangeWidth / 2 - A / 2 + D / 2);
                    bp1 = new Point3D(bp1.X + B, BottomFlangeWidth / 2 + E / 2 - D / 2);
                    bp2 = new Point3D(bp2.X + B, BottomFlangeWidth / 2 + E / 2 + D / 2);
                    bp3 = new Point3D(bp3.X + B, BottomFlangeWidth / 2 + E / 2 + D / 2);
                    bp4 = new Point3D(bp4.X + B, BottomFlangeWidth / 2 + E / 2 - D / 2);
                    bp5 = new Point3D(bp5.X + B, BottomFlangeWidth / 2 - E / 2 + D / 2);
                    bp6 = new Point3D(bp6.X + B, BottomFlangeWidth / 2 - E / 2 - D / 2);
                    bp7 = new Point3D(bp7.X + B, BottomFlangeWidth / 2 - E / 2 - D / 2);
                    bp8 = new Point3D(bp8.X + B, BottomFlangeWidth / 2 - E / 2 + D / 2);
                    Point3D op4 = new Point3D(p3.X + B, BottomFlangeWidth / 2 + A / 2 + D / 2);
                    dd.DrawLine(p1, p2);
                    dd.DrawLine(p2, p3);
                    dd.DrawLine(p3, p4);
                    dd1.DrawLine(tp1, tp2);
                    dd1.DrawLine(tp2, tp3);
                    dd1.DrawLine(tp3, tp4);
                    e_2.DrawLine(bp1, bp2);
                    e_2.DrawLine(bp2, bp3);
                    e_2.DrawLine(bp3, bp4);
                    e1_1.DrawLine(bp5, bp6);
                    e1_1.DrawLine(bp6, bp7);
                    e1_1.DrawLine(bp7, bp8);
                    // j is updated only after the current copy is drawn. The copy is therefore
                    // always added, even when it reaches past Length, as the first pass can.
                    j = Point3D.Distance(op3, op4);
                    regions.Add(dd);
                    regions.Add(dd1);
                    regions.Add(e_2);
                    regions.Add(e1_1);
                }
            }


            // U sections draw one three-sided rectangle of height D on each flange. The bottom
            // flange one is centred at y = W-A and open on its lower edge; the top flange one is
            // centred at y = E and open on its upper edge. With W=150, A=30 and D=8, the bottom
            // outline runs (C,116) to (C,124) to (B,124) to (B,116).
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion g = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                MacroRegion top = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                // p1 is not drawn. It is the x=0 reference for the loop's distance, sharing its Y
                // with op3.
                Point3D p1 = new Point3D(0, BottomFlangeWidth - A + D / 2);
                Point3D p2 = new Point3D(C, BottomFlangeWidth - A - D / 2);
                Point3D p3 = new Point3D(C, BottomFlangeWidth - A + D / 2);
                Point3D p4 = new Point3D(B, BottomFlangeWidth - A + D / 2);
                Point3D p5 = new Point3D(B, BottomFlangeWidth - A - D / 2);
                Point3D p6 = new Point3D(C, E + D / 2);
                Point3D p7 = new Point3D(C, E - D / 2);
                Point3D p8 = new Point3D(B, E - D / 2);
                Point3D p9 = new Point3D(B, E + D / 2);
                g.DrawLine(p2, p3);
                g.DrawLine(p3, p4);
                g.DrawLine(p4, p5);
                top.DrawLine(p6, p7);
                top.DrawLine(p7, p8);
                top.DrawLine(p8, p9);
                regions.Add(g);
                regions.Add(top);
                // Here j follows p4, which plays the far-end role at x=B that p3 plays in the
                // other branches. The copies are therefore spaced and stopped the same way.
                for (double j = 0; j < Length;)
                {
                    MacroRegion g1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                    MacroRegion top1 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                    p2 = new Point3D(p2.X + B, BottomFlangeWidth - A - D / 2);
                    p3 = new Point3D(p3.X + B, BottomFlangeWidth - A + D / 2);
                    p4 = new Point3D(p4.X + B, BottomFlangeWidth - A + D / 2);
                    p5 = new Point3D(p5.X + B, BottomFlangeWidth - A - D / 2);
                    p6 = new Point3D(p6.X + B, E + D / 2);
                    p7 = new Point3D(p7.X + B, E - D / 2);
                    p8 = new Point3D(p8.X + B, E - D / 2);
                    p9 = new Point3D(p9.X + B, E + D / 2);
                    // op3 sits one step past p4, so its distance from p1 is p4.X + B, the end of
                    // the next copy.
                    Point3D op3 = new Point3D(p4.X + B, BottomFlangeWidth - A + D / 2);
                    g1.DrawLine(p2, p3);
                    g1.DrawLine(p3, p4);
                    g1.DrawLine(p4, p5);
                    top1.DrawLine(p6, p7);
                    top1.DrawLine(p7, p8);
                    top1.DrawLine(p8, p9);
                    j = Point3D.Distance(p1, op3);
                    regions.Add(g1);
                    regions.Add(top1);
                }
            }
        }
    }
}
