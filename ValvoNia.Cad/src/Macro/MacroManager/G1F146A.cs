/*
 * Builds three cut outlines for this macro: a closed contour on the front web, one cut line across
 * the bottom flange, and a closed contour on the top flange, with one corner of each contour drawn
 * as an arc when its radius parameter allows.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F146A")]
    internal sealed class G1F146A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, web);
            var topFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            Point2D p1 = new Point2D(0, BottomFlangeThickness);
            Point2D p2 = new Point2D(A, BottomFlangeThickness);
            Point2D p3 = new Point2D(A, Height - D);
            Point2D p4 = new Point2D(A + B - R, Height - D);
            Point2D p5 = new Point2D(A + B, Height - D + R);
            Point2D p6 = new Point2D(A + B, Height - TopFlangeThickness);
            Point2D p0 = new Point2D(0, Height - TopFlangeThickness);
            Point2D p7 = new Point2D(A + B - C, TopFlangeWidth);
            Point2D p8 = new Point2D(0, TopFlangeWidth);
            Point2D p9 = new Point2D(0, 0);
            Point2D p10 = new Point2D(A + B - C, 0);

            web.DrawLine(p1, p2);
            web.DrawLine(p2, p3);
            web.DrawLine(p3, p4);
            // With R not zero the corner from p4 to p5 is an arc of radius R; with A 50, B 30 and
            // R 5 it runs from x 75 to x 80 while rising by 5.
            if (R != 0)
                web.DrawArc(p4, p5, R);
            else
            {
                web.DrawLine(p4, p5);
            }
            web.DrawLine(p5, p6);
            web.DrawLine(p6, p0);
            web.DrawLine(p0, p1);
            // The flange cut sits at x = A, the X of p2, and spans the full BottomFlangeWidth.
            bottomFlange.DrawLine(p2.X, 0, p2.X, BottomFlangeWidth);

            topFlange.DrawLine(p9, p10);
            // A negative E matches neither test, so no segment joins p10 to p7.
            if (E > 0) topFlange.DrawArc(p10, p7, E);
            if (E == 0) topFlange.DrawLine(p10, p7);
            topFlange.DrawLine(p7, p8);
            topFlange.DrawLine(p8, p9);

            regions.Add(web);
            regions.Add(bottomFlange);
            regions.Add(topFlange);
        }
    }
}
