/*
 * Builds six regions from one set of points: a front web triangle, a back web quadrilateral, and a
 * bottom flange outline and a top flange triangle. Each flange region is created with a front web
 * region that holds a matching corner piece. Height·tan(ALFA) recurs as the horizontal run of an
 * edge that leans ALFA degrees over the full height. Each region is closed by drawing its edges
 * back to its start point, and all six are then added to regions.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F96A")]
    internal sealed class G1F96A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mainRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft,BottomFlangeWidth);
            MacroRegion topMainRegion, topLeftRegion;
            MacroRegion bottomMainRegion, bottomLeftRegion;
            MacroRegion backMainRegion;

            bottomLeftRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            topLeftRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            backMainRegion = new MacroRegion(PartPlane.BackWeb, OriginType.BottomLeft);
            bottomMainRegion = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, bottomLeftRegion);
            topMainRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, topLeftRegion);

            Point2D Point1 = new Point2D(0, 0);
            // Height 100 and ALFA 45 make Height·tan(ALFA) equal to 100, so for B 30 Point2 is
            // (130, 0), and Point3 and Point4 sit at x 100.
            Point2D Point2 = new Point2D(B + Height * Math.Tan(ALFA * Math.PI / 180), 0);
            Point2D Point3 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth - A);
            Point2D Point4 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);
            Point2D Point5 = new Point2D(0, BottomFlangeWidth);
            Point2D Point6 = new Point2D(D, TopFlangeWidth);
            Point2D Point7 = new Point2D(0, 0);
            // Point8 pulls D back in proportion to TopFlangeThickness over TopFlangeWidth - C; for
            // example, D 40, width 100, C 60 and thickness 10 give x 30.
            Point2D Point8 = new Point2D(D-TopFlangeThickness * (D/(TopFlangeWidth-C)), 0);
            Point2D Point9;
            // When A equals BottomFlangeWidth the else branch is taken, so the divisor is never
            // zero when evaluated. When A exceeds the width the divisor is negative and Point9
            // moves right; for example, B 30, width 100, A 120 and thickness 10 add 15.
            if (A > BottomFlangeWidth) Point9 = new Point2D(B + Height * Math.Tan(ALFA * Math.PI / 180) - BottomFlangeThickness * ((B) / (BottomFlangeWidth-A)), Height);
            else Point9 = new Point2D(B + Height * Math.Tan(ALFA * Math.PI / 180), Height);
            Point2D Point10 = new Point2D(0, Height);
            Point2D Point11 = new Point2D(0, C);
            Point2D Point12 = new Point2D(0, TopFlangeWidth);
            Point2D Point13 = new Point2D(0, 0);
            Point2D Point14 = new Point2D(Height * Math.Tan(ALFA * Math.PI / 180), 0);
            Point2D Point15 = new Point2D(0, Height);
            Point2D Point16 = new Point2D(0, Height);
            Point2D Point17 = new Point2D(0, Height - TopFlangeThickness);
            Point2D Point18 = new Point2D(D, Height);
            // Point19 offsets D by TopFlangeThickness·tan(ALFA), so topLeftRegion's edge from
            // Point19 to Point18 leans at the same slope as the web triangle's.
            Point2D Point19 = new Point2D(D +TopFlangeThickness * Math.Tan(ALFA * Math.PI / 180), Height - TopFlangeThickness);
            // Point21 lies on the triangle's edge from Point14 to Point15 at y =
            // BottomFlangeThickness, so bottomLeftRegion is the part of that triangle below that
            // height.
            Point2D Point21 = new Point2D((Height-BottomFlangeThickness) * Math.Tan(ALFA * Math.PI / 180), BottomFlangeThickness);
            Point2D Point22 = new Point2D(0, BottomFlangeThickness);

            bottomMainRegion.DrawLine(Point1, Point2);
            bottomMainRegion.DrawLine(Point2, Point3);
            bottomMainRegion.DrawLine(Point3, Point4);
            bottomMainRegion.DrawLine(Point4, Point5);
            bottomMainRegion.DrawLine(Point5, Point1);

            topMainRegion.DrawLine(Point11, Point12);
            topMainRegion.DrawLine(Point12, Point6);
            topMainRegion.DrawLine(Point6, Point11);

            mainRegion.DrawLine(Point13, Point14);
            mainRegion.DrawLine(Point14, Point15);
            mainRegion.DrawLine(Point15, Point13);

            bottomLeftRegion.DrawLine(Point13, Point14);
            bottomLeftRegion.DrawLine(Point14, Point21);
            bottomLeftRegion.DrawLine(Point21, Point22);
            bottomLeftRegion.DrawLine(Point22, Point13);

            topLeftRegion.DrawLine(Point16, Point17);
            topLeftRegion.DrawLine(Point17, Point19);
            topLeftRegion.DrawLine(Point19, Point18);
            topLeftRegion.DrawLine(Point18, Point16);

            backMainRegion.DrawLine(Point7, Point8);
            backMainRegion.DrawLine(Point8, Point9);
            backMainRegion.DrawLine(Point9, Point10);
            backMainRegion.DrawLine(Point10, Point7);

            regions.Add(mainRegion);
            regions.Add(bottomMainRegion);
            regions.Add(topMainRegion);
            regions.Add(bottomLeftRegion);
            regions.Add(topLeftRegion);
            regions.Add(backMainRegion);
        }
    }
}
