using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F72B")]
    internal sealed class G1F72B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == Cam3D.SectionType.I)
            {

                MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion path = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, region);
                MacroRegion contour = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion path1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, contour);
                MacroRegion contour1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                MacroRegion contour_right = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, contour1);
                // по греб. ст. I п. по дуге
                Point2D P22 = new Point2D();   //х -
                Point2D P7 = new Point2D();    //х +
                //по греб. ст. I п. по профилю
                Point2D P8 = new Point2D();    //х -
                Point2D P4 = new Point2D();    //х +
                //x- должен быть меньше с лева
                double A_;
                // A_ is the circle centre's distance to a chord spanning the full flange width.
                // For example, R=50 and BottomFlangeWidth=80 give A_=30, so the circle centred at
                // x = Height·tan(ALFA) - 30 meets both flange edges at x = Height·tan(ALFA). If R
                // is below half the width, Math.Sqrt returns NaN.
                A_ = Math.Sqrt(Math.Pow(R, 2) - Math.Pow(BottomFlangeWidth / 2, 2));
                // P8 (-S) and P4 (+S) lie 2S apart at y = Height - BottomFlangeThickness with
                // offset BottomFlangeThickness·tan, which centres them on x = R - A_ + (Height -
                // y)·tan(ALFA).
                P8 = new Point2D(R - A_ - S + BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180), Height - BottomFlangeThickness);
                P4 = new Point2D(R - A_ + S + BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180), Height - BottomFlangeThickness);

                //верх
                P22 = new Point2D(Height * Math.Tan((ALFA * Math.PI) / 180) + R - A_ - BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180) - S,
                    BottomFlangeThickness);
                // P22 (-S) and P7 (+S) at y = BottomFlangeThickness lie on the same centre line.
                // With Height=200, BottomFlangeThickness=10, ALFA=45, R=50 and A_=30, their centre
                // x is 190 + 20 = 210.
                P7 = new Point2D(Height * Math.Tan((ALFA * Math.PI) / 180) + R - A_ - BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180) + S,
                    BottomFlangeThickness);

                // A line plus an arc of radius S between points 2S apart closes a half-disc;
                // skipping the arc at S = 0 leaves only a zero-length line.
                region.DrawLine(P4, P8);
                if (S != 0) //если S=0, то дуга не рисуется
                    region.DrawArc(P8, P4, S, false);
                contour.DrawLine(P22, P7);
                if (S != 0) //если S=0, то дуга не рисуется
                    contour.DrawArc(P7, P22, S, false);
                contour1.DrawCircle(-A_ + Height * Math.Tan((ALFA * Math.PI) / 180), BottomFlangeWidth / 2, R);

                // The line from the origin to (-Height·tan(ALFA), Height) has the same slope as
                // the half-round centres, offset from them by R - A_.
                contour_right.DrawLine(0, 0, -Height * Math.Tan((ALFA * Math.PI) / 180), Height);
                // Both paths sit at the x of a +S point, P4 and P7, and cover half the web
                // thickness plus WebRadius on each side of the flange centre line.
                path.DrawLine(P4.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, P4.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);
                path1.DrawLine(P7.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, P7.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);

                regions.Add(region);
                regions.Add(contour1);
                regions.Add(contour_right);
                regions.Add(contour);
                regions.Add(path);
                regions.Add(path1);
            }
            if (macro.Part.GetProfile().Type == Cam3D.SectionType.U)
            {
                Point2D A0 = new Point2D();
                Point2D A1 = new Point2D();
                Point2D A2 = new Point2D();
                Point2D A3 = new Point2D();
                MacroRegion contour = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
                MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
                MacroRegion contour1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, contour1);
                double A_;

                // The full width is used because the circle is centred on y = BottomFlangeWidth at
                // x = -A_, so it crosses y = 0 at x = 0; the result is NaN if R is smaller than
                // the width.
                A_ = Math.Sqrt(Math.Pow(R, 2) - Math.Pow(BottomFlangeWidth, 2));

                //низ
                //x- должен быть меньше с лева
                A0 = new Point2D(R - A_ - S + BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180), BottomFlangeThickness);
                // A0 (-S) and A1 (+S) at y = BottomFlangeThickness centre on x = R - A_ +
                // y·tan(ALFA), the slope of region1's line.
                A1 = new Point2D(R - A_ + S + BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180), BottomFlangeThickness);

                //верх
                A2 = new Point2D(Height * Math.Tan((ALFA * Math.PI) / 180) + R - A_ - BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180) + S,
                    Height - BottomFlangeThickness);
                // A2 (+S) and A3 (-S) at y = Height - BottomFlangeThickness reduce to (Height -
                // BottomFlangeThickness)·tan, which is y·tan, so they follow the same slant.
                A3 = new Point2D(Height * Math.Tan((ALFA * Math.PI) / 180) + R - A_ - BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180) - S,
                    Height - BottomFlangeThickness);

                // contour holds the lower half-round and region holds the upper one; each arc is
                // dropped when S is zero.
                contour.DrawLine(A0, A1);
                if (S != 0) //если S=0, то дуга не рисуется
                    contour.DrawArc(A1, A0, S, false);
                region.DrawLine(A2, A3);
                if (S != 0) //если S=0, то дуга не рисуется
                    region.DrawArc(A3, A2, S, false);
                contour1.DrawCircle(-A_, BottomFlangeWidth, R);
                // This reference line leans toward positive x as y grows, matching both point
                // pairs.
                region1.DrawLine(0, 0, Height * Math.Tan((ALFA * Math.PI) / 180), Height);
               
                // No path lines are added for the U section.
                regions.Add(contour);
                regions.Add(contour1);
                regions.Add(region1);
                regions.Add(region);
            }
        }
    }
}
