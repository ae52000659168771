/*
 * Builds three cut outlines for this macro: a closed contour on the front web that runs from the
 * top flange down to height D, one cut line across the top flange, and a closed contour on the
 * bottom flange. The variable bottomFlange holds the PartPlane.TopFlange region and topFlange
 * holds the PartPlane.BottomFlange region.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F146B")]
    internal sealed class G1F146B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var bottomFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft,web);
            var topFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);

            Point2D p1 = new Point2D(0, Height - TopFlangeThickness);
            Point2D p2 = new Point2D(A, Height - TopFlangeThickness);
            Point2D p3 = new Point2D(A, D);
            Point2D p4 = new Point2D(A + B - R, D);
            Point2D p5 = new Point2D(A + B, D - R);
            Point2D p6 = new Point2D(A + B, BottomFlangeThickness);
            Point2D p7 = new Point2D(A + B - C, BottomFlangeWidth);
            Point2D p8 = new Point2D(0, BottomFlangeWidth);
            Point2D p9 = new Point2D(0, 0);
            Point2D p0 = new Point2D(0, BottomFlangeThickness);
            Point2D p10 = new Point2D(A + B - C, 0);

            web.DrawLine(p1, p2);
            web.DrawLine(p2, p3);
            web.DrawLine(p3, p4);
            // DrawArc is handed p5 before p4, the reverse of the order the outline reaches them;
            // with R = 0 a straight line joins the corner instead.
            if (R != 0)
                web.DrawArc(p5, p4, R);
            else
                web.DrawLine(p4, p5);
            web.DrawLine(p5, p6);
            web.DrawLine(p6, p0);
            web.DrawLine(p0, p1);
            // The flange cut uses the X of p2, which is A, where the web cut meets the top flange.
            bottomFlange.DrawLine(p2.X, 0, p2.X, TopFlangeWidth);

            topFlange.DrawLine(p9, p10);
            // The side from p10 to p7 is an arc of radius E when E is positive, a line when E is
            // zero, and absent when E is negative.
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
