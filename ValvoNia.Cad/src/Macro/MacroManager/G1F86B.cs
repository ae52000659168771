/*
 * Builds the flat outlines for the G1F86B macro: three closed shapes on the bottom flange, a small
 * triangle at the foot and at the head of the front web, and one cut line on each flange. The
 * first shape's slanted edge ends at the origin. The second shape runs along y =
 * BottomFlangeWidth, and the triangle stands on y = 0. Angles ALFA and BETA are in degrees and are
 * converted to radians before Math.Tan. Each shape is closed back to its first point, and the
 * seven regions are then added to regions.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F86B")]
    sealed class G1F86B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Declared before the cut regions because bottomFlangeCut takes webBottom in its
            // constructor, just as topFlangeCut takes webTop.
            MacroRegion webBottom = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            MacroRegion bottomFlangeCut; MacroRegion webTop; MacroRegion topFlangeCut;
            MacroRegion firstFlange; MacroRegion secondFlange; MacroRegion thirdFlange;

            Point2D firstPt1; Point2D firstPt2; Point2D firstPt3; Point2D firstPt4;
            Point2D secondPt1; Point2D secondPt2; Point2D secondPt3; Point2D secondPt4;
            Point2D thirdPt1; Point2D thirdPt2; Point2D thirdPt3;
            Point2D webBottomPt1; Point2D webBottomPt2; Point2D webBottomPt3;
            Point2D webTopPt1; Point2D webTopPt2; Point2D webTopPt3;

            bottomFlangeCut = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, webBottom);
            webTop = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            topFlangeCut = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, webTop);

            firstFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
            secondFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);
            thirdFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Height);

            firstPt1 = new Point2D(0, BottomFlangeWidth - WebThickness + A);
            // X1 = (BottomFlangeWidth - WebThickness) * tan(BETA) sits on the line y =
            // BottomFlangeWidth - WebThickness + A. With width 200, thickness 10, A 2 and BETA 45,
            // this gives (190, 192).
            firstPt2 = new Point2D((BottomFlangeWidth - WebThickness) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth - WebThickness + A);
            firstPt3 = new Point2D((BottomFlangeWidth - WebThickness) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth - WebThickness);
            // The edge from firstPt3 down to the origin drops BottomFlangeWidth - WebThickness
            // while losing X1, so it leans BETA degrees from the Y axis.
            firstPt4 = new Point2D(0, 0);

            secondPt1 = new Point2D(0, BottomFlangeWidth);
            // The far edge of this shape is wider by (WebThickness - A) * tan(ALFA), the run of
            // its ALFA-sloped side over the strip height.
            secondPt2 = new Point2D((BottomFlangeWidth - WebThickness) * Math.Tan(BETA * Math.PI / 180) + (WebThickness - A) * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);
            secondPt3 = new Point2D((BottomFlangeWidth - WebThickness) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth - WebThickness + A);
            secondPt4 = new Point2D(0, BottomFlangeWidth - WebThickness + A);

            // A triangle with a vertical leg from y = 0 up to WebThickness - A at x =
            // (WebThickness - A) * tan(BETA), and an ALFA-sloped hypotenuse; when A equals
            // WebThickness it becomes a single point.
            thirdPt1 = new Point2D((WebThickness - A) * Math.Tan(BETA * Math.PI / 180), WebThickness - A);
            thirdPt2 = new Point2D((WebThickness - A) * Math.Tan(BETA * Math.PI / 180) + (WebThickness - A) * Math.Tan(ALFA * Math.PI / 180), 0);
            thirdPt3 = new Point2D((WebThickness - A) * Math.Tan(BETA * Math.PI / 180), 0);

            webBottomPt1 = new Point2D(0, 0);
            // The base is (BottomFlangeThickness - A) * tan(ALFA); with thickness 12, A 2 and ALFA
            // 45 it is 10.
            webBottomPt2 = new Point2D((BottomFlangeThickness - A) * Math.Tan(ALFA * Math.PI / 180), 0);
            webBottomPt3 = new Point2D(0, BottomFlangeThickness - A);
            webTopPt1 = new Point2D(0, Height - BottomFlangeThickness + A);
            webTopPt2 = new Point2D((BottomFlangeThickness - A) * Math.Tan(ALFA * Math.PI / 180), Height);
            webTopPt3 = new Point2D(0, Height);

            firstFlange.DrawLine(firstPt1, firstPt2);
            firstFlange.DrawLine(firstPt2, firstPt3);
            firstFlange.DrawLine(firstPt3, firstPt4);
            firstFlange.DrawLine(firstPt4, firstPt1);

            secondFlange.DrawLine(secondPt1, secondPt2);
            secondFlange.DrawLine(secondPt2, secondPt3);
            secondFlange.DrawLine(secondPt3, secondPt4);
            secondFlange.DrawLine(secondPt4, secondPt1);

            thirdFlange.DrawLine(thirdPt1, thirdPt2);
            thirdFlange.DrawLine(thirdPt2, thirdPt3);
            thirdFlange.DrawLine(thirdPt3, thirdPt1);

            webBottom.DrawLine(webBottomPt1, webBottomPt2);
            webBottom.DrawLine(webBottomPt2, webBottomPt3);
            webBottom.DrawLine(webBottomPt3, webBottomPt1);

            webTop.DrawLine(webTopPt1, webTopPt2);
            webTop.DrawLine(webTopPt2, webTopPt3);
            webTop.DrawLine(webTopPt3, webTopPt1);

            // Runs from firstPt2.X plus the web base, at the first shape's strip line, to x =
            // webBottomPt2.X on y = 0. With the numbers above, that is (200, 192) to (10, 0).
            bottomFlangeCut.DrawLine(firstPt2.X + webBottomPt2.X, firstPt2.Y, webBottomPt2.X, 0);
            // Starts at y = BottomFlangeThickness - A and ends at the far edge y =
            // BottomFlangeWidth.
            topFlangeCut.DrawLine(firstPt2.X + webBottomPt2.X, BottomFlangeThickness - A, webBottomPt2.X, BottomFlangeWidth);

            regions.Add(firstFlange);
            regions.Add(secondFlange);
            regions.Add(thirdFlange);

            regions.Add(webBottom);
            regions.Add(bottomFlangeCut);
            regions.Add(webTop);

            regions.Add(topFlangeCut);
        }
    }
}
