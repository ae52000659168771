/*
 * Builds the G1F88A geometry as five 2D regions and adds them to regions. On the front web, a
 * closed profile with two radius S arcs and one radius R arc sits under a closed five-sided cap
 * that shares its top edge. On the bottom flange, a closed five-sided outline supplies the slanted
 * edge that places the S arcs. The other two regions each hold one straight line. ALFA and BETA
 * are in degrees and are converted to radians for Math.Tan.
 */
using System;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F88A")]

    sealed class G1F88A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mainContour = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                     
            MacroRegion topContour1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // Height - B is the y of the front-web profile's straight top edge, from t4right2 to
            // t2right1.
            MacroRegion topContour2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height - B);
            MacroRegion topContour3 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topContour1);

            MacroRegion leftContour = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, mainContour);

            Point2D t0right;
            Point2D t0left;
            Point2D t2right1;
            Point2D t2right2;
            Point2D t3right1;
            Point2D t3right2;
            Point2D t4right1;
            Point2D t4right2;
            Point2D t5right1;
            Point2D t5right2;
            Point2D f5;
            Point2D f4;
            Point2D f0right;
            Point2D f0left;
            Point2D f1;

            Point2D v0left;

            f5 = new Point2D(0, 0);
            f4 = new Point2D(E, 0);

            f0left = new Point2D(0, D);
            f0right = new Point2D(C, TopFlangeWidth);
            f1 = new Point2D(0, TopFlangeWidth);

            v0left = new Point2D(0, BottomFlangeThickness);

            // The x term is where the edge f4–f0left, x = (D - y) * E / D, crosses y =
            // BottomFlangeWidth / 2 + WebThickness / 2. For example, D = 100, E = 50,
            // BottomFlangeWidth = 100 and WebThickness = 10 give (100 - 55) * 0.5 = 22.5. D is a
            // divisor and must not be zero.
            t5right1 = new Point2D((D - BottomFlangeWidth / 2 - WebThickness / 2) * (E / D) + S, BottomFlangeThickness);
            t5right2 = new Point2D((D - BottomFlangeWidth / 2 - WebThickness / 2) * (E / D), BottomFlangeThickness + S);

            t4right1 = new Point2D((D - BottomFlangeWidth / 2 - WebThickness / 2) * (E / D), Height - B - S);
            t4right2 = new Point2D((D - BottomFlangeWidth / 2 - WebThickness / 2) * (E / D) + S, Height - B);

            t2right1 = new Point2D(A - R, Height - B);
            t2right2 = new Point2D(A, Height - B + R);

            t3right1 = new Point2D(0, Height - B + R);
            t3right2 = new Point2D(A, Height - TopFlangeThickness);

            // The top edge runs past A by TopFlangeThickness * tan(BETA); thickness 10 and BETA 45
            // put t0right at A + 10.
            t0right = new Point2D(A + TopFlangeThickness * Math.Tan(BETA * Math.PI / 180), Height); 
            t0left = new Point2D(0, Height);

            topContour2.DrawLine(f5, f4);
            topContour2.DrawLine(f4, f0left);
            topContour2.DrawLine(f0left, f0right);
            topContour2.DrawLine(f0right, f1);
            topContour2.DrawLine(f1, f5);

            mainContour.DrawLine(v0left, t5right1);
            mainContour.DrawArc(t5right1, t5right2, S, false);
            mainContour.DrawLine(t5right2, t4right1);
            mainContour.DrawArc(t4right1, t4right2, S, false);
            mainContour.DrawLine(t4right2, t2right1);
            mainContour.DrawArc(t2right1, t2right2, R, true);
            mainContour.DrawLine(t2right2, t3right1);
            mainContour.DrawLine(t3right1, v0left);

            // The first segment retraces mainContour's edge t2right2–t3right1, so the cap sits
            // directly on the profile at y = Height - B + R.
            topContour1.DrawLine(t3right1, t2right2);
            topContour1.DrawLine(t2right2, t3right2);
            topContour1.DrawLine(t3right2, t0right);
            topContour1.DrawLine(t0right, t0left);
            topContour1.DrawLine(t0left, t3right1);

            // The line crosses the flange width centred on t0right.X and is tilted by ALFA; width
            // 100 and ALFA 45 run it from X - 50 at y 0 to X + 50 at y 100.
            topContour3.DrawLine(t0right.X - TopFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180), 0, t0right.X + TopFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180), TopFlangeWidth);

            // The line at t5right1.X spans the web thickness plus WebRadius on each side of the
            // TopFlangeWidth centre line.
            leftContour.DrawLine(t5right1.X, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius, t5right1.X, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);

            regions.Add(mainContour);
            regions.Add(topContour2);
            regions.Add(topContour1);
            regions.Add(topContour3);
            regions.Add(leftContour);
        }
    }
}
