/*
 * Draws one closed outline in the front web, made of straight lines and radius R arcs, plus a
 * single line in a bottom-flange region that is built with the web region as an argument. Just
 * above the bottom flange thickness the outline spans A - B - C - D to A + B + C + D. Just below
 * the top flange thickness it narrows to A - C - D to A + C + D, and two slanted sides join the
 * two spans. The offsets c and c1 come from the ratio B / Height and shift the horizontal points
 * so the sides follow that slope.
 */
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G3F28")]
    internal sealed class G3F28 : MacroManagerBase
    {
        //N2=Zakrivljene I-profila (samo za flanšu koja se izvija)
        protected override void Draw2D()
        {
            Point2D kpointTopFlange;
            Point2D kpointTopFlange1;
            Point2D kpointTopFlange2;
            Point2D zero;
            Point2D zero1;
            Point2D topFlangePoint;
            Point2D kpointTopFlange3;
            Point2D kpointTopFlange4;
            Point2D topFlangePoint1;
            Point2D zero2;
            Point2D m;
            Point2D n;
            Point2D o;
            Point2D p;
            Point2D q;
            Point2D r;
            MacroRegion flange;
            MacroRegion flange1;

            // Because tan undoes atan, c is (B / Height) times TopFlangeThickness and c1 is that
            // ratio times TopFlangeThickness + 2R; with a ratio of 0.05, thickness 10 and R 5, c
            // is 0.5 and c1 is 1.
            double alfa1 = Math.Atan(B / Height);
            double c = Math.Tan(alfa1) * TopFlangeThickness;
            double c1 = Math.Tan(alfa1) * (TopFlangeThickness + 2 * R);

            flange1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            flange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, flange1);
            kpointTopFlange = new Point2D(A - B - C - D - R + c, R + BottomFlangeThickness);
            kpointTopFlange1 = new Point2D(A - B - C - D + c, 0 + BottomFlangeThickness);
            kpointTopFlange2 = new Point2D(A + B + C + D - c, 0 + BottomFlangeThickness);
            zero = new Point2D(A + B + C + D + R - c, R + BottomFlangeThickness);
            kpointTopFlange3 = new Point2D(A + B + C + D - c, 2 * R + BottomFlangeThickness);
            kpointTopFlange4 = new Point2D(A + B + C - c1, 2 * R + BottomFlangeThickness);
            topFlangePoint1 = new Point2D(A + C + c1, (Height - (2 * R) - TopFlangeThickness));
            zero2 = new Point2D(A + C + D + c, (Height - (2 * R) - TopFlangeThickness));
            m = new Point2D(A + C + D + R + c, (Height - R - TopFlangeThickness));
            n = new Point2D(A + C + D + c, (Height - TopFlangeThickness));
            o = new Point2D(A - C - D - c, (Height - TopFlangeThickness));
            p = new Point2D(A - C - D - R - c, (Height - R - TopFlangeThickness));
            q = new Point2D(A - C - D - c, (Height - (2 * R) - TopFlangeThickness));
            r = new Point2D(A - C - c1, (Height - (2 * R) - TopFlangeThickness));
            topFlangePoint = new Point2D(A - B - C + c1, 2 * R + BottomFlangeThickness);
            zero1 = new Point2D(A - B - C - D + c, 2 * R + BottomFlangeThickness);


            // Each of the sixteen segments starts where the previous one ended. They run along the
            // bottom, up the right slanted side, across the top, down the left side and back to
            // kpointTopFlange, which keeps the contour closed.
            flange1.DrawArc(kpointTopFlange, kpointTopFlange1, R, false, 0, 0, 0, 0);
            flange1.DrawLine(kpointTopFlange1, kpointTopFlange2, 0, 0, 0, 0);
            flange1.DrawArc(kpointTopFlange2, zero, R, false, 0, 0, 0, 0);
            flange1.DrawArc(zero, kpointTopFlange3, R, false, 0, 0, 0, 0);
            flange1.DrawLine(kpointTopFlange3, kpointTopFlange4, 0, 0, 0, 0);
            flange1.DrawLine(kpointTopFlange4, topFlangePoint1, 0, 0, 0, 0);
            flange1.DrawLine(topFlangePoint1, zero2, 0, 0, 0, 0);
            flange1.DrawArc(zero2, m, R, false, 0, 0, 0, 0);
            flange1.DrawArc(m, n, R, false, 0, 0, 0, 0);
            flange1.DrawLine(n, o, 0, 0, 0, 0);
            flange1.DrawArc(o, p, R, false, 0, 0, 0, 0);
            flange1.DrawArc(p, q, R, false, 0, 0, 0, 0);
            flange1.DrawLine(q, r, 0, 0, 0, 0);
            flange1.DrawLine(r, topFlangePoint, 0, 0, 0, 0);
            flange1.DrawLine(topFlangePoint, zero1, 0, 0, 0, 0);
            flange1.DrawArc(zero1, kpointTopFlange, R, false, 0, 0, 0, 0);

            // Both ends share 0 in one coordinate and span WebThickness + 2 * WebRadius centred on
            // half the bottom flange width; with width 200, thickness 10 and radius 15 that runs
            // from 75 to 125.
            flange.DrawLine(0, (BottomFlangeWidth / 2) - (WebThickness / 2) - WebRadius, 0, (BottomFlangeWidth / 2) + (WebThickness / 2) + WebRadius, 0, 0, 0, 0);

            regions.Add(flange1);
            regions.Add(flange);
        }
    }
}
