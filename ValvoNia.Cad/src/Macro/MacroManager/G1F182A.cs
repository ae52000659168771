/*
 * Builds the G1F182A cut on the front web from a top-left origin, where every vertex except p1 has
 * a y of zero or below, and adds one straight line on the bottom flange region. The notch angles
 * come from A over D and from B over D - E. The notch between p3 and p4 is an arc when R exceeds
 * 0.001 and a straight segment otherwise. Both regions go into regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F182A")]
    internal sealed class G1F182A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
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
                // If D equals E and B is positive, the quotient is positive infinity and Math.Atan
                // returns 90 degrees.
                alfa2 = Math.Atan(B / (D - E)) * 180 / Math.PI;
            }

            m = (alfa1 + alfa2) / 2;
            if (m > 0)
                cut = R / Math.Tan(m * Math.PI / 180);
            else
                cut = 0;

            // placaA and placaB shift the notch ends sideways from B + C by cut times the sine of
            // each angle, in opposite directions. zMin and zMax lift each end above Height - D by
            // cut times the cosine.
            double placaA = B + C + cut * Math.Sin(alfa1 * Math.PI / 180);
            double placaB = B + C - cut * Math.Sin(alfa2 * Math.PI / 180);

            zMin = Height - (D - cut * Math.Cos(alfa1 * Math.PI / 180));
            zMax = Height - (D - cut * Math.Cos(alfa2 * Math.PI / 180));

            // Example: Height = 300 and E = 50 put p2 at y = -250 and put p5 and p6 at y = -300.
            p2 = new Point2D(C, E - Height);
            p3 = new Point2D(placaB, -zMax);
            p4 = new Point2D(placaA, -zMin);
            p5 = new Point2D(B + A + C, -Height);
            p6 = new Point2D(0, -Height);

            webRegion.DrawLine(p1, p2);
            webRegion.DrawLine(p2, p3);

            if (R > 0.001)
                webRegion.DrawArc(p4, p3, R, false);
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
