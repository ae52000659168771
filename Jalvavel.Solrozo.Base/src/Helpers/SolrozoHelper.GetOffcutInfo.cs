/*
 * Parses a .dpr offcut text file line by line into a DprOffcutInfo and, when asked, turns its
 * contour section into Path2D outlines. GetOffcutInfo makes one pass and uses flags to track which
 * zone it is in. Lines starting with +Cut3.0 are dispatched on the text before their colon. A
 * +Cut2-30 marker opens a table of numbered points, #Cut2-30-1 opens the contour definitions, and
 * +Cut2-31 ends them. Each contour is a list of point indices; once reading stops, the indices are
 * resolved against the point table and arc centers are threaded in. DprContourInfoListToPath2D
 * then converts each resulting point sequence into segments and arcs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base.Helpers.Extensions;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry.Geometry2D;
using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;

namespace Jalvavel.Solrozo.Base.Helpers
{
    public static partial class SolrozoHelper
    {
        /// <summary>
        /// Extract offcut info and contours from a .dpr offcut file
        /// </summary>
        /// <param name="offcutFilePath"></param>
        /// <param name="getContours"></param>
        /// <param name="importToolingCutOnly"></param>
        /// <returns></returns>
        public static DprOffcutInfo GetOffcutInfo(string offcutFilePath, bool getContours = false, bool importToolingCutOnly = false)
        {
            // Initialisation
            var retval = new DprOffcutInfo();

            // Get full content of the file
            string[] configContent = File.ReadAllLines(offcutFilePath);

            // File date
            retval.FileDate = File.GetLastWriteTimeUtc(offcutFilePath);

            // Initialize
            bool stop = false;

            // Contours info
            bool zoneInter = false;
            // Set once #Cut2-30-1 is seen; after that, the header branch and the point-table
            // branch no longer run, and lines are handled as contour data.
            bool zoneContour = false;
            // Point table, indexed by the numbers that contour lines use. Slot 0 holds null, so
            // the first parsed point sits at index 1. Rows whose first field is -99 or that have
            // fewer than four fields are not added.
            List<DprContourPoint> contourPoints = null;
            // Finished contours in output order: paper templates are inserted at the front, and
            // all others are appended.
            List<List<DprContourInfo>> contourInfos = null;
            // Contour being filled; a new list is created at each #Cut2-31 header.
            List<DprContourInfo> currentContour = null;
            // Both flags come from the latest #Cut2-31 header and are only applied when that
            // contour's 0 terminator is read.
            bool isPaperTemplate = false;
            bool saveContours = false;

            // Offcut general info
            if (configContent.Length > 0)
            {
                // Set info
                retval.FilePath = offcutFilePath;

                // Initialize
                int i = 0;

                // Set
                var section = string.Empty;

                // Get DPR piece general infos
                while (i < configContent.Length && !stop)
                {
                    // Section
                    var currentLine = configContent[i];

                    // Section infoes
                    if (!zoneContour && currentLine.StartsWith("+Cut1-2-3.9"))
                        stop = !getContours;   // Useless to look for later in contents as the file is organized that way

                    // Section dimensions
                    if (!zoneContour && currentLine.StartsWith("+Cut3.0") && currentLine.Contains(":"))
                    {
                        // Section code
                        section = currentLine.Substring(0, currentLine.IndexOf(":"));

                        // The key is the text before the first colon, and the value is everything
                        // after it, trimmed and passed through StripEnd before conversion.
                        switch (section)
                        {
                            case "PA":
                                // Only the first non-blank Id is kept; later PA lines cannot
                                // replace it.
                                if (string.IsNullOrWhiteSpace(retval.Id))
                                    retval.Id = currentLine.Substring(currentLine.IndexOf(":") + 1).Trim().StripEnd();
                                break;
                            case "AL":
                                retval.Unit = currentLine.Substring(currentLine.IndexOf(":") + 1).Trim().StripEnd().ToInt32();
                                break;
                            case "NP":
                                retval.RawThickness = currentLine.Substring(currentLine.IndexOf(":") + 1).Trim().StripEnd().ToDouble();
                                break;
                            case "DI":
                                // The DI value holds two numbers split at its first space.
                                // Example: "2000 1000" stores RawLength 2000 and RawWidth 1000.
                                var md = currentLine.Substring(currentLine.IndexOf(":") + 1).Trim().StripEnd();
                                // Raws
                                retval.RawWidth = md.Substring(md.IndexOf(' ') + 1).ToDouble();
                                retval.RawLength = md.Substring(0, md.IndexOf(' ')).ToDouble();
                                break;
                            case "SU":
                                // Stored as an absolute value, so a negative surface in the file
                                // becomes positive.
                                retval.Surface = Math.Abs(currentLine.Substring(currentLine.IndexOf(":") + 1).Trim().StripEnd().ToDouble());
                                break;
                            case "MA":
                                retval.MaterialCode = currentLine.Substring(currentLine.IndexOf(":") + 1).Trim().StripEnd();
                                break;
                        }

                        // DPR should exist
                        if (!string.IsNullOrWhiteSpace(retval.Id) && retval.RawThickness != 0 && !string.IsNullOrWhiteSpace(retval.MaterialCode) &&
                            retval.Surface != 0.0 && retval.RawWidth != 0.0 && retval.RawLength != 0.0)
                        {
                            // Stop cause no need to go further
                            stop = !getContours;
                        }
                    }
                    // Sets of contours infoes
                    else if (getContours && currentLine.StartsWith("+Cut2-30"))
                    {
                        // Zone of intersection
                        zoneInter = true;

                        // Initialize points (index 0 is unused)
                        if (contourPoints == null)
                            contourPoints = new List<DprContourPoint> { null };
                    }
                    else if (getContours && currentLine.StartsWith("#Cut2-30-1"))
                    {
                        // Contours zone
                        zoneContour = true;

                        // Initialize contour list
                        if (contourInfos == null)
                            contourInfos = new List<List<DprContourInfo>>();
                    }
                    else if (zoneInter && !zoneContour)
                    {
                        // Intersections references
                        var splitVal = currentLine.Split(' ');

                        // Add point
                        if (splitVal != null && splitVal.Length >= 4 && splitVal[0].ToInt32() != -99)
                            contourPoints.Add(new DprContourPoint(splitVal));
                    }
                    else if (zoneContour)
                    {
                        // A contour is only added to contourInfos at its 0 terminator, so one
                        // still open when this marker arrives is not kept. Setting stop also
                        // triggers the contour build below.
                        if (currentLine.StartsWith("+Cut2-31"))
                        {
                            // End of the contours zone
                            stop = true;
                            saveContours = false;
                        }
                        else if (currentLine.StartsWith("#Cut2-31"))
                        {
                            // Current contour Flags
                            var currentFlags = currentLine.Substring(currentLine.IndexOf(":") + 1).Trim().StripEnd().Split(' ');

                            // Contour that should be used for the drawing
                            saveContours = importToolingCutOnly ? currentFlags != null && currentFlags.Length >= 2 && currentFlags[1].ToInt32(-1) != 1 : true;

                            // The contour is a paper template and should be use at the top of the contour list
                            isPaperTemplate = currentFlags != null && currentFlags.Length >= 3 && currentFlags[2].ToInt32(-1) == 0;

                            // Initialize list of contour
                            currentContour = new List<DprContourInfo>();
                        }
                        else
                        {
                            // Contour list line
                            var splitted = currentLine.StripEnd();

                            // Index of contour path
                            var iSpace = splitted.IndexOf(' ');

                            // Parsed from the first token, with -1 when it is not a number. A
                            // value of 0 ends the contour, positive values are point indices, and
                            // any other value is ignored.
                            int pointPathInd;
                            DprContourInfo cInfo;

                            // A line with a space carries extra fields that DprContourInfo parses.
                            // If parsing throws, cInfo is null and the entry is skipped. An index
                            // of 0 still closes the contour either way.
                            if (iSpace > 0)
                            {
                                // Search path for the contour
                                pointPathInd = splitted.Left(iSpace).ToInt32(-1);

                                try
                                {
                                    // Try from file
                                    cInfo = new DprContourInfo(splitted.Split(' '));
                                }
                                catch
                                {
                                    cInfo = null;
                                }
                            }
                            else
                            {
                                // Contour index
                                pointPathInd = splitted.ToInt32(-1);

                                // Contour info
                                cInfo = new DprContourInfo { Index = pointPathInd };
                            }

                            // Set info
                            if (pointPathInd > 0 && cInfo != null)
                            {
                                // Entries keep file order, and the build step relies on that order
                                // to detect gaps and the return to the first point.
                                currentContour.Add(cInfo);
                            }
                            // End of the current contour
                            else if (pointPathInd == 0)
                            {
                                // Example: with importToolingCutOnly set, a header whose second
                                // flag is 1 leaves saveContours false, so the contour is dropped
                                // here. A third flag of 0 moves a saved contour to the front.
                                if (saveContours)
                                {
                                    if (isPaperTemplate)
                                        // Paper template
                                        contourInfos.Insert(0, currentContour);
                                    else
                                        // Not a paper template
                                        contourInfos.Add(currentContour);
                                }

                                // Reset until next contour
                                saveContours = false;
                            }
                        }
                    }

                    // Build contours once reading is over
                    if (stop)
                    {
                        // Runs only on the iteration where stop becomes true, and the loop exits
                        // right after, so this builds at most once. If the file is read to its end
                        // without stop being set, no contours are built.
                        if (contourPoints != null && contourPoints.Count > 0 && contourInfos != null && contourInfos.Count > 0)
                        {
                            foreach (var contour in contourInfos)
                            {
                                if (contour == null || contour.Count == 0)
                                    continue;

                                // Starting at -1 keeps the arc-center insertion below from firing
                                // for the first entry.
                                int previousIndex = -1;
                                var pathPoints = new List<DprContourPoint>();

                                for (var j = 0; j < contour.Count; j++)
                                {
                                    // Example of the gap rule in the else branch: after index 3,
                                    // an entry with index 5 first adds table point 4, without
                                    // checking IsArcCenter, and then point 5. After 3, an entry
                                    // with 7 adds only point 6 before 7. Consecutive indices add
                                    // nothing extra.
                                    var pointIndex = contour[j].Index;

                                    // Reaching the first index again closes the loop. Arc centers
                                    // that directly follow the last visited index in the table are
                                    // appended. The closing entry then replaces the first point's
                                    // ExtInfo, which the converter reads to decide whether the
                                    // path ends with an arc onto the first point.
                                    if (j > 0 && pointIndex == contour[0].Index)
                                    {
                                        // Back to the first point: add the remaining arc centers
                                        while (previousIndex + 1 < contourPoints.Count && contourPoints[previousIndex + 1].IsArcCenter)
                                        {
                                            pathPoints.Add(contourPoints[previousIndex + 1]);
                                            previousIndex++;
                                        }

                                        pathPoints[0].ExtInfo = contour[j];
                                    }
                                    else
                                    {
                                        // Arc center before the point
                                        if (previousIndex > 0 && previousIndex < pointIndex - 1 && pointIndex - 1 < contourPoints.Count)
                                            pathPoints.Add(contourPoints[pointIndex - 1]);

                                        // Indices past the end of the table are skipped, but
                                        // previousIndex still moves to them.
                                        if (pointIndex < contourPoints.Count)
                                        {
                                            var point = contourPoints[pointIndex];
                                            // The table can hold null, so DprContourPoint is a
                                            // reference type. Setting ExtInfo therefore changes
                                            // the shared table entry, and a later contour that
                                            // uses the same index overwrites it.
                                            point.ExtInfo = contour[j];
                                            pathPoints.Add(point);
                                        }

                                        previousIndex = pointIndex;
                                    }
                                }

                                // Contours stays null when no contour is built.
                                if (retval.Contours == null)
                                    retval.Contours = new List<Path2D>();

                                // A contour whose indices all fall outside the table gives an
                                // empty list. The converter returns null for that list, and the
                                // null is still added.
                                retval.Contours.Add(DprContourInfoListToPath2D(pathPoints));
                            }
                        }
                    }

                    // Next
                    i++;
                }
            }

            // File.ReadAllLines throws when the file cannot be read. An empty file returns an
            // instance with only FileDate set.
            return retval;
        }

        /// <summary>
        /// Convert a list of contour points into a Path2D
        /// </summary>
        /// <param name="contourInfo"></param>
        /// <returns></returns>
        private static Path2D DprContourInfoListToPath2D(List<DprContourPoint> contourInfo)
        {
            // Stays null for a null or empty point list.
            Path2D retval = null;

            // Check
            if (contourInfo != null && contourInfo.Count > 0)
            {
                // Initialize
                var curves = new List<ICurve2D>();

                // previous point
                DprContourPoint prevPoint = null;

                // prevPoint tracks the last ordinary point; arc centers never become prevPoint, so
                // each arc is anchored on the points around it.
                for (var i = 0; i < contourInfo.Count; i++)
                {
                    // Line point or arc vertex
                    var currentPoints = contourInfo[i];
                    var point = currentPoints.Point;
                    ICurve2D curve = null;

                    // An arc center bends the segment before it: that segment's start and end
                    // become the arc's ends. Example: points A, B, then center C first give
                    // segment A→B. At C, that segment is removed and replaced by an arc about C
                    // from A to B. With no curves yet, both ends are prevPoint.
                    if (currentPoints.IsArcCenter)
                    {
                        // Arc extremities
                        var startPoint = curves.Count > 0 ? curves[curves.Count - 1].StartPoint : prevPoint.Point;
                        var endPoint = prevPoint.Point;

                        // When the last entry is an arc center and the first point's ExtInfo, set
                        // from the contour's closing entry, marks an arc endpoint, the arc runs
                        // from the last ordinary point to the first point instead. In that case no
                        // curve is removed.
                        if (i == contourInfo.Count - 1 && (contourInfo[0].ExtInfo?.IsArcEndpoint ?? false))
                        {
                            // First contour point is arc end point
                            startPoint = prevPoint.Point;
                            endPoint = contourInfo[0].Point;
                        }
                        else if (curves.Count > 0)
                        {
                            // The arc replaces the last curve
                            curves.RemoveAt(curves.Count - 1);
                        }

                        // Create the arc
                        curve = new Arc2D(point, startPoint, endPoint, 0.01);

                        var lastCurve = curves.Count > 0 ? curves[curves.Count - 1] : null;

                        if (lastCurve != null)
                        {
                            var isCircle = IsCircle(new List<ICurve2D> { lastCurve, curve }, 1E-05);
                        }

                        // Direction comes from the IsTrigo flag of the entry before the arc
                        // center. If that entry has no ExtInfo and is itself an arc center, the
                        // flag of the entry before it is used. This needs i ≥ 2, or i ≥ 3 for the
                        // second lookup; otherwise the arc keeps its start-to-end order.
                        var reverseOrder = false;

                        // Check that precedent contours is trigo
                        if (i - 1 > 0 && i < contourInfo.Count)
                        {
                            // Check if Contour previous
                            if (contourInfo[i - 1].ExtInfo != null)
                                reverseOrder = contourInfo[i - 1].ExtInfo?.IsTrigo ?? reverseOrder;
                            // Check precedent contour 
                            else if (contourInfo[i - 1].IsArcCenter)
                            {
                                // Get contour
                                if (i - 2 > 0)
                                    reverseOrder = contourInfo[i - 2].ExtInfo?.IsTrigo ?? reverseOrder;
                            }
                        }

                        // Reverse start/end
                        if (reverseOrder)
                        {
                            // Rebuilt with swapped ends, so the arc runs the other way around the
                            // same center.
                            curve = new Arc2D(point, endPoint, startPoint, 0.01);
                        }

                        // Add arc to contours
                        curves.Add(curve);

                        // Close the contour
                        if (i == contourInfo.Count - 1)
                        {
                            var contourFirst = contourInfo[0].ExtInfo;

                            // Unless the arc already ends on the first point, a closing segment
                            // joins the arc's far end (its start when reversed) to the start of
                            // the first curve.
                            if (!(contourFirst?.IsArcEndpoint ?? false))
                            {
                                if (reverseOrder)
                                {
                                    curves.Add(new Segment2D(curve.StartPoint, curves[0].StartPoint));
                                }
                                else
                                {
                                    curves.Add(new Segment2D(curve.EndPoint, curves[0].StartPoint));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Segment from previous point
                        if (prevPoint != null)
                        {
                            // A straight segment joins consecutive ordinary points; an arc center
                            // met later may replace this segment.
                            curve = new Segment2D(prevPoint.Point, point);
                            curves.Add(curve);
                        }

                        prevPoint = currentPoints;

                        // Close the contour
                        if (i == contourInfo.Count - 1)
                        {
                            // A contour with a single ordinary point gets one zero-length segment,
                            // so the path still holds a curve.
                            if (curves.Count > 0)
                                curves.Add(new Segment2D(prevPoint.Point, contourInfo[0].Point));
                            else
                                curves.Add(new Segment2D(prevPoint.Point, prevPoint.Point));
                        }
                    }
                }

                // Creation du path à partir des points
                retval = new Path2D(curves, false);

                // Valider la forme
                if (retval != null)
                {
                    // block is already a closed path
                    var isClosed = retval.IsClosed(1E-06);

                    // Show
                    Console.Write("Path2DIsClosed " + isClosed);

                    // Try to close the path
                    if (!isClosed)
                    {
                        // Sort connected curves
                        if (retval.Sort(1E-06))
                        {
                            // Path is closed by snapping extremities
                            if (retval.ClosePath(1.0))
                            {
                                // Returns early only when sorting and closing both succeed.
                                // Otherwise the same path object is returned below, whether it is
                                // closed or not.
                                Console.WriteLine(", sorted and closed path");
                                return retval;
                            }
                        }
                    }

                    // Path2d is reliable
                    Console.WriteLine(", Path2d seems valid");
                }
            }

            // Return value
            return retval;
        }

    }
}
