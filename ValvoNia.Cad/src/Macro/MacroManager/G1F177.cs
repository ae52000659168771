/*
 * Each sealed class here overrides Draw2D to build two-dimensional outlines for one robot name
 * given by its MacroModeler attribute. It reads dimension values inherited from MacroManagerBase
 * and stores each finished MacroRegion in the inherited regions collection. Each class builds a
 * web region on the FrontWeb plane, places its corner points, and joins them with DrawLine (plus
 * DrawArc or DrawCircle in some classes). Flange regions are built the same way, either from a
 * single line or from a small closed outline. Angle values are given in degrees and multiplied by
 * PI/180 before any Math trigonometry call.
 */
namespace ValvoNia.Cad.Macro.MacroManager
{
    using System;
    using ValvoNia.Cad.Macro.Ini;
    using Newtonsoft.Json;
    using devDept.Eyeshot.Entities;

    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Cam3D;

    /// <summary>
    /// Builds a single closed web outline of ten points and one bottom-flange line placed at the
    /// foot of the lower bevel.
    /// </summary>
    [MacroModeler(RobotName = "G1F177")]
    sealed class G1F177 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion botflg;
            Point2D wpt0 = default, wpt1 = default, wpt7 = default, wpt6 = default, wpt5 = default, wpt4 = default, wpt3 = default, wpt2 = default, wpt8 = default, wpt9 = default;

