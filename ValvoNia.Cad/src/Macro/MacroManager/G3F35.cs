/*
 * Draws one closed outline in a region chosen by G: a C by D rectangle centred on (A, B) with a
 * lug reaching E beyond each side between B - R and B + R, each lug ending in an R arc. A nonzero
 * S rounds the four rectangle corners with S arcs, while S of zero leaves them sharp. For G equal
 * to 1 every Y is multiplied by upDown, so the whole outline is mirrored and the arc calls change
 * to keep their bulge. The points are computed once and shared by both drawing branches.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = nameof(G3F35), MillName =nameof(G3F35),DDXName =nameof(G3F35))]
    internal sealed class G3F35 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Every branch below assigns region, so it is never null when drawn on.
            MacroRegion region = null;
            int upDown= 1;
            // G of 0 uses the front web, 1 uses the back web with mirrored Y, and any other value
            // uses the front web with Height passed as an extra argument, keeping upDown at 1.
            if (G == 0)
            {
                region = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            }
            else if(G==1)
            {
                region = new MacroRegion(Cam3D.PartPlane.BackWeb, Cam3D.OriginType.TopLeft);//back web
                                                                                            //transform web because its drawing is upper to down
                upDown = -1;
            }
            else
            {
                region = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft, Height);
            }

            // Each Y is upDown times an offset from B: with B = 50 and R = 10, P4 sits at y = 40
            // normally and at y = -40 when mirrored.
            Geometry.Geometry2D.Point2D P4 = new Geometry.Geometry2D.Point2D(A - C / 2 - E, upDown*(B - R));
            Point2D P5 = new Geometry.Geometry2D.Point2D(A - C / 2, upDown*(B - R));
            Point2D P6 = new Geometry.Geometry2D.Point2D(A - C / 2, upDown*(B - D / 2));
            Point2D P7 = new Geometry.Geometry2D.Point2D(A - C / 2 + S, upDown*(B - D / 2));
            Point2D P8 = new Geometry.Geometry2D.Point2D(A - C / 2, upDown*(B - D / 2 + S));
            Point2D P9 = new Geometry.Geometry2D.Point2D(A + C / 2 + E, upDown*(B - R));
            Point2D P9_1 = new Geometry.Geometry2D.Point2D(A + C / 2, upDown*(B - R));
            Point2D P9_2 = new Geometry.Geometry2D.Point2D(A + C / 2 + E, upDown*(B + R));
            Point2D P10 = new Geometry.Geometry2D.Point2D(A + C / 2, upDown*(B - D / 2 + S));
            Point2D P11 = new Geometry.Geometry2D.Point2D(A + C / 2, upDown*(B - D / 2));
            Point2D P12 = new Geometry.Geometry2D.Point2D(A + C / 2 - S, upDown*(B - D / 2));
            Point2D P13 = new Geometry.Geometry2D.Point2D(A + C / 2, upDown*(B + R));
            Point2D P14 = new Geometry.Geometry2D.Point2D(A + C / 2, upDown*(B + D / 2));
            Point2D P15 = new Geometry.Geometry2D.Point2D(A + C / 2, upDown*(B + D / 2 - S));
            Point2D P16 = new Geometry.Geometry2D.Point2D(A + C / 2 - S, upDown*(B + D / 2));
            Point2D P16_1 = new Geometry.Geometry2D.Point2D(A - C / 2 + S, upDown*(B + D / 2));
            Point2D P17 = new Geometry.Geometry2D.Point2D(A - C / 2, upDown*(B + D / 2));
            Point2D P18 = new Geometry.Geometry2D.Point2D(A - C / 2, upDown*(B + D / 2 - S));
            Point2D P19 = new Geometry.Geometry2D.Point2D(A - C / 2, upDown*(B + R));
            Point2D P20 = new Geometry.Geometry2D.Point2D(A - C / 2 - E, upDown*(B + R));

            // Math.Abs sends a negative S to the rounded branch too; only an S of exactly zero
            // reaches the sharp branch.
            if (Math.Abs(S) > 0)
            {
                // With mirrored Y the arc endpoints are swapped so each arc keeps its bulge; the
                // lug ends also invert the flag, as in the sharp-corner branch.
                region.DrawLine(P4, P5);
                region.DrawLine(P5, P8);
                if (upDown > 0) region.DrawArc(P8, P7, S, false);
                else region.DrawArc(P7, P8, S, false);
                // P7 to P12 is the rectangle edge at B - D/2, shortened by S at both ends so the
                // corner arcs join it.
                region.DrawLine(P7, P12);
                if (upDown > 0) region.DrawArc(P12, P10, S, false);
                else region.DrawArc(P10, P12, S, false);
                region.DrawLine(P10, P9_1);
                region.DrawLine(P9_1, P9);
                if (upDown > 0) region.DrawArc(P9, P9_2, R, false);
                else region.DrawArc(P9_2, P9, R, true);

                region.DrawLine(P9_2, P13);
                region.DrawLine(P13, P15);
                if (upDown > 0) region.DrawArc(P15, P16, S, false);
                else region.DrawArc(P16, P15, S, false);
                region.DrawLine(P16, P16_1);
                if (upDown > 0) region.DrawArc(P16_1, P18, S, false);
                else region.DrawArc(P18, P16_1, S, false);
                region.DrawLine(P18, P19);
                region.DrawLine(P19, P20);
                if (upDown > 0) region.DrawArc(P20, P4, R, false);
                else region.DrawArc(P4, P20, R, true);
            }

            else
            {
                // Without S the rectangle corners are the plain vertices P6, P11, P14 and P17.
                region.DrawLine(P4, P5);
                region.DrawLine(P5, P6);
                region.DrawLine(P6, P11);
                region.DrawLine(P11, P9_1);
                region.DrawLine(P9_1, P9);
                if (upDown > 0) region.DrawArc(P9, P9_2, R, false);
                else region.DrawArc(P9_2, P9, R, true);
                region.DrawLine(P9_2, P13);
                region.DrawLine(P13, P14);
                region.DrawLine(P14, P17);
                region.DrawLine(P17, P19);
                region.DrawLine(P19, P20);
                if (upDown > 0) region.DrawArc(P20, P4, R, false);
                else region.DrawArc(P4, P20, R, true);
            }
            regions.Add(region);
        }
    }
}
