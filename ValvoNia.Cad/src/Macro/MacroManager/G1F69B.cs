/*
 * Outlines two plate regions and adds them to the inherited regions list: a front-web profile
 * between Y = Height − BottomFlangeThickness and Y = Height − C, and a top-flange profile from Y =
 * 0 to Y = B. Both are A wide, with the corner at X = A rounded by radius R.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
    {
    [MacroModeler(RobotName = "G1F69B")]
    internal sealed class G1F69B : MacroManagerBase
        {
        protected override void Draw2D()
            {
            MacroRegion FrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D p1 = new Point2D(0, Height - BottomFlangeThickness);
            Point2D p2 = new Point2D(A, Height - BottomFlangeThickness);
            Point2D p3 = new Point2D(A, Height - C + R);
            Point2D p4 = new Point2D(A - R, Height - C);
            Point2D p5 = new Point2D(0, Height - C);
            FrontWeb.DrawLine(p1, p2);
            FrontWeb.DrawLine(p2, p3);
            // With R = 0, p3 and p4 both reduce to (A, Height − C), so the two straight edges meet
            // there and no arc is drawn.
            if (R != 0)
                FrontWeb.DrawArc(p4, p3, R, false);
            FrontWeb.DrawLine(p4, p5);
            FrontWeb.DrawLine(p5, p1);
            regions.Add(FrontWeb);

            MacroRegion TopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            Point2D q1 = new Point2D(0, 0);
            Point2D q2 = new Point2D(A, 0);
            Point2D q3 = new Point2D(A, B - R);
            Point2D q4 = new Point2D(A - R, B);
            Point2D q5 = new Point2D(0, B);

            TopFlange.DrawLine(q1, q2);
            TopFlange.DrawLine(q2, q3);
            // As in the web, at R = 0 q3 and q4 are both (A, B) and the edges meet directly.
            if (R != 0)
                TopFlange.DrawArc(q3, q4, R, false);
            TopFlange.DrawLine(q4, q5);
            TopFlange.DrawLine(q5, q1);
            regions.Add(TopFlange);
            return;
            }
        }
    }
