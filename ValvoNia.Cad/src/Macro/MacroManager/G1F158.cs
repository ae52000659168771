using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F158")]
    internal sealed class G1F158 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // The loop runs from origin out to the H bevel, back to X = A, then diagonally to
            // copeStart on the left edge. It continues up to arcStart, round to arcEnd on the top
            // edge, back to topLeft and down to origin.
            if (macro.Part.GetProfile().Type == ValvoNia.Cad.Cam3D.SectionType.I) {
                var frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, frontWeb);
                var flangeCut = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                var flangeCutWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, flangeCut);

                var origin = new Point2D(0, 0);
                var bevelBottom = new Point2D(A + BottomFlangeThickness * System.Math.Tan(H * System.Math.PI / 180), 0);
                var bevelTop = new Point2D(A, BottomFlangeThickness);
                var copeStart = new Point2D(0, TopFlangeThickness + B);
                var arcStart = new Point2D(0, Height - R);
                var arcEnd = new Point2D(R, Height);
                var topLeft = new Point2D(0, Height);
                // The cut spans WebThickness centred on TopFlangeWidth / 2 at X = A. Its notch
                // rises from F to F + E above the lower edge, and the tip moves along X by the
                // remaining WebThickness - E - F times tan(ALFA).
                var cutBottom = new Point2D(A, TopFlangeWidth / 2 - WebThickness / 2);
                var cutBevel = new Point2D(A + F * System.Math.Tan(BETA * System.Math.PI / 180), TopFlangeWidth / 2 - WebThickness / 2);
                var cutNotchBottom = new Point2D(A, TopFlangeWidth / 2 - WebThickness / 2 + F);
                var cutNotchTop = new Point2D(A, TopFlangeWidth / 2 - WebThickness / 2 + F + E);
                var cutTip = new Point2D(A + (WebThickness - E - F) * System.Math.Tan(ALFA * System.Math.PI / 180), TopFlangeWidth / 2 + WebThickness / 2);
                var cutTop = new Point2D(A, TopFlangeWidth / 2 + WebThickness / 2);

                frontWeb.DrawLine(origin, bevelBottom);
                frontWeb.DrawLine(bevelBottom, bevelTop);
                frontWeb.DrawLine(bevelTop, copeStart);
                frontWeb.DrawLine(copeStart, arcStart);
                // With R = 0, arcStart and arcEnd both equal topLeft, so the straight fallback is
                // a zero-length segment that keeps the loop joined.
                if (R != 0)
                {
                    frontWeb.DrawArc(arcStart, arcEnd, R);
                }
                else {
                    frontWeb.DrawLine(arcStart, arcEnd);
                }
                frontWeb.DrawLine(arcEnd, topLeft);
                frontWeb.DrawLine(topLeft, origin);

                // The line sits at the bevel's bottom X and runs from 0 to TopFlangeWidth.
                bottomFlange.DrawLine(bevelBottom.X, 0, bevelBottom.X, TopFlangeWidth);

                flangeCut.DrawLine(cutBottom, cutBevel);
                flangeCut.DrawLine(cutBevel, cutNotchBottom);
                flangeCut.DrawLine(cutNotchBottom, cutNotchTop);
                flangeCut.DrawLine(cutNotchTop, cutTip);
                flangeCut.DrawLine(cutTip, cutTop);
                flangeCut.DrawLine(cutTop, cutBottom);

                // The end Y simplifies to B - BottomFlangeThickness, since copeStart.Y -
                // bevelTop.Y is TopFlangeThickness + B - BottomFlangeThickness. X runs to -A, the
                // negated X of the cut.
                flangeCutWeb.DrawLine(0, -BottomFlangeThickness + 0.5, -A, copeStart.Y - bevelTop.Y - TopFlangeThickness);

                regions.Add(frontWeb);
                regions.Add(bottomFlange);
                regions.Add(flangeCut);
                regions.Add(flangeCutWeb);
            }
            // The BF outline is flipped vertically: top-left to (A, Height), diagonally down to
            // bfCopeEnd at Height - B, down the left edge to the rounded bottom-left corner, along
            // the bottom to bfOrigin and back up.
            if (macro.Part.GetProfile().Type == ValvoNia.Cad.Cam3D.SectionType.BF)
            {
                var bfFrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var bftopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, bfFrontWeb);
                var bfFlangeCut = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                var bfleft = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, bfFlangeCut);

                var bfTopLeft = new Point2D(0, Height);
                var bfTopRight = new Point2D(A, Height);
                var bfCopeEnd = new Point2D(0, Height - B);
                var bfArcStart = new Point2D(0, R);
                var bfArcEnd = new Point2D(R, 0);
                var bfOrigin = new Point2D(0, 0);
                // This cut is the I-branch cut flipped across the web: it starts at the upper edge
                // and its notch steps downward by F and then E.
                var bfCutTop = new Point2D(A, TopFlangeWidth / 2 + WebThickness / 2);
                var bfCutBevel = new Point2D(A + F * System.Math.Tan(BETA * System.Math.PI / 180), TopFlangeWidth / 2 + WebThickness / 2);
                var bfCutNotchTop = new Point2D(A, TopFlangeWidth / 2 + WebThickness / 2 - F);
                var bfCutNotchBottom = new Point2D(A, TopFlangeWidth / 2 + WebThickness / 2 - F - E);
                var bfCutTip = new Point2D(A + (WebThickness - E - F) * System.Math.Tan(ALFA * System.Math.PI / 180), TopFlangeWidth / 2 - WebThickness / 2 - 0.1);
                var bfCutBottom = new Point2D(A, TopFlangeWidth / 2 - WebThickness / 2 - 0.1);

                bfFrontWeb.DrawLine(bfTopLeft, bfTopRight);
                bfFrontWeb.DrawLine(bfTopRight, bfCopeEnd);
                bfFrontWeb.DrawLine(bfCopeEnd, bfArcStart);
                if (R != 0)
                {
                    // DrawArc receives bfArcEnd before bfArcStart, the reverse of the path order,
                    // while the fallback line runs from bfArcStart. With R = 0, both points equal
                    // bfOrigin.
                    bfFrontWeb.DrawArc(bfArcEnd, bfArcStart, R);
                }
                else {
                    bfFrontWeb.DrawLine(bfArcStart, bfArcEnd);
                }
                bfFrontWeb.DrawLine(bfArcEnd, bfOrigin);
                bfFrontWeb.DrawLine(bfOrigin, bfTopLeft);

                // The line at X = A runs from -WebThickness up to TopFlangeWidth.
                bftopFlange.DrawLine(bfTopRight.X, -WebThickness, bfTopRight.X, TopFlangeWidth);

                bfFlangeCut.DrawLine(bfCutTop, bfCutBevel);
                bfFlangeCut.DrawLine(bfCutBevel, bfCutNotchTop);
                bfFlangeCut.DrawLine(bfCutNotchTop, bfCutNotchBottom);
                bfFlangeCut.DrawLine(bfCutNotchBottom, bfCutTip);
                bfFlangeCut.DrawLine(bfCutTip, bfCutBottom);
                bfFlangeCut.DrawLine(bfCutBottom, bfCutTop);

                bfleft.DrawLine(0, Height, -A, bfCopeEnd.Y);

                regions.Add(bfFrontWeb);
                regions.Add(bftopFlange);
                regions.Add(bfFlangeCut);
                regions.Add(bfleft);
            }
        }

    }
}
