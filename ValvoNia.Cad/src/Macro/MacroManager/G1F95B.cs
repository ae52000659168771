/*
 * Draws the outline of G1F95A mirrored top to bottom. Every web point keeps its x and takes Height
 * minus its y, so the outline starts at P1 (0, Height) and closes at O1 (0, 0). The R and S
 * roundings are optional here too, and the notch near y = 0 is drawn only for positive H. The
 * flange cut follows wherever the outline meets y = 0.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F95B")]
    internal sealed class G1F95B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mainRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion topRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, mainRegion);

            Point2D A1 = new Point2D(A, Height),
                C1 = new Point2D(L + N, Height - B),
                E1 = new Point2D(A - BottomFlangeThickness * ((A - L - N) / B) - R * Math.Sin(Math.Atan((A - L - N) / B)), Height - (BottomFlangeThickness + R * Math.Cos(Math.Atan((A - L - N) / B)))),
                F1 = new Point2D(A - BottomFlangeThickness * ((A - L - N) / B) + R, Height - BottomFlangeThickness),
                G1 = new Point2D(A + BottomFlangeThickness * Math.Tan(K * Math.PI / 180), Height - BottomFlangeThickness),
                H1 = new Point2D(G, 0),
                I1 = new Point2D(E, F),
                J1 = new Point2D(H, TopFlangeThickness - J - I),
                K1 = new Point2D(H + (TopFlangeThickness - J - I) * Math.Tan(ALFA * Math.PI / 180), 0),
                L1 = new Point2D(L, Height - B - M),
                M1 = new Point2D(L + N + C, Height - B - M - D),
                O1 = new Point2D(0d, 0d),
                P1 = new Point2D(0d, Height),
                Q1 = new Point2D(H, TopFlangeThickness - J),
                R1 = new Point2D(H + J * Math.Tan(BETA * Math.PI / 180), TopFlangeThickness);
            Arc2D N1 = MacroRegion.GetArcFromLines(I1, M1, L1, S);


            mainRegion.DrawLine(P1, A1);
            mainRegion.DrawLine(A1, G1);
            mainRegion.DrawLine(G1, F1);
            if (R != 0) mainRegion.DrawArc(E1, F1, R);
            mainRegion.DrawLine(E1, C1);
            mainRegion.DrawLine(C1, L1);
            if (S != 0)
            {
                // The outline reaches the fillet at EndPoint and leaves it from StartPoint toward
                // I1, which is the reverse of the I1-first point order passed to GetArcFromLines.
                mainRegion.DrawLine(L1, N1.EndPoint);
                mainRegion.DrawArc(N1.StartPoint, N1.EndPoint, N1.Radius);
                mainRegion.DrawLine(N1.StartPoint, I1);
            }
            else
            {
                mainRegion.DrawLine(L1, M1);
                mainRegion.DrawLine(M1, I1);
            }

            if (H == 0)
            {
                mainRegion.DrawLine(I1, H1);
                mainRegion.DrawLine(H1, O1);
                mainRegion.DrawLine(O1, P1);
            }
            if (H > 0)
            {
                mainRegion.DrawLine(I1, R1);
                mainRegion.DrawLine(R1, Q1);
                mainRegion.DrawLine(Q1, J1);
                mainRegion.DrawLine(J1, K1);
                mainRegion.DrawLine(K1, O1);
                mainRegion.DrawLine(O1, P1);
            }
            // The flange cut sits at the x where the contour meets y = 0: H1.X, or K1.X for
            // positive H.
            topRegion.DrawLine(H > 0 ? K1.X : H1.X, 0, H > 0 ? K1.X : H1.X, BottomFlangeWidth);
            regions.Add(mainRegion);
            regions.Add(topRegion);
        }
    }
}