            var weblyr = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            botflg = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, weblyr);
            wpt0 = new Point2D(0, 0);
            // The bottom bevel starts at A on the bottom edge and is pushed outward by the bevel
            // height times tan(E). For example, with BottomFlangeThickness 20, D 10 and E 45, wpt5
            // lands at A + 10.
            wpt5 = new Point2D(A + (BottomFlangeThickness - D) * Math.Tan(E * Math.PI / 180), 0);
            wpt7 = new Point2D(A, BottomFlangeThickness - D);
            wpt6 = new Point2D(A, BottomFlangeThickness);
            wpt4 = new Point2D(C, BottomFlangeThickness);
            wpt3 = new Point2D(C, Height - TopFlangeThickness);
            wpt2 = new Point2D(B, Height - BottomFlangeThickness);
            wpt8 = new Point2D(B, Height - BottomFlangeThickness + F);
            // The upper bevel mirrors the lower one: its horizontal run is (BottomFlangeThickness
            // - F) times tan(G), measured from B.
            wpt9 = new Point2D(B + (BottomFlangeThickness - F) * Math.Tan(G * Math.PI / 180), Height);
            wpt1 = new Point2D(0, Height);
            // Each segment starts where the previous one ended, and the last segment returns to
            // wpt0, so the outline is a closed loop: 0, 5, 7, 6, 4, 3, 2, 8, 9, 1.
            weblyr.DrawLine(wpt0, wpt5);
            weblyr.DrawLine(wpt5, wpt7); weblyr.DrawLine(wpt7, wpt6);
            weblyr.DrawLine(wpt6, wpt4); weblyr.DrawLine(wpt4, wpt3);
            weblyr.DrawLine(wpt3, wpt2); weblyr.DrawLine(wpt2, wpt8);
            weblyr.DrawLine(wpt8, wpt9); weblyr.DrawLine(wpt9, wpt1);
            weblyr.DrawLine(wpt1, wpt0);
            // A single line at the bevel foot's x crosses the full flange width, from 0 to
            // BottomFlangeWidth.
            botflg.DrawLine(wpt5.X, 0, wpt5.X, BottomFlangeWidth);
            regions.Add(weblyr); regions.Add(botflg);
        }
    }

    /// <summary>
    /// Builds six regions. There is a ten-point web outline and a centered mark on the bottom
    /// flange. Separate lower and upper web outlines each share one edge with the main web, and
    /// lower and top flange outlines end in either an arc or a straight edge.
    /// </summary>
    [MacroModeler(RobotName = "G1F178")]
    sealed class G1F178 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion botflg, lowWeb, upWeb, lowFlg, topflg; double d1, d2;
            Point2D wpt1 = default, wpt2 = default, wpt3 = default, wpt4 = default, wpt5 = default, wpt6 = default, wpt7 = default, wpt8 = default, wpt9 = default, wpt10 = default;
            Point2D lpt1 = default, lpt2 = default, lpt3 = default, lpt4 = default, lpt5 = default, lpt6 = default, lpt7 = default;
            Point2D upt1 = default, upt2 = default, upt3 = default, upt4 = default, upt5 = default, upt6 = default, upt7 = default;
            Point2D bfp1 = default, bfp2 = default, bfp3 = default, bfp4 = default, tfp1 = default, tfp2 = default, tfp3 = default, tfp4 = default;

            var weblyr = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            botflg = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, weblyr);
            lowWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            upWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            lowFlg = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, lowWeb);
            topflg = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, upWeb);
            // d2 is the sagitta of an arc of radius R across a chord of BottomFlangeWidth. With R
            // 100 and width 120, sqrt(10000 - 3600) = 80, so d2 = 20. For a real result R must be
            // at least half the width. A zero R skips the formula and gives a flat edge.
            d2 = R != 0 ? R - Math.Sqrt(R * R - BottomFlangeWidth * BottomFlangeWidth / 4) : 0;
            d1 = S != 0 ? S - Math.Sqrt(S * S - BottomFlangeWidth * BottomFlangeWidth / 4) : 0;
            wpt1 = new Point2D(0, BottomFlangeThickness);
            wpt2 = new Point2D(A, BottomFlangeThickness);
            wpt3 = new Point2D(A, B - N);
            wpt4 = new Point2D(A - M, B);
            wpt5 = new Point2D(E, B);
            wpt6 = new Point2D(L, Height - G);
            wpt7 = new Point2D(F - O, Height - G);
            wpt8 = new Point2D(F, Height - G + P);
            wpt9 = new Point2D(F, Height - TopFlangeThickness);
            wpt10 = new Point2D(0, Height - TopFlangeThickness);
            lpt1 = new Point2D(0, 0);
            // The lower bevel spans the thickness left after C and D. It is offset by that height
            // times tan(ALFA), so the ALFA face meets the bottom edge at lpt2.
            lpt2 = new Point2D(A + (BottomFlangeThickness - C - D) * Math.Tan(ALFA * Math.PI / 180), 0);
            lpt3 = new Point2D(A, BottomFlangeThickness - D - C);
            lpt4 = new Point2D(A, BottomFlangeThickness - D);
            // lpt5 and lpt6 share the same x, shifted by D times tan(BETA). Together with lpt7
            // they form a step of height WebRadius above the flange thickness.
            lpt5 = new Point2D(A + D * Math.Tan(BETA * Math.PI / 180), BottomFlangeThickness);
            lpt6 = new Point2D(A + D * Math.Tan(BETA * Math.PI / 180), BottomFlangeThickness + WebRadius);
            lpt7 = new Point2D(A, BottomFlangeThickness + WebRadius);
            upt1 = new Point2D(0, Height);
            upt2 = new Point2D(F + (BottomFlangeThickness - I - H) * Math.Tan(J * Math.PI / 180), Height);
            upt3 = new Point2D(F, Height - BottomFlangeThickness + I + H);
            upt4 = new Point2D(F, Height - BottomFlangeThickness + I);
            upt5 = new Point2D(F + I * Math.Tan(K * Math.PI / 180), Height - BottomFlangeThickness);
            upt6 = new Point2D(F + I * Math.Tan(K * Math.PI / 180), Height - BottomFlangeThickness - WebRadius);
            upt7 = new Point2D(F, Height - BottomFlangeThickness - WebRadius);
            bfp1 = new Point2D(0, 0);
            // The flange's right edge is pulled back from lpt2 by the sagitta d2 plus a further
            // 0.1. When the arc is drawn from bfp2 to bfp3, its bulge therefore ends just short of
            // lpt2.
            bfp2 = new Point2D(lpt2.X - d2 - 0.1, 0);
            bfp3 = new Point2D(lpt2.X - d2 - 0.1, BottomFlangeWidth);
            bfp4 = new Point2D(0, BottomFlangeWidth);
            tfp1 = new Point2D(0, 0);
            // The top flange is pulled back by d1 only, without the extra 0.1 used on the bottom
            // flange.
            tfp3 = new Point2D(upt2.X - d1, TopFlangeWidth);
            tfp2 = new Point2D(upt2.X - d1, 0);
            tfp4 = new Point2D(0, TopFlangeWidth);
            weblyr.DrawLine(wpt1, wpt2);
            weblyr.DrawLine(wpt2, wpt3); weblyr.DrawLine(wpt3, wpt4);
            weblyr.DrawLine(wpt4, wpt5); weblyr.DrawLine(wpt5, wpt6);
            weblyr.DrawLine(wpt6, wpt7); weblyr.DrawLine(wpt7, wpt8);
            weblyr.DrawLine(wpt8, wpt9); weblyr.DrawLine(wpt9, wpt10);
            weblyr.DrawLine(wpt10, wpt1);
            // The mark is centered on the flange width and spans the web thickness plus WebRadius
            // on each side. With width 200, thickness 10 and radius 15 it runs from 70 to 130.
            botflg.DrawLine(wpt2.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, wpt2.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);
            lowWeb.DrawLine(lpt1, lpt2);
            lowWeb.DrawLine(lpt2, lpt3);
            lowWeb.DrawLine(lpt3, lpt4);
            lowWeb.DrawLine(lpt4, lpt5);
            lowWeb.DrawLine(lpt5, lpt6);
            lowWeb.DrawLine(lpt6, lpt7);
            // The lower web outline closes through wpt2 and wpt1, reusing the main web's bottom
            // edge.
            lowWeb.DrawLine(lpt7, wpt2);
            lowWeb.DrawLine(wpt2, wpt1);
            lowWeb.DrawLine(wpt1, lpt1);
            upWeb.DrawLine(upt1, upt2);
            upWeb.DrawLine(upt2, upt3);
            upWeb.DrawLine(upt3, upt4);
            upWeb.DrawLine(upt4, upt5);
            upWeb.DrawLine(upt5, upt6);
            upWeb.DrawLine(upt6, upt7);
            // The upper web outline closes through wpt9 and wpt10, reusing the main web's top
            // edge.
            upWeb.DrawLine(upt7, wpt9);
            upWeb.DrawLine(wpt9, wpt10);
            upWeb.DrawLine(wpt10, upt1);
            lowFlg.DrawLine(bfp1, bfp2);
            // The choice follows d2: a zero R gave d2 = 0, so a straight edge at lpt2.X - 0.1 is
            // drawn instead of an arc.
            if (R != 0)
                lowFlg.DrawArc(bfp2, bfp3, R);
            else
                lowFlg.DrawLine(bfp2, bfp3);
            lowFlg.DrawLine(bfp3, bfp4);
            lowFlg.DrawLine(bfp4, bfp1);
            topflg.DrawLine(tfp1, tfp2);
            if (S != 0)
                topflg.DrawArc(tfp2, tfp3, S);
            else
                topflg.DrawLine(tfp2, tfp3);
            topflg.DrawLine(tfp3, tfp4);
            topflg.DrawLine(tfp4, tfp1);
            regions.Add(weblyr);
            regions.Add(botflg);
            regions.Add(lowWeb);
            regions.Add(upWeb);
            regions.Add(lowFlg);
            regions.Add(topflg);
        }
    }

    /// <summary>
    /// Draws a circle of radius R centered at (B, A) on the web, plus a bottom-flange line at x = 0
    /// that spans the full flange width.
    /// </summary>
    [MacroModeler(RobotName = "G1F179")]
    sealed class G1F179 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion botflg;
            Point2D wpt1 = default;

            var weblyr = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            botflg = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, weblyr);
            wpt1 = new Point2D(B, A);
            weblyr.DrawCircle(wpt1, R);
            botflg.DrawLine(0, 0, 0, BottomFlangeWidth);
            regions.Add(weblyr); regions.Add(botflg);
        }
    }

    [MacroModeler(RobotName = "G1F180")]
    sealed class G1F180 : MacroManagerBase
    {
        /// <summary>
        /// Returns num points spaced evenly around an ellipse. b sets the horizontal half-axis and
        /// a the vertical one, and the first point is at (center.X + b, center.Y). With num 20 the
        /// step is 18 degrees. A num of 0 gives an empty array, and a negative num throws when the
        /// array is created.
        /// </summary>
        private Point2D[] MakePorygon(Point2D center, double a, double b, int num)
        {
            var porygon = new Point2D[num];
            double angleDurationLength = 2 * Math.PI / num;

            for (int i = 0; i < num; i++)
            {
                double val = i * angleDurationLength;
                double x = center.X + b * Math.Cos(val);
                double y = center.Y + a * Math.Sin(val);
                porygon[i] = new Point2D(x, y);
            }
            return porygon;
        }

        protected override void Draw2D()
        {
            MacroRegion web, botflg; Point2D wpt2 = default, wpt1 = default, bfpt3 = default, bfpt4 = default;

            var weblyr = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            web = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, weblyr);
            botflg = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
            bfpt4 = new Point2D(0, 0);
            // wpt2 is the far corner of a right triangle on the flange. With BottomFlangeWidth 100
            // and BETA 45 it sits at x = 100.
            wpt2 = new Point2D(BottomFlangeWidth * Math.Tan(BETA * Math.PI / 180), 0);
            bfpt3 = new Point2D(0, BottomFlangeWidth);
            wpt1 = new Point2D(B, A);
            // R is passed as the vertical half-axis and C as the horizontal one.
            var p = MakePorygon(wpt1, R, C, 20);
            for (int i = 0; i < p.Length; i++)
            {
                // The last vertex joins back to the first, so the twenty straight segments form a
                // closed shape.
                if (i == p.Length - 1)
                    weblyr.DrawLine(p[i], p[0]);
                else
                    weblyr.DrawLine(p[i], p[i + 1]);
            }
            botflg.DrawLine(bfpt4, wpt2);
            botflg.DrawLine(wpt2, bfpt3);
            botflg.DrawLine(bfpt3, bfpt4);
            // The web-linked region gets a single line along the triangle's slanted side, from
            // (wpt2.X, 0) to (0, BottomFlangeWidth).
            web.DrawLine(BottomFlangeWidth * Math.Tan(BETA * Math.PI / 180), 0, 0, BottomFlangeWidth);
            regions.Add(weblyr); regions.Add(web);
            regions.Add(botflg);
        }
    }

    [MacroModeler(RobotName = "G1F181A")]
    sealed class G1F181A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            double c, thtB, thtT, cd, xLower, xUpper, yLower, yUpper;
            MacroRegion botflg;
            Point2D lpt1 = default, lpt2 = default, lpt3 = default, lpt4 = default;

            // With a TopLeft origin, every point below the top edge is given a negative y, for
            // example lpt2 and lpt6 at -Height.
            var weblyr = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            botflg = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, weblyr);
            // When D is not positive, the division is skipped and the angle is set to 0.
            if (D > 0) thtB = Math.Atan(A / D) * 180 / Math.PI;
            else
                thtB = 0;
            if (D > 0) thtT = Math.Atan(B / D) * 180 / Math.PI;
            else
                thtT = 0;
            // cd is R divided by the tangent of the mean of the two angles. With A, B and D all
            // equal, both angles are 45, c is 45 and cd equals R. A zero mean angle sets cd to 0,
            // which leaves both corner points at B + C.
            c = (thtB + thtT) / 2;
            if (c > 0) cd = R / Math.Tan(c * Math.PI / 180);
            else
                cd = 0;
            // Both points move away from B + C by cd in opposite directions. The upper point uses
            // sin(thtB) and the lower uses sin(thtT), and their heights use the matching cosines.
            xUpper = B + C + cd * Math.Sin(thtB * Math.PI / 180);
            xLower = B + C - cd * Math.Sin(thtT * Math.PI / 180);
            yUpper = Height - (D - cd * Math.Cos(thtB * Math.PI / 180));
            yLower = Height - (D - cd * Math.Cos(thtT * Math.PI / 180));
            lpt1 = new Point2D(0, 0);
            lpt2 = new Point2D(C, -Height);
            lpt3 = new Point2D(xLower, -yLower);
            lpt4 = new Point2D(xUpper, -yUpper);
            Point2D lpt5 = new Point2D((A + B + C), -Height);
            var lpt6 = new Point2D(0, -Height);
            weblyr.DrawLine(lpt1, lpt2);
            weblyr.DrawLine(lpt2, lpt3);
            // Radii up to 0.001 are treated as zero, and the two points are joined by a straight
            // segment.
            if (R > 0.001)
                weblyr.DrawArc(lpt4, lpt3, R);
            else
                weblyr.DrawLine(lpt3, lpt4);
            weblyr.DrawLine(lpt4, lpt5);
            weblyr.DrawLine(lpt5, lpt6);
            weblyr.DrawLine(lpt6, lpt1);
            // The flange line sits at the web's right end, x = A + B + C. It spans TopFlangeWidth.
            botflg.DrawLine(A + B + C, 0, A + B + C, TopFlangeWidth);
            regions.Add(weblyr);
            regions.Add(botflg);
        }
    }
}
