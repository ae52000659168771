/*
 * Builds the 2D regions for the G4F25 robot macro. It uses the same stepped segments at Stirrup
 * and Height - Stirrup as a plain overlap pattern, shifted right by CornerAValue, plus four crop
 * profiles that notch each line at the part's start and end corners. Every point is computed first
 * from the inherited dimensions. Then the six fixed regions are drawn and added to regions, in the
 * order web segment, flange segment, web start, flange start, web end, flange end. Finally the
 * loop appends one web/flange pair per repeated segment. CornerRadius decides whether each crop
 * corner is an arc or a sharp step.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F25")]
    internal sealed class G4F25 : MacroManagerBase
    {
        protected override void Draw2D()
        {

            MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb);
            MacroRegion flangeRegion = new MacroRegion(PartPlane.FrontWeb);
            MacroRegion webStartCropRegion = new MacroRegion(PartPlane.FrontWeb);
            MacroRegion flangeStartCropRegion = new MacroRegion(PartPlane.FrontWeb);
            MacroRegion webEndCropRegion = new MacroRegion(PartPlane.FrontWeb);
            MacroRegion flangeEndCropRegion = new MacroRegion(PartPlane.FrontWeb);

            Point3D start = new Point3D(0, Stirrup);
            // The first segment runs from CornerAValue + OverlapBeginDistance to CornerAValue +
            // OverLapLength, and each loop pass below shifts both ends by OverLapLength.
            Point3D webOverlapStart = new Point3D(CornerAValue + OverlapBeginDistance, Stirrup);
            Point3D webOverlapEnd = new Point3D(CornerAValue + OverLapLength, Stirrup);
            Point3D flangeOverlapStart = new Point3D(CornerAValue + OverlapBeginDistance, Height - Stirrup);
            Point3D flangeOverlapEnd = new Point3D(CornerAValue + OverLapLength, Height - Stirrup);
            Point3D nextOverlapEnd = new Point3D();

            ////Web start crop////
            Point3D webStartCropBegin = new Point3D(0, Stirrup - CornerADepth);
            // The web start crop starts at X 0, CornerADepth below the web line, and runs along to
            // CornerAValue - CornerRadius. It then turns the corner to X = CornerAValue and rises
            // to the web line at Stirrup.
            Point3D webStartCropCorner = new Point3D(CornerAValue - CornerRadius, Stirrup - CornerADepth);
            Point3D webStartCropArcEnd = new Point3D(CornerAValue, Stirrup - CornerADepth + CornerRadius);
            Point3D webStartCropEnd = new Point3D(CornerAValue, Stirrup);

            ////Flange start crop////
            Point3D flangeStartCropBegin = new Point3D(0, Height - Stirrup + CornerADepth);
            // The flange start crop mirrors the web one upward: depths are added to Height -
            // Stirrup and the radius is subtracted, so the profile sits above the flange line.
            Point3D flangeStartCropCorner = new Point3D(CornerAValue - CornerRadius, Height - Stirrup + CornerADepth);
            Point3D flangeStartCropArcEnd = new Point3D(CornerAValue, Height - Stirrup + CornerADepth - CornerRadius);
            Point3D flangeStartCropEnd = new Point3D(CornerAValue, Height - Stirrup);

            ////Web end crop////
            Point3D webEndCropBegin = new Point3D(Length, Stirrup - CornerBDepth);
            // The end crops repeat the start shape measured back from Length using CornerBValue
            // and CornerBDepth. The corner therefore sits at Length - CornerBValue, and the radius
            // is added in X instead of subtracted.
            Point3D webEndCropCorner = new Point3D(Length - CornerBValue + CornerRadius, Stirrup - CornerBDepth);
            Point3D webEndCropArcEnd = new Point3D(Length - CornerBValue, Stirrup - CornerBDepth + CornerRadius);
            Point3D webEndCropEnd = new Point3D(Length - CornerBValue, Stirrup);

            ////Flange end crop////
            Point3D flangeEndCropBegin = new Point3D(Length, Height - Stirrup + CornerBDepth);
            Point3D flangeEndCropCorner = new Point3D(Length - CornerBValue + CornerRadius, Height - Stirrup + CornerBDepth);
            Point3D flangeEndCropArcEnd = new Point3D(Length - CornerBValue, Height - Stirrup + CornerBDepth - CornerRadius);
            Point3D flangeEndCropEnd = new Point3D(Length - CornerBValue, Height - Stirrup);

            webRegion.DrawLine(webOverlapStart, webOverlapEnd);
            flangeRegion.DrawLine(flangeOverlapStart, flangeOverlapEnd);

            // A radius at or below 0.0001 counts as none: the corner point then lies practically
            // at CornerAValue and the profile becomes two straight lines.
            if (CornerRadius > 0.0001)
            {
                webStartCropRegion.DrawLine(webStartCropBegin, webStartCropCorner);
                webStartCropRegion.DrawArc(webStartCropCorner, webStartCropArcEnd, CornerRadius, false);
                webStartCropRegion.DrawLine(webStartCropArcEnd, webStartCropEnd);
            }
            else
            {
                webStartCropRegion.DrawLine(webStartCropBegin, webStartCropCorner);
                webStartCropRegion.DrawLine(webStartCropCorner, webStartCropEnd);
            }

            if (CornerRadius > 0.0001)
            {
                flangeStartCropRegion.DrawLine(flangeStartCropBegin, flangeStartCropCorner);
                // Here and in the web end crop, the arc is passed with its end point first. The
                // web start and flange end crops pass the corner first, and all four use the same
                // false flag.
                flangeStartCropRegion.DrawArc(flangeStartCropArcEnd, flangeStartCropCorner, CornerRadius, false);
                flangeStartCropRegion.DrawLine(flangeStartCropArcEnd, flangeStartCropEnd);
            }
            else
            {
                flangeStartCropRegion.DrawLine(flangeStartCropBegin, flangeStartCropCorner);
                flangeStartCropRegion.DrawLine(flangeStartCropCorner, flangeStartCropEnd);
            }

            if (CornerRadius > 0.0001)
            {
                webEndCropRegion.DrawLine(webEndCropBegin, webEndCropCorner);
                webEndCropRegion.DrawArc(webEndCropArcEnd, webEndCropCorner, CornerRadius, false);
                webEndCropRegion.DrawLine(webEndCropArcEnd, webEndCropEnd);
            }
            else
            {
                webEndCropRegion.DrawLine(webEndCropBegin, webEndCropCorner);
                webEndCropRegion.DrawLine(webEndCropCorner, webEndCropEnd);
            }

            if (CornerRadius > 0.0001)
            {
                flangeEndCropRegion.DrawLine(flangeEndCropBegin, flangeEndCropCorner);
                flangeEndCropRegion.DrawArc(flangeEndCropCorner, flangeEndCropArcEnd, CornerRadius, false);
                flangeEndCropRegion.DrawLine(flangeEndCropArcEnd, flangeEndCropEnd);
            }
            else
            {
                flangeEndCropRegion.DrawLine(flangeEndCropBegin, flangeEndCropCorner);
                flangeEndCropRegion.DrawLine(flangeEndCropCorner, flangeEndCropEnd);
            }

            regions.Add(webRegion);
            regions.Add(flangeRegion);
            regions.Add(webStartCropRegion);
            regions.Add(flangeStartCropRegion);
            regions.Add(webEndCropRegion);
            regions.Add(flangeEndCropRegion);

            // Starting at 0 lets the first pass run whenever OverLapLength is nonzero and Length -
            // CornerBValue is positive. Each later pass tests the end of the segment it is about
            // to draw, measured from X 0 on the web line.
            double overlapEnd = 0;
            while (OverLapLength != 0 && overlapEnd < Length - CornerBValue)
            {
                MacroRegion localWebOverlap = new MacroRegion(PartPlane.FrontWeb);
                MacroRegion localFlangeOverlap = new MacroRegion(PartPlane.FrontWeb);

                webOverlapStart = new Point3D(webOverlapStart.X + OverLapLength, Stirrup);
                webOverlapEnd = new Point3D(webOverlapEnd.X + OverLapLength, Stirrup);
                flangeOverlapStart = new Point3D(flangeOverlapStart.X + OverLapLength, Height - Stirrup);
                flangeOverlapEnd = new Point3D(flangeOverlapEnd.X + OverLapLength, Height - Stirrup);
                nextOverlapEnd = new Point3D(webOverlapEnd.X + OverLapLength, Stirrup);

                localWebOverlap.DrawLine(webOverlapStart, webOverlapEnd);
                localFlangeOverlap.DrawLine(flangeOverlapStart, flangeOverlapEnd);

                // Worked example with CornerAValue 50, begin 100, length 500, Length 2000 and
                // CornerBValue 50. The fixed segment is 150–550, then 650–1050 (overlapEnd 1550),
                // then 1150–1550 (overlapEnd 2050, below 1950 fails), which ends the loop.
                overlapEnd = Point3D.Distance(start, nextOverlapEnd, 8);

                regions.Add(localWebOverlap);
                regions.Add(localFlangeOverlap);
            }
        }
    }
}
