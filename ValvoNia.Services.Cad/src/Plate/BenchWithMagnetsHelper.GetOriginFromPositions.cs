/*
 * Picks, from a list of candidate X positions, where to place a part's outline on a magnet bench
 * so that the overhang beyond the covered magnets is smallest. For each candidate, a cloned
 * outline is translated, the bench is reset and MarkCoveredRails flags the rails it covers. The
 * flags give left and right overhang distances, and the larger of the two is the score. The
 * bench's rail coverage state is overwritten on every candidate, so after the call it reflects the
 * last position tried.
 */
using ValvoNia;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad.AutoMark;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Services.Cad.Plate
{
    public static partial class BenchWithMagnetsHelper
    {

        /// <summary>
        /// Returns null when an input is missing, the outline is missing or empty, the outline has
        /// zero width or height, or no candidate has a covered rail.
        /// </summary>
        public static Point3D GetOriginFromPositions(Part part, BenchWithMagnets bench, BenchWorkArea area = BenchWorkArea.Middle, List<double> positions = null)
        {
            if (part == null) return null;
            if (positions == null || positions.Count == 0) return null;
            if (bench == null) return null;

            var contourList = part.GetToolings().Contours;
            var outline = contourList.Where(c => c.Type == PartContourType.Outline).FirstOrDefault();
            if (outline == null || outline.Contour == null) return null;
            if (!(outline.Contour.Curves?.Count > 0)) return null;

            // The outline is cloned before polygonizing so the part's own contour is left
            // unchanged.
            var outlineClone = (PartContour)outline.Clone();
            outlineClone.Path3D.Polygonize(1);

            var translationToCorrectOrigin = GetPartOriginAndTranslation(outlineClone.Path3D, null);
            if (translationToCorrectOrigin.Item1 == null) return null;

            var boundingBox = outlineClone.Path3D.BoundingBox;
            if(boundingBox.Width <= 0 || boundingBox.Height <= 0) return null;
            
            // Recalculate height depending one the pallet work area type
            double height = bench.Rails[0].Height / 2;
            // Top and Bottom shift the centre line by a quarter rail height; for a rail height of
            // 400 that is 300 for Top and 100 for Bottom.
            if(area == BenchWorkArea.Top) height += bench.Rails[0].Height / 4;
            else if(area == BenchWorkArea.Bottom) height -= bench.Rails[0].Height / 4;


            // Makes height the outline's lower edge, so the outline is centred on the chosen line;
            // a 100-high box on Top gives 250.
            height -= boundingBox.Height / 2;

            // Look for the best position taking into account the positions option as a constrain
            double bestOperationsOnMagnets = double.MinValue;
            // Lower is better, since this holds the largest overhang of the best candidate so far.
            double bestOperationsOnMagnetsDimension = double.MaxValue;
            foreach(var xPosition in positions)
            {
                Point3D xPositionPoint = new Point3D(xPosition - translationToCorrectOrigin.Item1.X, height - translationToCorrectOrigin.Item1.Y);
                Translation3D translation = new Translation3D(new Vector3D(xPositionPoint));
                
                // Each candidate starts again from the untranslated clone, so translations do not
                // add up across iterations.
                var outlineTest = (PartContour)outlineClone.Clone();
                outlineTest.TransformBy(translation);

                // Clears the coverage flags from the previous candidate before marking again.
                bench.Reset();
                MarkCoveredRails(outlineTest, bench, xPositionPoint);

                double operationsOnMagnetLeft = double.MinValue;
                double operationsOnMagnetRight = double.MinValue;

                for (var railIndex = 0; railIndex < bench.Rails.Count; railIndex++)
                {
                    if (bench.Rails[railIndex].IsCovered && operationsOnMagnetLeft == double.MinValue && operationsOnMagnetRight == double.MinValue)
                    {
                        // Left overhang is the distance from the outline's left edge to the outer
                        // edge of the first covered magnet. With rail X 100, magnet width 20 and
                        // edge 50 it is 40.
                        operationsOnMagnetLeft = bench.Rails[railIndex].XCoordinate - bench.configuration.MagnetWidth / 2 - xPositionPoint.X;
                        if (operationsOnMagnetLeft < 0) operationsOnMagnetLeft = 0;
                    }
                    else if(bench.Rails[railIndex].IsCovered == false && railIndex > 0 && operationsOnMagnetLeft != double.MinValue && operationsOnMagnetRight == double.MinValue)
                    {
                        // When the first uncovered rail follows a covered run, the right overhang
                        // is measured from the previous rail's outer magnet edge. For example, 200
                        // + 50 − (200 + 10) = 40.
                        var initialSpace = bench.Rails[railIndex - 1].XCoordinate + bench.configuration.MagnetWidth / 2;
                        operationsOnMagnetRight = boundingBox.Width + xPositionPoint.X - initialSpace;
                        if (operationsOnMagnetRight < 0) operationsOnMagnetRight = 0;
                        break;
                    }
                }

                // When the covered run reaches the last rail, no uncovered rail closes it, so the
                // right overhang is measured from the last rail's magnet.
                if (operationsOnMagnetLeft != double.MinValue && operationsOnMagnetRight == double.MinValue)
                {
                    if(bench.Rails[bench.Rails.Count - 1].IsCovered)
                    {
                        var initialSpace = bench.Rails[bench.Rails.Count - 1].XCoordinate + bench.configuration.MagnetWidth / 2;
                        operationsOnMagnetRight = boundingBox.Width + xPositionPoint.X - initialSpace;
                        if (operationsOnMagnetRight < 0) operationsOnMagnetRight = 0;
                    }
                }

                // Candidates with no covered rail keep double.MinValue and are rejected here.
                if (operationsOnMagnetLeft >= 0 && operationsOnMagnetRight >= 0)
                {
                    var totalDimensionCovered = Math.Max(operationsOnMagnetLeft, operationsOnMagnetRight);
                    // The strict comparison keeps the earlier candidate on a tie.
                    if (totalDimensionCovered < bestOperationsOnMagnetsDimension)
                    {
                        bestOperationsOnMagnetsDimension = totalDimensionCovered;
                        bestOperationsOnMagnets = xPosition;
                    }
                }
            }

            if(bestOperationsOnMagnets > double.MinValue)
            {
                // Returns the raw candidate X, not the origin-corrected one, with the computed
                // lower-edge height.
                return new Point3D(bestOperationsOnMagnets, height);
            }
            return null;
        }
    }
}
