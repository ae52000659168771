/*
 * Builds the G1F76 cut in three regions: a web profile with rectangular notches at its bottom and
 * top, and a bottom-flange and a top-flange outline, each with a kinked slanted edge. Each notch
 * width is taken from where the matching flange edge crosses a fixed y, which ties the web cut to
 * the flange cut. The regions are appended web, bottom flange, top flange.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F76")]
    internal sealed class G1F76 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion baseline = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion baseline2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);
            MacroRegion baseline3 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

            Point2D p1 = new Point2D(0, 0);
            // p2.X is the x of edge f2–f3 at y = BottomFlangeWidth/2 + WebThickness/2. That edge
            // runs from (A+F, 0) to (A, G), so x = A + F·(1 − y/G). For example, A = 100, F = 40,
            // G = 80, BottomFlangeWidth = 120 and WebThickness = 10 give y = 65 and x = 107.5. G
            // must be non-zero.
            Point2D p2 = new Point2D(A + (G - BottomFlangeWidth / 2d - WebThickness / 2d) * (F / G), 0d);
            Point2D p3 = new Point2D(A + (G - BottomFlangeWidth / 2d - WebThickness / 2d) * (F / G), B);
            Point2D p4 = new Point2D(0d, B);
            Point2D p5 = new Point2D(0d, Height - D);
            // p6.X follows the same rule on edge t3–t4, giving the x at y = TopFlangeWidth −
            // BottomFlangeWidth/2 − WebThickness/2. J must be non-zero.
            Point2D p6 = new Point2D(C + (J - BottomFlangeWidth / 2d - WebThickness / 2d) * (I / J), Height - D);
            Point2D p7 = new Point2D(C + (J - BottomFlangeWidth / 2d - WebThickness / 2d) * (I / J), Height);
            Point2D p8 = new Point2D(0d, Height);

            Point2D f1 = new Point2D(0, 0);
            Point2D f2 = new Point2D(A + F, 0d);
            Point2D f3 = new Point2D(A, G);
            Point2D f4 = new Point2D(A + E, BottomFlangeWidth);
            Point2D f5 = new Point2D(0d, BottomFlangeWidth);

            Point2D t1 = new Point2D(0, 0);
            Point2D t2 = new Point2D(C + H, 0d);
            Point2D t3 = new Point2D(C, TopFlangeWidth - J);
            Point2D t4 = new Point2D(C + I, TopFlangeWidth);
            Point2D t5 = new Point2D(0d, TopFlangeWidth);

            baseline.DrawLine(p1, p2, 0d, 0d, 0d, 0d);
            baseline.DrawLine(p2, p3, 0d, 0d, 0d, 0d);
            baseline.DrawLine(p3, p4, 0d, 0d, 0d, 0d);
            baseline.DrawLine(p4, p5, 0d, 0d, 0d, 0d);
            baseline.DrawLine(p5, p6, 0d, 0d, 0d, 0d);
            baseline.DrawLine(p6, p7, 0d, 0d, 0d, 0d);
            baseline.DrawLine(p7, p8, 0d, 0d, 0d, 0d);
            baseline.DrawLine(p8, p1, 0d, 0d, 0d, 0d);

            baseline2.DrawLine(f1, f2, 0d, 0d, 0d, 0d);
            baseline2.DrawLine(f2, f3, 0d, 0d, 0d, 0d);
            baseline2.DrawLine(f3, f4, 0d, 0d, 0d, 0d);
            baseline2.DrawLine(f4, f5, 0d, 0d, 0d, 0d);
            baseline2.DrawLine(f5, f1, 0d, 0d, 0d, 0d);

            baseline3.DrawLine(t1, t2, 0d, 0d, 0d, 0d);
            baseline3.DrawLine(t2, t3, 0d, 0d, 0d, 0d);
            baseline3.DrawLine(t3, t4, 0d, 0d, 0d, 0d);
            baseline3.DrawLine(t4, t5, 0d, 0d, 0d, 0d);
            baseline3.DrawLine(t5, t1, 0d, 0d, 0d, 0d);

            regions.Add(baseline);
            regions.Add(baseline2);
            regions.Add(baseline3);
        }
    }
}
