/*
 * Draws one closed contour on the front web and one cut line on the bottom flange, whose region is
 * built from the front web region. The contour starts at the origin and runs along the bottom
 * edge, up an inclined edge, through the P4 to P9 section with optional arcs, and up the left
 * side. It then passes through the P14 to P19 section and along the top before closing at the
 * origin. Both regions are added to regions.
 */
using System;
using ValvoNia.Cad.Macro.Ini;
using Jalvavel.Graphics.Text;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F45A")]
    internal sealed class G1F45A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb);
            MacroRegion bottomFlange;
            Point2D P1, P2, P3, P4, P5, P6, P7, P8, P9, P10, P11, P12, P13, P14, P15, P16, P17, P18, P19, P20, P21, P22;

            bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);
            P1 = new Point2D(0, 0);
            // The x offset F * tan(ALFA) is in degrees converted to radians, so edge P2-P3 leans
            // ALFA from vertical. With ALFA 45 and F 10, P2 sits at A + 10. P21 uses the same form
            // with BETA.
            P2 = new Point2D(A + F * Math.Tan(ALFA * Math.PI / 180.0), 0);
            P3 = new Point2D(A, F);
            P4 = new Point2D(E + G + R + B + R, D);
            P5 = new Point2D(E + G + R + B + R, C);
            P6 = new Point2D(E + G + R + B, C + R);
            P7 = new Point2D(E + G + R, C + R);
            P8 = new Point2D(E + G, C);
            P9 = new Point2D(E + G, D);
            P10 = new Point2D(E, D);
            // P10 to P11 and P12 to P13 each change x and y by the same amount, E and L
            // respectively.
            P11 = new Point2D(0, D + E);
            P12 = new Point2D(S, Height - D - L);
            P13 = new Point2D(S + L, Height - D);
            P14 = new Point2D(S + L + M, Height - D);
            P15 = new Point2D(S + L + M, Height - C);
            P16 = new Point2D(S + L + M + R, Height - C - R);
            P17 = new Point2D(S + L + M + R + I, Height - C - R);
            P18 = new Point2D(S + L + M + R + I + R, Height - C);
            P19 = new Point2D(S + L + M + R + I + R, Height - D);
            P20 = new Point2D(H, Height - BETA);
            P21 = new Point2D(H + BETA * Math.Tan(ALFA * Math.PI / 180.0), Height);
            P22 = new Point2D(0, Height);

            frontWeb.DrawLine(P1, P2);
            frontWeb.DrawLine(P2, P3);
            frontWeb.DrawLine(P3, P4);
            frontWeb.DrawLine(P4, P5);
            // When R is zero, P5 equals P6 and P7 equals P8, so the skipped arcs leave no gap. The
            // same holds for P15 to P18.
            if (R != 0)
                frontWeb.DrawArc(P5, P6, R);
            frontWeb.DrawLine(P6, P7);
            if (R != 0)
                frontWeb.DrawArc(P7, P8, R);
            frontWeb.DrawLine(P8, P9);
            frontWeb.DrawLine(P9, P10);
            frontWeb.DrawLine(P10, P11);
            frontWeb.DrawLine(P11, P12);
            frontWeb.DrawLine(P12, P13);
            frontWeb.DrawLine(P13, P14);
            frontWeb.DrawLine(P14, P15);
            if (R != 0)
                frontWeb.DrawArc(P15, P16, R);
            frontWeb.DrawLine(P16, P17);
            if (R != 0)
                frontWeb.DrawArc(P17, P18, R);
            frontWeb.DrawLine(P18, P19);
            frontWeb.DrawLine(P19, P20);
            frontWeb.DrawLine(P20, P21);
            frontWeb.DrawLine(P21, P22);
            frontWeb.DrawLine(P22, P1);

            // The flange line sits at P2.X, where the contour leaves y = 0, and spans the full
            // BottomFlangeWidth.
            bottomFlange.DrawLine(P2.X, 0, P2.X, BottomFlangeWidth);

            regions.Add(frontWeb);
            regions.Add(bottomFlange);
        }
    }
}
