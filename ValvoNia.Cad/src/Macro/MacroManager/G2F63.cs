/*
 * Draws a front-web outline with one corner that may be rounded, and a top-flange outline linked
 * to it, then adds both to regions. The web outline climbs from the left edge to p13, runs along
 * Height - C to the corner at p14, rises to p15 at Height, and returns along the top and left
 * edges. The right edge of the flange outline sits at A + B, the same x as p15.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F63")]
    internal sealed class G2F63 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var regionFront = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion regionBottom;
            Point2D p12, p13, p14, p15, p16, p17, p18, p19, p191, pa181;
            Arc2D arc;

            regionBottom = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, regionFront);
            p12 = new Point2D(0, Height - C - E);
            p13 = new Point2D(D, Height - C);
            p14 = new Point2D(A, Height - C);
            p15 = new Point2D(A + B, Height);
            p16 = new Point2D(0, Height);
            p17 = new Point2D(A + B + S, TopFlangeWidth);
            p18 = new Point2D(A + B, TopFlangeWidth - S);
            p19 = new Point2D(0, TopFlangeWidth);
            p191 = new Point2D(0, 0);
            pa181 = new Point2D(A + B, 0);
            // The arc stands in for the corner at p14 between p13 - p14 and p14 - p15, and is only
            // drawn when R is non-zero.
            arc = MacroRegion.GetArcFromLines(p13, p14, p15, R);

            regionFront.DrawLine(p12, p13);
            if (R != 0)
            {
                regionFront.DrawLine(p13, arc.StartPoint);
                regionFront.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius, false);
                regionFront.DrawLine(arc.EndPoint, p15);
            }
            else
            {
                regionFront.DrawLine(p13, p14);
                regionFront.DrawLine(p14, p15);
            }
            regionFront.DrawLine(p15, p16);
            regionFront.DrawLine(p16, p12);

            regionBottom.DrawLine(p191, pa181);
            regionBottom.DrawLine(pa181, p18);
            // The arc is drawn from p17 to p18 even though the path reaches p18 first. With S of
            // zero, p17 and p18 both become (A + B, TopFlangeWidth), so the outline stays closed.
            if (S != 0)
                regionBottom.DrawArc(p17, p18, S, false);
            regionBottom.DrawLine(p17, p19);
            regionBottom.DrawLine(p19, p191);
            regions.Add(regionFront);
            regions.Add(regionBottom);
        }
    }
}
