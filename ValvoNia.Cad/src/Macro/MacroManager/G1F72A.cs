using System;
using devDept.Eyeshot;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F72A")]
    internal sealed class G1F72A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == Cam3D.SectionType.I)
            {

                // Each path region and contour_right is built with a sibling region as its third
                // constructor argument: path with region, path1 with contour, contour_right with
                // contour1.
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
                // A_ is the distance from the circle's centre to a chord spanning the full flange
                // width. For example, R=100 and BottomFlangeWidth=120 give A_=80, so the circle
                // centred at x = -A_ meets both flange edges at x = 0 and reaches x = R - A_ = 20
                // on the centre line. If R is below half the flange width, Math.Sqrt returns NaN
                // and every derived point is NaN.
                A_ = Math.Sqrt(Math.Pow(R, 2) - Math.Pow(BottomFlangeWidth / 2, 2));
                // ALFA is converted from degrees to radians for Math.Tan. P8 and P4 lie 2S apart
                // at y = BottomFlangeThickness, centred on x = R - A_ + y·tan(ALFA), which is the
                // contour_right line shifted right by R - A_.
                P8 = new Point2D(R - A_ - S + BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180), BottomFlangeThickness); 
                P4 = new Point2D(R - A_ + S + BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180), BottomFlangeThickness);

                //верх
                P22 = new Point2D(Height * Math.Tan((ALFA * Math.PI) / 180) + R - A_ - BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180) + S,
                    Height - BottomFlangeThickness);
                // P22 (+S) and P7 (-S) sit at y = Height - BottomFlangeThickness, and Height·tan
                // minus BottomFlangeThickness·tan equals y·tan, so this pair follows the same
                // slant up to the upper flange.
                P7 = new Point2D(Height * Math.Tan((ALFA * Math.PI) / 180) + R - A_ - BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180) - S,
                    Height - BottomFlangeThickness);

                // A straight edge plus an arc of radius S between two points 2S apart closes a
                // half-disc; at S = 0 the points coincide and only a zero-length line is drawn.
                region.DrawLine(P8, P4);
                if (S!=0) //если S=0,то дуга не рисуется
                    region.DrawArc(P4, P8, S, false);
                contour.DrawLine(P22, P7);
                if (S != 0) //если S=0, то дуга не рисуется
                    contour.DrawArc(P7, P22, S, false);
                contour1.DrawCircle(-A_, BottomFlangeWidth / 2, R);

                // The reference line runs from the origin to (Height·tan(ALFA), Height), so at
                // ALFA = 0 it is vertical at x = 0.
                contour_right.DrawLine(0, 0, Height * Math.Tan((ALFA * Math.PI) / 180), Height);
                // Each path is a bottom-flange line at the x of a +S point, spanning half the web
                // thickness plus WebRadius on each side of the flange centre line; path1 uses P22,
                // the +S point of the upper pair.
                path.DrawLine(P4.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, P4.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);
                path1.DrawLine(P22.X, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, P22.X, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);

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
                // Both front-web regions here take BottomFlangeWidth as their third constructor
                // argument instead of a sibling region.
                MacroRegion contour = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
                MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
                MacroRegion contour1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                MacroRegion region1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, contour1);

                double A_;

                // The full flange width is used because the circle is centred on y =
                // BottomFlangeWidth. For example, R=100 and width 60 give A_=80, so the circle
                // meets y = 0 at x = Height·tan(ALFA).
                A_ = Math.Sqrt(Math.Pow(R, 2) - Math.Pow(BottomFlangeWidth, 2));

                //верх
                //x- должен быть меньше с лева
                A0 = new Point2D(R - A_ - S + BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180), Height - BottomFlangeThickness);
                // A0 (-S) and A1 (+S) sit at y = Height - BottomFlangeThickness with offset
                // BottomFlangeThickness·tan, which centres them on x = R - A_ + (Height -
                // y)·tan(ALFA).
                A1 = new Point2D(R - A_ + S + BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180), Height - BottomFlangeThickness);

                //низ
                A2 = new Point2D(Height * Math.Tan((ALFA * Math.PI) / 180) + R - A_ - BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180) + S,
                    BottomFlangeThickness);
                // A2 (+S) and A3 (-S) at y = BottomFlangeThickness use (Height -
                // BottomFlangeThickness)·tan, which puts them on the same reversed slant as the
                // A0/A1 pair.
                A3 = new Point2D(Height * Math.Tan((ALFA * Math.PI) / 180) + R - A_ - BottomFlangeThickness * Math.Tan((ALFA * Math.PI) / 180) - S,
                    BottomFlangeThickness);

                contour.DrawLine(A1, A0);
                if (S != 0) //если S=0, то дуга не рисуется
                    contour.DrawArc(A0, A1, S, false);
                region.DrawLine(A3, A2);
                if (S != 0)
                    region.DrawArc(A2, A3, S, false);
                contour1.DrawCircle(-A_ + Height * Math.Tan((ALFA * Math.PI) / 180), BottomFlangeWidth, R);
                // This reference line leans toward negative x as y grows, matching the reversed
                // slant of both point pairs.
                region1.DrawLine(0, 0, -Height * Math.Tan((ALFA * Math.PI) / 180), Height);

                // No path lines are added for the U section.
                regions.Add(contour);          
                regions.Add(contour1);
                regions.Add(region1);
                regions.Add(region);
            }
        }
    }
}
