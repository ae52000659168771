using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F90")]
    sealed internal class G1F90 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // All eight regions share OriginType.BottomLeft, and every point coordinate below runs
            // from y = 0 up to the full flange width.
            MacroRegion region_1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            Point2D p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15;
            MacroRegion region_2, region_3, region_4, region_5, region_6, region_7, region_8;

            region_2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            region_3 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            region_4 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            region_5 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            region_6 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            region_7 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            region_8 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            //-----------------
            // Bottom flange points
            p0 = new Point2D(0, 0);
            // The bottom outline is a C-wide block from y = 0 up to D below mid-width, then an
            // A-wide block from B above mid-width to the far edge; with BottomFlangeWidth 200, D
            // 20 and B 30 the blocks span y 0 to 80 and 130 to 200.
            p1 = new Point2D(C, 0);
            p2 = new Point2D(C, BottomFlangeWidth / 2 - D);
            p3 = new Point2D(0, BottomFlangeWidth / 2 - D);
            p4 = new Point2D(0, BottomFlangeWidth / 2 + B);
            p5 = new Point2D(A, BottomFlangeWidth / 2 + B);
            p6 = new Point2D(A, BottomFlangeWidth);
            p7 = new Point2D(0, BottomFlangeWidth);

            //-----------------
            // Top flange points
            p8 = new Point2D(0, 0);
            // The top outline repeats the same shape on TopFlangeWidth, with E, F, H and G in the
            // roles of C, D, B and A.
            p9 = new Point2D(E, 0);
            p10 = new Point2D(E, TopFlangeWidth / 2 - F);
            p11 = new Point2D(0, TopFlangeWidth / 2 - F);
            p12 = new Point2D(0, TopFlangeWidth / 2 + H);
            p13 = new Point2D(G, TopFlangeWidth / 2 + H);
            p14 = new Point2D(G, TopFlangeWidth);
            p15 = new Point2D(0, TopFlangeWidth);

            //-----------------
            // 1 Region
            region_1.DrawLine(p0, p1, 0, 0, 0, 0);
            // Edges run in point order and the last one returns to p0, so each outline is a closed
            // loop of eight lines with zeros in all extra arguments.
            region_1.DrawLine(p1, p2, 0, 0, 0, 0);
            region_1.DrawLine(p2, p3, 0, 0, 0, 0);
            region_1.DrawLine(p3, p4, 0, 0, 0, 0);
            region_1.DrawLine(p4, p5, 0, 0, 0, 0);
            region_1.DrawLine(p5, p6, 0, 0, 0, 0);
            region_1.DrawLine(p6, p7, 0, 0, 0, 0);
            region_1.DrawLine(p7, p0, 0, 0, 0, 0);

            //-----------------
            // 2 Region
            region_2.DrawLine(p8, p9, 0, 0, 0, 0);
            region_2.DrawLine(p9, p10, 0, 0, 0, 0);
            region_2.DrawLine(p10, p11, 0, 0, 0, 0);
            region_2.DrawLine(p11, p12, 0, 0, 0, 0);
            region_2.DrawLine(p12, p13, 0, 0, 0, 0);
            region_2.DrawLine(p13, p14, 0, 0, 0, 0);
            region_2.DrawLine(p14, p15, 0, 0, 0, 0);
            region_2.DrawLine(p15, p8, 0, 0, 0, 0);

            //-----------------
            // Bevelled edges
            region_3.DrawLine(p1, p2, ALFA, 0, I, 0);
            region_3.DrawLine(p2, p3, ALFA, 0, I, 0);
            region_5.DrawLine(p3, p4, ALFA, 0, I, 0);
            region_4.DrawLine(p4, p5, ALFA, 0, I, 0);
            region_4.DrawLine(p5, p6, ALFA, 0, I, 0);
            region_6.DrawLine(p9, p10, ALFA, 0, I, 0);
            region_6.DrawLine(p10, p11, ALFA, 0, I, 0);
            region_7.DrawLine(p11, p12, ALFA, 0, I, 0);
            region_8.DrawLine(p12, p13, ALFA, 0, I, 0);
            region_8.DrawLine(p13, p14, ALFA, 0, I, 0);

            // The list receives the regions in numeric order, which differs from the drawing order
            // above, where region_5 is filled before region_4.
            regions.Add(region_1);
            regions.Add(region_2);
            regions.Add(region_3);
            regions.Add(region_4);
            regions.Add(region_5);
            regions.Add(region_6);
            regions.Add(region_7);
            regions.Add(region_8);
        }
    }
}
