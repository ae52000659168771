/*
 * Builds the 2D cut outline for one web end and adds four regions to regions: a closed web contour
 * on the front web, a straight mark across the top flange, a closed six-point contour on the
 * bottom flange, and one line in a front-web region tied to the bottom flange. Angles ALFA, A, B,
 * C and D are in degrees and converted to radians before Math.Tan, Math.Sin or Math.Cos. The web
 * contour runs from the origin along the bottom, up a slope tilted by ALFA with an R arc at each
 * flange, across the top and back down the left edge, so it closes.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager;

[MacroModeler(RobotName = "G1F15B")]
internal sealed class G1F15B : MacroManagerBase
{
    protected override void Draw2D()
    {
        var mainWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
        var REGION_3_RECT = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, mainWebRegion);
        var bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
        var bottomWebRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, bottomFlange);

        // Horizontal run of an edge tilted ALFA over the web's clear height; for example Height
        // 200, TopFlangeThickness 10 and ALFA 45 give a topShift of 190.
        var topShift = (Height - TopFlangeThickness) * Math.Tan(ALFA * Math.PI / 180);
        // Same tilt over the bottom flange thickness only, so the slope starts bottomShift from X
        // = 0 at the flange face.
        var bottomShift = BottomFlangeThickness * Math.Tan(ALFA * Math.PI / 180);

        var leftTopPoint = new Point2D(0, Height);
        // The top end is offset from topShift by TopFlangeThickness times tan B, so B tilts the
        // last segment before the top edge.
        var rightPointMain = new Point2D(topShift + TopFlangeThickness * Math.Tan(B * Math.PI / 180), Height);
        var secondPointElibseInMainReg = new Point2D(topShift, Height - TopFlangeThickness);
        var centerPointRMain = new Point2D(topShift + R, Height - TopFlangeThickness);
        // Tangent point of the upper R arc; with ALFA = 0 it sits straight below the arc start, R
        // under Height - TopFlangeThickness.
        var leftPointMain = new Point2D(topShift - R * Math.Sin(ALFA * Math.PI / 180), Height - TopFlangeThickness - R * Math.Cos(ALFA * Math.PI / 180));

        // Tangent point of the lower R arc, mirroring leftPointMain; with ALFA = 0 it sits R
        // straight above (bottomShift, BottomFlangeThickness).
        var rightPointTop = new Point2D(bottomShift + R * Math.Sin(ALFA * Math.PI / 180), BottomFlangeThickness + R * Math.Cos(ALFA * Math.PI / 180));
        var centerPointR = new Point2D(bottomShift + R, BottomFlangeThickness);
        var secondPointElibseInBottomReg = new Point2D(bottomShift, BottomFlangeThickness);
        var leftPointBottom = new Point2D(bottomShift + BottomFlangeThickness * Math.Tan(A * Math.PI / 180), 0);
        var originPoint = new Point2D(0, 0);

        // The six bottom-flange points all share rightPointTop.X and span Y from BottomFlangeWidth
        // / 2 - WebThickness / 2 to BottomFlangeWidth / 2 + WebThickness / 2, the web's footprint
        // centred across the flange; points 2 and 5 step out in X by tan D and tan C.
        var bottomFlangePoint_1 = new Point2D(rightPointTop.X, BottomFlangeWidth / 2 - WebThickness / 2);
        var bottomFlangePoint_2 = new Point2D(rightPointTop.X + (WebThickness - E - F) * Math.Tan(D * Math.PI / 180), BottomFlangeWidth / 2 - WebThickness / 2);
        var bottomFlangePoint_3 = new Point2D(rightPointTop.X, BottomFlangeWidth / 2 + WebThickness / 2 - E - F);
        var bottomFlangePoint_4 = new Point2D(rightPointTop.X, BottomFlangeWidth / 2 + WebThickness / 2 - E);
        var bottomFlangePoint_5 = new Point2D(rightPointTop.X + E * Math.Tan(C * Math.PI / 180), BottomFlangeWidth / 2 + WebThickness / 2);
        var bottomFlangePoint_6 = new Point2D(rightPointTop.X, BottomFlangeWidth / 2 + WebThickness / 2);

        // Drawing main top flange
        REGION_3_RECT.DrawLine(rightPointMain.X, 0, rightPointMain.X, TopFlangeWidth);

        // bottom region
        mainWebRegion.DrawLine(originPoint, leftPointBottom);
        mainWebRegion.DrawLine(leftPointBottom, secondPointElibseInBottomReg);
        mainWebRegion.DrawLine(secondPointElibseInBottomReg, centerPointR);
        // With R = 0, centerPointR and rightPointTop both resolve to (bottomShift,
        // BottomFlangeThickness), so a straight DrawLine is used rather than DrawArc with a zero
        // radius.
        if (R == 0)
            mainWebRegion.DrawLine(centerPointR, rightPointTop);
        else
            mainWebRegion.DrawArc(centerPointR, rightPointTop, R);

        mainWebRegion.DrawLine(rightPointTop, leftPointMain);
        // Same R = 0 case for the upper arc, where leftPointMain and centerPointRMain both become
        // (topShift, Height - TopFlangeThickness).
        if (R == 0)
            mainWebRegion.DrawLine(leftPointMain, centerPointRMain);
        else
            mainWebRegion.DrawArc(leftPointMain, centerPointRMain, R);

        mainWebRegion.DrawLine(centerPointRMain, secondPointElibseInMainReg);
        mainWebRegion.DrawLine(secondPointElibseInMainReg, rightPointMain);
        mainWebRegion.DrawLine(rightPointMain, leftTopPoint);
        mainWebRegion.DrawLine(leftTopPoint, originPoint);

        // Drawing bottom flange
        bottomFlange.DrawLine(bottomFlangePoint_1, bottomFlangePoint_2);
        bottomFlange.DrawLine(bottomFlangePoint_2, bottomFlangePoint_3);
        bottomFlange.DrawLine(bottomFlangePoint_3, bottomFlangePoint_4);
        bottomFlange.DrawLine(bottomFlangePoint_4, bottomFlangePoint_5);
        bottomFlange.DrawLine(bottomFlangePoint_5, bottomFlangePoint_6);
        bottomFlange.DrawLine(bottomFlangePoint_6, bottomFlangePoint_1);

        // Runs from Y = -rightPointTop.Y to an X of leftPointMain.X - rightPointTop.X, offsetting
        // the slope's end points by the lower tangent point.
        bottomWebRegion.DrawLine(0, -rightPointTop.Y, -rightPointTop.X + leftPointMain.X, Height - rightPointTop.Y - 2 * TopFlangeThickness - 2 * R * Math.Cos(ALFA * Math.PI / 180));

        regions.Add(mainWebRegion);
        regions.Add(REGION_3_RECT);
        regions.Add(bottomFlange);
        regions.Add(bottomWebRegion);
    }
}
