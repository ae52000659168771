/*
 * Builds this macro's 2D geometry, choosing a layout from the macro's type and appending
 * MacroRegion outlines to the inherited regions list. The milling layout draws two matching
 * pieces: one measured from the top-left of the front web with a rectangle on the top flange, and
 * one measured from the bottom-left with a rectangle on the bottom flange. The drilling layout
 * draws one closed web outline from bottom to top, a crossing line and a triangle on the bottom
 * flange, and one more web line. Every angle parameter is read in degrees and converted to radians
 * for Math.Tan.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(MillName = "EST67", RobotName = "G1F67")]
    internal sealed class G1F67 : MacroManagerBase
    {
        /// <summary>
        /// Only Drilling and Milling produce geometry; any other macro type leaves regions
        /// unchanged.
        /// </summary>
        protected override void Draw2D()
        {
            if (macro.Type == PartMacroType.Drilling) Draw2DDrill();
            else
            {
                if (macro.Type == PartMacroType.Milling) Draw2DMillLayout();
            }
        }

        private void Draw2DMillLayout()
        {
            // From the top-left origin y grows negative downward, so -TopFlangeThickness lies that
            // far below the top edge; the arc comes from three points spaced R apart and has
            // radius R.
            Arc2D Arco = MacroRegion.GetArcFromLines(H, -TopFlangeThickness,
                                                    H - R, -TopFlangeThickness,
                                                    H - R, -TopFlangeThickness - R,
                                                    R);

            // g and h are the horizontal offsets of the two slanted edges: for TopFlangeThickness
            // 20, K 5, L 5 and N = M = 45, g = 10 × tan 45° = 10 and h = 5 × tan 45° = 5.
            double g = (TopFlangeThickness - K - L) * Math.Tan(N * Math.PI / 180);
            double h = L * Math.Tan(M * Math.PI / 180);

            MacroRegion Contorno2 = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            // With I = 100 and the numbers above, the outline runs (0, 0), (110, 0), (100, -10),
            // (100, -15), (105, -20), then along the arc and back down x = 0 to the start.
            Contorno2.DrawLine(0, 0, I + g, 0);
            Contorno2.DrawLine(I + g, 0, I, -TopFlangeThickness + L + K);
            Contorno2.DrawLine(I, -TopFlangeThickness + L + K, I, -TopFlangeThickness + L);
            Contorno2.DrawLine(I, -TopFlangeThickness + L, I + h, -TopFlangeThickness);
            Contorno2.DrawLine(I + h, -TopFlangeThickness, Arco.StartPoint.X, Arco.StartPoint.Y);
            Contorno2.DrawArc(Arco.EndPoint, Arco.StartPoint, Arco.Radius);
            Contorno2.DrawLine(Arco.EndPoint.X, Arco.EndPoint.Y, 0, -TopFlangeThickness - R);
            Contorno2.DrawLine(0, -TopFlangeThickness - R, 0, 0);

            // The rectangle spans x = 0 to I + g, the same length as the web outline's top edge,
            // across the full flange width centred on y = 0.
            MacroRegion Attacco1 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, Contorno2);
            Attacco1.DrawLine(0, TopFlangeWidth / 2, I + g, TopFlangeWidth / 2);
            Attacco1.DrawLine(I + g, TopFlangeWidth / 2, I + g, -TopFlangeWidth / 2);
            Attacco1.DrawLine(I + g, -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
            Attacco1.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2);

            // The bottom piece repeats the top construction with y growing upward, using A, B, E,
            // D, F and G where the top used H, I, K, L, N and M.
            Arc2D Arco1 = MacroRegion.GetArcFromLines(A - R, BottomFlangeThickness + R,
                                                      A - R, BottomFlangeThickness,
                                                      A, BottomFlangeThickness,
                                                      R);
            double L1 = (BottomFlangeThickness - D - E) * Math.Tan(F * Math.PI / 180);
            double L2 = D * Math.Tan(G * Math.PI / 180);
            MacroRegion Contorno4 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            Contorno4.DrawLine(0, 0, B + L1, 0);
            Contorno4.DrawLine(B + L1, 0, B, BottomFlangeThickness - D - E);
            Contorno4.DrawLine(B, BottomFlangeThickness - D - E, B, BottomFlangeThickness - D);
            Contorno4.DrawLine(B, BottomFlangeThickness - D, B + L2, BottomFlangeThickness);
            Contorno4.DrawLine(B + L2, BottomFlangeThickness, Arco1.EndPoint.X, Arco1.EndPoint.Y);
            Contorno4.DrawArc(Arco1.EndPoint, Arco1.StartPoint, Arco1.Radius);
            Contorno4.DrawLine(Arco1.StartPoint.X, Arco1.StartPoint.Y, 0, BottomFlangeThickness + R);
            Contorno4.DrawLine(0, BottomFlangeThickness + R, 0, 0);

            MacroRegion Attacco2 = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, Contorno4);
            Attacco2.DrawLine(0, BottomFlangeWidth / 2, B + L1, BottomFlangeWidth / 2);
            Attacco2.DrawLine(B + L1, BottomFlangeWidth / 2, B + L1, -BottomFlangeWidth / 2);
            Attacco2.DrawLine(B + L1, -BottomFlangeWidth / 2, 0, -BottomFlangeWidth / 2);
            Attacco2.DrawLine(0, -BottomFlangeWidth / 2, 0, BottomFlangeWidth / 2);

            regions.Add(Contorno2);
            regions.Add(Attacco1);
            regions.Add(Contorno4);
            regions.Add(Attacco2);
            return;
        }

        private void Draw2DDrill()
        {
            #region Macro
            // Contorno1 and Contorno2 lie on the web and both flange regions on the bottom flange,
            // all measured from the bottom left.
            MacroRegion Contorno1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion ContornoFlg1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Contorno1);
            MacroRegion ContornoFlg2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            MacroRegion Contorno2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, ContornoFlg2);

            Point2D PtA = new Point2D(0, 0);
            // Points A to P walk the web outline counter-clockwise: along the bottom, through the
            // bottom flange steps, round the lower arc, across H and I, round the upper arc,
            // through the top flange steps and back.
            Point2D PtB = new Point2D(B + (BottomFlangeThickness - D - E) * Math.Tan(F * Math.PI / 180), 0);
            Point2D PtC = new Point2D(B, BottomFlangeThickness - D - E);
            Point2D PtD = new Point2D(B, BottomFlangeThickness - D);
            Point2D PtE = new Point2D(B + D * Math.Tan(G * Math.PI / 180), BottomFlangeThickness);
            Point2D PtF = new Point2D(A, BottomFlangeThickness);
            Point2D PtG = new Point2D(A - R, BottomFlangeThickness + R);
            Point2D PtH = new Point2D(C, BottomFlangeThickness + R + (A - R - C) * Math.Tan(O * Math.PI / 180));
            Point2D PtI = new Point2D(J, Height - TopFlangeThickness - R - (H - R - J) * Math.Tan(P * Math.PI / 180));
            Point2D PtJ = new Point2D(H - R, Height - TopFlangeThickness - R);
            Point2D PtK = new Point2D(H, Height - TopFlangeThickness);
            Point2D PtL = new Point2D(I + K * Math.Tan(M * Math.PI / 180), Height - TopFlangeThickness);
            Point2D PtM = new Point2D(I, Height - TopFlangeThickness + K);
            Point2D PtN = new Point2D(I, Height - TopFlangeThickness + K + L);
            Point2D PtO = new Point2D(I + (TopFlangeThickness - K - L) * Math.Tan(N * Math.PI / 180), Height);
            Point2D PtP = new Point2D(0, Height);
            // (C − J) / (PtI.Y − PtH.Y) is minus the x change per unit of y along H→I; Q and S sit
            // R times that past x = C, and PtR is shifted a further WebThickness × tan ALFA.
            Point2D PtQ = new Point2D(C + R * ((C - J) / (PtI.Y - PtH.Y)), BottomFlangeWidth / 2 - WebThickness / 2);
            Point2D PtR = new Point2D(C + R * ((C - J) / (PtI.Y - PtH.Y)) + WebThickness * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth / 2 + WebThickness / 2);
            Point2D PtS = new Point2D(C + R * ((C - J) / (PtI.Y - PtH.Y)), BottomFlangeWidth / 2 + WebThickness / 2);

            Contorno1.DrawLine(PtA, PtB);
            Contorno1.DrawLine(PtB, PtC);
            Contorno1.DrawLine(PtC, PtD);
            Contorno1.DrawLine(PtD, PtE);
            Contorno1.DrawLine(PtE, PtF);
            // When R is 0, PtG equals PtF and PtK equals PtJ, so skipping the arc still leaves the
            // outline closed.
            if (R != 0) Contorno1.DrawArc(PtF, PtG, R);
            Contorno1.DrawLine(PtG, PtH);
            Contorno1.DrawLine(PtH, PtI);
            Contorno1.DrawLine(PtI, PtJ);
            if (R != 0) Contorno1.DrawArc(PtJ, PtK, R);
            Contorno1.DrawLine(PtK, PtL);
            Contorno1.DrawLine(PtL, PtM);
            Contorno1.DrawLine(PtM, PtN);
            Contorno1.DrawLine(PtN, PtO);
            Contorno1.DrawLine(PtO, PtP);
            Contorno1.DrawLine(PtP, PtA);

            // One line across the full flange width at x = PtB.X, where the web outline's bottom
            // edge ends.
            ContornoFlg1.DrawLine(PtB.X, 0, PtB.X, BottomFlangeWidth);

            // A triangle one WebThickness tall, centred on BottomFlangeWidth / 2.
            ContornoFlg2.DrawLine(PtQ, PtR);
            ContornoFlg2.DrawLine(PtR, PtS);
            ContornoFlg2.DrawLine(PtS, PtQ);

            Contorno2.DrawLine(0, -PtH.Y + R, -PtH.X + PtI.X - R * ((C - J) / (PtI.Y - PtH.Y)), -2 * PtH.Y + PtI.Y + 3 * R);

            regions.Add(Contorno1);
            regions.Add(ContornoFlg2);
            regions.Add(Contorno2);
            regions.Add(ContornoFlg1);

            #endregion
        }


    }
}
