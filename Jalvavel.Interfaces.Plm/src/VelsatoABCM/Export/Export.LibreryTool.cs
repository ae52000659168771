/*
 * Builds offset copies of toolpath points for an export and writes its output lines. The straight
 * variants shift a point sideways from the segment between two points by ad times countTool, and
 * the arc variants move a point radially away from the arc centre found by
 * CalculateCenterAndRadius. Each of the four appends its result to the given collection only when
 * CompareTwoPathPpc finds it differs from the last point. GetMaterialIndex and GetToolIndex turn
 * thickness, hole positions and a diameter into indices from the bro settings. Writeln and
 * Writeln2 append formatted lines to .ppf and .tulice files in bso and share the bsr counter,
 * which both advance by 2 per line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    public partial class Export : IProjectExport
    {
        #region PrivateMethods

        /// <summary>
        /// Offsets the start point prevIn to the left of the direction prevIn→actualIn by ad *
        /// countTool and stores it as a straight point (r = 0). E.g. prevIn (0,0), actualIn (10,0),
        /// ad 2 and countTool 3 give the unit normal (0,1) and the point (0,6).
        /// </summary>
        private void LibreryTool(PathPpc prevIn, PathPpc actualIn, PathPpcCollection pathPpcCollection, double ad, int countTool)
        {
            var k = actualIn.x - prevIn.x;
            var h = actualIn.y - prevIn.y;
            var l = Math.Sqrt(k * k + h * h);
            // Points closer than 0.0001 give no direction, so nothing is added and the divisions
            // below never see a zero length.
            if (l < 0.0001) return;///przerwij jezeli długość równa 0
            var a = k / l;
            // (b, a) = (-h/l, k/l) is the unit direction turned 90° counter-clockwise, i.e. the
            // left-hand normal of the segment.
            var b = -(h / l);
            double x = b;
            double xOffset = x * ad * countTool;
            double y = a;
            double yOffset = y * ad * countTool;
            PathPpc ppcIn = new PathPpc();
            ppcIn.m = prevIn.m;
            ppcIn.x = prevIn.x + xOffset;
            ppcIn.y = prevIn.y + yOffset;
            ppcIn.r = 0;
            ppcIn.start = prevIn.start;
            ppcIn.stop = prevIn.stop;
            // The empty check lets this call start a new collection; otherwise a point equal
            // within 0.0001 to the last one is dropped, so consecutive duplicates never appear.
            if ((pathPpcCollection.Count == 0) || !CompareTwoPathPpc(pathPpcCollection[pathPpcCollection.Count - 1], ppcIn))
            {
                pathPpcCollection.Add(ppcIn);
            }
        }

        /// <summary>
        /// Arc counterpart of LibreryTool: puts the start point on a circle concentric with the arc
        /// prev→actual, with radius |r| + a * countTool, and keeps the sign of r so the arc side is
        /// preserved. E.g. an arc from (0,0) to (6,0) with r 5 has centre (3,4); with a 1 and
        /// countTool 2 the offset radius is 7 and the point becomes (3,4) + (-0.6,-0.8) * 7 =
        /// (-1.2,-1.6).
        /// </summary>
        private void LibreryToolR(PathPpc pathPpcPrev, PathPpc pathPpcActual, PathPpcCollection pathPpcCollection,
            double a, int countTool, double r)
        {
            double offsetPath = Math.Abs(r) + a * countTool; ///odsuniecie trasy od pathA i pathB
            // Only the centre is used here; the sign flag output is discarded.
            CalculateCenterAndRadius(pathPpcPrev, pathPpcActual, r, out double centerX, out double centerY, out _);

            double bx = pathPpcPrev.x - centerX;
            double by = pathPpcPrev.y - centerY;
            // By construction of the centre this distance equals |r|, so dividing by it yields the
            // unit vector from the centre towards the start point.
            double distance = Math.Sqrt(bx * bx + by * by);
            bx /= distance;
            by /= distance;

            PathPpc pathInx = new PathPpc();
            pathInx.m = pathPpcPrev.m;
            pathInx.x = centerX + bx * offsetPath;
            pathInx.y = centerY + by * offsetPath;
            pathInx.r = r < 0 ? -offsetPath : offsetPath;
            pathInx.start = pathPpcPrev.start;
            pathInx.stop = pathPpcPrev.stop;
            if ((pathPpcCollection.Count == 0) || !CompareTwoPathPpc(pathPpcCollection[pathPpcCollection.Count - 1], pathInx))
            {
                pathPpcCollection.Add(pathInx);
            }
        }

        /// <summary>
        /// Same left-hand offset as LibreryTool, but applied to the end point actualIn and carrying
        /// its m, start and stop. It reads the last element without an empty check, so the
        /// collection must already hold at least one point.
        /// </summary>
        private void TemplateTool(PathPpc prevIn, PathPpc actualIn, PathPpcCollection pathPpcCollection,
            double ad, int countTool)
        {
            var k = actualIn.x - prevIn.x;
            var h = actualIn.y - prevIn.y;
            var l = Math.Sqrt(k * k + h * h);
            if (l < 0.0001) return; ///przerwij jezeli długość równa 0
                                    ///normalizacja wektora kierunkowego
            var a = k / l;
            var b = -(h / l);
            double x = b;
            double xOffset = x * ad * countTool;
            double y = a;
            double yOffset = y * ad * countTool;
            PathPpc ppcIn = new PathPpc();
            ppcIn.m = actualIn.m;
            ppcIn.x = actualIn.x + xOffset;
            ppcIn.y = actualIn.y + yOffset;
            ppcIn.r = 0;
            ppcIn.start = actualIn.start;
            ppcIn.stop = actualIn.stop;
            if (!CompareTwoPathPpc(pathPpcCollection[pathPpcCollection.Count - 1], ppcIn))
            {
                pathPpcCollection.Add(ppcIn);
            }
        }

        /// <summary>
        /// Arc counterpart of TemplateTool: projects the end point actualIn from the arc centre out
        /// to radius |r| + toolDiameter * countTool, keeping the sign of r; like TemplateTool it
        /// needs a non-empty collection.
        /// </summary>
        private void TemplateToolR(PathPpc pathPpcPrev, PathPpc pathPpcActual, PathPpcCollection pathPpcCollection,
            double toolDiameter, int countTool, double r)
        {
            double offsetPath = Math.Abs(r) + toolDiameter * countTool;
            ///odsuniecie trasy od pathA i pathB
            CalculateCenterAndRadius(pathPpcPrev, pathPpcActual, r, out double centerX, out double centerY, out _);

            double bx = pathPpcActual.x - centerX;
            double by = pathPpcActual.y - centerY;
            double distance = Math.Sqrt(bx * bx + by * by);
            bx /= distance;
            by /= distance;

            PathPpc pathInx = new PathPpc();
            pathInx.m = pathPpcActual.m;
            pathInx.x = centerX + bx * offsetPath;
            pathInx.y = centerY + by * offsetPath;
            pathInx.r = r < 0 ? -offsetPath : offsetPath;
            pathInx.start = pathPpcActual.start;
            pathInx.stop = pathPpcActual.stop;
            if (!CompareTwoPathPpc(pathPpcCollection[pathPpcCollection.Count - 1], pathInx))
            {
                pathPpcCollection.Add(pathInx);
            }
        }
        /// <summary>
        /// Calculate the centre of the arc between two points; a negative radius selects the opposite side
        /// </summary>
        /// <param name="aIn"></param>
        /// <param name="bIn"></param>
        /// <param name="radius"></param>
        /// <param name="centerX"></param>
        /// <param name="centerY"></param>
        /// <param name="isNegativeRadius"></param>
        private void CalculateCenterAndRadius(PathPpc aIn, PathPpc bIn, double radius, out double centerX, out double centerY, out bool isNegativeRadius)
        {
            var midX = (aIn.x + bIn.x) / 2;
            var midY = (aIn.y + bIn.y) / 2;

            isNegativeRadius = radius < 0;

            var r3 = bIn.x - aIn.x;
            var r4 = bIn.y - aIn.y;
            var len = Math.Sqrt(r3 * r3 + r4 * r4);
            // dist is the distance from the chord midpoint to the centre, by Pythagoras on half
            // the chord; when |radius| is below half the chord length the root is of a negative
            // number and gives NaN.
            var dist = Math.Sqrt(radius * radius - (len * len) / 4);

            // (fx, fy) is the unit normal to the left of a→b; a positive radius puts the centre on
            // that side, a negative one on the right. E.g. a (0,0), b (6,0), radius 5: midpoint
            // (3,0), dist 4, normal (0,1), centre (3,4); radius -5 gives (3,-4).
            var fx = -(r4 / len);
            var fy = r3 / len;

            if (isNegativeRadius)
            {
                fx = -fx;
                fy = -fy;
            }

            centerX = midX + fx * dist;
            centerY = midY + fy * dist;
        }
        /// <summary>
        /// Compare two pathppc if equal return true
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private bool CompareTwoPathPpc(PathPpc a, PathPpc b)
        {
            // Only x and y are compared, each to within 0.0001; m, r, start and stop are ignored.
            var flag = Math.Abs(a.x - b.x) < 0.0001 && Math.Abs(a.y - b.y) < 0.0001;
            if (flag)///jeżeli punkt jest taki sam nie dodawaj go do listy
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an index read from the first of the first five bro.Temps entries whose parsed
        /// Thickness is greater than thickness, taking Border or FullMaterial depending on
        /// isFullMaterial, and 3 when none of the five qualifies.
        /// </summary>
        private int GetMaterialIndex(double thickness, bool isFullMaterial, PartPlane partPlane, double x, double y)
        {
            if (isFullMaterial)
            {
                for (int i = 0; i < bte.Count; i++)
                {
                    // A tooling on the same plane whose X equals bsh + x exactly and whose Y lies
                    // within half its diameter of y turns the point into not full material; the
                    // cast assumes every tooling reaching this test is a PartHole.
                    if (bte[i].Tooling.Plane == partPlane && bte[i].X == bsh + x
                        && Math.Abs(bte[i].Y - y) < ((PartHole)bte[i].Tooling).Diameter / 2.0)
                    {
                        isFullMaterial = false;
                        break;
                    }
                }
            }

            for (int j = 0; j < 5; j++)
            {
                // Thickness, Border and FullMaterial are strings parsed with the current culture;
                // the first entry whose limit is strictly greater than thickness wins, so the
                // order of the entries decides the result.
                if (!(thickness < double.Parse(bro.Temps[j].Thickness)))
                {
                    continue;
                }
                if (!isFullMaterial)
                {
                    return int.Parse(bro.Temps[j].Border);
                }
                return int.Parse(bro.Temps[j].FullMaterial);
            }
            return 3;
        }

        /// <summary>
        /// Maps dd onto 0–5 by testing H10 to H14 in turn and returning the position of the first
        /// threshold dd is below; a point that is not full material always gets 0. E.g. dd with dd
        /// ≥ H10, dd ≥ H11 and dd &lt; H12 returns 2.
        /// </summary>
        private int GetToolIndex(double dd, bool isFullMaterial)
        {
            if (!isFullMaterial || dd < bro.OxyPress.H10)
            {
                return 0;
            }
            if (dd < bro.OxyPress.H11)
            {
                return 1;
            }
            if (dd < bro.OxyPress.H12)
            {
                return 2;
            }
            if (dd < bro.OxyPress.H13)
            {
                return 3;
            }
            if (dd < bro.OxyPress.H14)
            {
                return 4;
            }
            return 5;
        }

        /// <summary>
        /// brs is incremented before use, so the first call with brs at 0 returns "\r\n2\tline";
        /// the line break comes before the text, not after it.
        /// </summary>
        public string NumerTest(string line)
        {
            brs++;
            return $"\r\n{brs * 2}\t{line}";
        }

        /// <summary>
        /// Write to file line
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="args"></param>
        private void Writeln(string txt, params object[] args)
        {
            // The file is opened in append mode and closed on every call, so each line reaches
            // disk at once; text is encoded with code page 1250.
            using (StreamWriter sw = new StreamWriter(Path.Combine(bso, brq + ".ppf"), true,
                       Encoding.GetEncoding(1250)))
            {
                // Formatting uses the current culture, unlike Writeln2.
                var packageString = string.Format(txt, args);
                // With bsq at 0 the line is prefixed by the number bsr and a tab; otherwise it
                // gets "Test:" and no number, but bsr still advances.
                if (bsq == 0)
                {
                    sw.WriteLine("{0}\t{1}", bsr, packageString);
                }
                else sw.WriteLine($"Test:{packageString}");
                bsr += 2;
            }
        }
        /// <summary>
        /// Write to file line
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="args"></param>
        private void Writeln2(string txt, params object[] args)
        {
            using (StreamWriter streamWriter =
                   new StreamWriter(Path.Combine(bso, brq + ".tulice"), true, Encoding.GetEncoding(1250)))
            {
                // Invariant culture keeps the decimal separator as '.' whatever the machine's
                // regional settings.
                var packageString = string.Format(CultureInfo.InvariantCulture, txt, args);
                streamWriter.WriteLine(packageString);
                // bsr advances here although no number is written, so lines written to the .tulice
                // file also move the numbering that Writeln prints.
                bsr += 2;
            }
        }

        #endregion PrivateMethods

        #region PublicMethods

        /// <summary>
        /// Check if point lies on a tooling position of the plane
        /// </summary>
        /// <param name="point"></param>
        /// <param name="plane"></param>
        /// <returns></returns>
        public bool StartPointInside(PathPpc point, PartPlane plane)
        {
            bool startPointInside = false;
            double startX = point.x;
            double startY = point.y;

            // Only toolings on the given plane are checked; a match needs both x and y within
            // 0.01, a looser tolerance than the 0.0001 of CompareTwoPathPpc, and the first match
            // ends the search.
            List<JalnoRa> jalnoRas = bte.Where(p => p.Tooling.Plane == plane).ToList();

            foreach (JalnoRa item in jalnoRas)
            {
                if (Math.Abs(startX - item.X) < 0.01 && Math.Abs(startY - item.Y) < 0.01)
                {
                    startPointInside = true;
                    break;
                }
            }
            return startPointInside;
        }

        #endregion PublicMethods
    }

}
