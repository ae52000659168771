/*
 * Builds the G1F182B cut as a six-vertex web polygon from a bottom-left origin. It starts at (0,
 * 0), rises to p2 at Height - E, passes through the notch between p3 and p4, and closes along the
 * top edge at Height. It also adds one straight line on the bottom flange region. Both regions are
 * appended to regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F182B")]
    internal sealed class G1F182B : MacroManagerBase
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
                p2,
                p3,
                p4,
                p5,
                p6;

            if (D > 0)
            {
                alfa1 = Math.Atan(A / D) * 180 / Math.PI;
                // If D equals E and B is positive, the quotient is infinite and alfa2 becomes 90
                // degrees.
                alfa2 = Math.Atan(B / (D - E)) * 180 / Math.PI;
            }

            m = (alfa1 + alfa2) / 2;
            // cut shrinks as the mean angle m grows: m = 45 degrees makes cut equal R, and m = 30
            // degrees makes it about 1.73 R.
            if (m > 0)
                cut = R / Math.Tan(m * Math.PI / 180);
            else
                cut = 0;

            double placaA = B + C + cut * Math.Sin(alfa1 * Math.PI / 180);
            double placaB = B + C - cut * Math.Sin(alfa2 * Math.PI / 180);

            zMin = Height - (D - cut * Math.Cos(alfa1 * Math.PI / 180));
            zMax = Height - (D - cut * Math.Cos(alfa2 * Math.PI / 180));

            // Example: Height = 300 and E = 50 give p2 at y = 250, which is E below p5 and p6.
            p2 = new Point2D(C, -E + Height);
            p3 = new Point2D(placaB, zMax);
            p4 = new Point2D(placaA, zMin);
            p5 = new Point2D(B + A + C, Height);
            p6 = new Point2D(0, Height);


            webRegion.DrawLine(p1, p2);
            webRegion.DrawLine(p2, p3);

            // An R of 0.001 or less gives a straight notch edge instead of an arc.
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
