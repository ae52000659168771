/*
 * Builds the G1F118 macro drawing: Draw2D computes points from the inherited dimensions, draws a
 * closed outline on a front-web region, a six-sided profile on a bottom-flange region and one
 * vertical line on a front-web region constructed with the bottom-flange region, then adds all
 * three in that order.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F118")]
    internal sealed class G1F118 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Anima
            MacroRegion region0 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion region1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion region2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, region1);

            Point2D a1 = new Point2D(0, 0);
            Point2D a2 = new Point2D(A, 0);
            // a3 and a4 each lie R from the corner (A, B), so a nonzero R rounds that corner; with
            // R = 0 both points equal (A, B).
            Point2D a3 = new Point2D(A, B - R);
            Point2D a4 = new Point2D(A - R, B);
            Point2D a5 = new Point2D(C, B);
            Point2D a6 = new Point2D(0, B + D);
            Point2D a7 = new Point2D(0, Height - F - H);
            Point2D a8 = new Point2D(G, Height - F);
            Point2D a9 = new Point2D(E - S, Height - F);
            Point2D a10 = new Point2D(E, Height - F + S);
            Point2D a11 = new Point2D(E, Height);
            Point2D a12 = new Point2D(0, Height);
            // The profile spans a band WebThickness wide centred on TopFlangeWidth / 2; a17's X
            // uses WebThickness - K - L, the rise from a16 to a18, with angle ALFA in degrees.
            Point2D a13 = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2);
            Point2D a14 = new Point2D(L * Math.Tan(BETA * Math.PI / 180), TopFlangeWidth / 2 - WebThickness / 2);
            Point2D a15 = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2 + L);
            Point2D a16 = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2 + L + K);
            Point2D a17 = new Point2D((WebThickness - K - L) * Math.Tan(ALFA * Math.PI / 180), TopFlangeWidth / 2 + WebThickness / 2);
            Point2D a18 = new Point2D(0, TopFlangeWidth / 2 + WebThickness / 2);

            region0.DrawLine(a1, a2);
            region0.DrawLine(a2, a3);
            // A zero radius draws a straight segment between the same endpoints instead of an arc;
            // the S corner below follows the same rule.
            if (R == 0)
            {
                region0.DrawLine(a3, a4);
            }
            else
            {
                region0.DrawArc(a3, a4, R);
            }
            region0.DrawLine(a4, a5);
            region0.DrawLine(a5, a6);
            region0.DrawLine(a6, a7);
            region0.DrawLine(a7, a8);
            region0.DrawLine(a8, a9);
            if (S == 0)
            {
                region0.DrawLine(a9, a10);
            }
            else
            {
                region0.DrawArc(a9, a10, S);
            }
            region0.DrawLine(a10, a11);
            region0.DrawLine(a11, a12);
            region0.DrawLine(a12, a1);

            region1.DrawLine(a13, a14);
            region1.DrawLine(a14, a15);
            region1.DrawLine(a15, a16);
            region1.DrawLine(a16, a17);
            region1.DrawLine(a17, a18);
            region1.DrawLine(a18, a13);

            // Because a6.Y is B + D, this line starts at (0, -B) and ends at y = Height - F + H -
            // 2B - D.
            region2.DrawLine(0, -a6.Y + D, 0, a7.Y - 2 * a6.Y + D + 2 * H);

            regions.Add(region0);
            regions.Add(region1);
            regions.Add(region2);
        }
    }
}
