/*
 * Builds four outlines from a bottom-left origin: a five-sided profile on each flange and a
 * four-sided profile on each web, with the flange vertices placed at the plain values C, D, A and
 * E, H, G. When R is non-zero, the inner corner of each flange profile is replaced by a fillet
 * arc. Both arcs are computed from the three points around their corner before any drawing, and
 * their start and end points are then spliced into the outline in place of the corner. The regions
 * are appended front web first.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F101")]
    internal sealed class G1F101 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region8 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            Point2D p1;
            Point2D p2;
            Point2D p3;
            Point2D p4;
            Point2D p5;
            Point2D p6;
            Point2D p7;
            Point2D p8;
            Point2D p9;
            Point2D p10;
            Point2D p11;
            Point2D p12;
            Point2D p13;
            Point2D p14;
            Point2D p15;
            Point2D p16;
            Point2D p17;
            Point2D p18;
            MacroRegion region5;
            MacroRegion region6;
            MacroRegion region7;
            Arc2D arc2D1;
            Arc2D arc2D2;

            region6 = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
            region7 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            region5 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

            p1 = new Point2D(0, 0);
            // Bottom flange: x = C on the near edge, x = D at B short of the far edge and x = A on
            // the far edge.
            p2 = new Point2D(C, 0);
            p3 = new Point2D(D, BottomFlangeWidth - B);
            p4 = new Point2D(A, BottomFlangeWidth);
            p5 = new Point2D(0, BottomFlangeWidth);

            p6 = new Point2D(0, 0);
            p7 = new Point2D(E, 0);
            p8 = new Point2D(H, F);
            p9 = new Point2D(G, TopFlangeWidth);
            p10 = new Point2D(0, TopFlangeWidth);

            // Back web starts on its upper edge at Height - TopFlangeThickness with x = C and runs
            // down to TopFlangeThickness with x = G, so both horizontal edges sit one top-flange
            // thickness inside the full height.
            p11 = new Point2D(0, Height - TopFlangeThickness);
            p12 = new Point2D(C, Height - TopFlangeThickness);
            p13 = new Point2D(G, TopFlangeThickness);
            p14 = new Point2D(0, TopFlangeThickness);

            // Front web goes the other way, starting on the lower edge at x = A and rising to x =
            // E on the upper edge.
            p15 = new Point2D(0, TopFlangeThickness);
            p16 = new Point2D(A, TopFlangeThickness);
            p17 = new Point2D(E, Height - TopFlangeThickness);
            p18 = new Point2D(0, Height - TopFlangeThickness);

            // GetArcFromLines receives the corner point with its two neighbours and runs before
            // the R test, for any R, including zero, where its result goes unused.
            arc2D1 = MacroRegion.GetArcFromLines(p2, p3, p4, R);
            arc2D2 = MacroRegion.GetArcFromLines(p7, p8, p9, R);

            region5.DrawLine(p1, p2);
            // With R zero the corner at p3 stays sharp; otherwise the line stops at the arc start,
            // the arc is drawn with the returned radius, and the outline resumes from the arc end
            // to p4, so the chain stays connected.
            if (R == 0)
            {
                region5.DrawLine(p2, p3);
                region5.DrawLine(p3, p4);
            }
            else
            {
                region5.DrawLine(p2, arc2D1.StartPoint);
                region5.DrawArc(arc2D1.StartPoint, arc2D1.EndPoint, arc2D1.Radius, false);
                region5.DrawLine(arc2D1.EndPoint, p4);
            }
            region5.DrawLine(p4, p5);
            region5.DrawLine(p5, p1);

            region7.DrawLine(p6, p7);
            // The test is written the other way round here, but the effect is the same as for the
            // bottom flange: the arc only when R is non-zero.
            if (R != 0)
            {
                region7.DrawLine(p7, arc2D2.StartPoint);
                region7.DrawArc(arc2D2.StartPoint, arc2D2.EndPoint, arc2D2.Radius, false);
                region7.DrawLine(arc2D2.EndPoint, p9);
            }
            else
            {
                region7.DrawLine(p7, p8);
                region7.DrawLine(p8, p9);
            }
            region7.DrawLine(p9, p10);
            region7.DrawLine(p10, p6);

            // The webs get no rounding and are closed as plain quads.
            region6.DrawLine(p11, p12);
            region6.DrawLine(p12, p13);
            region6.DrawLine(p13, p14);
            region6.DrawLine(p14, p11);

            region8.DrawLine(p15, p16);
            region8.DrawLine(p16, p17);
            region8.DrawLine(p17, p18);
            region8.DrawLine(p18, p15);

            regions.Add(region8);
            regions.Add(region6);
            regions.Add(region7);
            regions.Add(region5);
        }
    }
}
