/*
 * Builds four 2D outlines. There is a rectangle on the front web and another on the top flange,
 * each with one corner rounded by radius R when R is non-zero, and each plane also gets a right
 * triangle whose slanted side is set by an angle given in degrees. Three of the four regions pass
 * an extra value to the MacroRegion constructor (WebThickness + WebRadius, BottomFlangeWidth,
 * Height). All four regions are appended to the inherited list, front web rectangle first.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F102")]
    internal sealed class G1F102 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region8 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness + WebRadius);
            Point2D p1;
            Point2D p2;
            Point2D p3;
            Point2D p4;
            Point2D p5;
            Point2D p6;
            Point2D p7;
            Point2D p8;
            Point2D p9;
            Point2D p10;
            Point2D p11;
            Point2D p12;
            Point2D p13;
            Point2D p14;
            Point2D p15;
            Point2D p16;
            MacroRegion region6;
            MacroRegion region7;
            MacroRegion region5;

            region6 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
            region7 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            region5 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Height);

            p1 = new Point2D(0, Height - B);
            // Front web rectangle spans x from 0 to A and y from Height - B to Height -
            // TopFlangeThickness; the corner at (A, Height - B) is cut back by R along both edges,
            // e.g. A = 50, B = 40, R = 5, Height = 300 gives p2 = (45, 260) and p3 = (50, 265).
            p2 = new Point2D(A - R, Height - B);
            p3 = new Point2D(A, Height - B + R);
            p4 = new Point2D(A, Height - TopFlangeThickness);
            p5 = new Point2D(0, Height - TopFlangeThickness);

            p6 = new Point2D(0, Height);
            p7 = new Point2D(0, Height - TopFlangeThickness + C);
            // Front web triangle: a vertical leg of TopFlangeThickness - C down from the top edge
            // and a horizontal leg of that length times tan(ALFA), with ALFA converted from
            // degrees to radians; e.g. thickness 20, C = 5, ALFA = 45 puts p8 at about (15,
            // Height).
            p8 = new Point2D((TopFlangeThickness - C) * Math.Tan(ALFA * Math.PI / 180), Height);

            p9 = new Point2D(0, 0);
            p10 = new Point2D(A, 0);
            // Top flange rectangle is A by B with its corner at (A, B) rounded the same way, the
            // arc running from (A, B - R) to (A - R, B).
            p11 = new Point2D(A, B - R);
            p12 = new Point2D(A - R, B);
            p13 = new Point2D(0, B);

            p14 = new Point2D(0, 0);
            p15 = new Point2D(0, WebThickness - D);
            // Second triangle uses WebThickness - D as its vertical leg and BETA in degrees for
            // the horizontal leg, anchored at the region origin.
            p16 = new Point2D((WebThickness - D) * Math.Tan(BETA * Math.PI / 180), 0);

            region8.DrawLine(p1, p2);
            // With R zero, p2 and p3 both land on the corner point, so this line has zero length
            // and the outline still closes.
            if (R == 0)
            {
                region8.DrawLine(p2, p3);
            }
            else
            {
                region8.DrawArc(p2, p3, R, false);
            }
            region8.DrawLine(p3, p4);
            region8.DrawLine(p4, p5);
            region8.DrawLine(p5, p1);

            region6.DrawLine(p6, p7);
            region6.DrawLine(p7, p8);
            region6.DrawLine(p8, p6);

            region7.DrawLine(p9, p10);
            region7.DrawLine(p10, p11);
            // With R zero, p11 and p12 coincide at (A, B) in the same way.
            if (R == 0)
            {
                region7.DrawLine(p11, p12);
            }
            else
            {
                region7.DrawArc(p11, p12, R, false);
            }
            region7.DrawLine(p12, p13);
            region7.DrawLine(p13, p9);

            region5.DrawLine(p14, p15);
            region5.DrawLine(p15, p16);
            region5.DrawLine(p16, p14);

            regions.Add(region8);
            regions.Add(region6);
            regions.Add(region7);
            regions.Add(region5);
        }
    }
}
