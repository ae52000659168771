/*
 * Draws a closed profile on the front web, measured down from Height - TopFlangeThickness. It has
 * an optional arc of radius R between a sloped edge and a horizontal step, plus edges angled by
 * BETA and ALFA given in degrees. One straight line is then drawn across the top flange at the x
 * of p16, in a region linked to the web region.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F69")]
    sealed class G2F69 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // With d the distance given by the offsets (C - G - R, F - H), l1 = sqrt(d² - R²) is
            // the tangent length from p8 to a circle of radius R. That circle is centred R above
            // p10. tetta2 - tetta1 is the tangent's angle, so L2 and L3 are the x and y offsets
            // from p8 to p3. Example: offsets 3 and 4 with R = 0 give d = 5, L2 = 3 and L3 = 4.
            var l1 = System.Math.Sqrt((C - G - R) * (C - G - R) + (F - H) * (F - H) - R * R);
            var tetta1 = System.Math.Asin(R / System.Math.Sqrt((C - G - R) * (C - G - R) + (F - H) * (F - H)));
            var tetta2 = System.Math.Asin((F - H) / System.Math.Sqrt((C - G - R) * (C - G - R) + (F - H) * (F - H)));
            var L2 = l1 * System.Math.Cos(tetta2 - tetta1);
            var L3 = l1 * System.Math.Sin(tetta2 - tetta1);

            var regionBase = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            var region = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, regionBase);

            var p0pt = new Point2D(0, Height - TopFlangeThickness - B);
            var p10pt = new Point2D(A + C - R, Height - TopFlangeThickness - F - R);
            var p3pt = new Point2D(A + G + L2, Height - TopFlangeThickness - H - L3);
            var p8pt = new Point2D(A + G, Height - TopFlangeThickness - H);
            var p9pt = new Point2D(A, Height - TopFlangeThickness - H);
            var p6pt = new Point2D(A, Height - TopFlangeThickness);
            // BETA is converted to radians, so the edge from p18 down to p19 leans BETA from
            // vertical over its height E.
            var p19pt = new Point2D(A + E * System.Math.Tan(BETA * System.Math.PI / 180), Height - TopFlangeThickness);
            var p18pt = new Point2D(A, Height - TopFlangeThickness + E);
            var p14pt = new Point2D(A, Height - TopFlangeThickness + E + D);
            // TopFlangeThickness - E - D is the height from p14 to Height, so the edge from p14 to
            // p16 leans ALFA from vertical.
            var p16pt = new Point2D(A + (TopFlangeThickness - E - D) * System.Math.Tan(ALFA * System.Math.PI / 180), Height);
            var p17pt = new Point2D(0, Height);

            regionBase.DrawLine(p0pt, p10pt);

            // With R = 0 and C - G not negative, p3 lands on p10, so skipping the arc still leaves
            // the outline closed.
            if (R != 0)
            {
                regionBase.DrawArc(p10pt, p3pt, R, false);
            }

            regionBase.DrawLine(p3pt, p8pt);
            regionBase.DrawLine(p8pt, p9pt);
            regionBase.DrawLine(p9pt, p6pt);
            regionBase.DrawLine(p6pt, p19pt);
            regionBase.DrawLine(p19pt, p18pt);
            regionBase.DrawLine(p18pt, p14pt);
            regionBase.DrawLine(p14pt, p16pt);
            regionBase.DrawLine(p16pt, p17pt);
            regionBase.DrawLine(p17pt, p0pt);

            // The flange line is drawn across TopFlangeWidth at the x of p16.
            region.DrawLine(p16pt.X, 0, p16pt.X, TopFlangeWidth, 0, 0, 0, 0);

            // Add Web region, in first layer
            regions.Add(regionBase);

            // Add Top Flange region, in second layer
            regions.Add(region);

        }
    }
}
