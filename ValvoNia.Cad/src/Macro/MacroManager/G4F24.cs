/*
 * Builds the 2D regions for the G4F24 robot macro. It draws one line at Y = Stirrup and a matching
 * line at Height - Stirrup, each in its own MacroRegion on the FrontWeb plane, and appends them to
 * the inherited regions list. Draw2D picks one of three layouts from Length, OverlapBeginDistance
 * and OverLapLength: a single tail segment, a row of stepped segments, or one full-length pair.
 * Each branch ends the method after adding its regions, so one call produces exactly one layout.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F24")]
    internal sealed class G4F24 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion webOverlap = new MacroRegion(PartPlane.FrontWeb);
            MacroRegion flangeOverlap = new MacroRegion(PartPlane.FrontWeb);

            Point3D start = new Point3D(0, Stirrup);
            // The body always returns, so this runs at most once. It covers the case where
            // OverlapBeginDistance + OverLapLength passes Length: begin 1500, length 500 and
            // Length 1800 give one segment from 1500 to 1800 on each line.
            while (OverlapBeginDistance + OverLapLength > Length)
            {
                Point3D localOverlapEnd = new Point3D(OverlapBeginDistance, Stirrup);

                Point3D webEnd = new Point3D(Length, Stirrup);

                Point3D localFlangeEnd = new Point3D(OverlapBeginDistance, Height - Stirrup);
                Point3D flangeEnd = new Point3D(Length, Height - Stirrup);

                webOverlap.DrawLine(localOverlapEnd, webEnd);
                flangeOverlap.DrawLine(localFlangeEnd, flangeEnd);

                regions.Add(webOverlap);
                regions.Add(flangeOverlap);
                return;
            }
            // In the stepped layout, segment k spans OverlapBeginDistance + k·OverLapLength to
            // (k+1)·OverLapLength. Each piece is therefore OverLapLength - OverlapBeginDistance
            // long, with a gap of OverlapBeginDistance between pieces.
            if (OverLapLength != 0)
            {
                Point3D locallOverlapStart = new Point3D(OverlapBeginDistance, Stirrup);

                Point3D locallOverlapEnd = new Point3D(OverLapLength, Stirrup);

                Point3D locallFlangeOverlapStart = new Point3D(OverlapBeginDistance, Height - Stirrup);

                Point3D locallFlangeOverlapEnd = new Point3D(OverLapLength, Height - Stirrup);
                Point3D nextOverlapEnd = new Point3D(locallOverlapEnd.X + OverLapLength, Stirrup);

                webOverlap.DrawLine(locallOverlapStart, locallOverlapEnd);
                flangeOverlap.DrawLine(locallFlangeOverlapStart, locallFlangeOverlapEnd);

                regions.Add(webOverlap);
                regions.Add(flangeOverlap);

                // Both points share Y = Stirrup, so this is the X at which the next segment would
                // end, and the loop draws that segment only while it is below Length. Begin 100,
                // length 500 and Length 1800 give 100–500, 600–1000 and 1100–1500, then the loop
                // stops at 2000.
                double overlapEnd = Point3D.Distance(start, nextOverlapEnd, 8);
                while (overlapEnd < Length)
                {
                    MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb);
                    MacroRegion webRegion2 = new MacroRegion(PartPlane.FrontWeb);

                    locallOverlapStart = new Point3D(locallOverlapStart.X + OverLapLength, Stirrup);

                    locallOverlapEnd = new Point3D(locallOverlapEnd.X + OverLapLength, Stirrup);

                    locallFlangeOverlapStart = new Point3D(locallFlangeOverlapStart.X + OverLapLength, Height - Stirrup);

                    locallFlangeOverlapEnd = new Point3D(locallFlangeOverlapEnd.X + OverLapLength, Height - Stirrup);

                    nextOverlapEnd = new Point3D(locallOverlapEnd.X + OverLapLength, Stirrup);

                    webRegion.DrawLine(locallOverlapStart, locallOverlapEnd);
                    webRegion2.DrawLine(locallFlangeOverlapStart, locallFlangeOverlapEnd);

                    overlapEnd = Point3D.Distance(start, nextOverlapEnd, 8);

                    regions.Add(webRegion);
                    regions.Add(webRegion2);
                }

                return;
            }
            // Reached only when OverLapLength is zero, and both lines then span the whole part
            // from 0 to Length.
            Point3D firstStart = new Point3D(0, Stirrup);
            Point3D firstEnd = new Point3D(Length, Stirrup);

            Point3D firstFlangeStart = new Point3D(0, Height - Stirrup);
            Point3D firstFlangeEnd = new Point3D(Length, Height - Stirrup);

            webOverlap.DrawLine(firstStart, firstEnd);
            flangeOverlap.DrawLine(firstFlangeStart, firstFlangeEnd);

            regions.Add(webOverlap);
            regions.Add(flangeOverlap);
        }
    }
}
