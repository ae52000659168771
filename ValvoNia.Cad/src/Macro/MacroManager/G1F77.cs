/*
 * Builds the G1F77 cut from four regions: a web profile, bottom-flange and top-flange outlines,
 * and a single line in a fourth bottom-flange region. The web outline keeps G1F76's bottom and top
 * notches and adds three steps along x = 0, sized M by N, Q by P and K by L. The line sits at the
 * x of the bottom notch's outer edge. The regions are appended web, bottom flange, top flange,
 * then the line region.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F77")]
    internal sealed class G1F77 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion prof = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // stiffenersRegion takes prof as its third constructor argument, so prof has to be
            // built first.
            MacroRegion stiffenersRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, prof);
            MacroRegion bottomFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, B);
            MacroRegion topFlangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, D);

            Point2D p1 = new Point2D(0, 0);
            // p2.X uses the same interpolation as in G1F76: the x of edge b2–b3 at y =
            // BottomFlangeWidth/2 + WebThickness/2. G must be non-zero.
            Point2D p2 = new Point2D(A + (G - BottomFlangeWidth / 2d - WebThickness / 2d) * (F / G), 0d);
            Point2D p3 = new Point2D(A + (G - BottomFlangeWidth / 2d - WebThickness / 2d) * (F / G), B);
            // The outline climbs x = 0 through y-ranges that must stay ordered, with B + N ≤ O and
            // O + P ≤ Height − D − L, or the closed path crosses itself. For example, B = 50, N =
            // 30, O = 120, P = 40, L = 30, D = 50 and Height = 300 give bands 0–50, 50–80,
            // 120–160, 220–250 and 250–300.
            Point2D p4 = new Point2D(M, B);
            Point2D p5 = new Point2D(M, B + N);
            Point2D p6 = new Point2D(0d, B + N);
            Point2D p7 = new Point2D(0d, O);
            Point2D p8 = new Point2D(Q, O);
            Point2D p9 = new Point2D(Q, O + P);
            Point2D p10 = new Point2D(0d, O + P);
            Point2D p11 = new Point2D(0d, Height - D - L);
            Point2D p12 = new Point2D(K, Height - D - L);
            Point2D p13 = new Point2D(K, Height - D);
            Point2D p14 = new Point2D(C + (J - BottomFlangeWidth / 2d - WebThickness / 2d) * (I / J), Height - D);
            Point2D p15 = new Point2D(C + (J - BottomFlangeWidth / 2d - WebThickness / 2d) * (I / J), Height);
            Point2D p16 = new Point2D(0d, Height);

            Point2D b1 = new Point2D(0, 0);
            Point2D b2 = new Point2D(A + F, 0d);
            Point2D b3 = new Point2D(A, G);
            Point2D b4 = new Point2D(A + E, BottomFlangeWidth);
            Point2D b5 = new Point2D(0d, BottomFlangeWidth);

            Point2D t1 = new Point2D(0, 0);
            Point2D t2 = new Point2D(C + H, 0d);
            Point2D t3 = new Point2D(C, TopFlangeWidth - J);
            Point2D t4 = new Point2D(C + I, TopFlangeWidth);
            Point2D t5 = new Point2D(0d, TopFlangeWidth);

            prof.DrawLine(p1, p2, 0d, 0d, 0d, 0d);
            prof.DrawLine(p2, p3, 0d, 0d, 0d, 0d);
            prof.DrawLine(p3, p4, 0d, 0d, 0d, 0d);
            prof.DrawLine(p4, p5, 0d, 0d, 0d, 0d);
            prof.DrawLine(p5, p6, 0d, 0d, 0d, 0d);
            prof.DrawLine(p6, p7, 0d, 0d, 0d, 0d);
            prof.DrawLine(p7, p8, 0d, 0d, 0d, 0d);
            prof.DrawLine(p8, p9, 0d, 0d, 0d, 0d);
            prof.DrawLine(p9, p10, 0d, 0d, 0d, 0d);
            prof.DrawLine(p10, p11, 0d, 0d, 0d, 0d);
            prof.DrawLine(p11, p12, 0d, 0d, 0d, 0d);
            prof.DrawLine(p12, p13, 0d, 0d, 0d, 0d);
            prof.DrawLine(p13, p14, 0d, 0d, 0d, 0d);
            prof.DrawLine(p14, p15, 0d, 0d, 0d, 0d);
            prof.DrawLine(p15, p16, 0d, 0d, 0d, 0d);
            prof.DrawLine(p16, p1, 0d, 0d, 0d, 0d);

            bottomFlangeRegion.DrawLine(b1, b2, 0d, 0d, 0d, 0d);
            bottomFlangeRegion.DrawLine(b2, b3, 0d, 0d, 0d, 0d);
            bottomFlangeRegion.DrawLine(b3, b4, 0d, 0d, 0d, 0d);
            bottomFlangeRegion.DrawLine(b4, b5, 0d, 0d, 0d, 0d);
            bottomFlangeRegion.DrawLine(b5, b1, 0d, 0d, 0d, 0d);

            topFlangeRegion.DrawLine(t1, t2, 0d, 0d, 0d, 0d);
            topFlangeRegion.DrawLine(t2, t3, 0d, 0d, 0d, 0d);
            topFlangeRegion.DrawLine(t3, t4, 0d, 0d, 0d, 0d);
            topFlangeRegion.DrawLine(t4, t5, 0d, 0d, 0d, 0d);
            topFlangeRegion.DrawLine(t5, t1, 0d, 0d, 0d, 0d);

            // This uses the coordinate overload of DrawLine to draw one open segment at x = p2.X
            // from y = 0 to BottomFlangeWidth, not a closed loop like the other regions.
            stiffenersRegion.DrawLine(p2.X, 0d, p2.X, BottomFlangeWidth, 0d, 0d, 0d, 0d);

            regions.Add(prof);
            regions.Add(bottomFlangeRegion);
            regions.Add(topFlangeRegion);
            regions.Add(stiffenersRegion);
        }
    }
}
