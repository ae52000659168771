/*
 * Draws a front-web cut split into three stacked web regions and one sloped line on each flange.
 * The profile is shifted right by the lean of ALFA across half the flange outside the web. The
 * middle region's corner is an arc or a line depending on the sign of R. Each flange line's ends
 * depend on whether the macro position is Initial.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F22A")]
    sealed class G1F22A : MacroManagerBase
    {
        /// <summary>
        /// The hidden-string lookup that other classes reach through this macro. It decodes nothing:
        /// it hands the id on to this assembly's ResourceStrings runtime, as jm.fwd does.
        /// </summary>
        internal static string ban(int id) => ResourceStrings.Get(id);

        protected override void Draw2D()
        {
            Point2D p1 = null;
            Point2D p2 = null;
            Point2D p3 = null;
            Point2D p4 = null;
            Point2D p5 = null;

            Point2D p6 = null;
            Point2D p7 = null;
            Point2D p8 = null;

            MacroRegion r1 = null;
            MacroRegion r2 = null;
            MacroRegion r3 = null;
            MacroRegion r4 = null;

            // trasl is the horizontal shift of ALFA across the flange part beside the web; for
            // example, width 200, web 10 and ALFA 45 give 95.
            double tanAlfa = Math.Tan(ALFA * Math.PI / 180);
            double trasl = (BottomFlangeWidth / 2 - WebThickness / 2) * tanAlfa;

            MacroRegion region0 = new MacroRegion(
                PartPlane.FrontWeb, OriginType.BottomLeft);

            r1 = new MacroRegion(
                PartPlane.FrontWeb, OriginType.BottomLeft);
            r2 = new MacroRegion(
                PartPlane.FrontWeb, OriginType.BottomLeft);
            // The bottom-flange line r3 is paired with the lower web region, and the top-flange
            // line r4 with the upper region r2.
            r3 = new MacroRegion(
                PartPlane.BottomFlange, OriginType.BottomLeft, region0);
            r4 = new MacroRegion(
                PartPlane.TopFlange, OriginType.BottomLeft, r2);

            p1 = new Point2D(0, 0);
            p2 = new Point2D(trasl, 0);
            p3 = new Point2D(trasl, B - D);
            p4 = new Point2D(C + trasl, B);
            // The magnitude of R sets where the corner starts and ends; its sign chooses the arc
            // direction below.
            p5 = new Point2D(A - System.Math.Abs(this.R), B);
            p6 = new Point2D(A, B + System.Math.Abs(this.R));
            p7 = new Point2D(A, Height);
            p8 = new Point2D(0d, Height);

            MacroRegion.GetArcFromLines(p4, p6, p7, R);

            region0.DrawLine(p1, p2);
            // The lower region reaches 5 above p3.Y, where r1 begins; r2 likewise begins 5 below
            // p6.Y, where r1 ends.
            region0.DrawLine(p2.X, p2.Y, p3.X, p3.Y + 5, 0, 0, 0, 0);
            region0.DrawLine(p3.X, p3.Y + 5, 0, p3.Y + 5, 0, 0, 0, 0);
            region0.DrawLine(0, p3.Y + 5, p1.X, p1.Y, 0, 0, 0, 0);

            // Outside Initial, the line spans tanAlfa times half the width either side of p2.X +
            // WebThickness/2·tanAlfa; at Initial it runs from (0, width) to (width·tanAlfa, 0).
            // With width 200, web 10, tan 1 and p2.X 95, the two cases give (200, 200)–(0, 0) and
            // (0, 200)–(200, 0).
            if (macro.GetPosition() != PartMacroPosition.Initial)
            {
                r3.DrawLine(
                    p2.X + BottomFlangeWidth / 2 * tanAlfa + WebThickness / 2 * tanAlfa, BottomFlangeWidth, p2.X - BottomFlangeWidth / 2 * tanAlfa + WebThickness / 2 * tanAlfa, 0d, 0d, 0d, 0d, 0d);
            }
            else
            {
                r3.DrawLine(
                    0d, BottomFlangeWidth, BottomFlangeWidth * tanAlfa, 0d, 0d, 0d, 0d, 0d);
            }

            r1.DrawLine(0, p3.Y, p3.X, p3.Y, 0, 0, 0, 0);
            r1.DrawLine(p3.X, p3.Y, p4.X, p4.Y, 0, 0, 0, 0);
            r1.DrawLine(p4, p5);
            // A positive R draws a clockwise arc, a negative R a counter-clockwise one, and zero a
            // straight line; the radius passed is always the magnitude.
            if (this.R > 0)
            {
                r1.DrawArc(p5, p6, System.Math.Abs(this.R), clockWise: true);
            }
            else if (this.R < 0)
            {
                r1.DrawArc(p5, p6, System.Math.Abs(this.R), clockWise: false);
            }
            else
            {
                r1.DrawLine(p5, p6);
            }
            r1.DrawLine(p6.X, p6.Y, 0, p6.Y, 0, 0, 0, 0);
            r1.DrawLine(0, p6.Y, 0, p3.Y, 0, 0, 0, 0);

            r2.DrawLine(0, p6.Y - 5, p6.X, p6.Y - 5, 0, 0, 0, 0);
            r2.DrawLine(p6.X, p6.Y - 5, p7.X, p7.Y, 0, 0, 0, 0);
            r2.DrawLine(p7, p8);
            r2.DrawLine(p8.X, p8.Y, 0, p6.Y - 5, 0, 0, 0, 0);

            // Around A, the non-Initial line goes from the lower X at the far edge to the higher X
            // at Y = 0, and Initial swaps these X ends. With A 300, width 200, web 10 and tan 1,
            // the two cases give (205, 200)–(405, 0) and (405, 200)–(205, 0).
            if (macro.GetPosition() != PartMacroPosition.Initial)
            {
                r4.DrawLine(
                    A - BottomFlangeWidth / 2 * tanAlfa + WebThickness / 2 * tanAlfa, BottomFlangeWidth, A + BottomFlangeWidth / 2 * tanAlfa + WebThickness / 2 * tanAlfa, 0d, 0d, 0d, 0d, 0d);
            }
            else
            {
                r4.DrawLine(
                    A + BottomFlangeWidth / 2 * tanAlfa + WebThickness / 2 * tanAlfa, BottomFlangeWidth, A - BottomFlangeWidth / 2 * tanAlfa + WebThickness / 2 * tanAlfa, 0d, 0d, 0d, 0d, 0d);
            }

            regions.Add(region0);
            regions.Add(r1);
            regions.Add(r2);
            regions.Add(r3);
            regions.Add(r4);
        }
    }
}
