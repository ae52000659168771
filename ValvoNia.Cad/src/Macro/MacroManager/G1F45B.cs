/*
 * Draws a closed contour on the front web and one cut line on the bottom flange region built from
 * it. The contour starts at the top-left corner and runs along the top edge, down an inclined
 * edge, through the P4 to P9 section, and down the left side. It then passes through the P14 to
 * P19 section before closing. Every point's y is Height minus the matching y in G1F45A, so this
 * contour is that one mirrored top to bottom.
 */
using System;
using ValvoNia.Cad.Macro.Ini;
using Jalvavel.Graphics.Text;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F45B")]
    internal sealed class G1F45B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb);
            MacroRegion bottomFlange;
            Point2D P1, P2, P3, P4, P5, P6, P7, P8, P9, P10, P11, P12, P13, P14, P15, P16, P17, P18, P19, P20, P21, P22;

            bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);
            P1 = new Point2D(0, Height);
            // F * tan(ALFA), with ALFA converted from degrees, makes edge P2-P3 lean ALFA from
            // vertical. P21 applies the same form over BETA.
            P2 = new Point2D(A + F * Math.Tan(ALFA * Math.PI / 180.0), Height);
            P3 = new Point2D(A, Height - F);
            P4 = new Point2D(E + G + R + B + R, Height - D);
            P5 = new Point2D(E + G + R + B + R, Height - C);
            P6 = new Point2D(E + G + R + B, Height - C - R);
            P7 = new Point2D(E + G + R, Height - C - R);
            P8 = new Point2D(E + G, Height - C);
            P9 = new Point2D(E + G, Height - D);
            P10 = new Point2D(E, Height - D);
            P11 = new Point2D(0, Height - D - E);
            P12 = new Point2D(S, D + L);
            P13 = new Point2D(S + L, D);
            P14 = new Point2D(S + L + M, D);
            P15 = new Point2D(S + L + M, C);
            P16 = new Point2D(S + L + M + R, C + R);
            P17 = new Point2D(S + L + M + R + I, C + R);
            P18 = new Point2D(S + L + M + R + I + R, C);
            P19 = new Point2D(S + L + M + R + I + R, D);
            P20 = new Point2D(H, BETA);
            P21 = new Point2D(H + BETA * Math.Tan(ALFA * Math.PI / 180.0), 0);
            P22 = new Point2D(0, 0);

            frontWeb.DrawLine(P1, P2);
            frontWeb.DrawLine(P2, P3);
            frontWeb.DrawLine(P3, P4);
            frontWeb.DrawLine(P4, P5);
            // Each arc is passed with its later path point first, P6 before P5. When R is zero
            // those two points coincide, so skipping the arc leaves no gap. The same holds for P7
            // and P8 and for P15 to P18.
            if (R != 0)
                frontWeb.DrawArc(P6, P5, R);
            frontWeb.DrawLine(P6, P7);
            if (R != 0)
                frontWeb.DrawArc(P8, P7, R);
            frontWeb.DrawLine(P8, P9);
            frontWeb.DrawLine(P9, P10);
            frontWeb.DrawLine(P10, P11);
            frontWeb.DrawLine(P11, P12);
            frontWeb.DrawLine(P12, P13);
            frontWeb.DrawLine(P13, P14);
            frontWeb.DrawLine(P14, P15);
            if (R != 0)
                frontWeb.DrawArc(P16, P15, R);
            frontWeb.DrawLine(P16, P17);
            if (R != 0)
                frontWeb.DrawArc(P18, P17, R);
            frontWeb.DrawLine(P18, P19);
            frontWeb.DrawLine(P19, P20);
            frontWeb.DrawLine(P20, P21);
            frontWeb.DrawLine(P21, P22);
            frontWeb.DrawLine(P22, P1);

            // P21 is where the contour meets y = 0, so the flange line is drawn there across the
            // full BottomFlangeWidth.
            bottomFlange.DrawLine(P21.X, 0, P21.X, BottomFlangeWidth);

            regions.Add(frontWeb);
            regions.Add(bottomFlange);
        }
    }
}
