/*
 * Draws six regions: a front-web outline whose three corners can each be rounded, two identical
 * four-sided web outlines, and three top-flange cut lines, each linked to one web region. The
 * outline runs from the left edge through corners at p16, p17 and p21, up to p22, then along a
 * slanted edge to Height and back down the left edge. Each of S, R and Q chooses on its own
 * between an arc and a sharp corner, so the nested branches cover all eight combinations. Every
 * web region is added before every flange region.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F61")]
    internal sealed class G2F61 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var regionFront = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion regionBottom;
            MacroRegion regionBottom2;
            MacroRegion regionBottom3;
            MacroRegion regionBottom4;
            MacroRegion regionBottom5;

            Point2D p15, p16, p17, p18, p19, p20, p21, p22, p24, p25, p26;
            Arc2D arc, arc2, arc3;

            regionBottom = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, regionFront);
            regionBottom2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            regionBottom3 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, regionBottom2);
            regionBottom4 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            regionBottom5 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, regionBottom4);

            p15 = new Point2D(0, Height - D - E);
            p16 = new Point2D(C, Height - D - E);
            p17 = new Point2D(C + B, Height - D);
            p21 = new Point2D(C + B + A, Height - D);
            p22 = new Point2D(C + B + A, Height - TopFlangeThickness + G + H);
            p25 = new Point2D(C + B + A + (TopFlangeThickness - G - H) * Math.Tan(ALFA * Math.PI / 180), Height);
            p26 = new Point2D(0, Height);

            Point2D pointAfterArcStart = new Point2D(C + B + A, Height - TopFlangeThickness);

            p18 = new Point2D(C + B + A + G * Math.Tan(BETA * Math.PI / 180), Height - TopFlangeThickness);
            p19 = new Point2D(C + B + A, Height - TopFlangeThickness + G);
            p20 = new Point2D(pointAfterArcStart.X, Height - TopFlangeThickness - WebRadius);
            p24 = new Point2D(p18.X, Height - TopFlangeThickness - WebRadius);

            // Each arc stands in for the corner at the middle point it is given, with the given
            // radius. arc2 is built from p21 towards p16, so its EndPoint lies on the p16 side and
            // its StartPoint on the p21 side.
            arc = MacroRegion.GetArcFromLines(p15, p16, p17, S);
            arc2 = MacroRegion.GetArcFromLines(p21, p17, p16, R);
            arc3 = MacroRegion.GetArcFromLines(p17, p21, p22, Q);

            if (S != 0)
            {
                regionFront.DrawLine(p15, arc.StartPoint);
                regionFront.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius, false);
                if (R != 0)
                {
                    regionFront.DrawLine(arc.EndPoint, arc2.EndPoint);
                    // The path reaches arc2.EndPoint, but the arc is drawn from StartPoint to
                    // EndPoint and the path resumes at StartPoint, because arc2 was built in
                    // reverse order.
                    regionFront.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                    if (Q != 0)
                    {
                        // With both R and Q non-zero, the straight piece between the two arcs runs
                        // from the p21-side end of arc2 to the start of arc3.
                        regionFront.DrawLine(arc2.StartPoint, arc3.StartPoint);
                        regionFront.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius, false);
                        regionFront.DrawLine(arc3.EndPoint, p22);
                    }
                    else
                    {
                        // Q of zero leaves p21 as a sharp corner, so the path goes straight to p21
                        // and then up to p22.
                        regionFront.DrawLine(arc2.StartPoint, p21);
                        regionFront.DrawLine(p21, p22);
                    }
                }
                else
                {
                    // R of zero leaves p17 as a sharp corner, so the line from the first arc goes
                    // straight to it.
                    regionFront.DrawLine(arc.EndPoint, p17);
                    if (Q != 0)
                    {
                        regionFront.DrawLine(p17, arc3.StartPoint);
                        regionFront.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius, false);
                        regionFront.DrawLine(arc3.EndPoint, p22);
                    }
                    else
                    {
                        regionFront.DrawLine(p17, p21);
                        regionFront.DrawLine(p21, p22);
                    }
                }
            }
            else
            {
                // S of zero leaves p16 sharp. The branches below repeat the R and Q cases above,
                // starting from p16 instead of arc.EndPoint.
                regionFront.DrawLine(p15, p16);
                if (R != 0)
                {
                    regionFront.DrawLine(p16, arc2.EndPoint);
                    regionFront.DrawArc(arc2.StartPoint, arc2.EndPoint, arc2.Radius, false);
                    if (Q != 0)
                    {
                        regionFront.DrawLine(arc2.StartPoint, arc3.StartPoint);
                        regionFront.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius, false);
                        regionFront.DrawLine(arc3.EndPoint, p22);
                    }
                    else
                    {
                        regionFront.DrawLine(arc2.StartPoint, p21);
                        regionFront.DrawLine(p21, p22);
                    }
                }
                else
                {
                    regionFront.DrawLine(p16, p17);
                    if (Q != 0)
                    {
                        regionFront.DrawLine(p17, arc3.StartPoint);
                        regionFront.DrawArc(arc3.StartPoint, arc3.EndPoint, arc3.Radius, false);
                        regionFront.DrawLine(arc3.EndPoint, p22);
                    }
                    else
                    {
                        regionFront.DrawLine(p17, p21);
                        regionFront.DrawLine(p21, p22);
                    }
                }
            }
            // p22 to p25 rises TopFlangeThickness - G - H and leans ALFA degrees from vertical.
            // The top edge and the left edge then close the outline back at p15.
            regionFront.DrawLine(p22, p25);
            regionFront.DrawLine(p25, p26);
            regionFront.DrawLine(p26, p15);

            // The outline p20, p24, p18, p19 spans from WebRadius below Height -
            // TopFlangeThickness up to G above it, with p18 to p19 leaning BETA degrees from
            // vertical. regionBottom4 repeats it, so each of the two short flange cuts has its own
            // linked web region.
            regionBottom2.DrawLine(p20, p24);
            regionBottom2.DrawLine(p24, p18);
            regionBottom2.DrawLine(p18, p19);
            regionBottom2.DrawLine(p19, p20);

            regionBottom4.DrawLine(p20, p24);
            regionBottom4.DrawLine(p24, p18);
            regionBottom4.DrawLine(p18, p19);
            regionBottom4.DrawLine(p19, p20);

            // The full-width flange cut sits at p25.X, where the slanted edge of the front outline
            // reaches Height.
            regionBottom.DrawLine(p25.X, 0, p25.X, TopFlangeWidth);
            // The two flange cuts leave a gap of WebRadius centred on TopFlangeWidth / 2; for a
            // width of 100 and WebRadius 10 they run from 55 to 100 and from 0 to 45.
            regionBottom3.DrawLine(p18.X, TopFlangeWidth / 2 + WebRadius / 2, p18.X, TopFlangeWidth);
            regionBottom5.DrawLine(p18.X, 0, p18.X, TopFlangeWidth / 2 - WebRadius / 2);

            regions.Add(regionFront);
            regions.Add(regionBottom2);
            regions.Add(regionBottom4);
            regions.Add(regionBottom);
            regions.Add(regionBottom3);
            regions.Add(regionBottom5);
        }
    }
}
