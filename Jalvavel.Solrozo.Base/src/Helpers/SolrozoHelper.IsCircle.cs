/*
 * Offers static helpers that check whether 2D curves form a full circle and that handle offcut and
 * DPR files on disk. IsCircle compares the first and last arcs' endpoints and then checks that
 * every curve shares the first arc's center and radius. The two offcut lookups list files in the
 * offcut folder and filter them by name. GetDprToolList and ReplaceDprTool walk the same tool
 * section of a DPR file, from the begin-tools marker to the tuning marker, and split comment lines
 * into fields the same way. ReplaceDprTool writes the file back only when it swapped at least one
 * description.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using Directory = System.IO.Directory;

namespace Jalvavel.Solrozo.Base.Helpers
{
    public static partial class SolrozoHelper
    {
        /// <summary>
        ///     Validates if the specified curvesList represents a full circle.
        /// </summary>
        public static bool IsCircle(List<ICurve2D> curvesList,
            double precision = 1e-06)
        {
            // The arc branch needs at least two curves with an arc first; a single curve passes
            // only if it is a Circle.
            if (curvesList != null && curvesList.Count > 1 &&
                curvesList[0].CurveType == CurveType.Arc)
            {
                // The first arc's center and radius become the reference every curve is compared
                // against.
                var firstCircle = (Arc2D) curvesList[0];
                var lastArc = curvesList[curvesList.Count - 1] as Arc2D;
                if (lastArc == null)
                {
                    return false;
                }

                var retValue = false;
                // With exactly two arcs, both endpoints must coincide, in the same or swapped
                // order: arcs P→Q and Q→P pass the second clause.
                if (curvesList.Count == 2)
                {
                    retValue = Point2D.Distance(firstCircle.StartPoint, lastArc.StartPoint, 8) < precision &&
                               Point2D.Distance(firstCircle.EndPoint, lastArc.EndPoint, 8) < precision ||
                               Point2D.Distance(firstCircle.StartPoint, lastArc.EndPoint, 8) < precision &&
                               Point2D.Distance(firstCircle.EndPoint, lastArc.StartPoint, 8) < precision;
                }
                else if (curvesList.Count % 2 == 0)
                {
                    // With an even count above two, one junction between first and last arc is
                    // enough.
                    retValue = Point2D.Distance(firstCircle.StartPoint, lastArc.EndPoint, 8) < precision ||
                               Point2D.Distance(firstCircle.EndPoint, lastArc.StartPoint, 8) < precision;
                }

                // Odd counts above two never set retValue, so they are rejected here.
                if (!retValue)
                {
                    return false;
                }

                // Only the first and last arcs' endpoints were compared; here every curve, middle
                // ones included, must be an arc matching the reference center and radius within
                // precision.
                foreach (var curve2D in curvesList)
                {
                    if (curve2D.CurveType == CurveType.Arc)
                    {
                        var currentArc = (Arc2D) curve2D;
                        if (Point2D.Distance(firstCircle.Center, currentArc.Center, 8) < precision &&
                            Math.Abs(firstCircle.Radius - currentArc.Radius) < precision)
                        {
                            continue;
                        }
                    }
                    return false;
                }

                return true;
            }

            if (curvesList != null && curvesList.Count == 1 && curvesList[0].CurveType == CurveType.Circle)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns an array with the paths to all the available metaphase offcut files
        /// </summary>
        /// <param name="metPath">Optional - the path where to look for the files</param>
        public static string[] GetAllDprOffcutsFiles(string metPath = null)
        {
            // A null or empty argument falls back to the configured offcut folder.
            if (string.IsNullOrEmpty(metPath))
            {
                metPath = SolrozoPathHelper.GetMetOffcutsPath();
            }

            // Directory.GetFiles throws if the folder does not exist.
            var gtListFiles = Directory.GetFiles(metPath, "*.offcut.*");
            // Files whose names end with the Drrsuffix constant are left out.
            return gtListFiles.Where(name => !name.EndsWith(SolrozoConstants.Drrsuffix)).ToArray();
        }

        /// <summary>
        /// Gets all the metaphase offcuts files that are assigned to the specified bar code.
        /// </summary>
        /// <param name="barGuid">The bar code.</param>
        public static string[] GetDprOffcutsFiles(string barGuid)
        {
            // barGuid must not be null, since Replace is called on it directly.
            var barCodeOnly = barGuid.Replace(SolrozoConstants.Ureanotation, string.Empty);
            // Always searches the configured offcut folder; the pattern is the bar code followed
            // by the Replacementstock constant.
            var gtListFiles = Directory.GetFiles (SolrozoPathHelper.GetMetOffcutsPath(), barCodeOnly + SolrozoConstants.Replacementstock);
            // Files whose names contain either replacement name are dropped.
            return gtListFiles.Where(name =>
                !name.Contains(SolrozoConstants.Fullreplacementname) &&
                !name.Contains(SolrozoConstants.Jumpedreplacementname)).ToArray();
        }

        /// <summary>
        /// Gets the tool list from the input DPR file
        /// </summary>
        public static GenericToolList GetDprToolList(string dprFilePath)
        {
            // Stays null when the file is missing or empty, has no tools section, or holds no
            // valid tool line, so callers get null rather than an empty list.
            GenericToolList retVal = null;

            if (File.Exists(dprFilePath))
            {
                var actLines = File.ReadAllLines(dprFilePath);
                if (actLines.Length > 0)
                {
                    var inTools = false;
                    // Lines before the begin-tools marker are skipped, and so is the marker line
                    // itself, because of the continue.
                    for (var i = 0; i < actLines.Length; i++)
                    {
                        var currentLine = actLines[i];
                        if (!inTools)
                        {
                            if (currentLine.StartsWith(SolrozoConstants.Begintools))
                            {
                                inTools = true;
                            }

                            continue;
                        }

                        if (currentLine.StartsWith(SolrozoConstants.Commentstartstr))
                        {
                            // A missing delimiter (-1) or one at position 0 skips the line.
                            var commentLenIdx = currentLine.IndexOf(SolrozoConstants.Commentenddelim);
                            if (commentLenIdx <= 0)
                            {
                                continue;
                            }

                            // The header runs through the delimiter; Replace removes every
                            // occurrence of it before the rest is split on spaces.
                            var commentHead = currentLine.Substring(0, commentLenIdx + 1);
                            var lineArr = currentLine.Replace(commentHead, string.Empty)
                                .Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
                            // Lines with fewer than eight fields are ignored.
                            if (lineArr.Length < 8)
                            {
                                continue;
                            }

                            // Field 1 is the main code, field 5 the depth divided by ten (250
                            // gives 25), field 6 the description and field 7 the key, with quotes
                            // stripped from the last two.
                            var toolEl = new GenericTool(ToolCompareType.ActCut)
                            {
                                MainCode = lineArr[1].Trim().ToInt32(),
                                Depth = lineArr[5].Trim().ToDouble() / 10,
                                Description = lineArr[6].Trim().Replace(SolrozoConstants.BarCodeSolrozoQuotes, ""),
                                Key = lineArr[7].Trim().Replace(SolrozoConstants.BarCodeSolrozoQuotes, "")
                            };

                            // Main code 10151 is handled apart: the description is split on
                            // underscores, the second part becomes the diameter ("a_12_b_c" gives
                            // 12), and a fourth part equal to JollyProp after upper-casing adds
                            // ManualLoad.
                            if (toolEl.MainCode == 10151)
                            {
                                toolEl.Type = ToolType.JollySide;

                                var descArr = toolEl.Description.Split('_');
                                if (descArr.Length > 1)
                                {
                                    toolEl.Diameter = descArr[1].ToDouble(0);
                                }

                                if (descArr.Length > 3 && descArr[3].ToUpperInvariant() == SolrozoConstants.JollyProp)
                                {
                                    toolEl.Properties |= ToolProperty.ManualLoad;
                                }
                            }
                            else
                            {
                                // Every other main code gets its type from the ToolCodes lookup.
                                toolEl.Type = SolrozoConstants.ToolCodes.GetByMainCode(toolEl.MainCode);
                            }

                            if (retVal == null)
                            {
                                retVal = new GenericToolList();
                            }

                            retVal.Add(toolEl);
                        }
                        else if (currentLine.StartsWith(SolrozoConstants.Tuningstartstr))
                        {
                            // Reading stops at the tuning marker; tool-section lines that match
                            // neither marker are ignored.
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// This method replaces the tools defined in <paramref name="bradavanOldGt"/> with the ones defined in <paramref name="bradavanNewGt"/> without changing the rest of the dpr file content.
        /// </summary>
        /// <returns>Returns true if a tool was replaced</returns>
        public static bool ReplaceDprTool(string dprFilePath, List<GenericTool> bradavanOldGt, List<GenericTool> bradavanNewGt)
        {
            var retVal = false;

            if (File.Exists(dprFilePath))
            {
                // Kept as a list so GetRange can copy the unprocessed tail later.
                var actLines = File.ReadAllLines(dprFilePath).ToList();

                var inTools = false;
                var newContent = new List<string>();
                // Declared outside the loop so that after a break it still marks where copying
                // resumes.
                var i = 0;
                for (; i < actLines.Count; i++)
                {
                    // Every line handled by the loop is written back without trailing whitespace.
                    var line = actLines[i].TrimEnd();
                    if (inTools)
                    {
                        if (line.StartsWith(SolrozoConstants.Commentstartstr))
                        {
                            // A comment line matches when its description field, read as in
                            // GetDprToolList, or its whole text, once those two markers are
                            // stripped, equals the tool description exactly; Find returns the
                            // first such tool.
                            var commentLenIdx = line.IndexOf(SolrozoConstants.Commentenddelim);
                            var fields = commentLenIdx <= 0 ? new string[0] : line.Replace(line.Substring(0, commentLenIdx + 1), string.Empty).Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
                            var fieldDesc = fields.Length < 8 ? null : fields[6].Trim().Replace(SolrozoConstants.BarCodeSolrozoQuotes, "");
                            var gt = bradavanOldGt.Find(x => (fieldDesc != null && x.Description == fieldDesc) || x.Description == line.Replace("[Ca:", "").Replace("]a",""));
                            if (gt != null)
                            {
                                retVal = true;
                                // The new tool is picked by position: the old list and the new
                                // list must be parallel, and bradavanNewGt needs at least as many
                                // entries as bradavanOldGt or this throws.
                                var newgt = bradavanNewGt[bradavanOldGt.IndexOf(gt)];
                                // Replace swaps every occurrence of the old description in the
                                // line, including any inside the key field.
                                line = line.Replace(gt.Description, newgt.Description);
                                Log.WriteLog(LogEventType.Info, $"Tool {gt.Description} is replaced with tool {newgt.Description}");
                            }
                        }
                        else if (line.StartsWith(SolrozoConstants.Tuningstartstr))
                        {
                            // The tuning line is not added here; because i still points at it, it
                            // is copied with the tail below.
                            break;
                        }
                    }
                    else if (line.StartsWith(SolrozoConstants.Begintools))
                    {
                        // The begin-tools line is copied unchanged by the Add that follows.
                        inTools = true;
                    }

                    newContent.Add(line);
                }

                // If no tool matched, the file is left untouched.
                if (retVal)
                {
                    newContent.AddRange(actLines.GetRange(i, actLines.Count - i));
                    // Overwrites the original file in place.
                    File.WriteAllLines(dprFilePath, newContent);
                }
            }

            return retVal;
        }
    }
}
