/*
 * Decides whether two parts carry matching holes, using one tolerance fixed at construction.
 * MatchByHoles takes the first part's holes from the caller and the second part's from its
 * toolings, and compares them only when both sides have holes. IsSameTooling needs equal counts,
 * sorts copies by first reference point, and tries an index-by-index match. If that fails, it
 * pairs holes in any order. AreSameHoles does the per-hole test: exact equality for kind and size
 * fields, and tolerance for angle and coordinates.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Tekla.Import.Comparers
{
    public class HolesComparer
    {
        /// <summary>
        /// Absolute tolerance: a coordinate difference must be strictly below it, while an angle
        /// difference fails only when strictly above it.
        /// </summary>
        private readonly double tolerance;

        public HolesComparer(double tolerance)
        {
            this.tolerance = tolerance;
        }

        /// <summary>
        /// Returns false only for a null part or for two non-empty hole sets that fail to match, so
        /// three holes against none returns true.
        /// </summary>
        public bool MatchByHoles(Part part1, List<PartHole> firstPartHoles, Part part2, bool isFirstTest = false)
        {
            if (part1 == null || part2 == null)
            {
                return false;
            }
            // A null toolings object or a null Holes list both become an empty list below.
            PartToolings partToolings = part2.GetToolings();
            List<PartHole> list;
            if (partToolings == null)
            {
                list = null;
            }
            else
            {
                list = partToolings.Holes;
            }
            List<PartHole> secondPartHoles = list;
            if (firstPartHoles == null)
            {
                firstPartHoles = new List<PartHole>();
            }
            if (secondPartHoles == null)
            {
                secondPartHoles = new List<PartHole>();
            }
            // If either side has no holes, the comparison is skipped and the parts count as
            // matching.
            if (firstPartHoles.Count > 0 && secondPartHoles.Count > 0)
            {
                if (!this.IsSameTooling(firstPartHoles, secondPartHoles, part1, part2, isFirstTest))
                {
                    return false;
                }
            }
            return true;
        }

        private bool IsSameTooling(List<PartHole> firstHoles, List<PartHole> secondHoles, Part first, Part second, bool isFirstTest = false)
        {
            if (firstHoles == null || secondHoles == null)
            {
                return false;
            }
            if (firstHoles.Count != secondHoles.Count)
            {
                return false;
            }
            // Copies are needed because the fallback removes entries, and the second list comes
            // straight from the part's toolings.
            List<PartHole> sortedFirst = new List<PartHole>(firstHoles);
            List<PartHole> sortedSecond = new List<PartHole>(secondHoles);
            sortedFirst = this.SortHoles(sortedFirst);
            sortedSecond = this.SortHoles(sortedSecond);
            bool allMatch = true;
            this.PrintHoles(sortedFirst, first, sortedSecond, second);
            // When the sets are equal, the sorted lists usually line up by index, so a single pass
            // settles the common case.
            for (int i = 0; i < sortedFirst.Count; i++)
            {
                if (!this.AreSameHoles(sortedFirst[i], sortedSecond[i], second, isFirstTest))
                {
                    allMatch = false;
                    break;
                }
            }
            if (!allMatch)
            {
                for (int j = 0; j < sortedFirst.Count; j++)
                {
                    // Both lists lose one entry per match, so their counts stay equal. A mismatch
                    // count equal to sortedFirst.Count therefore means no remaining candidate fit
                    // this hole.
                    int mismatches = 0;
                    bool found = false;
                    for (int m = 0; m < sortedSecond.Count; m++)
                    {
                        if (!this.AreSameHoles(sortedFirst[j], sortedSecond[m], second, isFirstTest))
                        {
                            mismatches++;
                        }
                        else
                        {
                            sortedSecond.Remove(sortedSecond[m]);
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        sortedFirst.Remove(sortedFirst[j]);
                        // Removal shifts indices, so the scan restarts at 0 after the loop's
                        // increment. The loop ends with true once every hole has been paired.
                        j = -1;
                    }
                    else if (mismatches == sortedFirst.Count)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Orders by the first reference point's X, then Z, then Y; for example (10,0,5) sorts
        /// after (10,0,2).
        /// </summary>
        private List<PartHole> SortHoles(List<PartHole> holes)
        {
            return holes
                .OrderBy(h => h.RefPoints.PointList[0, 0].X)
                .ThenBy(h => h.RefPoints.PointList[0, 0].Z)
                .ThenBy(h => h.RefPoints.PointList[0, 0].Y)
                .ToList<PartHole>();
        }

        /// <summary>
        /// Returns false at the first difference found. Geometry, process, type, diameter and depth
        /// must be exactly equal, as must length and width for rectangles.
        /// </summary>
        private bool AreSameHoles(PartHole a, PartHole b, Part second, bool isFirstTest = false)
        {
            if (a == null || b == null)
            {
                return false;
            }
            if (a.Geometry != b.Geometry)
            {
                return false;
            }
            if (a.Process != b.Process)
            {
                return false;
            }
            if (a.Type != b.Type)
            {
                return false;
            }
            if (a.Diameter != b.Diameter)
            {
                return false;
            }
            if (a.Geometry == PartHoleGeometry.Rectangle)
            {
                if (a.Length != b.Length)
                {
                    return false;
                }
                if (a.Width != b.Width)
                {
                    return false;
                }
            }
            // Angles are compared by absolute value, so with tolerance 0.5, 30 and -30.2 differ by
            // 0.2 and pass.
            if (a.Geometry == PartHoleGeometry.Rectangle || a.Geometry == PartHoleGeometry.Slotted)
            {
                if (Math.Abs(Math.Abs(a.Angle) - Math.Abs(b.Angle)) > this.tolerance)
                {
                    return false;
                }
            }
            if (a.Depth != b.Depth)
            {
                return false;
            }
            // On a first test, the reference planes must be identical.
            if (isFirstTest && a.RefPoints.Plane != b.RefPoints.Plane)
            {
                return false;
            }
            // Otherwise differing planes are rejected only when neither hole lies on FrontWeb or
            // BackWeb, so FrontWeb against BackWeb is accepted.
            if (a.RefPoints.Plane != PartPlane.FrontWeb && a.RefPoints.Plane != PartPlane.BackWeb
                && b.RefPoints.Plane != PartPlane.FrontWeb && b.RefPoints.Plane != PartPlane.BackWeb
                && a.RefPoints.Plane != b.RefPoints.Plane)
            {
                return false;
            }
            if (a.RefPoints.Offset != b.RefPoints.Offset)
            {
                return false;
            }
            if (a.RefPoints.Mode != b.RefPoints.Mode)
            {
                return false;
            }
            // Equal array shapes keep the indexing below in bounds for both holes.
            if (a.RefPoints.PointList.GetLength(0) != b.RefPoints.PointList.GetLength(0)
                || a.RefPoints.PointList.GetLength(1) != b.RefPoints.PointList.GetLength(1))
            {
                return false;
            }
            int rows = a.RefPoints.PointList.GetLength(0);
            int columns = b.RefPoints.PointList.GetLength(1);
            // X is checked at every point. Holes whose Plane is a web also check Y, and other
            // holes check Z. With tolerance 0.1, a Y difference of 0.2 rejects a web hole.
            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < columns; column++)
                {
                    double dx = Math.Abs(a.RefPoints.PointList[row, column].X - b.RefPoints.PointList[row, column].X);
                    if (a.Plane == PartPlane.FrontWeb || a.Plane == PartPlane.BackWeb)
                    {
                        double dy = Math.Abs(a.RefPoints.PointList[row, column].Y - b.RefPoints.PointList[row, column].Y);
                        if (!(dx < this.tolerance) || !(dy < this.tolerance))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        double dz = Math.Abs(a.RefPoints.PointList[row, column].Z - b.RefPoints.PointList[row, column].Z);
                        if (!(dx < this.tolerance) || !(dz < this.tolerance))
                        {
                            return false;
                        }
                    }
                }
            }
            // The first point's X and Y are checked again for every hole, so a non-web hole must
            // also agree on Y there.
            if (!(Math.Abs(a.RefPoints.PointList[0, 0].X - b.RefPoints.PointList[0, 0].X) < this.tolerance))
            {
                return false;
            }
            if (!(Math.Abs(a.RefPoints.PointList[0, 0].Y - b.RefPoints.PointList[0, 0].Y) < this.tolerance))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes each part's number and name, then one console line per hole with its id, first
        /// reference point and plane. It does not affect the result.
        /// </summary>
        private void PrintHoles(List<PartHole> firstHoles = null, Part firstPart = null, List<PartHole> secondHoles = null, Part secondPart = null)
        {
            if (firstHoles != null)
            {
                Console.WriteLine(jm.fwd(29637) + firstPart.Number + jm.fwd(29688) + firstPart.Name + jm.fwd(29449));
                foreach (PartHole partHole in firstHoles)
                {
                    Console.WriteLine(string.Format(jm.fwd(29483), partHole.Id, partHole.RefPoints.PointList[0, 0], partHole.Plane));
                }
            }
            if (secondHoles != null)
            {
                Console.WriteLine(jm.fwd(29637) + secondPart.Number + jm.fwd(29688) + secondPart.Name + jm.fwd(29540));
                foreach (PartHole partHole in secondHoles)
                {
                    Console.WriteLine(string.Format(jm.fwd(29483), partHole.Id, partHole.RefPoints.PointList[0, 0], partHole.Plane));
                }
            }
        }
    }
}
