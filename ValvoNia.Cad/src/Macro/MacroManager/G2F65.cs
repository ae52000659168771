/*
 * Draws a cut as two regions: a triangle on the front web at its top-left corner, and a top-flange
 * outline. The outline runs along y = 0 to x = A, then up to (C, TopFlangeWidth), then back along
 * the flange edge to x = 0. The flange region is created with the web region passed in, and the
 * web region is added first.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F65")]
    sealed class G2F65 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var region2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, region1);

            var p1 = new Point2D(0, Height - B);
            var p3 = new Point2D(A, Height);
            var p2 = new Point2D(0, Height);
            var p0 = new Point2D(0, 0);
            var p4 = new Point2D(A, 0);
            var p6 = new Point2D(C, TopFlangeWidth);
            var p5 = new Point2D(0, TopFlangeWidth);

            // The arc is the fillet at corner p6, between the edge coming from (Length,
            // TopFlangeWidth) and the edge going to p4. It is computed even when R is zero, but it
            // is only used when R is nonzero.
            var arc = MacroRegion.GetArcFromLines(new Point2D(Length, TopFlangeWidth), p6, p4, R);

            region1.DrawLine(p1, p3);
            region1.DrawLine(p3, p2);
            region1.DrawLine(p2, p1);

            region2.DrawLine(p0, p4);

            if (R != 0)
            {
                // With a fillet, the edge from p4 stops at the arc's end point and the flange edge
                // resumes from its start point, so the arc replaces the sharp corner at p6.
                region2.DrawLine(p4, arc.EndPoint);
                region2.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius, false);
                region2.DrawLine(arc.StartPoint, p5);
            }
            else
            {
                region2.DrawLine(p4, p6);
                region2.DrawLine(p6, p5);
            }

            region2.DrawLine(p5, p0);

            regions.Add(region1);
            regions.Add(region2);
        }
    }
}
