/*
 * Each sealed class here is tagged with a robot name and overrides Draw2D to turn the inherited
 * dimensions (Height, flange thicknesses and widths, web values and the lettered parameters) into
 * MacroRegion outlines. Each class first computes its corner points, then draws lines and, where a
 * radius applies, arcs, then appends the finished regions to the inherited regions collection. In
 * G2F90 and G2F91 an optional base_region line is drawn, and its direction depends on the macro's
 * position and corner. Regions built with another region as a constructor argument are created
 * after that region exists.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;
using System;
using System.Collections.Concurrent;
using Jalvavel.Graphics.Text;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F90")]
    internal sealed class G2F90 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion base_region, alah_top_flange;

            Point2D p0, p1, p2, p3, p4, p5;
            var main_region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);


            base_region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // alah_top_flange takes main_region as a constructor argument, so main_region must be
            // built first.
            alah_top_flange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, main_region);
            p0 = new Point2D(0, Height - B - D);
            p1 = new Point2D(C, Height - B);
            p2 = new Point2D(A, Height - B);
            p3 = new Point2D(A, Height - TopFlangeThickness + E);
            // ALFA is converted from degrees to radians and sets the slant of p3→p5; with A=20,
            // TopFlangeThickness=10, E=2 and ALFA=45, p5.X = 20 + 8·tan 45° = 28 at the full
            // Height.
            p5 = new Point2D(A + (TopFlangeThickness - E) * Math.Tan(ALFA * Math.PI / 180), Height);
            p4 = new Point2D(0, Height);

            // The 0.0001 threshold treats a near-zero BETA as zero, so base_region is drawn and
            // added only for a clearly positive BETA.
            if (BETA > 0.0001)
            {
                // Both branches draw the same segment; the position and corner pair only decides
                // which end is passed first.
                if ((macro.GetPosition() == PartMacroPosition.Initial && macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft)
                    || (macro.GetPosition() == PartMacroPosition.Final && macro.GetCornerPosition() == PartMacroCornerPosition.TopRight))
                {
                    // The segment stops R short of p2, so it ends where the rounded corner would
                    // begin. p1.X - C/2 equals C/2 because p1.X is C.
                    base_region.DrawLine(p2.X - R, p2.Y, p1.X - C / 2, p1.Y, BETA, 0, F, 0);
                }
                else
                {
                    base_region.DrawLine(p1.X - C / 2, p1.Y, p2.X - R, p2.Y, BETA, 0, F, 0);
                }

                regions.Add(base_region);
            }
            // The arc belongs to the corner at p2 between p1→p2 and p2→p3. It is used only when R
            // is nonzero.
            var arc1_f = MacroRegion.GetArcFromLines(p1, p2, p3, R);

            // The outline runs p0→p1→corner→p3→p5→p4→p0, giving a closed loop that ends where it
            // started.
            main_region.DrawLine(p0, p1);
            if (R != 0)
            {
                main_region.DrawLine(p1, arc1_f.StartPoint);
                main_region.DrawArc(arc1_f.StartPoint, arc1_f.EndPoint, arc1_f.Radius, false);
                main_region.DrawLine(arc1_f.EndPoint, p3);
            }
            else
            {
                main_region.DrawLine(p1, p2);
                main_region.DrawLine(p2, p3);
            }


            main_region.DrawLine(p3, p5);
            main_region.DrawLine(p5, p4);
            main_region.DrawLine(p4, p0);     // web

            // The flange mark is a straight line at the x of p5, running from 0 to
            // BottomFlangeWidth in the flange region's own coordinates.
            alah_top_flange.DrawLine(p5.X, 0, p5.X, BottomFlangeWidth, 0, 0, 0, 0);
            regions.Add(main_region);
            regions.Add(alah_top_flange);


        }
    }


    [MacroModeler(RobotName = "G2F91")]
    internal sealed class G2F91 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion base_region, alah_top_flange;

            Point2D p0, p1, p2, p3, p4, p5, p6, p7, p8, p9;
            var main_region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            base_region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            alah_top_flange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, main_region);
            // p0 sits F below p1, so the edge p0→p1 has slope F/A. This slope is reused for the
            // extended base line.
            p0 = new Point2D(0, Height - E - F);
            p1 = new Point2D(A, Height - E);
            p8 = new Point2D(A, Height - BottomFlangeThickness - D);
            p2 = new Point2D(A + B, Height - BottomFlangeThickness - D);
            p3 = new Point2D(A + B, Height - TopFlangeThickness);
            p7 = new Point2D(A + C + (J * Math.Tan(I * Math.PI / 180)), Height - TopFlangeThickness);
            p5 = new Point2D(A + C, Height - TopFlangeThickness + J);
            p6 = new Point2D(A + C, Height - TopFlangeThickness + J + G);
            p4 = new Point2D(A + C + ((TopFlangeThickness - J - G) * Math.Tan(H * Math.PI / 180)), Height);
            p9 = new Point2D(0, Height);

            // There are two corner arcs, one at p8 and one at p2. With nonzero R they are chained
            // so that each arc's EndPoint is joined by a line to the next StartPoint.
            var arc1_cd = MacroRegion.GetArcFromLines(p1, p8, p2, R);
            var arc1_f = MacroRegion.GetArcFromLines(p8, p2, p3, R);


            if (ALFA > 0.0001 && BETA > 0.0001)
            {
                if ((macro.GetPosition() == PartMacroPosition.Initial && macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft)
                    || (macro.GetPosition() == PartMacroPosition.Final && macro.GetCornerPosition() == PartMacroCornerPosition.TopRight))
                {
                    // The start point is p0 pushed 10 further left along the p1→p0 slope; with
                    // A=40 and F=8 it lies 10·8/40 = 2 below p0.Y. ALFA, BETA, K and L are passed
                    // with the line only when both angles are positive.
                    base_region.DrawLine(p1.X, p1.Y, p0.X - 10, p0.Y - (10 * F / A), ALFA, BETA, K, L);
                }
                else
                {
                    base_region.DrawLine(p0.X - 10, p0.Y - (10 * F / A), p1.X, p1.Y, ALFA, BETA, K, L);
                }
                regions.Add(base_region);
            }


            main_region.DrawLine(p0, p1);
            if (R != 0)
            {
                main_region.DrawLine(p1, arc1_cd.StartPoint);
                main_region.DrawArc(arc1_cd.StartPoint, arc1_cd.EndPoint, arc1_cd.Radius, false);
                main_region.DrawLine(arc1_cd.EndPoint, arc1_f.StartPoint);
                main_region.DrawArc(arc1_f.StartPoint, arc1_f.EndPoint, arc1_f.Radius, false);
                main_region.DrawLine(arc1_f.EndPoint, p3);
            }
            else
            {
                main_region.DrawLine(p1, p8);
                main_region.DrawLine(p8, p2);
                main_region.DrawLine(p2, p3);
            }

            // After p3 the outline goes p7→p5→p6→p4 and then back along the top to p9 and p0.
            main_region.DrawLine(p3, p7);
            main_region.DrawLine(p7, p5);
            main_region.DrawLine(p5, p6);
            main_region.DrawLine(p6, p4);
            main_region.DrawLine(p4, p9);
            main_region.DrawLine(p9, p0);    // web

            // The flange line uses the x of p4, the last point before the outline turns along the
            // top edge.
            alah_top_flange.DrawLine(p4.X, 0, p4.X, BottomFlangeWidth, 0, 0, 0, 0);
            regions.Add(main_region);
            regions.Add(alah_top_flange);


        }
    }


    [MacroModeler(RobotName = "G2F92")]
    internal sealed class G2F92 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // This is the only region here given a third argument, WebThickness + WebRadius, with
            // no parent region.
            var main_region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness + WebRadius);
            Point2D p1, p2, p3, p4, p5;
            p3 = new Point2D(0, 0);
            p2 = new Point2D(C, 0);
            p4 = new Point2D(D, Height - TopFlangeThickness - B);
            p5 = new Point2D(A, Height - TopFlangeThickness);
            p1 = new Point2D(0, Height - TopFlangeThickness);
            // A closed five-sided outline that starts and ends at the origin p3.
            main_region.DrawLine(p3, p2);
            main_region.DrawLine(p2, p4);
            main_region.DrawLine(p4, p5);
            main_region.DrawLine(p5, p1);
            main_region.DrawLine(p1, p3);
            regions.Add(main_region);
        }
    }

    [MacroModeler(RobotName = "G2F93")]
    internal sealed class G2F93 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion base_region, alah_top_flange, tozihi;
            Point2D other1, p1, p2, p3, p4, p5, p6;
            var main_region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            // base_region and tozihi lie on the top flange, and each is tied to its own front-web
            // region.
            base_region = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, main_region);
            alah_top_flange = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            tozihi = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, alah_top_flange);

            other1 = new Point2D(A, Height - TopFlangeThickness - G);
            p3 = new Point2D(A - R, Height - TopFlangeThickness - G - F);
            p4 = new Point2D(A - C, Height - TopFlangeThickness - G - F);
            p1 = new Point2D(B, Height - TopFlangeThickness - G - E);
            p2 = new Point2D(A - C - D, Height - TopFlangeThickness - G - E);
            // The circle centre p5 is R below other1 on the same x, and p3 is R left of it.
            p5 = new Point2D(A, Height - TopFlangeThickness - G - R);
            p6 = new Point2D(B, Height - BottomFlangeThickness - G);
            // The six edges close back at p1, and other1→p6 is the vertical edge at x = A.
            main_region.DrawLine(p1, p2);
            main_region.DrawLine(p2, p4);
            main_region.DrawLine(p4, p3);
            main_region.DrawLine(p3, other1);
            main_region.DrawLine(other1, p6);
            main_region.DrawLine(p6, p1);
            alah_top_flange.DrawCircle(p5, R); // circle
            // Both flange regions get the same segment, centred on TopFlangeWidth/2 with
            // half-length WebThickness/2 + WebRadius; for 200, 10 and 15 it runs from 180 to 220.
            base_region.DrawLine(0, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);
            tozihi.DrawLine(0, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius);
            regions.Add(main_region);
            regions.Add(alah_top_flange);
            regions.Add(base_region);
            regions.Add(tozihi);
        }
    }

    [MacroModeler(RobotName = "G2F94")]
    internal sealed class G2F94 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion alah_top_flange;
            Point2D p1, p2, p3;
            alah_top_flange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            // The points form a triangle with its base on x = 0; with A=40, B=10, C=20 and D=30
            // the corners are (0,10), (40,30) and (0,60).
            p3 = new Point2D(0, B + C + D);
            p2 = new Point2D(A, B + C);
            p1 = new Point2D(0, B);
            // Every edge passes the same ALFA, 0, E, 0 values, so the three sides share identical
            // parameters.
            alah_top_flange.DrawLine(p3, p2, ALFA, 0, E, 0);
            alah_top_flange.DrawLine(p2, p1, ALFA, 0, E, 0);
            alah_top_flange.DrawLine(p1, p3, ALFA, 0, E, 0);
            regions.Add(alah_top_flange);
        }

    }


}
