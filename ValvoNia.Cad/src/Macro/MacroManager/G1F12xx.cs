/*
 * Five profile-cut macros are defined here, each registered by robot name through its attribute,
 * and each overrides Draw2D. Every Draw2D builds a closed web outline in a FrontWeb region with a
 * bottom-left origin, from points computed from the inherited dimensions. It then builds a
 * BottomFlange region from that web region, draws one straight flange line in it, and adds the
 * regions to the inherited regions list in drawing order. A zero radius gives a sharp corner, and
 * a nonzero one gives an arc. G1F127A also adds a third flange cut region.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.MacroManager;
using ValvoNia.Base;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F124")]
    internal sealed class G1F124 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            // The outline runs A through L and back to A. Each segment starts where the previous
            // one ended, so the chain stays closed.
            MacroRegion OpenRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D pointA = new Point2D(0, 0);
            // With TopFlangeThickness 20, A 5, B 5 and ALFA 45, pointB is (10, 0) and pointC is
            // (0, 10), so B–C is a 45° bevel. D–E is then a second bevel over the last B of
            // height, using BETA.
            Point2D pointB = new Point2D(((TopFlangeThickness - A - B) * Math.Tan(ALFA * Math.PI / 180)), 0);
            Point2D pointC = new Point2D((0), (TopFlangeThickness - A - B));
            Point2D pointD = new Point2D((0), (TopFlangeThickness - B));
            Point2D pointE = new Point2D((B * Math.Tan(BETA * Math.PI / 180)), (TopFlangeThickness));
            Point2D pointF = new Point2D((R), (BottomFlangeThickness));
            Point2D pointG = new Point2D((0), (BottomFlangeThickness + R));
            Point2D pointH = new Point2D((0), (C));
            // With D 3 and Q 5, Asin gives cos 0.8, so pointI.Y is C + 5 + 4 = C + 9. A nonzero Q
            // larger than D is required, because |D/Q| > 1 makes Math.Asin return NaN.
            Point2D pointI = new Point2D((D), (Q == 0 ? C : C + Q + Q * Math.Cos(Math.Asin(D / Q))));
            Point2D pointJ = new Point2D((D), (Height - TopFlangeThickness - Math.Abs(S)));
            Point2D pointK = new Point2D((D + Math.Abs(S)), (Height - TopFlangeThickness));
            Point2D pointL = new Point2D((0), (Height - TopFlangeThickness));


            OpenRegion.DrawLine(pointA, pointB);
            OpenRegion.DrawLine(pointB, pointC);
            OpenRegion.DrawLine(pointC, pointD);
            OpenRegion.DrawLine(pointD, pointE);
            OpenRegion.DrawLine(pointE, pointF);
            // A zero R keeps the F–G corner sharp. Otherwise both points sit R from the corner,
            // and an arc of radius R joins them.
            if (R == 0)
                OpenRegion.DrawLine(pointF, pointG);
            else
                OpenRegion.DrawArc(pointF, pointG, R, false);
            OpenRegion.DrawLine(pointG, pointH);
            if (Q == 0)
                OpenRegion.DrawLine(pointH, pointI);
            else
                OpenRegion.DrawArc(pointH, pointI, Q, false);
            OpenRegion.DrawLine(pointI, pointJ);
            // pointJ and pointK are both built from |S|, so the sign only picks the arc direction.
            // For example, S = -4 draws from K back to J with radius 4. Zero gives a straight
            // chamfer.
            if (S > 0)
            {
                OpenRegion.DrawArc(pointJ, pointK, S, false);
            }
            else if (S < 0)
            {
                OpenRegion.DrawArc(pointK, pointJ, -S, false);
            }
            else
            {
                OpenRegion.DrawLine(pointJ, pointK);
            }
            OpenRegion.DrawLine(pointK, pointL);
            OpenRegion.DrawLine(pointL, pointA);


            // The flange region is built from OpenRegion. It gets one line across the flange at
            // the bevel foot pointB.X, from 0 to TopFlangeWidth.
            MacroRegion BottomFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, OpenRegion);
            BottomFlangeRegion.DrawLine(pointB.X, 0, pointB.X, TopFlangeWidth);

            regions.Add(OpenRegion);
            regions.Add(BottomFlangeRegion);
        }
    }


    [MacroModeler(RobotName = "G1F125")]
    internal sealed class G1F125 : MacroManagerBase
    {

        protected override void Draw2D()
        {
            MacroRegion OpenRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D pointA = new Point2D(0, 0);
            Point2D pointB = new Point2D(((TopFlangeThickness - A - B) * Math.Tan(ALFA * Math.PI / 180)), 0);
            Point2D pointC = new Point2D((0), (TopFlangeThickness - A - B));
            Point2D pointD = new Point2D((0), (TopFlangeThickness - B));
            Point2D pointE = new Point2D((B * Math.Tan(BETA * Math.PI / 180)), (TopFlangeThickness));
            // The geometry matches G1F124 with no Q curve: the back edge runs at x = C, and the
            // bottom round R ends on that edge.
            Point2D pointF = new Point2D((C) + R, (BottomFlangeThickness));
            Point2D pointG = new Point2D((C), (BottomFlangeThickness + R));
            Point2D pointH = new Point2D((C), (Height - TopFlangeThickness - Math.Abs(S)));
            Point2D pointI = new Point2D((C) + Math.Abs(S), (Height - TopFlangeThickness));
            Point2D pointJ = new Point2D((0), (Height - TopFlangeThickness));


            OpenRegion.DrawLine(pointA, pointB);
            OpenRegion.DrawLine(pointB, pointC);
            OpenRegion.DrawLine(pointC, pointD);
            OpenRegion.DrawLine(pointD, pointE);
            OpenRegion.DrawLine(pointE, pointF);
            if (R == 0)
                OpenRegion.DrawLine(pointF, pointG);
            else
                OpenRegion.DrawArc(pointF, pointG, R, false);

            OpenRegion.DrawLine(pointG, pointH);
            // The same sign rule as G1F124 applies. |S| fixes pointH and pointI, and the sign only
            // picks the arc direction.
            if (S > 0)
            {
                OpenRegion.DrawArc(pointH, pointI, S, false);
            }
            else if (S < 0)
            {
                OpenRegion.DrawArc(pointI, pointH, -S, false);
            }
            else
            {
                OpenRegion.DrawLine(pointH, pointI);
            }
            OpenRegion.DrawLine(pointI, pointJ);
            OpenRegion.DrawLine(pointJ, pointA);


            MacroRegion BottomFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, OpenRegion);
            BottomFlangeRegion.DrawLine(pointB.X, 0, pointB.X, TopFlangeWidth);

            regions.Add(OpenRegion);
            regions.Add(BottomFlangeRegion);
        }
    }



    [MacroModeler(RobotName = "G1F126A")]
    internal sealed class G1F126A : MacroManagerBase
    {

        protected override void Draw2D()
        {
            MacroRegion BottomFlangeRegion;
            MacroRegion OpenRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D pointA = new Point2D(0, 0);
            // Length1 and Length2 are the horizontal and vertical legs of a notch whose hypotenuse
            // lies on the slanted edge. For B 6 and ALFA 30, they are 6.93 and 12, and
            // Sqrt(Length3) is 13.86.
            double Tanα = Math.Tan(ALFA * Math.PI / 180);
            double Length1 = B / Math.Cos(ALFA * Math.PI / 180);
            double Length2 = B / Math.Sin(ALFA * Math.PI / 180);

            double Length3 = (Length1 * Length1) + (Length2 * Length2);

            // EdgeLength is measured along the slanted edge from pointB up to pointC.
            double EdgeLength = A - Length2 * Math.Cos(ALFA * Math.PI / 180);

            // The first notch spans Sqrt(Length3) along the edge, and so does the second. The gap
            // between them is whatever remains, so pointC to pointH covers C along the edge.
            double BottomCurveHeight = C - (Math.Sqrt(Length3));

            Point2D pointB = new Point2D(Height * Tanα, 0);

            Point2D pointC = new Point2D(pointB.X - EdgeLength * Math.Sin(ALFA * Math.PI / 180), (EdgeLength) * Math.Cos(ALFA * Math.PI / 180));
            Point2D pointD = new Point2D(pointC.X, pointC.Y + (Length2));
            // The leg step (-Length1, +Length2) is parallel to the edge direction, so pointE lands
            // back on the slanted edge.
            Point2D pointE = new Point2D(pointC.X - (Length1), pointD.Y);
            // pointF advances BottomCurveHeight along the edge. G and H then repeat the C–D–E
            // notch shape.
            Point2D pointF = new Point2D(pointE.X - (BottomCurveHeight) * Math.Sin(ALFA * Math.PI / 180), pointE.Y + (BottomCurveHeight) * Math.Cos(ALFA * Math.PI / 180));
            Point2D pointG = new Point2D(pointF.X, pointF.Y + Length2);
            Point2D pointH = new Point2D(pointF.X - Length1, pointG.Y);
            Point2D pointI = new Point2D(0, Height);


            OpenRegion.DrawLine(pointA, pointB);
            OpenRegion.DrawLine(pointB, pointC);
            OpenRegion.DrawLine(pointC, pointD);
            OpenRegion.DrawLine(pointD, pointE);
            OpenRegion.DrawLine(pointE, pointF);
            OpenRegion.DrawLine(pointF, pointG);
            OpenRegion.DrawLine(pointG, pointH);
            OpenRegion.DrawLine(pointH, pointI);
            OpenRegion.DrawLine(pointI, pointA);


            BottomFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, OpenRegion);
            // The flange line sits at the foot of the slanted edge, x = Height·tan α, and spans
            // BottomFlangeWidth.
            BottomFlangeRegion.DrawLine(pointB.X, 0, pointB.X, BottomFlangeWidth);

            regions.Add(OpenRegion);
            regions.Add(BottomFlangeRegion);
        }
    }


    [MacroModeler(RobotName = "G1F126B")]
    internal sealed class G1F126B : MacroManagerBase
    {

        protected override void Draw2D()
        {
            MacroRegion BottomFlangeRegion;
            MacroRegion OpenRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D pointA = new Point2D(0, 0);
            double Tanα = Math.Tan(ALFA * Math.PI / 180);
            double Length1 = B / Math.Cos(ALFA * Math.PI / 180);
            double Length2 = B / Math.Sin(ALFA * Math.PI / 180);

            double Length3 = (Length1 * Length1) + (Length2 * Length2);

            double EdgeLength = A - Length1 * Math.Sin(ALFA * Math.PI / 180);

            double BottomCurveHeight = C - (Math.Sqrt(Length3));


            // The slanted edge here runs from the origin to pointH, with direction (sin α, cos α).
            // pointB is EdgeLength up that edge.
            Point2D pointB = new Point2D(EdgeLength * Math.Sin(ALFA * Math.PI / 180), (EdgeLength) * Math.Cos(ALFA * Math.PI / 180));
            Point2D pointC = new Point2D(pointB.X + Length1, pointB.Y);
            // The step (+Length1, +Length2) is parallel to the edge, so pointD returns to the edge
            // after the C notch.
            Point2D pointD = new Point2D(pointC.X, pointC.Y + Length2);
            // pointE advances BottomCurveHeight along the edge. F and G then form the second notch
            // before the edge resumes to pointH.
            Point2D pointE = new Point2D(pointD.X + (BottomCurveHeight) * Math.Sin(ALFA * Math.PI / 180), pointD.Y + (BottomCurveHeight) * Math.Cos(ALFA * Math.PI / 180));
            Point2D pointF = new Point2D(pointE.X + Length1, pointE.Y);
            Point2D pointG = new Point2D(pointF.X, pointF.Y + Length2);
            Point2D pointH = new Point2D(Height * Tanα, Height);
            Point2D pointI = new Point2D(0, Height);


            OpenRegion.DrawLine(pointA, pointB);
            OpenRegion.DrawLine(pointB, pointC);
            OpenRegion.DrawLine(pointC, pointD);
            OpenRegion.DrawLine(pointD, pointE);
            OpenRegion.DrawLine(pointE, pointF);
            OpenRegion.DrawLine(pointF, pointG);
            OpenRegion.DrawLine(pointG, pointH);
            OpenRegion.DrawLine(pointH, pointI);
            OpenRegion.DrawLine(pointI, pointA);


            BottomFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, OpenRegion);
            // The slant starts at the origin here, so the flange line sits at x = 0.
            BottomFlangeRegion.DrawLine(0, 0, 0, BottomFlangeWidth);

            regions.Add(OpenRegion);
            regions.Add(BottomFlangeRegion);
        }
    }


    [MacroModeler(RobotName = "G1F127A")]
    internal sealed class G1F127A : MacroManagerBase
    {

        protected override void Draw2D()
        {
            MacroRegion OpenRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);


            Point2D pointO = new Point2D(0, 0);
            Point2D pointA = new Point2D(A, 0);
            Point2D pointB = new Point2D(F + B, C);
            Point2D pointC = new Point2D(F, D);
            Point2D pointD = new Point2D(0, Height);

            // This gives the arc that the R > 0 branch draws in place of corner pointB. It is
            // joined by a line from pointA and a line to pointC.
            Arc2D arc = MacroRegion.GetArcFromLines(pointA, pointB, pointC, R);

            OpenRegion.DrawLine(pointO, pointA);
            // A zero R keeps the corner sharp at pointB.
            if (R == 0)
            {
                OpenRegion.DrawLine(pointA, pointB);
                OpenRegion.DrawLine(pointB, pointC);
            }
            else
            {
                OpenRegion.DrawLine(pointA, arc.StartPoint);
                OpenRegion.DrawArc(arc.StartPoint, arc.EndPoint, arc.Radius, false);
                OpenRegion.DrawLine(arc.EndPoint, pointC);
            }
            OpenRegion.DrawLine(pointC, pointD);
            OpenRegion.DrawLine(pointD, pointO);


            MacroRegion BottomFlangeRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, OpenRegion);
            // The flange line sits at pointA.X, where the web's bottom edge ends.
            BottomFlangeRegion.DrawLine(pointA.X, 0, pointA.X, BottomFlangeWidth);

            MacroRegion BottomFlangeCutRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, BottomFlangeThickness + WebRadius);

            Point2D Pta = new Point2D(0, BottomFlangeWidth);
            // The web-thickness slot is centred across the flange width. With BottomFlangeWidth
            // 200 and WebThickness 10, it spans y 95 to 105.
            Point2D Ptb = new Point2D(A, BottomFlangeWidth / 2 - WebThickness / 2);
            Point2D Ptc = new Point2D(A, BottomFlangeWidth / 2 + WebThickness / 2);
            Point2D Ptd = new Point2D(A + G, 0);

            Point2D Ptg = new Point2D(A + G, BottomFlangeWidth);

            Point2D Pth = new Point2D(A + G, BottomFlangeWidth / 2 - WebThickness / 2);
            Point2D Pti = new Point2D(A + G, BottomFlangeWidth / 2 + WebThickness / 2);
            Point2D Ptj = new Point2D(0, 0);

            // The outline traces a rectangle from x = 0 to A + G over the full flange width. A
            // slot of web thickness is cut into it from x = A + G back to x = A.
            BottomFlangeCutRegion.DrawLine(Ptj, Ptd);
            BottomFlangeCutRegion.DrawLine(Ptd, Pth);
            BottomFlangeCutRegion.DrawLine(Pth, Ptb);
            BottomFlangeCutRegion.DrawLine(Ptb, Ptc);
            BottomFlangeCutRegion.DrawLine(Ptc, Pti);
            BottomFlangeCutRegion.DrawLine(Pti, Ptg);
            BottomFlangeCutRegion.DrawLine(Ptg, Pta);
            BottomFlangeCutRegion.DrawLine(Pta, Ptj);

            // The regions are added in order: the web outline first, then the flange line, then
            // the flange cut.
            regions.Add(OpenRegion);
            regions.Add(BottomFlangeRegion);
            regions.Add(BottomFlangeCutRegion);
        }
    }
}
