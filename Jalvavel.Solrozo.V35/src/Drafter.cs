/*
 * Converts a batch of part files into dpr files by driving one COM drafting document, and can also
 * rotate an existing dpr part in place. ConvertIniToDpr recreates the document, then handles each
 * input file in turn: it applies a material if one is given, opens the file, cleans it, and, when
 * updaters exist under the file's name, runs FixDprFile before saving. FixDprFile sends each
 * updater to a handler chosen first by its machining kind and then by its tool type. Those
 * handlers punch tools at points, assign tools to matching circle contours, place lead-ins, or run
 * macros. Every handler works on the shared _drafter field, and contour handlers may also queue
 * contours in _cutProfilesPath for one final sequencing call. DisposeDrafter has to release both
 * fields before the document is created again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ActCut;
using Jalvavel.Solrozo.Base;
using static Jalvavel.Solrozo.Base.SolrozoConstants;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Drafter;
using DrafterToolType = Drafter.ToolType;
using ToolType = ValvoNia.Base.Enums.ToolType;
using ToolingType = Drafter.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Directory = System.IO.Directory;

namespace Jalvavel.Solrozo.V35
{
    /// <summary>
    /// Drafting application bound to the Actcut35 version. It holds at most one open COM document
    /// at a time, replacing it on each conversion or rotation.
    /// </summary>
    class Drafter : DrafterApplication
    {
        #region Fields

        /// <summary>
        /// Open COM document that every fix method calls on. It is null after DisposeDrafter until
        /// ConvertIniToDpr or RotatePart creates it again, so the fix methods need one of those to
        /// have run first.
        /// </summary>
        private Document _drafter;
        /// <summary>
        /// Contours collected during one FixDprFile pass and sequenced together at its end. It
        /// exists only when some updater has a nonzero OrderNumber, and it is set back to null at
        /// the start of each pass.
        /// </summary>
        private Contours _cutProfilesPath;

        #endregion

        #region Properties
        public override string ExeName => "Jalvavel.Solrozo.AuxiliaryApp.Console.exe";

        public override ActcutVersion Version => ActcutVersion.Actcut35;
        #endregion


        #region Private Basic Methods

        /// <summary>
        /// Releases the queued contours first, then closes the application and releases the
        /// document. Errors are logged rather than thrown. The finally block clears both fields and
        /// forces a collection, so a later call sees null and skips the release, which makes
        /// repeated calls harmless.
        /// </summary>
        private void DisposeDrafter()
        {
            try
            {
                if (_cutProfilesPath != null)
                    Marshal.FinalReleaseComObject(_cutProfilesPath);

                if (_drafter != null)
                {
                    // The application is closed through the document before the document's wrapper
                    // is released, because the wrapper can no longer be called once released.
                    _drafter.Application.Close();
                    Marshal.FinalReleaseComObject(_drafter);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Erreur lors de la fermeture de Drafter, appData.Cleanup", "", false);
            }
            finally
            {
                _drafter = null;
                _cutProfilesPath = null;
                // Collecting and then waiting for finalizers lets any remaining COM wrappers
                // release their references before a new document is created.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// fixe un fichier dpr
        /// </summary>
        /// <param name="iniFileName"></param>
        /// <param name="toolList"></param>
        /// <param name="dprFileUpdater"></param>
        private bool FixDprFile(string iniFileName, Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater, GenericToolList toolList = null)
        {
            // The queue is cleared first so contours from the previous file are never sequenced
            // again. A file with no updater list counts as fixed and returns true, which lets the
            // caller save it unchanged.
            _cutProfilesPath = null;
            if (!dprFileUpdater.TryGetValue(iniFileName, out List<IDrafterDprFileUpdater> operations)) return true;

            try
            {
                List<KeyValuePair<string, string>> fillInfo = new List<KeyValuePair<string, string>>();
                // fixe les outils
                if (operations.Exists(fix => fix.OrderNumber != 0))
                {
                    // The sequencing collection is created only when at least one updater asks for
                    // ordering. Otherwise it stays null and FixContourTools queues nothing.
                    _cutProfilesPath = (Contours)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("BF70A9E1-F514-4F22-9BEE-29A2FCC8EC0D")));
                }

                // Each entry is cast to DrafterDprFileUpdater. An entry of another type throws,
                // the catch below handles it, and the whole file then reports false.
                foreach (DrafterDprFileUpdater fix in operations)
                {
                    // The Aucun, Chanfrein and Coupe kinds are fully handled inside this switch
                    // and continue to the next updater. Any other kind falls through to the
                    // tool-type switch below.
                    switch (fix.Usinage)
                    {
                        // With no machining kind, the updater always goes to the cut-hole handler,
                        // whatever its tool type.
                        case Usinage.Aucun:
                            FixCutHoleTool(fix);
                            continue;
                        case Usinage.Chanfrein:
                            if (!string.IsNullOrEmpty(fix.MillChamfer))
                            {
                                // Mill and cut chamfer macros both run when both are named, mill
                                // first, each resolved against the updater's workspace.
                                DrafterRunSPMacro(fix.MillChamfer, fix.WsName);
                            }

                            if (!string.IsNullOrEmpty(fix.CutChamfer))
                            {
                                DrafterRunSPMacro(fix.CutChamfer, fix.WsName);
                            }

                            // A part-tag macro is queued only when tags are checked, neither
                            // chamfer macro is named and PartTagAuto is set. For example, empty
                            // MillChamfer and CutChamfer with PartTagAuto "t.bas" queue t.bas with
                            // the workspace name.
                            if (!fix.CheckPartTags) continue;
                            if (!string.IsNullOrEmpty(fix.MillChamfer + fix.CutChamfer) || string.IsNullOrEmpty(fix.PartTagAuto)) continue;

                            fillInfo.Add(new KeyValuePair<string, string>(fix.PartTagAuto, fix.WsName));
                            continue;
                        case Usinage.Coupe:
                            // When a basic macro is named, the optional part comment is written
                            // first so the macro sees it, and the lead-in path is skipped. Without
                            // a macro, a zero Length means there is nothing to do, and a nonzero
                            // one goes to FixAmorcage.
                            if (!string.IsNullOrEmpty(fix.RunSpBasic))
                            {
                                if (!string.IsNullOrEmpty(fix.PartComment))
                                {
                                    FixPartComment(fix.PartComment);
                                }

                                DrafterRunTechnoSPMacro(fix.RunSpBasic);
                                continue;
                            }

                            if (fix.Length == 0) continue;

                            FixAmorcage(fix);
                            continue;
                    }

                    // Updaters that carry a material are not tool fixes. ConvertIniToDpr already
                    // applied their material before opening the file.
                    if (!string.IsNullOrEmpty(fix.PartMaterial)) continue;

                    // A tool type that is null means there is no tool to place, so the updater is
                    // ignored.
                    if (fix.Tool.Type == null || fix.Tool.Type.HasValue == false) continue;

                    switch (fix.Tool.Type)
                    {
                        case ToolType.Punching:
                            FixPunchTools(fix);
                            break;
                        case ToolType.Milling:
                            FixMillingTools(fix);
                            break;
                        // The guarded HMilling case must stay above the plain Generic case,
                        // because C# takes the first case that matches.
                        case ToolType.Generic when fix.Tool.Properties == ToolProperty.HMilling:
                            FixHMillingTools(fix, toolList);
                            break;
                        case ToolType.Generic:
                            FixTools(fix);
                            break;
                        // An Undefined tool is handled only for inline contours. Other Undefined
                        // updaters do nothing.
                        case ToolType.Undefined when fix.IsContourInline:
                            FixCutHoleTool(fix);
                            break;
                        // Consumable and Brush tools share the combined-tool path, which then
                        // branches on the slave tool found in the list.
                        case ToolType.Consumable:
                        case ToolType.Brush:
                            FixCombinedTool(fix, toolList);
                            break;
                    }
                }

                // fixe les macros
                foreach (KeyValuePair<string, string> macro in fillInfo)
                {
                    // Queued tag macros run after every tool fix for the file, so they act on the
                    // fixed geometry.
                    DrafterRunSPMacro(macro.Key, macro.Value);
                }

                // Sequencing is done once with every contour collected during the pass, and only
                // when at least one was added.
                if (_cutProfilesPath != null && _cutProfilesPath.Count > 0)
                {
                    _drafter.SequenceProfile(_cutProfilesPath);
                }
            }
            catch (Exception e)
            {
                // Changes made before the failure stay in the document. The caller skips saving
                // this file when it gets false.
                Log.WriteLog(e, "Erreur lors de la fixation des patrons IGESToDpr.", "", false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resolves a macro file before running it. The workspace resources folder is used when a
        /// workspace is named and the file exists there; otherwise the AutomateScript folder under
        /// AppPath is used. For example, "a.bas" missing from workspace W1 runs
        /// AppPath\AutomateScript\a.bas, and the fallback path is not checked for existence.
        /// </summary>
        private void DrafterRunSPMacro(string basicFileName, string wsName)
        {
            string basicFilePath = "";
            if (!string.IsNullOrEmpty(wsName))
            {
                basicFilePath = Path.Combine(SolrozoPathHelper.GetWsResourcesPath(wsName), basicFileName);
                if (!File.Exists(basicFilePath)) basicFilePath = "";
            }

            if (basicFilePath == "")
            {
                basicFilePath = Path.Combine(AppPath, "AutomateScript", basicFileName);
            }

            DrafterRunMacro(basicFilePath);

        }

        /// <summary>
        /// Techno macros are run with the name exactly as given, with no workspace or
        /// AutomateScript lookup.
        /// </summary>
        private void DrafterRunTechnoSPMacro(string basicFileName)
        {
            DrafterRunMacro(basicFileName);
        }

        /// <summary>
        /// Rulen macro drafter
        /// </summary>
        /// <param name="basicFileName"></param>
        private void DrafterRunMacro(string basicFileName)
        {
            _drafter.Application.RunMacro(basicFileName);
        }
        /// <summary>
        /// fixe les outils de type h milling
        /// </summary>
        /// <param name="dprFix"></param>
        /// <param name="toolList"></param>
        private void FixHMillingTools(DrafterDprFileUpdater dprFix, GenericToolList toolList = null)
        {
            // Punches an HMilling tool at every updater point, preceded by pre-holes when the
            // updater has no depth. Nothing happens without points, without a resource editor for
            // the workspace, or without a tool class.
            if (dprFix.ListPoints == null || dprFix.ListPoints.Count == 0) return;

            // on récupère la basic du type de l'instance de l'outil
            IRscEditorApplication rscEditor = ActcutManager.GetRscEditorInstance(dprFix.WsName);
            if (rscEditor != null)
            {
                dynamic o = rscEditor.GetToolClass(dprFix.Tool);
                if (o != null)
                {
                    // Each point entry is a two-row matrix: row 0, column 0 holds X and row 1,
                    // column 0 holds Y.
                    ObjectCollection objects = (ObjectCollection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("A0467C86-827A-4342-98E0-874FB483D0E2")));

                    foreach (double[,] point in dprFix.ListPoints)
                    {
                        ActCut.point p = (ActCut.point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0D8D79A4-CD19-47EA-8BBA-16D3B2FD34FD")));
                        p.X = point[0, 0];
                        p.Y = point[1, 0];
                        objects.Add(p);
                    }

                    // on fixe le chanfrein
                    ChamferSpec flare = null;
                    // The chamfer must be read before punching because GetFlare deletes its
                    // profile. SetProfilFlare draws it again once the tool is placed.
                    if (!string.IsNullOrEmpty(dprFix.MillChamfer))
                    {
                        flare = GetFlare(dprFix);
                    }

                    // Pre-holes are made only when the updater has zero depth. The editor returns
                    // the pre-hole kind and a depth. CutBefore draws circles whose diameter is
                    // that depth. Drill punches the first matching generic tool found for that
                    // depth, with VarState1 taken from the updater's depth, which is 0 in this
                    // branch.
                    if (dprFix.HoleDepth == 0)
                    {
                        MacroHMill.PreTrouType type = (MacroHMill.PreTrouType)rscEditor.GetTypePreTrou(o, out double depth);
                        if (type == MacroHMill.PreTrouType.CutBefore)
                        {
                            DrawPreHoles(depth, objects);
                        }
                        else if (type == MacroHMill.PreTrouType.Drill)
                        {
                            if (toolList != null && toolList.Count > 0)
                            {
                                var tool = toolList.Find(ToolType.Generic, depth, ToolProperty.None, false);
                                if (tool != null && tool.Count > 0)
                                {
                                    DrafterToolType toolTroutage = (DrafterToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("61115FC2-652A-42DE-8075-27DEF794F177")));
                                    toolTroutage.IdentString = tool[0].Description;
                                    toolTroutage.VarState1 = dprFix.HoleDepth;
                                    _drafter.Punch(objects, toolTroutage, false);
                                }
                            }
                        }
                    }

                    // The main tool is punched after any pre-holes, at the same points, with the
                    // updater's description and depth.
                    DrafterToolType toolType = (DrafterToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("61115FC2-652A-42DE-8075-27DEF794F177")));
                    toolType.IdentString = dprFix.Tool.Description;
                    toolType.VarState1 = dprFix.HoleDepth;
                    _drafter.Punch(objects, toolType, false);

                    // on refait le chanfrein
                    if (!string.IsNullOrEmpty(dprFix.MillChamfer) && flare != null)
                    {
                        SetProfilFlare(flare);
                    }
                }
            }
        }
        /// <summary>
        /// fixe les outils d'evasement
        /// </summary>
        /// <param name="dprFix"></param>
        /// <param name="dprFixSlaveTool"></param>
        private void FixFlareTools(DrafterDprFileUpdater dprFix, DrafterDprFileUpdater dprFixSlaveTool)
        {
            // Punches a slave tool and then the main tool at the same points, each with its own
            // description and depth. The tool class is fetched only as a gate: without it, nothing
            // is punched.
            if (dprFix.ListPoints == null || dprFix.ListPoints.Count == 0) return;

            // on récupère la basic du type de l'instance de l'outil
            IRscEditorApplication rscEditor = ActcutManager.GetRscEditorInstance(dprFix.WsName);
            if (rscEditor != null)
            {
                dynamic o = rscEditor.GetToolClass(dprFix.Tool);
                if (o != null)
                {
                    ObjectCollection objects = (ObjectCollection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("3180F489-7E30-4E55-AC91-0B1D4CC1A21E")));
                    foreach (double[,] point in dprFix.ListPoints)
                    {
                        ActCut.point p = (ActCut.point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0D8D79A4-CD19-47EA-8BBA-16D3B2FD34FD")));
                        p.X = point[0, 0];
                        p.Y = point[1, 0];
                        objects.Add(p);
                    }

                    DrafterToolType toolTypeSlave = (DrafterToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("BF66D869-93E5-44B1-A950-3065089E44F6")));
                    toolTypeSlave.IdentString = dprFixSlaveTool.Tool.Description;
                    toolTypeSlave.VarState1 = dprFixSlaveTool.HoleDepth;
                    _drafter.Punch(objects, toolTypeSlave, false);

                    DrafterToolType toolType = (DrafterToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("BF66D869-93E5-44B1-A950-3065089E44F6")));
                    toolType.IdentString = dprFix.Tool.Description;
                    toolType.VarState1 = dprFix.HoleDepth;
                    _drafter.Punch(objects, toolType, false);
                }
            }
        }

        /// <summary>
        /// dessine les pré-trous
        /// </summary>
        /// <param name="diameter"></param>
        /// <param name="preHoles"></param>
        private void DrawPreHoles(double diameter, ObjectCollection preHoles)
        {
            // For each point, draws a circle of radius diameter/2 and gives it tooling number 22
            // with kerf -1. The tool's class id and identifier both come from resource lookups.
            // For example, a depth of 6 passed from FixHMillingTools gives circles of radius 3.
            for (int i = 0; i < preHoles.Count; i++)
            {
                point center = preHoles[i];
                IContour circle = _drafter.CircleCenterRadius(center, diameter / 2, false);
                // Tooling is read, changed and assigned back through the property, the pattern
                // used everywhere tooling is edited here.
                ToolingType tooling = circle.Tooling;
                tooling.Number = 22;
                tooling.Kerf = -1;
                circle.Tooling = tooling;
                _drafter.View.Refresh();
                DrafterToolType tool = (DrafterToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(ResourceVault.LookupString(36100))));
                tool.IdentString = ResourceVault.LookupString(36153);
                _drafter.SetProfileTool(circle, tool);
            }
        }

        /// <summary>
        /// fix un outil combine
        /// </summary>
        /// <param name="dprFix"></param>
        private void FixCombinedTool(DrafterDprFileUpdater dprFix, GenericToolList toolList = null)
        {
            // Follows the tool class through slaveIdent and var_2 to a slave name, then finds that
            // tool by description in toolList. Nothing happens if any step is null, the name is
            // empty, or toolList is null.
            if (dprFix.ListPoints == null || dprFix.ListPoints.Count == 0) return;

            // on récupère la basic du type de l'instance de l'outil
            IRscEditorApplication rscEditor = ActcutManager.GetRscEditorInstance(dprFix.WsName);
            if (rscEditor != null)
            {
                dynamic tool = rscEditor.GetToolClass(dprFix.Tool);
                if (tool != null && tool.slaveIdent != null)
                {
                    dynamic slaveTool = tool.slaveIdent;
                    if (slaveTool.var_2 != null)
                    {
                        dynamic slaveIdent = slaveTool.var_2;
                        string slaveName = slaveIdent.Nom;
                        if (!string.IsNullOrEmpty(slaveName))
                        {
                            if (toolList != null)
                            {
                                GenericTool toolSlave = toolList.Find(tl => tl.Description == slaveName);
                                if (toolSlave != null && toolSlave.Properties.HasFlag(ToolProperty.HMilling))
                                {
                                    // An HMilling slave is punched in place of the combined tool,
                                    // using the slave's diameter with the original points, depth
                                    // and workspace.
                                    DrafterDprFileUpdater fix = new DrafterDprFileUpdater(toolSlave.Diameter, 0, dprFix.ListPoints, toolSlave, dprFix.HoleDepth, dprFix.WsName);

                                    FixHMillingTools(fix, toolList);
                                }
                                else if (toolSlave != null && dprFix.Tool.Type == ToolType.Brush && dprFix.Tool.Description.Contains("/"))
                                {
                                    string diameterVal = dprFix.Tool.Description;
                                    // For a brush, the value between the first and second slash of
                                    // the description is taken. For example, "B/12/X" becomes
                                    // "12/X" after the first slash and then "12". A positive
                                    // number leads to FixFlareTools with the slave tool.
                                    diameterVal = diameterVal.Substring(diameterVal.IndexOf("/", StringComparison.Ordinal) + 1);
                                    diameterVal = diameterVal.Left(diameterVal.IndexOf("/", StringComparison.Ordinal));

                                    if (double.TryParse(diameterVal, out double _))
                                    {
                                        if (diameterVal.ToDouble() > 0)
                                        {
                                            DrafterDprFileUpdater fix = new DrafterDprFileUpdater(toolSlave.Diameter, 0, dprFix.ListPoints, toolSlave, dprFix.HoleDepth, dprFix.WsName);
                                            FixFlareTools(dprFix, fix);
                                        }
                                    }
                                    else
                                        FixTools(dprFix);
                                }
                                else if (dprFix.Tool.Type == ToolType.Consumable)
                                    FixTools(dprFix);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first contour whose tooling number ends in 2 or 7, for example 22 or 17. In
        /// that contour it counts the circle elements with tool class 2, chamfer value 1, 3 or 11,
        /// a nonzero radius, and a centre within 0.001 of some updater point.
        /// </summary>
        private ChamferSpec GetFlare(DrafterDprFileUpdater dprFix)
        {
            Contours partProfile = _drafter.GetContours();

            for (int j = 0; j < partProfile.Count; j++)
            {
                IContour cont = partProfile[j];
                ToolingType toolParameter = (ToolingType)cont.Tooling;

                if ((toolParameter.Number % 10) != 2 && (toolParameter.Number % 10) != 7) continue;

                // on a trouvé un chanfrein possible, on vérifie que tous les points sont "équidistants" du centre
                var elements = _drafter.GetElements(cont);
                int match = 0;
                for (int z = 0; z < elements.Count; z++)
                {
                    IElement element = elements[z];
                    if (element.Tool.Class != 2) continue;

                    // A missing chamfer becomes -1, which never matches the accepted values, so
                    // the element is skipped.
                    int chamferType = Convert.ToInt32(element.Chamfer?.Value ?? -1);
                    if (chamferType != 1 && chamferType != 3 && chamferType != 11) continue;

                    // recherche l'élément correspondant au cercle ou l'arc associé
                    if (element.ElementType != (int)ElementType.Circle || element.Radius == 0) continue;
                    if (dprFix.ListPoints.Exists(point => Math.Abs(point[0, 0] - element.Center.X) < 0.001 && Math.Abs(point[1, 0] - element.Center.Y) < 0.001))
                    {
                        match++;
                    }
                }

                // The contour qualifies only when the count reaches the number of updater points.
                // Otherwise the search moves on to the next contour.
                if (match < dprFix.ListPoints.Count) continue;
                // c'est ok
                IElement firstElement = elements[0];
                // Centre, tool identifier and chamfer values come from the contour's first
                // element. The radius comes from the updater tool's diameter, not from the
                // drawing.
                ChamferSpec flare = new ChamferSpec()
                {
                    CenterX = firstElement.Center.X,
                    CenterY = firstElement.Center.Y,
                    Radius = dprFix.Tool.Diameter / 2,
                    IdentString = firstElement.Tool.IdentString,
                    Type = firstElement.Chamfer.Value,
                    Angle = firstElement.Chamfer.UpperAngle,
                    HeelHeight = firstElement.Chamfer.HeelHeigth,
                    HeelPosition = firstElement.Chamfer.HeelPosition,
                };

                // The contour is wrapped in a new collection for DeleteProfile, then the
                // collection is emptied. Returning the spec after deleting means at most one
                // chamfered profile is removed per call.
                Contours profiles = (Contours)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("FAA3C78D-8150-43EC-8E3D-BE62C8283E4D")));
                profiles.Add(cont);
                _drafter.DeleteProfile(profiles);
                profiles.RemoveAll();
                return flare;
            }
            // Null tells the callers that no chamfer was found, and they then skip SetProfilFlare.
            return null;
        }

        /// <summary>
        /// Draws a circle again at the stored centre and radius, gives it tooling number 22 with
        /// kerf 2, chamfers each of its elements, and then inverts the new contour.
        /// </summary>
        private void SetProfilFlare(ChamferSpec tmpFlare)
        {
            _drafter.SetInteriorExterior();

            point center = (point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(ResourceVault.LookupString(33707))));
            center.X = tmpFlare.CenterX;
            center.Y = tmpFlare.CenterY;
            IContour flare = _drafter.CircleCenterRadius(center, tmpFlare.Radius, false);
            ToolingType toolParameter = flare.Tooling;
            toolParameter.Number = 22;
            toolParameter.Kerf = 2;
            flare.Tooling = toolParameter;
            _drafter.View.Refresh();
            Elements elts = _drafter.GetElements(flare);

            // Chamfer types 11 and 12 are written back one lower, so "11" becomes "10" and "12"
            // becomes "11". The spec itself is changed. Other values pass unchanged, and text that
            // is not numeric throws here.
            int chamferType = Convert.ToInt32(tmpFlare.Type);
            if (chamferType == 11 || chamferType == 12)
            {
                tmpFlare.Type = (chamferType - 1).ToString();
            }

            // The chamfer global parameters are set before the loop, so every Chamfer call below
            // runs with them in place.
            _drafter.Resource.GetGlobalParam(10676).Value = tmpFlare.Type;
            _drafter.Resource.GetGlobalParam(10677).Value = tmpFlare.Angle;
            _drafter.Resource.GetGlobalParam(10679).Value = tmpFlare.HeelHeight;
            _drafter.Resource.GetGlobalParam(10680).Value = tmpFlare.HeelPosition;

            DrafterToolType t = (DrafterToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(ResourceVault.LookupString(33728))));
            t.IdentString = tmpFlare.IdentString;

            for (int kk = 0; kk < elts.Count; kk++)
            {
                IElement circleElement = elts[kk];
                Vertexs vert = _drafter.GetVertexs(circleElement);
                // Elements with fewer than two vertices cannot be chamfered between vertex 0 and
                // vertex 1, so they are skipped and keep their tool.
                if (vert.Count < 2) continue;

                _drafter.Chamfer(vert[0], vert[1], false);
                _drafter.SetElementTool(circleElement, t);
            }

            Contours pp = (Contours)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("A02CBC5F-E537-405C-A826-3F5FDFB9EE7F")));
            pp.Add(flare);
            _drafter.Invers(pp);
        }
        /// <summary>
        /// fixe les outils de type punch
        /// </summary>
        /// <param name="dprFix"></param>
        private void FixPunchTools(DrafterDprFileUpdater dprFix)
        {
            // on fixe l'angle potentiellement
            _drafter.Resource.GetGlobalParam(10607).Value = dprFix.HoleAngle;

            FixTools(dprFix);

            _drafter.Resource.GetGlobalParam(10607).Value = 0;
        }
        /// <summary>
        /// fixe les outils standard
        /// </summary>
        /// <param name="dprFix"></param>
        private void FixTools(DrafterDprFileUpdater dprFix)
        {
            // Punches the updater's tool at every point with its description and depth. When a
            // mill chamfer is named, it captures the chamfer before punching and draws it again
            // afterwards, the same way FixHMillingTools does.
            ObjectCollection points = (ObjectCollection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("54282844-A7F8-4F62-98B2-1E1CC378AC3A")));
            foreach (double[,] point in dprFix.ListPoints)
            {
                ActCut.point p = (ActCut.point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0D8D79A4-CD19-47EA-8BBA-16D3B2FD34FD")));
                p.X = point[0, 0];
                p.Y = point[1, 0];
                points.Add(p);
            }

            DrafterToolType tool = (DrafterToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("3B423179-C741-4EE2-861F-8160396A1832")));
            tool.IdentString = dprFix.Tool.Description;
            tool.VarState1 = dprFix.HoleDepth;
            ChamferSpec flare = null;

            if (!string.IsNullOrEmpty(dprFix.MillChamfer))
            {
                flare = GetFlare(dprFix);
            }

            _drafter.Punch(points, tool, false);

            if (!string.IsNullOrEmpty(dprFix.MillChamfer) && flare != null)
            {
                SetProfilFlare(flare);
            }
        }
        /// <summary>
        /// fix un outil de decoupe
        /// </summary>
        /// <param name="dprFix"></param>
        private void FixCutHoleTool(DrafterDprFileUpdater dprFix)
        {
            // A nonzero diameter draws one circle per point. A zero diameter instead looks for an
            // existing circle contour with tool code 2, also accepting inline contours numbered
            // 22.
            if (dprFix.Tool.Diameter != 0)
            {
                string toolDescription = dprFix.Tool.Description;
                // "DECOUPE" is replaced by "NCDECO" only when a resource editor exists and reports
                // the tool as absent. Without an editor, the name is kept.
                if (toolDescription == "DECOUPE")
                {
                    IRscEditorApplication rscEditor = ActcutManager.GetRscEditorInstance(dprFix.WsName);
                    if (rscEditor != null)
                    {
                        if (!rscEditor.IsToolPresent(toolDescription))
                        {
                            toolDescription = "NCDECO";
                        }
                    }
                }
                DrafterToolType tool = (DrafterToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("B62BBAB3-F168-4247-994E-19366DF33DE4")));
                tool.IdentString = toolDescription;
                ActCut.point p;
                IContour c;
                ToolingType t;

                foreach (double[,] point in dprFix.ListPoints)
                {
                    p = (ActCut.point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0EE6F2D4-5227-43C7-BBF4-64959C273B4D")));
                    p.X = point[0, 0];
                    p.Y = point[1, 0];
                    c = _drafter.CircleCenterRadius(p, dprFix.Tool.Diameter / 2, false);
                    t = c.Tooling;
                    // The tooling number is taken from the tool code. An empty code gives 0, and a
                    // non-numeric code throws, which makes FixDprFile report the file as failed.
                    if (string.IsNullOrEmpty(dprFix.Tool.Code))
                    {
                        t.Number = 0;
                    }
                    else
                    {
                        t.Number = Convert.ToInt32(dprFix.Tool.Code);
                    }

                    // Inline contours get kerf -1. Other circles keep the kerf they were drawn
                    // with.
                    if (dprFix.IsContourInline)
                    {
                        t.Kerf = -1;
                    }

                    c.Tooling = t;
                    _drafter.SetProfileTool(c, tool);
                }
                // The view is refreshed once, after every circle has been drawn and tooled.
                _drafter.View.Refresh();
            }
            else
            {
                FixContourTools(dprFix, 2, true);
            }
        }

        /// <summary>
        /// fixe les outils de type milling
        /// </summary>
        /// <param name="dprFix"></param>
        private void FixMillingTools(DrafterDprFileUpdater dprFix)
        {
            // Milling reuses contour matching with code 2, and accepts contours numbered 22 only
            // when the updater is inline.
            FixContourTools(dprFix, 2, dprFix.IsContourInline);
        }

        /// <summary>
        /// fixe les outils de type contour
        /// </summary>
        /// <param name="dprFix"></param>
        private void FixContourTools(DrafterDprFileUpdater dprFix, int solrozoToolCode, bool checkInline)
        {
            // Tools the first contour, in drawing order, whose circles cover all updater points. A
            // circle counts when the absolute value of its radius is within 0.001 of half the hole
            // diameter and its centre is within 0.001 of a point. For example, with a hole
            // diameter of 10, a circle of radius -5 at an updater point counts and sets
            // hasConcaveFlare.
            Contours contours = _drafter.GetContours();
            for (int i = 0; i < contours.Count; i++)
            {
                IContour cont = contours[i];
                ToolingType toolParameter = (ToolingType)cont.Tooling;

                // A contour is considered when its number equals the requested code, or when it is
                // numbered 22 and inline matching is allowed.
                if (toolParameter.Number != solrozoToolCode && !(checkInline && toolParameter.Number == 22)) continue;

                // on a trouvé une opération de perçage
                var elements = _drafter.GetElements(cont);
                int match = 0;
                bool hasConcaveFlare = false;
                for (int z = 0; z < elements.Count; z++)
                {
                    IElement element = elements[z];

                    if (element.ElementType != (int)ElementType.Circle) continue;
                    if (Math.Abs(Math.Abs(element.Radius) - (dprFix.HoleDiameter / 2)) >= 0.001) continue;
                    // recherche l'élément correspondant au cercle ou l'arc associé
                    if (!dprFix.ListPoints.Exists(point => Math.Abs(point[0, 0] - element.Center.X) < 0.001 && Math.Abs(point[1, 0] - element.Center.Y) < 0.001)) continue;
                    hasConcaveFlare |= element.Radius < 0;

                    match++;
                }

                if (match < dprFix.ListPoints.Count) continue;

                // tous les éléments ont été trouvés, c'est une opération de découpe d'un cercle, on lui applique ce qui va bien
                DrafterToolType tool = (DrafterToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("B62BBAB42F1E6875EFEA2BF350AD31F57316FF")));
                tool.IdentString = dprFix.Tool.Description;
                tool.VarState1 = dprFix.HoleDepth;

                // An inline updater turns a code-2 contour into 22. Otherwise a negative radius on
                // a matched circle sets kerf 2. Only one of the two changes is applied.
                if (dprFix.IsContourInline && toolParameter.Number == 2)
                {
                    toolParameter.Number = 22;
                    cont.Tooling = toolParameter;
                }
                else if (hasConcaveFlare)
                {
                    toolParameter.Kerf = 2;
                    cont.Tooling = toolParameter;
                }

                _drafter.SetProfileTool(cont, tool);

                // The lead-in type goes into a global parameter before PutAttack, which places the
                // attack on the contour's first element.
                if (dprFix.Amorcage != null)
                {
                    IElement circleElement = elements[0];
                    _drafter.Resource.GetGlobalParam(10709).Value = (int)dprFix.Amorcage;
                    _drafter.PutAttack(circleElement);
                }

                // The contour is queued for sequencing only when the queue exists and this updater
                // carries a positive order number.
                if (_cutProfilesPath != null && dprFix.OrderNumber > 0)
                {
                    _cutProfilesPath.Add(cont);
                }
                // on a fixé l'outil pour cette élément trouvé, on quitte pour chercher un autre
                return;
            }
        }

        /// <summary>
        /// Finds the first contour with an arc whose origin lies within 0.001 of an updater point,
        /// and puts a lead-in on that arc. Lead-in type, length and hole diameter are written as
        /// int-cast global parameters together with the fixed value 1. The search stops at that
        /// contour even when no lead-in type is set.
        /// </summary>
        private void FixAmorcage(DrafterDprFileUpdater dprFix)
        {
            Contours contours = _drafter.GetContours();
            for (int i = 0; i < contours.Count; i++)
            {
                IContour cont = contours[i];
                IElement element = null;

                // on a trouvé une opération de perçage
                Elements elements = _drafter.GetElements(cont);
                bool found = false;
                for (int z = 0; z < elements.Count; z++)
                {
                    element = elements[z];
                    if (element.ElementType != (int)ElementType.Arc) continue;
                    if (dprFix.ListPoints.Exists(point => Math.Abs(point[0, 0] - element.Origin.X) < 0.001 && Math.Abs(point[1, 0] - element.Origin.Y) < 0.001))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found) continue;
                if (element == null) continue;

                if (dprFix.Amorcage != null)
                {
                    _drafter.Resource.GetGlobalParam(10709).Value = (int)dprFix.Amorcage;
                    _drafter.Resource.GetGlobalParam(10703).Value = (int)dprFix.Length;
                    _drafter.Resource.GetGlobalParam(10702).Value = (int)dprFix.HoleDiameter;
                    _drafter.Resource.GetGlobalParam(11204).Value = 1;
                    _drafter.PutAttack(element);
                }

                return;
            }
        }

        /// <summary>
        /// fixe le commentaire de la piece
        /// </summary>
        /// <param name="comment"></param>
        private void FixPartComment(string comment)
        {
            // Failures are logged, not thrown, so the Coupe macro that follows still runs.
            try
            {
                _drafter.Resource.GetGlobalParam(10597).Value = comment;
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Erreur lors de la fixation du commentaire de piece.", "", false);
            }
        }

        /// <summary>
        /// fixe la matière sur le fichier dpr
        /// </summary>
        /// <param name="material"></param>
        private void FixPartMaterial(string material)
        {
            // The material is written to a global parameter and then SetPartInfo is called.
            // ConvertIniToDpr calls this before opening the file, and any failure is only logged.
            try
            {
                _drafter.Resource.GetGlobalParam(10354).Value = material;
                _drafter.SetPartInfo();
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Erreur lors de la fixation de la matière de piece.", "", false);
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Fallback start: kills every process named Drafter6 and waits for each one to exit before
        /// creating the document. It returns whether the document was created.
        /// </summary>
        private bool StartDrafter()
        {
            Process[] runningInstances;

            Log.WriteLog(LogEventType.Warning, "Démarrage de l'instance drafter", "", "");

            // close all running drafters
            runningInstances = Process.GetProcessesByName("Drafter6");

            for (int j = 0; j < runningInstances.Length; j++)
            {
                runningInstances[j].Kill();
                runningInstances[j].WaitForExit();
            }

            _drafter = (Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("6F3BC1E8-9C8F-41F6-99FA-92107A90A3F9")));

            return _drafter != null;
        }

        #endregion

        #region Public basic methods

        /// <summary>
        /// The COM document is released before the base class is disposed.
        /// </summary>
        public override void Dispose()
        {
            DisposeDrafter();

            base.Dispose();
        }

        /// <summary>
        /// Converts each input file in turn with one new document. Errors while deleting
        /// intermediate files are logged per file, while any other exception stops the remaining
        /// files.
        /// </summary>
        public override void ConvertIniToDpr(string[] iniFilePaths, string dprOutputPath, Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater = null, GenericToolList toolList = null)
        {
            try
            {
                var sw = new Stopwatch();
                // The previous document is released first, so only one exists. If creating the new
                // one throws, StartDrafter kills running instances and tries again.
                DisposeDrafter();
                sw.Start();
                try
                {
                    _drafter = (Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("6F3BC1E8-9C8F-41F6-99FA-92107A90A3F9")));
                }
                catch
                {
                    StartDrafter();
                }

                Log.WriteLog(LogEventType.Info, $"Temps de démarrage de Drafter -> {sw.Elapsed.TotalMilliseconds} ms", "", "");

                // A trailing separator is added because the parent lookup below depends on it. For
                // example, for "out\dpr\", GetParent returns "out\dpr" and its Parent is "out".
                if (dprOutputPath.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
                {
                    dprOutputPath += Path.DirectorySeparatorChar;
                }

                // pour gérer la matière
                string material = "";

                foreach (string iniFile in iniFilePaths)
                {
                    string filePath = iniFile;
                    var fileName = Path.GetFileNameWithoutExtension(filePath);
                    var inputPath = Path.GetDirectoryName(filePath) + Path.DirectorySeparatorChar;
                    sw.Restart();

                    if (dprFileUpdater != null)
                    {
                        // Updaters are keyed by the file name without extension, the same key
                        // FixDprFile uses.
                        if (dprFileUpdater.TryGetValue(fileName, out List<IDrafterDprFileUpdater> operations))
                        {
                            if (operations != null)
                            {
                                var fix = operations.Find(_ => !string.IsNullOrEmpty(_.PartMaterial));
                                if (fix != null)
                                {
                                    if (!string.IsNullOrEmpty(fix.PartMaterial))
                                    {
                                        if (!material.Equals(fix.PartMaterial, StringComparison.OrdinalIgnoreCase))
                                        {
                                            material = fix.PartMaterial;
                                            FixPartMaterial(fix.PartMaterial);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // ouvre le fichier ini converti
                    _drafter.FileOpen(inputPath, fileName, "IGES_IN_PARA_PROJECT", false, 7);


                    Log.WriteLog(LogEventType.Info, $"Temps d'ouverture de la pièce -> {sw.Elapsed.TotalMilliseconds} ms", "", "");

                    // Clean, Stick and PartInfo run on every file before any fixes are applied.
                    _drafter.Clean();
                    _drafter.Stick();
                    _drafter.PartInfo();

                    if (dprFileUpdater != null)
                    {
                        sw.Restart();
                        // A file whose fixes failed is neither saved nor reported as converted,
                        // and the loop moves on to the next file.
                        if (!FixDprFile(fileName, dprFileUpdater, toolList)) continue;
                        Log.WriteLog(LogEventType.Info, $"Temps de fixation de la pièce -> {sw.Elapsed.TotalMilliseconds} ms", "", "");
                    }
                    _drafter.Refresh();

                    // The output keeps the input's base name in the output folder, with the
                    // extension string taken from the resource lookup.
                    _drafter.FileSave(dprOutputPath, fileName, ResourceVault.LookupString(33109), 1); // sauvegarde le dpr sans déjumelage

                    try
                    {
                        // supprime les fichiers intermédiaires
                        string parentPath = Directory.GetParent(dprOutputPath).Parent.FullName;
                        // Intermediate files sit in the parent of the output folder, under the
                        // same name with the same extension, and again with "_!!!.asm" appended.
                        // Each is deleted only if it exists.
                        string asmFile = Path.Combine(parentPath, fileName + ResourceVault.LookupString(33109));
                        if (File.Exists(asmFile)) File.Delete(asmFile);
                        asmFile = asmFile + "_!!!.asm";
                        if (File.Exists(asmFile)) File.Delete(asmFile);
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog(e, "Erreur lors de la suppression des fichiers .asm", "", false);
                    }

                    // The event is raised with the original input path, only after a successful
                    // save.
                    RaiseIniFileConvertedEvent(filePath);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Conversion des ini vers dpr impossible :", "", false);
            }
        }

        /// <summary>
        /// Opens the named part in a new document, copies all its contours with a point at (0,0)
        /// and the given angle, and saves over the same file. The document stays open until the
        /// next DisposeDrafter.
        /// </summary>
        public override void RotatePart(string path, string partGuid, double angle)
        {
            string folderPath = path;
            if (folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
            {
                folderPath += Path.DirectorySeparatorChar;
            }

            var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(partGuid);

            DisposeDrafter();
            _drafter = (Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("6F3BC1E8-9C8F-41F6-99FA-92107A90A3F9")));
            _drafter.FileOpen(folderPath, fileNameWithoutExtension, "IGES_OUT_DPR", false, 1);

            Contours contours = _drafter.GetContours();
            _drafter.CopyProfile(_drafter.Application.NewPoint(0, 0), contours, 0, 0, 1, angle, 0);
            _drafter.Refresh();

            _drafter.FileSave(folderPath, fileNameWithoutExtension, "IGES_OUT_DPR", 1); // sauvegarde le dpr sans déjumelage
        }
        #endregion

        /// <summary>
        /// Holds chamfer data between GetFlare and SetProfilFlare while its profile is deleted and
        /// drawn again. Type is kept as text and converted to an integer when it is read.
        /// </summary>
        private class ChamferSpec
        {
            public double CenterX;
            public double CenterY;
            public double Radius;
            public double Angle;
            public double HeelPosition;
            public double HeelHeight;
            public string IdentString;
            public string Type;
        }
    }
}
