/*
 * Computes points s0 to s21 from the inherited dimensions, then traces a closed outline and four
 * four-sided outlines on the front web, plus five straight lines on the bottom flange. Each flange
 * region gets the web region built just before it as its third constructor argument. The corner at
 * s4–s5 and the corner at s6–s7 become arcs or straight lines depending on the sign of R and S.
 * All web regions are added to the list before the flange regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F21")]
    sealed class G1F21 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            Point2D s0 = null;

            Point2D s1 = null;
            Point2D s2 = null;
            Point2D s3 = null;
            Point2D s4 = null;
            Point2D s5 = null;
            Point2D s6 = null;
            Point2D s7 = null;
            Point2D s8 = null;
            Point2D s9 = null;
            Point2D s10 = null;
            Point2D s11 = null;
            Point2D s12 = null;
            Point2D s13 = null;
            Point2D s14 = null;
            Point2D s15 = null;
            Point2D s16 = null;
            Point2D s17 = null;
            Point2D s18 = null;
            Point2D s19 = null;
            Point2D s20 = null;
            Point2D s21 = null;

            MacroRegion r1 = null;
            MacroRegion r2 = null;
            MacroRegion r3 = null;
            MacroRegion r4 = null;
            MacroRegion r5 = null;
            MacroRegion r6 = null;
            MacroRegion r7 = null;
            MacroRegion r8 = null;
            MacroRegion r9 = null;

            // region0 holds the main closed outline traced from s0 to s11 and back to s0.
            MacroRegion region0 = new MacroRegion(
                PartPlane.FrontWeb, OriginType.BottomLeft);

            // The flange regions r1, r3, r5, r7 and r9 are paired in turn with region0, r2, r4, r6
            // and r8.
            r1 = new MacroRegion(
                PartPlane.BottomFlange, OriginType.BottomLeft, region0);
            r2 = new MacroRegion(
                PartPlane.FrontWeb, OriginType.BottomLeft);
            r3 = new MacroRegion(
                PartPlane.BottomFlange, OriginType.BottomLeft, r2);
            r4 = new MacroRegion(
                PartPlane.FrontWeb, OriginType.BottomLeft);
            r5 = new MacroRegion(
                PartPlane.BottomFlange, OriginType.BottomLeft, r4);
            r6 = new MacroRegion(
                PartPlane.FrontWeb, OriginType.BottomLeft);
            r7 = new MacroRegion(
                PartPlane.BottomFlange, OriginType.BottomLeft, r6);
            r8 = new MacroRegion(
                PartPlane.FrontWeb, OriginType.BottomLeft);
            r9 = new MacroRegion(
                PartPlane.BottomFlange, OriginType.BottomLeft, r8);

            s0 = new Point2D(0, 0);
            // s1 shifts A along X by the tangent of ALFA (converted from degrees) times the rise
            // BottomFlangeThickness − H − G, so the edge s1–s2 leans by ALFA; for example, A 100,
            // thickness 20, H 5, G 5 and ALFA 45 give s1 (110, 0) and s2 (100, 10).
            s1 = new Point2D(A + (BottomFlangeThickness - H - G) * Math.Tan(ALFA * Math.PI / 180), 0);
            s2 = new Point2D(A, BottomFlangeThickness - H - G);
            s3 = new Point2D(A, B);
            // Only the magnitude of R and S sets these corner offsets; their sign only chooses how
            // the corner is drawn below.
            s4 = new Point2D(System.Math.Abs(this.R), B);
            s5 = new Point2D(0, B + System.Math.Abs(this.R));
            s6 = new Point2D(0, Height - D - System.Math.Abs(this.S));
            s7 = new Point2D(System.Math.Abs(this.S), Height - D);
            s8 = new Point2D(C, Height - D);
            s9 = new Point2D(C, Height - TopFlangeThickness + L + I);
            s10 = new Point2D(C + (TopFlangeThickness - L - I) * Math.Tan(ALFA * Math.PI / 180), Height);
            s11 = new Point2D(0, Height);
            // s12 and s14 sit 0.1 left of A, and s13 leans right by H times tan(BETA) at the
            // flange thickness. s15 and s16 lift s13 and s14 by WebRadius.
            s12 = new Point2D(A - 0.1, BottomFlangeThickness - H);
            s13 = new Point2D(A + H * Math.Tan(BETA * Math.PI / 180), BottomFlangeThickness);
            s14 = new Point2D(A - 0.1, BottomFlangeThickness);
            s15 = new Point2D(s13.X, s13.Y + this.WebRadius);
            s16 = new Point2D(s14.X, s14.Y + this.WebRadius);
            // The top group takes its X from C and L. s18 and s19 are measured from Height −
            // BottomFlangeThickness, and s20 and s21 drop s17 and s18 by WebRadius.
            s17 = new Point2D(C - 0.1, Height - TopFlangeThickness);
            s18 = new Point2D(C + L * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness);
            s19 = new Point2D(C - 0.1, Height - BottomFlangeThickness + L);
            s20 = new Point2D(s17.X, s17.Y - this.WebRadius);
            s21 = new Point2D(s18.X, s18.Y - this.WebRadius);

            region0.DrawLine(
                s0, s1);
            region0.DrawLine(
                s1, s2);
            region0.DrawLine(
                s2, s3);
            region0.DrawLine(
                s3, s4);
            // A positive R draws the arc from s5 to s4. A negative R swaps the endpoints and
            // passes −R, so the radius handed over is always positive. Zero joins the points with
            // a straight line.
            if (R > 0)
            {
                region0.DrawArc(
                    s5, s4, this.R, clockWise: false);
            }
            else if (R < 0)
            {
                region0.DrawArc(
                    s4, s5, -this.R, clockWise: false);
            }
            else
            {
                region0.DrawLine(
                    s4, s5);
            }
            region0.DrawLine(
                s5, s6);
            // S follows the same three-way rule for the corner between s6 and s7.
            if (S > 0)
            {
                region0.DrawArc(
                    s7, s6, this.S, clockWise: false);
            }
            else if (S < 0)
            {
                region0.DrawArc(
                    s6, s7, -this.S, clockWise: false);
            }
            else
            {
                region0.DrawLine(
                    s6, s7);
            }
            region0.DrawLine(
                s7, s8);
            region0.DrawLine(
                s8, s9);
            region0.DrawLine(
                s9, s10);
            region0.DrawLine(
                s10, s11);
            // The closing edge runs down the line X = 0 from the top back to the origin.
            region0.DrawLine(
                s11, s0);

            // r2 and r4 receive the same outline through s12, s13, s15 and s16, and r6 and r8 the
            // same outline through s18 to s21, so each copy has its own flange partner.
            r2.DrawLine(
                s12, s13);
            r2.DrawLine(
                s13, s15);
            r2.DrawLine(
                s15, s16);
            r2.DrawLine(
                s16, s12);

            r4.DrawLine(
                s12, s13);
            r4.DrawLine(
                s13, s15);
            r4.DrawLine(
                s15, s16);
            r4.DrawLine(
                s16, s12);

            r6.DrawLine(
                s18, s19);
            r6.DrawLine(
                s19, s20);
            r6.DrawLine(
                s20, s21);
            r6.DrawLine(
                s21, s18);

            r8.DrawLine(
                s18, s19);
            r8.DrawLine(
                s19, s20);
            r8.DrawLine(
                s20, s21);
            r8.DrawLine(
                s21, s18);

            // The eight-argument DrawLine takes the start and end coordinates followed by four
            // zeros; this line crosses the whole flange width at the X of s1.
            r1.DrawLine(
                s1.X, 0, s1.X, BottomFlangeWidth, 0, 0, 0, 0);
            // r3 runs from the flange edge to WebThickness/2 + F short of the centre, and r5
            // starts E past the other side of the web. For example, width 200, web 10, F 3 and E 4
            // end r3 at 92 and start r5 at 109.
            r3.DrawLine(
                s13.X, 0, s13.X, BottomFlangeWidth / 2 - WebThickness / 2 - F, 0, 0, 0, 0);
            r5.DrawLine(
                s13.X, BottomFlangeWidth / 2 + WebThickness / 2 + E, s13.X, BottomFlangeWidth, 0, 0, 0, 0);
            r7.DrawLine(
                s18.X, 0, s18.X, BottomFlangeWidth / 2 - WebThickness / 2 - F, 0, 0, 0, 0);
            r9.DrawLine(
                s18.X, BottomFlangeWidth / 2 + WebThickness / 2 + E, s18.X, BottomFlangeWidth, 0, 0, 0, 0);

            regions.Add(region0);
            regions.Add(r2);
            regions.Add(r4);
            regions.Add(r6);
            regions.Add(r8);
            regions.Add(r1);
            regions.Add(r3);
            regions.Add(r5);
            regions.Add(r7);
            regions.Add(r9);
        }
    }
}
