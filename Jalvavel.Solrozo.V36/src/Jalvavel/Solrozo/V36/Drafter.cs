/*
 * Drives a Drafter document object to turn a batch of part files into .dpr files and to rotate the
 * parts in .act files. ConvertIniToDpr opens each input file and, when updaters are keyed to its
 * file name, hands them to FixDprFile. FixDprFile dispatches each updater by machining and tool
 * type to the Fix* helpers, which edit the contours, tools and global parameters of the open
 * document. Every helper works through the shared document field, and sequenceContours gathers the
 * contours to be sequenced for the current file only. DisposeDrafter must run before a new
 * document is created so that the previous instance is released first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Jalvavel.Solrozo.Base;
using static Jalvavel.Solrozo.Base.SolrozoConstants;
using static Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Directory = System.IO.Directory;


namespace Jalvavel.Solrozo.V36
{
    internal class Drafter : DrafterApplication
    {
        public override string ExeName
        {
            get { return "Drafter.exe"; }
        }

        public override ActcutVersion Version
        {
            get { return ActcutVersion.Actcut36; }
        }

        #region Private members

        /// <summary>
        /// The document every helper edits. It is created anew in ConvertIniToDpr and RotatePart
        /// and released in DisposeDrafter.
        /// </summary>
        private global::Drafter.Document document;
        /// <summary>
        /// Contours gathered during one FixDprFile call. It is built only when an updater has a
        /// nonzero OrderNumber, and FixContourTools adds to it.
        /// </summary>
        private global::Drafter.Contours sequenceContours;
        #endregion

        #region Private method

        /// <summary>
        /// Releases the contour collection and the document, closing the document's application
        /// first. Failures are logged rather than thrown, so Dispose and the start of a conversion
        /// always go on.
        /// </summary>
        private void DisposeDrafter()
        {
            try
            {
                if (sequenceContours != null)
                {
                    Marshal.FinalReleaseComObject(sequenceContours);
                }
                if (document != null)
                {
                    document.Application.Close();
                    Marshal.FinalReleaseComObject(document);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "DrafterV30.Dispose");
            }
            finally
            {
                // Clearing the fields in finally means a half-failed release still leaves no stale
                // reference for the next CreateInstance. Waiting for finalizers and then
                // collecting pushes out any remaining runtime wrappers around the released
                // objects.
                document = null;
                sequenceContours = null;
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }

        /// <summary>
        /// Logique specifique aux fichiers DPR
        /// </summary>
        private bool FixDprFile(string iniFileName, Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater, GenericToolList toolList = null)
        {
            // The field is cleared on each call, so contours from a previous file are never
            // sequenced again. A file without updaters returns true and is saved unchanged.
            sequenceContours = null;
            if (!dprFileUpdater.TryGetValue(iniFileName, out var dprFix)) return true;
            try
            {
                var existingSPOnDrafter = new List<KeyValuePair<string, string>>();
                // The sequencing collection is created only when some updater asks for an order.
                // For example, updaters whose OrderNumbers are all 0 leave it null, and
                // FixContourTools then adds nothing.
                if (dprFix.Exists(fix => fix.OrderNumber != 0))
                {
                    sequenceContours = (global::Drafter.Contours)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("{23F2F681-EE17-45C2-B997-8B5BDB7E350D}")));
                }

                foreach (var updater in dprFix)
                {
                    var fix = (DrafterDprFileUpdater)updater;
                    switch (fix.Usinage)
                    {
                        // With no machining given, the updater is treated as a cut hole drawn or
                        // retooled at its points.
                        case Usinage.Aucun:
                            FixCutHoleTool(fix);
                            break;

                        //Usinage Basic SPs
                        case Usinage.Chanfrein:
                            if (!string.IsNullOrEmpty(fix.MillChamfer))
                                DrafterRunSPMacro(fix.MillChamfer, fix.WsName);
                            if (!string.IsNullOrEmpty(fix.CutChamfer))
                                DrafterRunSPMacro(fix.CutChamfer, fix.WsName);
                            // For the chamfer case, continue and break both just move on to the
                            // next updater. Part-tag macros are deferred only when tags are
                            // checked and neither chamfer macro name is set.
                            if (!fix.CheckPartTags) continue;
                            if (string.IsNullOrEmpty(fix.MillChamfer + fix.CutChamfer) &&
                                !string.IsNullOrEmpty(fix.PartTagAuto))
                            {
                                // These macros are collected here and run after the whole loop,
                                // once every other updater has changed the document.
                                existingSPOnDrafter.Add(new KeyValuePair<string, string>(fix.PartTagAuto, fix.WsName));
                            }
                            break;

                        case Usinage.Coupe:
                            // A cut updater that names a basic macro runs that macro after setting
                            // the part comment, and it skips the lead-in handling below.
                            if (!string.IsNullOrEmpty(fix.RunSpBasic))
                            {
                                if (!string.IsNullOrEmpty(fix.PartComment))
                                    FixPartComment(fix.PartComment);
                                DrafterRunTechnoSPMacro(fix.RunSpBasic);
                                continue;
                            }

                            // A cut updater with a zero Length gets no lead-in.
                            if (fix.Length == 0)
                                continue;
                            FixAmorcage(fix);
                            break;

                        default:
                            // Updaters that carry a part material were applied before the file was
                            // opened in ConvertIniToDpr, so here they are skipped.
                            if (!string.IsNullOrEmpty(fix.PartMaterial))
                                continue;

                            switch (fix.Tool.Type)
                            {
                                case ToolType.Punching:
                                    FixPunchTools(fix);
                                    break;
                                case ToolType.Milling:
                                    FixMillingTools(fix);
                                    break;
                                case ToolType.Tapping:
                                    // Horizontal tapping tools need the pre-tool and chamfer
                                    // handling of FixHMillingTools, while other tapping tools are
                                    // punched directly.
                                    if (fix.Tool.Properties == ToolProperty.Horizontal)
                                        FixHMillingTools(fix, toolList);
                                    else
                                        FixTools(fix);
                                    break;
                                case ToolType.CutHole:
                                    // A cut hole tool is handled here only for inline contours.
                                    // The non-inline case passes through with no change.
                                    if (!fix.IsContourInline) continue;
                                    FixCutHoleTool(fix);
                                    break;

                                case ToolType.CombinedMill:
                                case ToolType.CombinedPunch:
                                    FixCombinedTool(fix, toolList);
                                    break;
                            }

                            break;
                    }
                }

                foreach (var sp in existingSPOnDrafter)
                {
                    DrafterRunSPMacro(sp.Key, sp.Value);
                }

                // All contours gathered by the fixes are sequenced in one call at the end, in the
                // order they were added.
                if (sequenceContours != null && sequenceContours.Count > 0)
                {
                    document.SequenceProfile(sequenceContours);
                }
            }
            catch (Exception ex)
            {
                // Any exception makes the file count as failed, and ConvertIniToDpr then skips
                // saving it and raising its event.
                Log.WriteLog(ex, "DrafterV30.FixDprFile");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks for the macro first in the workspace's resource folder and falls back to
        /// Technos\Macros under the application path. The fallback is used when wsName is empty or
        /// the workspace file does not exist.
        /// </summary>
        private void DrafterRunSPMacro(string basicFileName, string wsName)
        {
            var basicPath = "";
            if (!string.IsNullOrEmpty(wsName))
            {
                basicPath = Path.Combine(SolrozoPathHelper.GetWsResourcesPath(wsName), basicFileName);
                if (!File.Exists(basicPath))
                {
                    basicPath = "";
                }
            }

            if (basicPath == "")
            {
                basicPath = Path.Combine(AppPath, @"Technos\Macros", basicFileName);
            }
            DrafterRunMacro(basicPath);
        }

        /// <summary>
        /// Unlike DrafterRunSPMacro, the name is passed as given with no folder lookup.
        /// </summary>
        private void DrafterRunTechnoSPMacro(string basicFileName)
        {
            DrafterRunMacro(basicFileName);
        }

        private void DrafterRunMacro(string basicFileName)
        {
            document.Application.RunMacro(basicFileName);
        }

        /// <summary>
        /// Punches a horizontal tool at the updater's points. When HoleDepth is 0, it first places
        /// the pre-operation that the resource editor reports for the tool class. The method does
        /// nothing when there are no points, no resource editor for the workspace, or no tool
        /// class.
        /// </summary>
        private void FixHMillingTools(DrafterDprFileUpdater dprFix, GenericToolList toolList = null)
        {
            if (dprFix.ListPoints == null || dprFix.ListPoints.Count <= 0) return;
            var rsc = ActcutManager.GetRscEditorInstance(dprFix.WsName);
            if (rsc == null) return;

            dynamic toolCls = rsc.GetToolClass(dprFix.Tool);

            if (toolCls != null)
            {
                // Each point is stored as a 2×1 array, with X at [0,0] and Y at [1,0].
                var ACPoints = new ActCut.ObjectCollection();
                foreach (var point in dprFix.ListPoints)
                {
                    var acPoint = new ActCut.point
                    {
                        X = point[0, 0],
                        Y = point[1, 0]
                    };
                    ACPoints.Add(acPoint);
                }

                ChamferSpec superTool = null;
                // The chamfer contour is looked up, copied and deleted before anything is punched.
                // It is redrawn by FixChamfer only after the main punch.
                if (!string.IsNullOrEmpty(dprFix.MillChamfer))
                    superTool = GetChamferSuperTool(dprFix);

                #region Get pre-tool info
                if (dprFix.HoleDepth == 0)
                {
                    double toolDia = 0;
                    // GetTypePreTrou returns the pre-tool family and puts its diameter in toolDia.
                    PreTrouType toolFamilly = (PreTrouType)rsc.GetTypePreTrou(toolCls, out toolDia);
                    switch (toolFamilly)
                    {
                        case PreTrouType.Drill:
                        {
                            if (toolList != null && toolList.Count > 0)
                            {
                                // A drill pre-tool is taken as the first tapping tool in toolList
                                // whose diameter matches. When toolList is null, empty or has no
                                // match, no pre-tool is punched.
                                var preTools = toolList.Find(ToolType.Tapping, toolDia, 0);
                                if (preTools != null && preTools.Count > 0)
                                {
                                    var preTool = new global::Drafter.ToolType
                                    {
                                        IdentString = preTools[0].Description,
                                        VarState1 = dprFix.HoleDepth
                                    };
                                    document.Punch(ACPoints, preTool, false);
                                }
                            }
                            break;
                        }
                        case PreTrouType.CutBefore:
                            // A cut-before pre-tool is drawn as one circle per point with the
                            // diameter reported by the resource editor.
                            SetCutterProperties(toolDia, ACPoints);
                            break;
                    }
                }

                #endregion
                var tool = new global::Drafter.ToolType
                {
                    IdentString = dprFix.Tool.Description,
                    VarState1 = dprFix.HoleDepth
                };
                document.Punch(ACPoints, tool, false);

                if (!string.IsNullOrEmpty(dprFix.MillChamfer) && superTool != null)
                {
                    FixChamfer(superTool);
                }
            }
        }

        /// <summary>
        /// Punches the slave tool first and then the master tool at the same points. Both get the
        /// depth carried by their own updater.
        /// </summary>
        private void FixFlareTools(DrafterDprFileUpdater dprFix, DrafterDprFileUpdater dprFixSlaveTool)
        {
            if (dprFix.ListPoints == null || dprFix.ListPoints.Count <= 0) return;
            var rsc = ActcutManager.GetRscEditorInstance(dprFix.WsName);
            if (rsc == null) return;

            dynamic toolCls = rsc.GetToolClass(dprFix.Tool);

            if (toolCls != null)
            {
                var ACPoints = new ActCut.ObjectCollection();
                foreach (var point in dprFix.ListPoints)
                {
                    var acPoint = new ActCut.point
                    {
                        X = point[0, 0],
                        Y = point[1, 0]
                    };
                    ACPoints.Add(acPoint);
                }

                var slaveTool = new global::Drafter.ToolType
                {
                    IdentString = dprFixSlaveTool.Tool.Description,
                    VarState1 = dprFixSlaveTool.HoleDepth
                };
                document.Punch(ACPoints, slaveTool, false);

                var tool = new global::Drafter.ToolType
                {
                    IdentString = dprFix.Tool.Description,
                    VarState1 = dprFix.HoleDepth
                };
                document.Punch(ACPoints, tool, false);
            }
        }

        /// <summary>
        /// Draws one circle per point with a radius of half the given diameter and assigns it the
        /// tool named "CutterTool". For example, a diameter of 8 gives circles of radius 4. The
        /// tooling number 22 and kerf -1 are set before the tool is assigned.
        /// </summary>
        private void SetCutterProperties(double toolDiameter, ActCut.ObjectCollection coordinates)
        {
            for (var i = 0; i < coordinates.Count; i++)
            {
                ActCut.point point = coordinates[i];
                var contour = document.CircleCenterRadius(point, toolDiameter / 2, false);
                var tooling = contour.Tooling;
                tooling.Number = 22;
                tooling.Kerf = -1;
                contour.Tooling = tooling;
                document.View.Refresh();
                var cutterTool = new global::Drafter.ToolType
                {
                    IdentString = "CutterTool"
                };
                document.SetProfileTool(contour, cutterTool);
            }
        }

        /// <summary>
        /// Handles a combined tool through its slave tool. The slave's Number is matched against
        /// the Description of the entries in toolList, and nothing happens when toolList is null or
        /// the slave has no number.
        /// </summary>
        private void FixCombinedTool(DrafterDprFileUpdater dprFix, GenericToolList toolList = null)
        {
            if (dprFix.ListPoints == null || dprFix.ListPoints.Count <= 0) return;
            var rsc = ActcutManager.GetRscEditorInstance(dprFix.WsName);
            if (rsc == null) return;

            dynamic toolCls = rsc.GetToolClass(dprFix.Tool);

            if (toolCls != null && toolCls.Tool != null)
            {
                ARsc34.Tool tool = toolCls.Tool;

                if (tool.SlaveTool != null)
                {
                    dynamic slaveTool = tool.SlaveTool;
                    string slaveIdent = slaveTool.Number;
                    if (!string.IsNullOrEmpty(slaveIdent))
                    {
                        if (toolList != null)
                        {
                            var solrozoTool = toolList.Find(tl => tl.Description == slaveIdent);
                            // A horizontal slave is processed alone by FixHMillingTools. It uses a
                            // temporary updater built from the slave tool that keeps the master's
                            // points, depth and workspace.
                            if (solrozoTool != null && solrozoTool.Properties.HasFlag(ToolProperty.Horizontal))
                            {
                                var tempFix = new DrafterDprFileUpdater(solrozoTool.Diameter, 0, dprFix.ListPoints,
                                    solrozoTool, dprFix.HoleDepth, dprFix.WsName);
                                FixHMillingTools(tempFix, toolList);
                            }
                            else if (solrozoTool != null && dprFix.Tool.Type == ToolType.CombinedMill &&
                                     dprFix.Tool.Description.Contains("->"))
                            {
                                // The slave diameter is read from the master description, between
                                // "->" and the next "|". For example, "A->6.5|B" yields "6.5",
                                // which parses to a positive value and leads to FixFlareTools.
                                // Text that does not parse falls back to FixTools, and a parsed
                                // value of 0 or less does nothing.
                                var slaveToolDiameter = dprFix.Tool.Description;
                                slaveToolDiameter = slaveToolDiameter.Substring(slaveToolDiameter.IndexOf("->") + 2);
                                slaveToolDiameter = slaveToolDiameter.Left(slaveToolDiameter.IndexOf("|"));
                                if (!double.TryParse(slaveToolDiameter, out _))
                                {
                                    FixTools(dprFix);
                                }
                                else if (slaveToolDiameter.ToDouble() > 0)
                                {
                                    var tempFix = new DrafterDprFileUpdater(solrozoTool.Diameter, 0, dprFix.ListPoints,
                                        solrozoTool, dprFix.HoleDepth, dprFix.WsName);
                                    FixFlareTools(dprFix, tempFix);
                                }
                            }
                            else if (dprFix.Tool.Type == ToolType.CombinedPunch)
                            {
                                FixTools(dprFix);
                            }
                        }
                    }

                    _ = (ARsc34.Tool)slaveTool.Tool;
                }
            }
        }

        /// <summary>
        /// Finds an existing contour that holds chamfered arcs at all of the updater's points,
        /// copies its chamfer data into a ChamferSpec and deletes that contour. It returns null
        /// when no contour matches.
        /// </summary>
        private ChamferSpec GetChamferSuperTool(DrafterDprFileUpdater dprFix)
        {
            ChamferSpec superTool = null;
            var contours = document.GetContours(null);
            for (var i = 0; i < contours.Count; i++)
            {
                var contour = contours[i];
                var tooling = contour.Tooling;
                // Only contours whose tooling number ends in 2 or 7 are searched. For example, 12
                // and 27 are searched, while 15 is skipped.
                if (tooling.Number % 10 != 2 && tooling.Number % 10 != 7)
                    continue;

                var elements = document.GetElements(contour);
                var count = 0;
                for (var j = 0; j < elements.Count; j++)
                {
                    var element = elements[j];
                    // Among tool class 2 elements, only arcs with a nonzero radius, a chamfer
                    // value of 1, 3 or 11, and a center within 0.001 of an updater point are
                    // counted. A missing chamfer reads as -1 and is never counted.
                    if (element.Tool.Class != 2) continue;

                    int chamfer = Convert.ToInt32(element.Chamfer?.Value ?? -1);
                    switch (chamfer)
                    {
                        case 1:
                        case 3:
                        case 11:
                            if (element.ElementType == 1 && element.Radius != 0)
                            {
                                if (dprFix.ListPoints.Exists(p => Math.Abs(p[0, 0] - element.Center.X) < 0.001 && Math.Abs(p[1, 0] - element.Center.Y) < 0.001))
                                {
                                    count++;
                                }
                            }
                            break;
                    }
                }

                // The contour qualifies once matches reach the number of points. For example,
                // three points need at least three matching arcs.
                if (count < dprFix.ListPoints.Count)
                    continue;

                // The center and chamfer data come from the contour's first element. The radius is
                // taken from the updater's tool, not from that element.
                var firstElement = elements[0];
                superTool = new ChamferSpec
                {
                    X = firstElement.Center.X,
                    Y = firstElement.Center.Y,
                    Radius = dprFix.Tool.Diameter / 2,
                    IdentString = firstElement.Tool.IdentString
                };
                superTool.Type = firstElement.Chamfer.Value;
                superTool.Angle = firstElement.Chamfer.UpperAngle;
                superTool.HeelHeight = firstElement.Chamfer.HeelHeigth;
                superTool.HeelPosition = firstElement.Chamfer.HeelPosition;

                var deletedContours = new global::Drafter.Contours();
                deletedContours.Add(contour);
                // Deleting the found contour stops the chamfer from being left twice, because
                // FixChamfer draws a new circle from the saved data after the punch.
                document.DeleteProfile(deletedContours);
                deletedContours.RemoveAll();
                break;
            }

            return superTool;
        }

        /// <summary>
        /// Rebuilds a chamfered circle from a ChamferSpec. It draws the circle at the saved center
        /// and radius, writes the chamfer type, angle and heel values into global parameters,
        /// chamfers each element between its first two vertices, and finally inverts the contour.
        /// </summary>
        private void FixChamfer(ChamferSpec superTool)
        {
            document.SetInteriorExterior();

            var point = new ActCut.point
            {
                X = superTool.X,
                Y = superTool.Y
            };
            var contour = document.CircleCenterRadius(point, superTool.Radius, false);
            var tooling = contour.Tooling;
            tooling.Number = 22;
            tooling.Kerf = 2;
            contour.Tooling = tooling;
            document.View.Refresh();

            var elements = document.GetElements(contour);
            // Chamfer types 11 and 12 are stored one lower, so 11 becomes 10 and 12 becomes 11,
            // while other values pass unchanged. A type that is not numeric throws here, and
            // FixDprFile then counts the file as failed.
            var chamferType = Convert.ToInt32(superTool.Type);
            if (chamferType == 11 || chamferType == 12)
                superTool.Type = (chamferType - 1).ToString();

            document.Resource.GetGlobalParam(10676).Value = superTool.Type;
            document.Resource.GetGlobalParam(10677).Value = superTool.Angle;
            document.Resource.GetGlobalParam(10679).Value = superTool.HeelHeight;
            document.Resource.GetGlobalParam(10680).Value = superTool.HeelPosition;

            var chamferTool = new global::Drafter.ToolType
            {
                IdentString = superTool.IdentString
            };

            for (var i = 0; i < elements.Count; i++)
            {
                var element = elements[i];
                var vertexs = document.GetVertexs(element);
                // Elements with fewer than two vertices cannot be chamfered and are left without
                // the chamfer tool.
                if (vertexs.Count < 2)
                    continue;
                document.Chamfer(vertexs[0], vertexs[1], false);
                document.SetElementTool(element, chamferTool);
            }

            var contours = new global::Drafter.Contours();
            contours.Add(contour);
            document.Invers(contours);
        }

        /// <summary>
        /// The hole angle is put in global parameter 10607 only for the punch and is set back to 0
        /// afterwards, so later tools do not inherit it.
        /// </summary>
        private void FixPunchTools(DrafterDprFileUpdater dprFix)
        {
            //AngleForagePoincon
            document.Resource.GetGlobalParam(10607).Value = dprFix.HoleAngle;
            FixTools(dprFix);
            document.Resource.GetGlobalParam(10607).Value = 0;
        }

        /// <summary>
        /// Punches the updater's tool at all of its points with its hole depth. When a milling
        /// chamfer is named, the matching chamfer contour is captured before the punch and redrawn
        /// after it.
        /// </summary>
        private void FixTools(DrafterDprFileUpdater dprFix)
        {
            var coordinates = new ActCut.ObjectCollection();

            foreach (var list in dprFix.ListPoints)
            {
                var point = new ActCut.point()
                {
                    X = list[0, 0],
                    Y = list[1, 0]
                };
                coordinates.Add(point);
            }
            var tool = new global::Drafter.ToolType
            {
                IdentString = dprFix.Tool.Description,
                VarState1 = dprFix.HoleDepth
            };
            ChamferSpec superTool = null;
            if (!string.IsNullOrEmpty(dprFix.MillChamfer))
                superTool = GetChamferSuperTool(dprFix);
            document.Punch(coordinates, tool, false);
            if (!string.IsNullOrEmpty(dprFix.MillChamfer) && superTool != null)
            {
                FixChamfer(superTool);
            }
        }

        /// <summary>
        /// A nonzero tool diameter draws new circles, each with a radius of half that diameter. A
        /// zero diameter instead retools existing contours with tooling number 2 or 22 through
        /// FixContourTools.
        /// </summary>
        private void FixCutHoleTool(DrafterDprFileUpdater dprFix)
        {
            if (dprFix.Tool.Diameter != 0)
            {
                var toolDescription = dprFix.Tool.Description;
                //Cut RND0 is not available in DMM
                if (toolDescription == "RND0")
                {
                    var rsc = ActcutManager.GetRscEditorInstance(dprFix.WsName);
                    if (rsc != null)
                    {
                        if (!rsc.IsToolPresent(toolDescription))
                            toolDescription = "Forage0.00";
                    }
                }
                ActCut.point point;
                global::Drafter.ToolingType toolInf;
                var oTool = new global::Drafter.ToolType()
                {
                    IdentString = toolDescription
                };

                global::Drafter.IContour subContour;
                foreach (var coordinates in dprFix.ListPoints)
                {
                    point = new ActCut.point()
                    {
                        X = coordinates[0, 0],
                        Y = coordinates[1, 0]
                    };
                    subContour = document.CircleCenterRadius(point, dprFix.Tool.Diameter / 2, false);
                    toolInf = subContour.Tooling;

                    // The tooling number comes from the tool code, with an empty code giving 0. A
                    // code that is not numeric throws, which fails the whole file.
                    if (string.IsNullOrEmpty(dprFix.Tool.Code))
                    {
                        toolInf.Number = 0;
                    }
                    else
                        toolInf.Number = Convert.ToInt32(dprFix.Tool.Code);
                    // Inline contours get kerf -1. Other contours keep the kerf the new circle was
                    // given.
                    if (dprFix.IsContourInline)
                        toolInf.Kerf = -1;
                    subContour.Tooling = toolInf;
                    document.SetProfileTool(subContour, oTool);
                }
                document.View.Refresh();
            }
            else
            {
                FixContourTools(dprFix, 2, true);
            }
        }

        private void FixMillingTools(DrafterDprFileUpdater dprFix)
        {
            FixContourTools(dprFix, 2, dprFix.IsContourInline);
        }

        /// <summary>
        /// Finds the first contour whose arcs match every updater point with the hole radius, then
        /// assigns the updater's tool to it and applies the lead-in and sequencing. Contours are
        /// searched when their tooling number equals solrozoToolCode, or is 22 when checkInline is
        /// set.
        /// </summary>
        private void FixContourTools(DrafterDprFileUpdater dprFix, int solrozoToolCode, bool checkInline)
        {
            var contours = document.GetContours(null);
            for (var i = 0; i < contours.Count; i++)
            {
                var contour = contours[i];
                var tooling = contour.Tooling;
                if (tooling.Number != solrozoToolCode && !(checkInline && tooling.Number == 22))
                    continue;

                var elements = document.GetElements(contour);
                var diam = 0d;

                global::Drafter.IElement element = null;
                var reverse = false;

                for (var j = 0; j < elements.Count; j++)
                {
                    element = elements[j];
                    // An element counts only if it is an arc centered within 0.001 of a point and
                    // the absolute value of its radius equals half of HoleDiameter. For example, a
                    // HoleDiameter of 10 matches radii of 5 and -5.
                    if (!dprFix.ListPoints.Exists(p => Math.Abs(p[0, 0] - element.Center.X) < 0.001 && Math.Abs(p[1, 0] - element.Center.Y) < 0.001))
                        continue;

                    if (element.ElementType != 1)
                        continue;

                    var diameter = element.Radius;
                    _ = element.Tool;

                    if (Math.Abs(Math.Abs(diameter) - dprFix.HoleDiameter / 2) < 0.001)
                    {
                        // Any matching arc with a negative radius marks the contour as reversed.
                        reverse |= element.Radius < 0;
                        diam++;
                    }
                }

                if (diam < dprFix.ListPoints.Count)
                    continue;

                var tool = new global::Drafter.ToolType()
                {
                    IdentString = dprFix.Tool.Description,
                    VarState1 = dprFix.HoleDepth
                };

                // An inline updater turns tooling number 2 into 22. Only a contour that is not
                // changed this way gets kerf 2 when it is reversed.
                if (dprFix.IsContourInline && tooling.Number == 2)
                {
                    tooling.Number = 22;
                    contour.Tooling = tooling;
                }
                else if (reverse)
                {
                    tooling.Kerf = 2;
                    contour.Tooling = tooling;
                }

                document.SetProfileTool(contour, tool);

                var amorcage = dprFix.Amorcage;
                if (amorcage != null)
                {
                    var firstElement = elements[0];
                    // The lead-in is placed on the contour's first element, with the Amorcage
                    // value written to global parameter 10709 first.
                    document.Resource.GetGlobalParam(10709).Value = (int)dprFix.Amorcage;
                    document.PutAttack(firstElement);
                }
                if (sequenceContours != null && dprFix.OrderNumber > 0)
                {
                    sequenceContours.Add(contour);
                }

                // Only the first matching contour is changed.
                break;
            }
        }

        /// <summary>
        /// Finds the first line element whose start point lies within 0.001 of an updater point and
        /// puts a lead-in on it. It sets four global parameters first and then stops at the first
        /// contour with a match.
        /// </summary>
        private void FixAmorcage(DrafterDprFileUpdater dprFix)
        {
            var contours = document.GetContours(null);

            for (var i = 0; i < contours.Count; i++)
            {
                global::Drafter.IElement element = null;
                var found = false;

                var contour = contours[i];
                var elements = document.GetElements(contour);
                for (var j = 0; j < elements.Count; j++)
                {
                    element = elements[j];

                    _ = element.Tool;

                    if (element.ElementType != 0)
                        continue;

                    if (!dprFix.ListPoints.Exists(p => Math.Abs(p[0, 0] - element.Origin.X) < 0.001 && Math.Abs(p[1, 0] - element.Origin.Y) < 0.001))
                    {
                        continue;
                    }
                    found = true;
                    break;
                }

                if (!found || element == null)
                    continue;

                var amorcage = dprFix.Amorcage;
                if (amorcage != null)
                {
                    document.Resource.GetGlobalParam(10709).Value = (int)dprFix.Amorcage;
                    // The casts to int drop fractions, so a HoleDiameter of 2.7 is written as 2.
                    document.Resource.GetGlobalParam(10702).Value = (int)dprFix.HoleDiameter;
                    document.Resource.GetGlobalParam(10703).Value = (int)dprFix.Length;
                    document.Resource.GetGlobalParam(11204).Value = 1;
                    document.PutAttack(element);
                }
                // The method returns after the first match even when Amorcage is null, so later
                // contours are never searched.
                return;
            }
        }

        /// <summary>
        /// Errors are only logged, so the macro run that follows in FixDprFile still happens.
        /// </summary>
        private void FixPartComment(string comment)
        {
            try
            {
                document.Resource.GetGlobalParam(10597).Value = comment;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "DrafterV30.FixPartComment");
            }
        }

        /// <summary>
        /// The material is written to global parameter 10354 and then committed with SetPartInfo.
        /// This runs before the next file is opened.
        /// </summary>
        private void FixPartMaterial(string material)
        {
            try
            {
                document.Resource.GetGlobalParam(10354).Value = material;
                document.SetPartInfo();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "DrafterV30.FixPartMaterial");
            }
        }

        /// <summary>
        /// Kills every process named tiFab50 and waits for each to exit, then creates a new
        /// document. It returns whether a document was created.
        /// </summary>
        private bool CreateDrafter()
        {
            Log.WriteLog(LogEventType.Warning, "Restarting Drafter");
            var instances = Process.GetProcessesByName("tiFab50");
            foreach (var t in instances)
            {
                t.Kill();
                t.WaitForExit();
            }

            document = (global::Drafter.Document)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("{F255B56B-338A-11D5-A44C-00D0B745B728}")));

            return document != null;
        }

        #endregion

        #region Public Function

        public override void Dispose()
        {
            DisposeDrafter();
            base.Dispose();
        }

        /// <summary>
        /// Converts each input file in order: it opens the file with the ".001" extension, cleans
        /// it, applies any updaters keyed to the file name without extension, and saves it as .dpr
        /// in dprOutputPath. An exception outside the inner handlers stops the rest of the batch.
        /// </summary>
        public override void ConvertIniToDpr(string[] iniFilePaths, string dprOutputPath,
            Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater = null, GenericToolList toolList = null)
        {
            var stopwatch = new Stopwatch();
            try
            {
                DisposeDrafter();
                stopwatch.Start();
                try
                {
                    document = (global::Drafter.Document)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("{F255B56B-338A-11D5-A44C-00D0B745B728}")));

                }
                catch
                {
                    // The process-killing restart is used only when the plain creation throws.
                    CreateDrafter();
                }

                Log.WriteLog(LogEventType.Info, $"Starting Drafter: {stopwatch.Elapsed.TotalMilliseconds} ms");


                // A trailing separator makes Directory.GetParent return the output folder itself,
                // so its Parent below is the folder above it. For example, "a\b\dpr" becomes
                // "a\b\dpr\", whose parent's Parent is "a\b".
                if (!dprOutputPath.EndsWith($@"{Path.DirectorySeparatorChar}"))
                    dprOutputPath = $@"{dprOutputPath}{Path.DirectorySeparatorChar}";

                // The last material applied is kept across files, so consecutive files with the
                // same material, compared without case, set it only once.
                var previousMaterial = "";
                foreach (var iniFilePath in iniFilePaths)
                {
                    var sDirectory = Path.GetDirectoryName(iniFilePath) + Path.DirectorySeparatorChar;
                    var sFileName = Path.GetFileNameWithoutExtension(iniFilePath);
                    stopwatch.Restart();

                    if (dprFileUpdater != null)
                        if (dprFileUpdater.TryGetValue(sFileName, out var fixInfo))
                        {
                            if (fixInfo != null)
                            {
                                // Only the first updater with a material is used for the file.
                                var materialUpdater = fixInfo.Find(fix => !string.IsNullOrEmpty(fix.PartMaterial));
                                if (materialUpdater != null)
                                {
                                    if (!string.IsNullOrEmpty(materialUpdater.PartMaterial))
                                    {
                                        if (!previousMaterial.Equals(materialUpdater.PartMaterial, StringComparison.OrdinalIgnoreCase))
                                        {
                                            previousMaterial = materialUpdater.PartMaterial;
                                            FixPartMaterial(materialUpdater.PartMaterial);
                                        }
                                    }
                                }
                            }
                        }

                    document.FileOpen(sDirectory, sFileName, ".001", false, 7);
                    Log.WriteLog(LogEventType.Info, $"Converting .ini file(s): {stopwatch.Elapsed.TotalMilliseconds} ms");
                    document.Clean();
                    document.Stick();
                    document.PartInfo();
                    if (dprFileUpdater != null)
                    {
                        stopwatch.Restart();
                        // A failed fix skips the refresh, the save, the cleanup of stale files and
                        // the event for this file.
                        if (!FixDprFile(sFileName, dprFileUpdater, toolList)) continue;
                        Log.WriteLog(LogEventType.Info, $"Updating .dpr file: {stopwatch.Elapsed.TotalMilliseconds} ms");
                    }
                    document.Refresh();
                    document.FileSave(dprOutputPath, sFileName, ".dpr", 1);

                    try
                    {
                        // A .dpr of the same name, and its .dpr.txt, in the folder above the
                        // output folder are deleted. Failures there are logged, and the file still
                        // counts as converted.
                        string backPath = Directory.GetParent(dprOutputPath).Parent.FullName;
                        string trueFile;
                        trueFile = Path.Combine(backPath, sFileName + ".dpr");
                        if (File.Exists(trueFile))
                        {
                            File.Delete(trueFile);
                        }
                        trueFile = trueFile + ".txt";
                        if (File.Exists(trueFile))
                        {
                            File.Delete(trueFile);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, "DrafterV30.ConvertIniToDpr FileNotFound");
                    }

                    // The converted event is raised only for a file whose fixes all ran.
                    RaiseIniFileConvertedEvent(iniFilePath);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "DrafterApplication.IniToDpr");
            }
        }

        /// <summary>
        /// Reopens a part's .act file, copies all of its contours with the given angle and a point
        /// at (0,0) through CopyProfile, and saves the result over the same file.
        /// </summary>
        public override void RotatePart(string path, string partGuid, double angle)
        {
            if (!path.EndsWith($@"{Path.DirectorySeparatorChar}"))
                path = $@"{path}{Path.DirectorySeparatorChar}";

            // Only the name of partGuid without its extension is used as the file name, and path
            // supplies the folder.
            string fileName = Path.GetFileNameWithoutExtension(partGuid);
            // The document the field already holds is released before a new one is created.
            DisposeDrafter();
            document = (global::Drafter.Document)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("{F255B56B-338A-11D5-A44C-00D0B745B728}")));
            document.FileOpen(path, fileName, ".act", false, 1);
            var contours = document.GetContours(null);
            document.CopyProfile(document.Application.NewPoint(0, 0), contours, 0, 0, 1, angle, 0);
            document.Refresh();
            document.FileSave(path, fileName, ".act", 1);
        }

        #endregion

        #region Custom Type

        /// <summary>
        /// Carries the chamfer data that GetChamferSuperTool reads from the deleted contour to
        /// FixChamfer, which redraws it. Type holds the chamfer value as text.
        /// </summary>
        private class ChamferSpec
        {
            public double X;
            public double Y;
            public double Radius;
            public double Angle;
            public double HeelPosition;
            public double HeelHeight;
            public string IdentString;
            public string Type;
        }
        #endregion
    }
}
