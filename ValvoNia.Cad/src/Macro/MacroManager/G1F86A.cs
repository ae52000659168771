/*
 * Builds the flat outlines for the G1F86A macro: three closed shapes on the bottom flange, a small
 * triangle at the foot and at the head of the front web, and one straight cut line on each flange.
 * Every coordinate comes from the section sizes and the parameters A, ALFA and BETA. The angles
 * are in degrees and are turned into radians before Math.Tan. Each shape is a chain of DrawLine
 * calls that returns to its first point, and all seven regions are then added to regions.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F86A")]
    sealed class G1F86A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // webBottom is created first because bottomFlangeCut takes it as a constructor
            // argument, and webTop does the same for topFlangeCut.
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

            firstPt1 = new Point2D(0, WebThickness - A);
            // X1 = (BottomFlangeWidth - WebThickness) * tan(BETA). With BETA 45, BottomFlangeWidth
            // 200 and WebThickness 10, X1 is 190; the second shape reuses it.
            firstPt2 = new Point2D((BottomFlangeWidth - WebThickness) * Math.Tan(BETA * Math.PI / 180), WebThickness - A);
            firstPt3 = new Point2D((BottomFlangeWidth - WebThickness) * Math.Tan(BETA * Math.PI / 180), WebThickness);
            // The edge from firstPt3 to firstPt4 loses X1 over a rise of BottomFlangeWidth -
            // WebThickness, so it leans BETA degrees from the Y axis.
            firstPt4 = new Point2D(0, BottomFlangeWidth);

            secondPt1 = new Point2D(0, 0);
            // This shape shares the edge along y = WebThickness - A with the first one. Its edge
            // from secondPt2 to secondPt3 leans ALFA degrees and gains (WebThickness - A) *
            // tan(ALFA) in X over that height.
            secondPt2 = new Point2D((BottomFlangeWidth - WebThickness) * Math.Tan(BETA * Math.PI / 180) + (WebThickness - A) * Math.Tan(ALFA * Math.PI / 180), 0);
            secondPt3 = new Point2D((BottomFlangeWidth - WebThickness) * Math.Tan(BETA * Math.PI / 180), WebThickness - A);
            secondPt4 = new Point2D(0, WebThickness - A);

            // A triangle at the far edge, with a vertical leg WebThickness - A high and a
            // hypotenuse sloped at ALFA. When A equals WebThickness, all three points fall on (0,
            // BottomFlangeWidth).
            thirdPt1 = new Point2D((WebThickness - A) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth - WebThickness + A);
            thirdPt2 = new Point2D((WebThickness - A) * Math.Tan(BETA * Math.PI / 180) + (WebThickness - A) * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);
            thirdPt3 = new Point2D((WebThickness - A) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth);

            webBottomPt1 = new Point2D(0, 0);
            // The triangle's base is (BottomFlangeThickness - A) * tan(ALFA). webTop repeats the
            // same triangle with its base at y = Height.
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

            // The line starts at firstPt2.X shifted by the web triangle's base and ends at that
            // base on the far edge. With A 2 and a base of 10, it runs from (200, 8) to (10, 200).
            bottomFlangeCut.DrawLine(firstPt2.X + webBottomPt2.X, firstPt2.Y, webBottomPt2.X, BottomFlangeWidth);
            // Uses the same X values, with Y mirrored across the width, so the line ends on y = 0.
            topFlangeCut.DrawLine(firstPt2.X + webBottomPt2.X, BottomFlangeWidth - firstPt2.Y, webBottomPt2.X, 0);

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
