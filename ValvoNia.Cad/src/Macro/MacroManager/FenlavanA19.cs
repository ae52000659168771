/*
 * Builds the 2D outline of macro A19 from MacroRegion contours, each added to the inherited
 * regions list right after it is drawn. The front web gets two contours bounded by an arc and two
 * six-sided contours. In each pair, one is measured from the top-left origin and one is mirrored
 * from the bottom-left. Each front-web contour is followed by a flange region that is built with
 * that contour passed in. A full-height web line comes last, and it is repeated on the back web
 * only for M sections.
 */
using ValvoNia.Cad.Cam3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "A19")]
    sealed internal class FenlavanA19 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // ALFA is made absolute and converted from degrees to radians, so a negative ALFA
            // gives the same a1 and a2 geometry as a positive one.
            double alfa = Math.Abs(ALFA) * Math.PI / 180;

            MacroRegion a1 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            // This line, the arc and the vertical line back to the start form one closed contour.
            // Both arc points lie R from this line's start (0, -T/2 - C/2), where T is
            // TopFlangeThickness. For example, T=10, C=2, R=5, ALFA=30 gives start (0,-6), line
            // end (4.33,-8.5) and arc point (0,-11).
            a1.DrawLine(0, -TopFlangeThickness / 2 - (C / 2), R * Math.Cos(alfa), -TopFlangeThickness / 2 - (C / 2) - R * Math.Sin(alfa), 0, 0, 0, 0);
            a1.DrawArc(0, -TopFlangeThickness / 2 - C / 2 - R, R * Math.Cos(alfa), -TopFlangeThickness / 2 - C / 2 - R * Math.Sin(alfa), R, false, 0, 0, 0, 0);
            a1.DrawLine(0, -TopFlangeThickness / 2 - (C / 2) - R, 0,  -TopFlangeThickness / 2 - (C / 2), 0, 0, 0, 0);
            regions.Add(a1);
            var t3 = new MacroRegion(PartPlane.TopFlange, OriginType.TopLeft, a1);
            t3.DrawLine(0, 0, 0, -TopFlangeWidth, 0, 0, 0, 0);
            regions.Add(t3);
            // Mirror of a1 with y positive from the bottom-left origin; this arc lists the line
            // end first, where a1's arc lists it second.
            MacroRegion a2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            a2.DrawLine(0, TopFlangeThickness / 2 + C / 2, R * Math.Cos(alfa), TopFlangeThickness / 2 + C / 2 + R * Math.Sin(alfa), 0, 0, 0, 0);
            a2.DrawArc(R * Math.Cos(alfa), TopFlangeThickness / 2 + C / 2 + R * Math.Sin(alfa), 0, TopFlangeThickness / 2 + C / 2 + R, R, false, 0, 0, 0, 0);
            a2.DrawLine(0, TopFlangeThickness / 2 + C / 2 + R, 0, TopFlangeThickness / 2 + C / 2, 0, 0, 0, 0);
            regions.Add(a2);
            var t4 = new MacroRegion(PartPlane.BottomFlange, OriginType.TopLeft, a2);
            t4.DrawLine(0, 0, 0, -TopFlangeWidth, 0, 0, 0, 0);
            regions.Add(t4);
            // f is the x reach of t1 and t5; for example, TopFlangeThickness=10, C=2, ALFA=30
            // gives f = 4·tan 30° ≈ 2.31.
            double f = (TopFlangeThickness/2 -C/2)*Math.Tan(ALFA * Math.PI / 180);
            // Six segments that close on (0,0): top edge out to x=f, a slant back to x=0 at
            // y=-T/2+C/2, a vertical gap of length C, a slant out to (f,-T), then the bottom edge
            // and the left edge.
            var t1 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            t1.DrawLine(0, 0, f, 0, 0, 0, 0, 0);
            t1.DrawLine(f, 0, 0, -TopFlangeThickness / 2 + C / 2, 0, 0, 0, 0);
            t1.DrawLine(0, -TopFlangeThickness / 2 + C / 2, 0, -TopFlangeThickness / 2 - C / 2, 0, 0, 0, 0);
            t1.DrawLine(0, -TopFlangeThickness / 2 - C / 2, f, -TopFlangeThickness, 0, 0, 0, 0);
            t1.DrawLine(f, -TopFlangeThickness, 0, -TopFlangeThickness, 0, 0, 0, 0);
            t1.DrawLine(0, -TopFlangeThickness, 0, 0, 0, 0, 0, 0);
            regions.Add(t1);
            // Straight line at x=f across the full flange width, centred on the Default origin and
            // built with t1 passed in.
            var t2 = new MacroRegion(PartPlane.TopFlange, OriginType.Default,t1);
            t2.DrawLine(f, -TopFlangeWidth / 2, f, TopFlangeWidth / 2, 0, 0, 0, 0);
            regions.Add(t2);
            var t5 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            t5.DrawLine(0, 0, f, 0, 0, 0, 0, 0);
            t5.DrawLine(f, 0, 0, TopFlangeThickness / 2 - C / 2, 0, 0, 0, 0);
            t5.DrawLine(0, TopFlangeThickness / 2 - C / 2, 0, TopFlangeThickness / 2 + C / 2, 0, 0, 0, 0);
            t5.DrawLine(0, TopFlangeThickness / 2 + C / 2, f, TopFlangeThickness, 0, 0, 0, 0);
            t5.DrawLine(f, TopFlangeThickness, 0, TopFlangeThickness, 0, 0, 0, 0);
            t5.DrawLine(0, TopFlangeThickness, 0, 0, 0, 0, 0, 0);
            regions.Add(t5);

            var t6 = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, t5);
            t6.DrawLine(f, -TopFlangeWidth / 2, f, TopFlangeWidth / 2, 0, 0, 0, 0);
            regions.Add(t6);
            // The line spans the whole Height, centred on the Default origin, with BETA, BETA, D
            // and WebThickness/2 - D/2 as the extra DrawLine arguments.
            MacroRegion a = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);
            a.DrawLine(0, -Height / 2, 0, Height / 2, BETA, BETA, D, WebThickness / 2 - D / 2);
            regions.Add(a);
            // The back web gets the identical line only when the profile type is SectionType.M.
            if (macro.GetPart().GetProfile().Type == SectionType.M)
            {
                var b = new MacroRegion(PartPlane.BackWeb, OriginType.Default);
                b.DrawLine(0, -Height / 2, 0, Height / 2, BETA, BETA, D, WebThickness / 2 - D / 2);
                regions.Add(b);
            }
        }
    }
}
