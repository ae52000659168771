/*
 * Traces one closed outline on the front web, starting from the bottom-left origin, and one
 * straight cut on a bottom flange region that is created with the web region. All points are
 * computed from the macro's dimensions before anything is drawn. The draw order then follows the
 * outline, rounding the corners only where R or S is nonzero and adding a top notch only when H is
 * positive. Both regions are added to regions at the end.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F95A")]
    internal sealed class G1F95A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mainRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion topRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, mainRegion);

            Point2D A1 = new Point2D(0, 0),
                B1 = new Point2D(A, 0),
                C1 = new Point2D(E, Height - F),
                D1 = new Point2D(A + BottomFlangeThickness * Math.Tan(K * Math.PI / 180), BottomFlangeThickness),
                E1 = new Point2D(A - BottomFlangeThickness * ((A - L - N) / B) + R, BottomFlangeThickness),
                F1 = new Point2D(A - BottomFlangeThickness * ((A - L - N) / B) - R * Math.Sin(Math.Atan((A - L - N) / B)), BottomFlangeThickness + R * Math.Cos(Math.Atan((A - L - N) / B))),
                H1 = new Point2D(L, B + M),
                I1 = new Point2D(L + N, B),
                J1 = new Point2D(L + N + C, B + M + D),
                L1 = new Point2D(G, Height),
                M1 = new Point2D(0, Height),
                N1,
                O1 = new Point2D(H, Height - TopFlangeThickness + J),
                P1 = new Point2D(H + J * Math.Tan(BETA * Math.PI / 180), Height - TopFlangeThickness),
                Q1 = new Point2D(H, Height - TopFlangeThickness + J + I);
            // K1 is computed even when S is zero, but it is only used in the S branch, where its
            // two ends replace the corner at J1 between H1 and C1.
            Arc2D K1 = MacroRegion.GetArcFromLines(H1, J1, C1, S);

            mainRegion.DrawLine(A1, B1);
            mainRegion.DrawLine(B1, D1);
            mainRegion.DrawLine(D1, E1);
            // With R zero, E1 and F1 are the same point, so skipping the arc still leaves the
            // outline continuous.
            if (R != 0) mainRegion.DrawArc(E1, F1, R);
            mainRegion.DrawLine(F1, I1);
            mainRegion.DrawLine(I1, H1);
            if (S != 0)
            {
                mainRegion.DrawLine(H1, K1.StartPoint);
                mainRegion.DrawArc(K1.StartPoint, K1.EndPoint, K1.Radius);
                mainRegion.DrawLine(K1.EndPoint, C1);
            }
            else
            {
                mainRegion.DrawLine(H1, J1);
                mainRegion.DrawLine(J1, C1);
            }

            if (H == 0)
            {
                mainRegion.DrawLine(C1, L1);
                mainRegion.DrawLine(L1, M1);
                mainRegion.DrawLine(M1, A1);
            }
            if (H > 0)
            {
                mainRegion.DrawLine(C1, P1);
                // N1 rises from Q1 to the top edge leaning ALFA degrees, so its x is offset by the
                // remaining height, TopFlangeThickness - J - I, times tan(ALFA).
                N1 = new Point2D(H + (TopFlangeThickness - J - I) * Math.Tan(ALFA * Math.PI / 180), Height);
                mainRegion.DrawLine(P1, O1);
                mainRegion.DrawLine(O1, Q1);
                mainRegion.DrawLine(Q1, N1);
                mainRegion.DrawLine(N1, M1);
                mainRegion.DrawLine(M1, A1);
            }
            // Flange cut at the web contour's B1.X, across the full BottomFlangeWidth.
            topRegion.DrawLine(B1.X, 0, B1.X, BottomFlangeWidth);
            regions.Add(mainRegion);
            regions.Add(topRegion);
        }
    }
}
