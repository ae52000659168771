/*
 * Builds the G1F181B cut as a closed six-vertex polygon on the front web, measured from the
 * bottom-left, plus one straight line on a bottom flange region that is created with the web
 * region as its third argument. Angles taken from A and D and from B and D set the notch between
 * p3 and p4. Both regions are added to regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F181B")]
    internal sealed class G1F181B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion flangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, webRegion);
            double alfa1 = 0;
            double alfa2 = 0;
            double cut;
            double zMax;
            double zMin;
            double m;

            Point2D p1 = new Point2D(0, 0),
                p2 = new Point2D(C, Height),
                p3,
                p4,
                p5 = new Point2D(B + A + C, Height),
                p6;

            // With D at zero or below, both angles stay 0, so m and cut are 0 and p3 and p4 both
            // fall on (B + C, Height - D).
            if (D > 0)
            {
                alfa1 = Math.Atan(A / D) * 180 / Math.PI;
                alfa2 = Math.Atan(B / D) * 180 / Math.PI;
            }

            m = (alfa1 + alfa2) / 2;
            if (m > 0)
                cut = R / Math.Tan(m * Math.PI / 180);
            else
                cut = 0;

            // Worked example: A = B = D = 100, C = 50, R = 10 and Height = 300 give alfa1 = alfa2
            // = 45, cut = 10, placaA ≈ 157.07, placaB ≈ 142.93 and zMin = zMax ≈ 207.07.
            double placaA = B + C + cut * Math.Sin(alfa1 * Math.PI / 180);
            double placaB = B + C - cut * Math.Sin(alfa2 * Math.PI / 180);

            zMin = Height - (D - cut * Math.Cos(alfa1 * Math.PI / 180));
            zMax = Height - (D - cut * Math.Cos(alfa2 * Math.PI / 180));

            p3 = new Point2D(placaB, zMax);
            p4 = new Point2D(placaA, zMin);
            p6 = new Point2D(0, Height);

            webRegion.DrawLine(p1, p2);
            webRegion.DrawLine(p2, p3);

            // If R is at or below the 0.001 tolerance, p3 and p4 are joined by a straight segment
            // and no arc is drawn.
            if (R > 0.001)
                webRegion.DrawArc(p3, p4, R, false);
            else
                webRegion.DrawLine(p3, p4);

            webRegion.DrawLine(p4, p5);
            webRegion.DrawLine(p5, p6);
            webRegion.DrawLine(p6, p1);

            //Flanges
            flangeRegion.DrawLine(A + B + C, 0, A + B + C, TopFlangeWidth);


            regions.Add(webRegion);
            regions.Add(flangeRegion);
        }
    }
}
