/*
 * Drives a COM drafting document to turn INI part files into DPR files and to rotate saved parts.
 * ConvertIniToDpr opens one document and, for each INI file, applies any material change, opens
 * and cleans the part, runs FixDprFile over the updaters listed under the file's base name, saves
 * the DPR and raises the converted event. FixDprFile routes each updater by machining kind and
 * tool type to helpers that punch points, retool matching circles, add lead-ins or run BASIC
 * macros. All helpers share the document field, while sequencedContours gathers contours to
 * sequence once per file.
 */
using System;
using System.IO;
using Jalvavel.Solrozo.Base.Applications;
using System.Runtime.InteropServices;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ActcutInterop = ARsc34;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace Jalvavel.Solrozo.V38
{
    /// <summary>
    /// Holds at most one drafting document at a time; every Fix helper assumes the document field
    /// already holds an open part, so they are only reached through ConvertIniToDpr after FileOpen.
    /// </summary>
    class Drafter : DrafterApplication
    {
        /// <summary>
        /// Shared by every method; replaced by ConvertIniToDpr, ForceActcut and RotatePart, and
        /// released and set to null by DisposeDrafter.
        /// </summary>
        global::Drafter.Document document;
        /// <summary>
        /// Reset to null at the start of each FixDprFile call and created only when some updater
        /// for that file has a nonzero OrderNumber; FixContourTools adds to it and FixDprFile
        /// sequences it at the end.
        /// </summary>
        global::Drafter.Contours sequencedContours;

        /// <summary>
        /// ForceActcut looks processes up by the bare name "ActCut", because GetProcessesByName
        /// takes the name without the extension.
        /// </summary>
        public override string ExeName
        {
            get
            {
                return "ActCut.exe";
            }
        }

        public override ValvoNia.Base.Enums.ActcutVersion Version
        {
            get
            {
                return ValvoNia.Base.Enums.ActcutVersion.Actcut38;
            }
        }

        /// <summary>
        /// Releases sequencedContours first, then closes the application through the document
        /// before releasing the document itself, since the application is only reachable through
        /// that object.
        /// </summary>
        void DisposeDrafter()
        {
            try
            {
                //Fermeture des tools
                if (this.sequencedContours != null)
                {
                    // FinalReleaseComObject drops every runtime wrapper reference at once, so the
                    // field must not be used afterwards; the finally block nulls it.
                    Marshal.FinalReleaseComObject(sequencedContours);
                }

                if (this.document != null)
                {
                    // Close is called before the release because once the wrapper is released the
                    // Application property can no longer be read through it.
                    this.document.Application.Close();
                    Marshal.FinalReleaseComObject(this.document);
                }
            }
            catch (Exception ex)
            {
                // Failures while closing are only logged, so a dead or already closed application
                // does not stop a later conversion from creating a new document.
                Log.WriteLog(ex, "Close Drafter");
            }
            finally
            {
                // Runs even when closing threw, so the fields never keep pointing at released
                // wrappers; the forced collection and wait let pending wrappers finalize and
                // release their COM references right away.
                document = null;
                sequencedContours = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Returns true when no updaters are listed for the file, so the caller still saves it;
        /// returns false only when an exception escapes, which makes the caller skip saving and the
        /// converted event for that file.
        /// </summary>
        private bool FixDprFile(string iniFileName, Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater, GenericToolList toolList = null)
        {
            // Cleared before the lookup so that contours collected for an earlier file are never
            // sequenced again for this one.
            sequencedContours = null;
            if (!dprFileUpdater.TryGetValue(iniFileName, out List<IDrafterDprFileUpdater> list))
                return true;

            try
            {
                // Part tag macros are queued here and run only after every updater has been
                // applied.
                var sortedCommands = new List<KeyValuePair<string, string>>();

                // With OrderNumber 0 on every updater the collection stays null, and
                // FixContourTools then adds nothing to it.
                if (list.Exists(fix => fix.OrderNumber != 0))
                {
                    this.sequencedContours = new global::Drafter.Contours();
                }

                // The explicit loop type casts each interface entry to DrafterDprFileUpdater; an
                // entry of any other implementation throws InvalidCastException, which is logged,
                // and the method then returns false.
                foreach (DrafterDprFileUpdater fix in list)
                {
                    // A chamfer entry may run both the milled and the cut macro, each resolved
                    // against the entry's workstation folder.
                    if (fix.Usinage == Usinage.Chanfrein)
                    {
                        if (!string.IsNullOrEmpty(fix.MillChamfer))
                        {
                            //Ajout du chanfrein fraisé
                            DrafterRunSPMacro(fix.MillChamfer, fix.WsName);
                        }

                        if (!string.IsNullOrEmpty(fix.CutChamfer))
                        {
                            //Ajout du chanfrein coupé
                            DrafterRunSPMacro(fix.CutChamfer, fix.WsName);
                        }

                        if (fix.CheckPartTags)
                        {
                            // Concatenation turns null into an empty string, so this holds only
                            // when both MillChamfer and CutChamfer are null or empty; with either
                            // macro set the tag is not queued.
                            if (string.IsNullOrEmpty(fix.MillChamfer + fix.CutChamfer))
                            {
                                //La création des tags est reportée a la fin du traitement de toutes les pièces.
                                if (!string.IsNullOrEmpty(fix.PartTagAuto))
                                    sortedCommands.Add(new KeyValuePair<string, string>(fix.PartTagAuto, fix.WsName));
                            }
                        }

                    }
                    else if (fix.Usinage == Usinage.Aucun)
                    {
                        //LCUT - Tool Rond
                        FixCutHoleTool(fix);
                    }
                    else if (fix.Usinage == Usinage.Coupe)
                    {
                        //LMH 
                        if (!string.IsNullOrEmpty(fix.RunSpBasic))
                        {
                            //Execution du standard particulier
                            if (!string.IsNullOrEmpty(fix.PartComment))
                                FixPartComment(fix.PartComment);

                            // The technology macro is run by the name given, with no workstation
                            // path lookup; the part comment, when set, is written to the global
                            // parameter before the macro runs.
                            DrafterRunTechnoSPMacro(fix.RunSpBasic);
                        }
                        else
                        {
                            // A zero Length skips the lead-in entirely; FixAmorcage truncates any
                            // other value to an int before use.
                            if (fix.Length != 0F)
                                FixAmorcage(fix);
                        }
                    }
                    else
                    {
                        // Entries that carry a part material are skipped here because
                        // ConvertIniToDpr applies the material before the file is opened; a null
                        // tool type also skips the entry.
                        if (string.IsNullOrEmpty(fix.PartMaterial) && fix.Tool.Type != null)
                        {
                            switch (fix.Tool.Type)
                            {
                                case ToolType.Punching:
                                    FixPunchTools(fix);
                                    break;

                                case ToolType.Milling:
                                    FixMillingTools(fix);
                                    break;

                                case ToolType.Generic:
                                    // Generic tools flagged HMilling go through the horizontal
                                    // milling path with the tool list; any other generic tool is
                                    // punched directly at its points.
                                    if (fix.Tool.Properties == ToolProperty.HMilling)
                                        FixHMillingTools(fix, toolList);
                                    else
                                        FixTools(fix);
                                    break;

                                case ToolType.Contour:
                                    // A contour tool that is not inline gets no change at all.
                                    if (fix.IsContourInline)
                                        FixCutHoleTool(fix);
                                    break;

                                // Consumable and brush tools both go through FixCombinedTool,
                                // which picks the path from the tool's slave tool.
                                case ToolType.Consumable:
                                case ToolType.Brush:
                                    FixCombinedTool(fix, toolList);
                                    break;
                            }
                        }
                    }
                }

                //Create Part Tags if needed
                foreach (var command in sortedCommands)
                {
                    // Each queued tag macro runs with the workstation name stored beside it, so
                    // its path is resolved the same way as the chamfer macros.
                    DrafterRunSPMacro(command.Key, command.Value);
                }

                // Sequencing runs once, on every contour FixContourTools gathered for updaters
                // with a positive OrderNumber.
                if (sequencedContours != null && sequencedContours.Count > 0)
                {
                    // A failure here reaches the catch below, so the file is neither saved nor
                    // reported as converted.
                    this.document.SequenceProfile(sequencedContours);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Fix DPR File");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prefers the file in the workstation's resource folder and falls back to the ActCut\BAS
        /// folder under AppPath when no workstation is given or the file is absent there.
        /// </summary>
        private void DrafterRunSPMacro(string basicFileName, string wsName)
        {
            string basicPath = "";

            if (!string.IsNullOrEmpty(wsName))
            {
                //obtention du path du standard particulier
                basicPath = Path.Combine(SolrozoPathHelper.GetWsResourcesPath(wsName), basicFileName);
                // A missing workstation file clears the path so the fallback below is used
                // instead.
                if (!File.Exists(basicPath))
                    basicPath = "";
            }

            // The fallback is built without checking that the file exists; RunMacro receives the
            // path either way.
            if (basicPath == "")
                basicPath = Path.Combine(AppPath, @"ActCut\BAS", basicFileName); //Standard particulier générique non déplacable

            DrafterRunMacro(basicPath);
        }

        /// <summary>
        /// Passes the name on unchanged, so the caller must supply a path the application can
        /// resolve.
        /// </summary>
        private void DrafterRunTechnoSPMacro(string basicFileName)
        {
            DrafterRunMacro(basicFileName);
        }

        /// <summary>
        /// All macro calls go through here and run inside the application that owns the current
        /// document.
        /// </summary>
        private void DrafterRunMacro(string basicFileName)
        {
            document.Application.RunMacro(basicFileName);
        }

        /// <summary>
        /// Punches the horizontal milling tool at each listed point, optionally with a pre-hole
        /// drawn or drilled first, and rebuilds any matching chamfer afterwards.
        /// </summary>
        private void FixHMillingTools(DrafterDprFileUpdater dprFix, GenericToolList toolList = null)
        {
            // Filled by GetTypePreTrou and used as the pre-hole diameter for CutBefore and as the
            // size searched for in the tool list for Drill.
            double silonomiOut = 0;

            // With no points nothing is drawn, not even the pre-hole.
            if (dprFix.ListPoints != null && dprFix.ListPoints.Count > 0)
            {
                // A missing editor for the workstation or an unknown tool class ends the method
                // without any change.
                var rscInstance = ActcutManager.GetRscEditorInstance(dprFix.WsName);
                if (rscInstance != null)
                {
                    var toolClass = rscInstance.GetToolClass(dprFix.Tool);

                    if (toolClass != null)
                    {
                        var cc = new ActCut.ObjectCollection();

                        // Each point is a matrix whose first column gives X at row 0 and Y at row
                        // 1.
                        foreach (var point in dprFix.ListPoints)
                        {
                            var pc = new ActCut.point();
                            pc.X = point[0, 0];
                            pc.Y = point[1, 0];
                            var p = pc;

                            cc.Add(p);
                        }

                        //Identifie le type de tool
                        global::Drafter.ToolType ToolCode = null;
                        ChamferParams chamfer = null;

                        //Recherche des fraises de chanfrein si presentes

                        if (!string.IsNullOrEmpty(dprFix.MillChamfer))
                            chamfer = OpenChamferTool(dprFix);

                        // A pre-hole is considered only when HoleDepth is 0; with any other depth
                        // only the main tool is punched.
                        if (dprFix.HoleDepth == 0)
                        {
                            //Motorise le perçage de pré trou
                            var pretrou = (SolrozoConstants.MacroHMill.PreTrouType)rscInstance.GetTypePreTrou(toolClass, out silonomiOut);

                            switch (pretrou)
                            {
                                case SolrozoConstants.MacroHMill.PreTrouType.Ignore:
                                    break;

                                case SolrozoConstants.MacroHMill.PreTrouType.CutBefore:
                                    // Draws one circle of the pre-hole diameter at each point
                                    // before the main punch.
                                    PerceuseHorizontale(silonomiOut, cc);
                                    break;

                                case SolrozoConstants.MacroHMill.PreTrouType.Drill when dprFix.HoleDepth == 0:

                                    // Without a tool list, or with no generic tool found, no drill
                                    // pre-hole is made but the main punch below still runs.
                                    if (toolList != null && toolList.Count > 0) //Recuperer le listing des outils associées
                                    {
                                        var milling = toolList.Find(ToolType.Generic, silonomiOut, ToolProperty.None, false);
                                        if (milling != null && milling.Count > 0)
                                        {
                                            // The first match from the tool list is used, with the
                                            // same depth as the main tool.
                                            var millingTool = new global::Drafter.ToolType();
                                            millingTool.IdentString = milling[0].Description;
                                            millingTool.VarState1 = dprFix.HoleDepth;
                                            ToolCode = millingTool;
                                            document.Punch(cc, ToolCode, false);
                                        }
                                    }

                                    break;
                            }
                        }

                        // The main tool is punched after any pre-hole so the pre-hole is laid down
                        // first.
                        var HOLETOOL = new global::Drafter.ToolType();
                        HOLETOOL.IdentString = dprFix.Tool.Description;
                        HOLETOOL.VarState1 = dprFix.HoleDepth;
                        ToolCode = HOLETOOL;

                        document.Punch(cc, ToolCode, false);

                        // The chamfer contour removed by OpenChamferTool before punching is
                        // rebuilt only after the punch.
                        if (!string.IsNullOrEmpty(dprFix.MillChamfer))
                            if (chamfer != null)
                                Chamfer(chamfer);
                    }
                }
            }
        }

        /// <summary>
        /// Punches both tools on the same points, slave first and master second; the slave entry
        /// supplies its own description and hole depth.
        /// </summary>
        private void FixFlareTools(DrafterDprFileUpdater dprFix, DrafterDprFileUpdater dprFixSlaveTool)
        {
            // With no points, no editor or no tool class, neither tool is punched.
            if (dprFix.ListPoints != null && dprFix.ListPoints.Count > 0)
            {
                var rscInstance = ActcutManager.GetRscEditorInstance(dprFix.WsName);
                if (rscInstance != null)
                {
                    var toolClass = rscInstance.GetToolClass(dprFix.Tool);

                    if (toolClass != null)
                    {
                        var cc = new ActCut.ObjectCollection();

                        foreach (var point in dprFix.ListPoints)
                        {
                            var pc = new ActCut.point();
                            pc.X = point[0, 0];
                            pc.Y = point[1, 0];
                            var p = pc;

                            cc.Add(p);
                        }

                        // The slave tool is punched first so the master punch is laid over it.
                        var HOLETOOL = new global::Drafter.ToolType();
                        HOLETOOL.IdentString = dprFixSlaveTool.Tool.Description;
                        HOLETOOL.VarState1 = dprFixSlaveTool.HoleDepth;
                        var ToolCode = HOLETOOL;

                        document.Punch(cc, ToolCode, false);

                        var masterTool = new global::Drafter.ToolType();
                        masterTool.IdentString = dprFix.Tool.Description;
                        masterTool.VarState1 = dprFix.HoleDepth;
                        ToolCode = masterTool;

                        document.Punch(cc, ToolCode, false);
                    }
                }
            }
        }

        /// <summary>
        /// Draws one circle per point with radius diameter / 2, so a diameter of 6 gives circles of
        /// radius 3.
        /// </summary>
        private void PerceuseHorizontale(double diameter, ActCut.ObjectCollection points)
        {
            for (int q = 0; q < points.Count; q++)
            {
                ActCut.point center = points[q];

                global::Drafter.IContour contour = document.CircleCenterRadius(center, diameter / 2, false);
                var tooling = contour.Tooling;
                tooling.Number = 22; //Profondeur Abs
                // A kerf of -1 is the same value FixCutHoleTool sets for inline contours.
                tooling.Kerf = -1;
                // Tooling is read as a copy, edited and assigned back; without the assignment the
                // contour keeps its old tooling.
                contour.Tooling = tooling;
                document.View.Refresh();

                var tool = new global::Drafter.ToolType();
                // The tool is named by a resource string, so its text follows the current resource
                // language.
                tool.IdentString = ResourceStrings.LookupString(21718);
                document.SetProfileTool(contour, tool);
            }
        }

        /// <summary>
        /// Finds the first contour whose chamfered arcs sit on all of the updater's points, saves
        /// its chamfer settings, deletes that contour and returns the settings, or null when none
        /// matches.
        /// </summary>
        private ChamferParams OpenChamferTool(DrafterDprFileUpdater dprFix)
        {
            ChamferParams chamfer = null;
            // Passing null asks the document for its contours; they are scanned in the order
            // returned.
            global::Drafter.Contours contours = document.GetContours(null);

            for (int c = 0; c < contours.Count; c++)
            {
                global::Drafter.IContour contour = contours[c];
                var tooling = contour.Tooling;

                // Keeps only tooling numbers whose last digit is 2 or 7, so 2, 22, 7 and 17 pass
                // while 3 or 20 do not.
                if (tooling.Number % 10 != 2 && tooling.Number % 10 != 7)
                    continue;

                var elements = document.GetElements(contour);
                var matchCount = 0;

                for (int k = 0; k < elements.Count; k++)
                {
                    global::Drafter.IElement element = elements[k];

                    // Only elements whose tool class is 2 are tested for a chamfer.
                    if (element.Tool.Class != 2)
                        continue;

                    // A missing chamfer maps to -1 and is skipped; only types 1, 3 and 11 count.
                    int chamferType = Convert.ToInt32(element.Chamfer?.Value ?? -1);
                    if (chamferType == 1 || chamferType == 3 || chamferType == 11)
                    {
                        if (element.ElementType == 1 && element.Radius != 0)
                        {
                            // A point matches when both coordinates lie within 0.001 of the arc
                            // centre.
                            if (dprFix.ListPoints.Exists(point => Math.Abs(point[0, 0] - element.Center.X) < 0.001 && Math.Abs(point[1, 0] - element.Center.Y) < 0.001))
                            {
                                matchCount++;
                            }
                        }
                    }
                }

                // Counts matching elements, not distinct points, so two arcs on one point count
                // twice; a contour with fewer matches than points is passed over.
                if (matchCount < dprFix.ListPoints.Count)
                    continue;

                // The saved settings come from the contour's first element even if that element is
                // not one of the matches; Radius comes from the updater's tool, so a diameter of
                // 10 gives 5.
                global::Drafter.IElement firstElement = elements[0];

                chamfer = new ChamferParams
                {
                    X = firstElement.Center.X,
                    Y = firstElement.Center.Y,
                    Radius = dprFix.Tool.Diameter / 2,
                    IdentString = firstElement.Tool.IdentString,
                    Type = firstElement.Chamfer.Value,
                    Angle = firstElement.Chamfer.UpperAngle,
                    HeelHeight = firstElement.Chamfer.HeelHeigth,
                    HeelPosition = firstElement.Chamfer.HeelPosition
                };

                // The matched contour is deleted so the punch that follows does not overlap it;
                // Chamfer later redraws it.
                var removedContours = new global::Drafter.Contours();
                removedContours.Add(contour, Type.Missing);
                document.DeleteProfile(removedContours);
                removedContours.RemoveAll();

                // Only the first matching contour is used and removed.
                break;
            }

            return chamfer;
        }

        /// <summary>
        /// Redraws the chamfer that OpenChamferTool removed: a circle at the saved centre with
        /// tooling number 22 and kerf 2, the chamfer settings written to global parameters, then
        /// each element chamfered, retooled and the contour inverted.
        /// </summary>
        private void Chamfer(ChamferParams chamfer)
        {
            document.SetInteriorExterior();

            var center = new ActCut.point();
            center.X = chamfer.X;
            center.Y = chamfer.Y;

            global::Drafter.IContour contour = document.CircleCenterRadius(center, chamfer.Radius, false);
            var tooling = contour.Tooling;
            tooling.Number = 22;
            tooling.Kerf = 2;
            contour.Tooling = tooling;
            document.View.Refresh();

            var elements = document.GetElements(contour);

            // Convert.ToInt32 throws on a non-numeric Type; inside FixDprFile that makes the whole
            // file fail.
            int chamferType = Convert.ToInt32(chamfer.Type);
            // Types 11 and 12 are lowered by one before use, so "11" is written as "10" and "12"
            // as "11"; other types pass through unchanged.
            if (chamferType == 11 || chamferType == 12)
                chamfer.Type = (chamferType - 1).ToString();

            // These global parameters are set before the element loop because document.Chamfer
            // below applies to the current settings.
            document.Resource.GetGlobalParam(10676).Value = chamfer.Type;
            document.Resource.GetGlobalParam(10677).Value = chamfer.Angle;
            document.Resource.GetGlobalParam(10679).Value = chamfer.HeelHeight;
            document.Resource.GetGlobalParam(10680).Value = chamfer.HeelPosition;

            var tool = new global::Drafter.ToolType();
            tool.IdentString = chamfer.IdentString;

            for (int k = 0; k < elements.Count; k++)
            {
                global::Drafter.IElement element = elements[k];
                var vertexs = document.GetVertexs(element);

                // Elements with fewer than two vertices get neither a chamfer nor the tool.
                if (vertexs.Count < 2)
                    continue;

                document.Chamfer(vertexs[0], vertexs[1], false);
                document.SetElementTool(element, tool);
            }

            var contours = new global::Drafter.Contours();
            contours.Add(contour, Type.Missing);
            // The new contour is inverted once, after every element has been chamfered and
            // retooled.
            document.Invers(contours);
        }

        /// <summary>
        /// Chooses a path from the slave tool of the tool's slave tool, matched by description in
        /// the tool list: horizontal milling, a flare pair, or a plain punch.
        /// </summary>
        private void FixCombinedTool(DrafterDprFileUpdater dprFix, GenericToolList toolList = null)
        {
            if (dprFix.ListPoints != null && dprFix.ListPoints.Count > 0)
            {
                var rscInstance = ActcutManager.GetRscEditorInstance(dprFix.WsName);
                if (rscInstance != null)
                {
                    // Dynamic binding is used so SlaveTool can be read without a compile-time type
                    // for the class.
                    dynamic toolClass = rscInstance.GetToolClass(dprFix.Tool);

                    if (toolClass != null && toolClass.SlaveTool != null)
                    {
                        ActcutInterop.Tool stool = toolClass.SlaveTool;

                        if (stool.SlaveTool != null)
                        {
                            var slaveTool = stool.SlaveTool;

                            // The slave's Diameter is read as a string and used as a description
                            // to search the tool list.
                            string slaveIdent = slaveTool.Diameter;
                            if (!string.IsNullOrEmpty(slaveIdent))
                            {
                                // Without a tool list, nothing is punched for this entry.
                                if (toolList != null)
                                {
                                    var pret = toolList.Find(tl => tl.Description == slaveIdent);
                                    // A slave marked HMilling is punched through FixHMillingTools
                                    // with a new entry built from the found tool and the master's
                                    // points, depth and workstation.
                                    if (pret != null && pret.Properties.HasFlag(ToolProperty.HMilling))
                                    {
                                        var sidInfo = new DrafterDprFileUpdater(
                                            pret.Diameter,
                                            0,
                                            dprFix.ListPoints,
                                            pret,
                                            dprFix.HoleDepth,
                                            dprFix.WsName);

                                        FixHMillingTools(sidInfo, toolList);
                                    }
                                    else if (pret != null && dprFix.Tool.Type == ToolType.Brush && dprFix.Tool.Description.Contains("@"))
                                    {
                                        // The text after the first @ is cut at its next @ by the
                                        // Left extension, and the result is tested as a number.
                                        string mpoi = dprFix.Tool.Description;
                                        mpoi = mpoi.Substring(mpoi.IndexOf("@") + 1);
                                        mpoi = mpoi.Left(mpoi.IndexOf("@"));

                                        if (double.TryParse(mpoi, out _))
                                        {
                                            // A value above 0 punches the flare pair; a numeric
                                            // value of 0 or less punches nothing.
                                            if (mpoi.ToDouble() > 0) //Fraisé
                                            {
                                                var sidInfo = new DrafterDprFileUpdater(
                                                    pret.Diameter,
                                                    0,
                                                    dprFix.ListPoints,
                                                    pret,
                                                    dprFix.HoleDepth,
                                                    dprFix.WsName);

                                                FixFlareTools(dprFix, sidInfo);
                                            }
                                        }
                                        else //Rond
                                            FixTools(dprFix);
                                    }
                                    else if (dprFix.Tool.Type == ToolType.Consumable) //Outils Divers Woodl et Boutons Poussoirs
                                        FixTools(dprFix);
                                }
                            }

                            var slaveToolCode = (ActcutInterop.Tool)slaveTool.SlaveTool;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the hole angle to global parameter 10607, punches once through FixTools, then
        /// sets the parameter back to 0 so later punches in the same document start from 0; the
        /// loop always runs exactly these two passes.
        /// </summary>
        private void FixPunchTools(DrafterDprFileUpdater dprFix)
        {
            document.Resource.GetGlobalParam(10607).Value = dprFix.HoleAngle;
            int loop = 0;
            var loopFlag = 0;

            while (loop != 1)
            {
                switch (loopFlag)
                {
                    case 0:
                        FixTools(dprFix);
                        loopFlag = 1;
                        break;

                    case 1:
                        document.Resource.GetGlobalParam(10607).Value = 0;
                        loop = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Punches the entry's tool at every listed point; ListPoints must not be null here, since
        /// it is enumerated without a check.
        /// </summary>
        private void FixTools(DrafterDprFileUpdater dprFix)
        {
            var cc = new ActCut.ObjectCollection();

            foreach (var point in dprFix.ListPoints)
            {
                var pc = new ActCut.point();
                pc.X = point[0, 0];
                pc.Y = point[1, 0];
                var p = pc;
                cc.Add(p);
            }

            var HOLETOOL = new global::Drafter.ToolType();
            HOLETOOL.IdentString = dprFix.Tool.Description;
            HOLETOOL.VarState1 = dprFix.HoleDepth;
            var ToolCode = HOLETOOL;

            // The chamfer contour is removed before the punch and redrawn after it, the same order
            // FixHMillingTools uses.
            ChamferParams birtha = null;
            if (!string.IsNullOrEmpty(dprFix.MillChamfer))
                birtha = OpenChamferTool(dprFix);

            document.Punch(cc, ToolCode, false);
            if (!string.IsNullOrEmpty(dprFix.MillChamfer))
                if (birtha != null)
                    Chamfer(birtha);
        }

        /// <summary>
        /// With a nonzero diameter, draws one circle per point and sets its tool; with a zero
        /// diameter, retools existing circles through FixContourTools with code 2, accepting code
        /// 22 as well.
        /// </summary>
        private void FixCutHoleTool(DrafterDprFileUpdater dprFix)
        {
            if (dprFix.Tool.Diameter != 0)
            {
                var descript = dprFix.Tool.Description;

                // For this one description, an editor that lacks the tool makes the method fall
                // back to a second resource string; other descriptions are used as they stand.
                var descripcordtest = descript == ResourceStrings.LookupString(23248);

                if (descripcordtest)
                {
                    var rscInstance = ActcutManager.GetRscEditorInstance(dprFix.WsName);
                    if (rscInstance != null)
                    {
                        if (!rscInstance.IsToolPresent(descript))
                        {
                            descript = ResourceStrings.LookupString(23262);
                        }
                    }
                }

                var HOLETOOL = new global::Drafter.ToolType();
                HOLETOOL.IdentString = descript;
                var ToolCode = HOLETOOL;

                ActCut.point X = null;
                global::Drafter.IContour cnt = null;
                global::Drafter.ToolingType tngnt = null;
                foreach (var point in dprFix.ListPoints)
                {
                    X = new ActCut.point();
                    X.X = point[0, 0];
                    X.Y = point[1, 0];

                    // Radius is diameter / 2, so a 12 tool gives circles of radius 6 at each
                    // point.
                    cnt = document.CircleCenterRadius(X, dprFix.Tool.Diameter / 2, false);

                    tngnt = cnt.Tooling;

                    // A non-numeric Code throws in Convert.ToInt32; an empty code sets tooling
                    // number 0.
                    if (!string.IsNullOrEmpty(dprFix.Tool.Code))
                        tngnt.Number = Convert.ToInt32(dprFix.Tool.Code);
                    else
                        tngnt.Number = 0;

                    if (dprFix.IsContourInline)
                        tngnt.Kerf = -1;

                    cnt.Tooling = tngnt;
                    document.SetProfileTool(cnt, ToolCode);
                }

                // The view is refreshed once after all circles are drawn rather than once per
                // circle.
                document.View.Refresh();
            }
            else
            {
                FixContourTools(dprFix, 2, true);
            }
        }

        /// <summary>
        /// Milling tools always look for tooling code 2 and accept 22 only when the entry is
        /// inline.
        /// </summary>
        private void FixMillingTools(DrafterDprFileUpdater dprFix)
        {
            FixContourTools(dprFix, 2, dprFix.IsContourInline);
        }

        /// <summary>
        /// Retools the first contour of the given tooling code whose arcs sit on every listed point
        /// with the hole's radius, then optionally sets a lead-in and queues the contour for
        /// sequencing.
        /// </summary>
        private void FixContourTools(DrafterDprFileUpdater dprFix, int solrozoToolCode, bool checkInline)
        {
            global::Drafter.Contours contours = document.GetContours(null);
            for (int k = 0; k < contours.Count; k++)
            {
                global::Drafter.IContour contour = contours[k];

                var tooling = contour.Tooling;

                // A contour qualifies on the exact code, or on 22 when checkInline is true; any
                // other number skips it.
                if (tooling.Number != solrozoToolCode && !(checkInline && tooling.Number == 22))
                {
                    continue;
                }

                var elms = document.GetElements(contour);

                var itotal = 0;
                var contourNeedCross = false;

                for (int e = 0; e < elms.Count; e++)
                {
                    global::Drafter.IElement elm = elms[e];

                    if (elm.Tool != null)
                    {
                        // An arc matches when its centre is within 0.001 of a point and its
                        // absolute radius is within 0.001 of HoleDiameter / 2, so a HoleDiameter
                        // of 8 accepts radii near 4 or -4.
                        if (dprFix.ListPoints.Exists(point
                            => Math.Abs(point[0, 0] - elm.Center.X) < 0.001
                            && Math.Abs(point[1, 0] - elm.Center.Y) < 0.001)
                            && Math.Abs(Math.Abs(elm.Radius) - dprFix.HoleDiameter / 2) < 0.001
                            && elm.ElementType == 1
                            )
                        {
                            // Any matching arc with a negative radius marks the contour for kerf 2
                            // below.
                            contourNeedCross |= (elm.Radius < 0);

                            itotal++;
                        }
                    }
                }

                // Fewer matching arcs than points skips the contour; duplicate arcs on one point
                // still count toward the total.
                if (itotal < dprFix.ListPoints.Count)
                    continue;

                var tool = new global::Drafter.ToolType();
                tool.IdentString = dprFix.Tool.Description;
                tool.VarState1 = dprFix.HoleDepth;

                // An inline entry moves code 2 to 22; in that case the kerf is left as it was even
                // when an arc had a negative radius.
                if (dprFix.IsContourInline && tooling.Number == 2)
                {
                    tooling.Number = 22;
                    contour.Tooling = tooling;
                }
                else if (contourNeedCross)
                {
                    tooling.Kerf = 2;
                    contour.Tooling = tooling;
                }

                document.SetProfileTool(contour, tool);

                // The lead-in is placed on the contour's first element after the type is written
                // to global parameter 10709.
                if (dprFix.Amorcage != null)
                {
                    var firstElm = elms[0];
                    document.Resource.GetGlobalParam(10709).Value = (int)dprFix.Amorcage;

                    document.PutAttack(firstElm);
                }

                // Only entries with a positive OrderNumber are queued, and only when FixDprFile
                // created the collection.
                if (sequencedContours != null && dprFix.OrderNumber > 0)
                {
                    this.sequencedContours.Add(contour, Type.Missing);
                }

                // Only the first matching contour is changed.
                break;
            }
        }

        /// <summary>
        /// Finds the first contour with a line element starting on one of the points and puts a
        /// lead-in there; the search stops at that contour even when Amorcage is null.
        /// </summary>
        private void FixAmorcage(DrafterDprFileUpdater dprFix)
        {
            var contours = document.GetContours(null);

            for (int cc = 0; cc < contours.Count; cc++)
            {
                global::Drafter.IContour contour = contours[cc];

                global::Drafter.Elements elements = document.GetElements(contour);

                global::Drafter.IElement element = null;
                bool found = false;

                for (int i = 0; i < elements.Count; i++)
                {
                    element = elements[i];

                    // Only elements of type 0 are tested, and the match is on their origin, not a
                    // centre.
                    if (element.ElementType != 0)
                        continue;

                    if (!dprFix.ListPoints.Exists(point => Math.Abs(point[0, 0] - element.Origin.X) < 0.001 && Math.Abs(point[1, 0] - element.Origin.Y) < 0.001))
                        continue;

                    found = true;
                    break;
                }

                // element keeps the last one tested, so found must be checked before using it.
                if (!found)
                    continue;

                if (element != null)
                {
                    if (dprFix.Amorcage != null)
                    {
                        document.Resource.GetGlobalParam(10709).Value = (int)dprFix.Amorcage;
                        document.Resource.GetGlobalParam(11204).Value = 1;
                        // Both values are truncated to int, so a HoleDiameter of 7.9 is written as
                        // 7.
                        document.Resource.GetGlobalParam(10702).Value = (int)dprFix.HoleDiameter;
                        document.Resource.GetGlobalParam(10703).Value = (int)dprFix.Length;
                        document.PutAttack(element);
                    }

                    return;
                }
            }
        }

        /// <summary>
        /// A failure writing the comment is logged and swallowed, so the macro in FixDprFile still
        /// runs.
        /// </summary>
        private void FixPartComment(string comment)
        {
            try
            {
                document.Resource.GetGlobalParam(10597).Value = comment;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Fix Part Comment");
            }
        }

        /// <summary>
        /// SetPartInfo is called after the write so the document takes up the new material;
        /// failures are logged and the conversion continues.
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
                Log.WriteLog(ex, "Fix Part Comment");
            }
        }

        /// <summary>
        /// Kills every process named ActCut and waits for each to exit before creating a new
        /// document; a constructor failure here propagates to ConvertIniToDpr's outer catch.
        /// </summary>
        bool ForceActcut()
        {
            Log.WriteLog(LogEventType.Message, "Try to force open Drafter sans RetOFF (avoid crash)");
            System.Diagnostics.Process[] myProcesses = System.Diagnostics.Process.GetProcessesByName("ActCut");
            for (int k = 0; k < myProcesses.Length; k++)
            {
                myProcesses[k].Kill();
                myProcesses[k].WaitForExit();
            }
            document = new global::Drafter.Document();
            // A constructed object is never null, so this returns true whenever the constructor
            // returns.
            return document != null;
        }

        /// <summary>
        /// The drafter is released before the base class is disposed.
        /// </summary>
        public override void Dispose()
        {
            DisposeDrafter();
            base.Dispose();
        }

        /// <summary>
        /// Any exception escaping a file stops the remaining files, because the catch sits outside
        /// the loop; the document stays open when the method returns.
        /// </summary>
        public override void ConvertIniToDpr(string[] iniFilePaths, string dprOutputPath,
            Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater = null, GenericToolList toolList = null)
        {
            var watch = new System.Diagnostics.Stopwatch();

            try
            {
                // Any document left from an earlier call is closed and released before a new one
                // is made.
                DisposeDrafter();
                watch.Start();
                try
                {
                    document = new global::Drafter.Document();
                }
                catch
                {
                    // Any failure creating the document falls back to killing running instances
                    // and trying once more.
                    this.ForceActcut();
                }

                Log.WriteLog(LogEventType.Trace, $"Temps d'ouverture Drafter: {watch.Elapsed.TotalMilliseconds}ms");

                // The trailing separator lets FileSave and the Directory.GetParent call below
                // treat the path as a folder.
                if (!dprOutputPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    dprOutputPath += Path.DirectorySeparatorChar;

                // Remembers the last material applied, so consecutive files with the same
                // material, compared without case, skip the parameter write.
                var currentMaterial = "";

                foreach (var iniPath in iniFilePaths)
                {
                    var iniFileName = Path.GetFileNameWithoutExtension(iniPath);
                    var iniFolderPath = Path.GetDirectoryName(iniPath) + Path.DirectorySeparatorChar;

                    watch.Restart();

                    if (dprFileUpdater != null)
                    {
                        if (dprFileUpdater.TryGetValue(iniFileName, out List<IDrafterDprFileUpdater> dprUpdaters))
                        {
                            if (dprUpdaters != null)
                            {
                                // Only the first updater with a material is used for the file.
                                var fixMaterial = dprUpdaters.Find(fix => !string.IsNullOrEmpty(fix.PartMaterial));
                                if (fixMaterial != null)
                                {
                                    if (!string.IsNullOrEmpty(fixMaterial.PartMaterial))
                                    {
                                        if (!currentMaterial.Equals(fixMaterial.PartMaterial, StringComparison.OrdinalIgnoreCase))
                                        {
                                            currentMaterial = fixMaterial.PartMaterial;
                                            this.FixPartMaterial(fixMaterial.PartMaterial);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //Ouverture du fichier
                    document.FileOpen(iniFolderPath, iniFileName, ResourceStrings.LookupString(22880), false, 7);

                    Log.WriteLog(LogEventType.Trace, $"Temps d'ouverture du fichier {iniFileName}: {watch.Elapsed.TotalMilliseconds}ms");

                    //Supprime les doublons
                    document.Clean();
                    // Cleaning, sticking and part info run before the fixes so the contour
                    // searches work on the cleaned geometry.
                    document.Stick();
                    document.PartInfo();

                    if (dprFileUpdater != null)
                    {
                        watch.Restart();

                        //Chargement des fixs
                        if (!FixDprFile(iniFileName, dprFileUpdater, toolList))
                            continue;

                        Log.WriteLog(LogEventType.Trace, $"Temps de FixDprFile: {watch.Elapsed.TotalMilliseconds}ms");
                    }

                    document.Refresh();

                    //Sauvegarde du fichier afin de savoir si c'est le bon data qui est transmis au coté cnc lcut
                    document.FileSave(dprOutputPath, iniFileName, ".dpr", 1);

                    //Verification de l'existance des fichiers
                    try
                    {
                        // With the trailing separator, GetParent returns the output folder itself
                        // and Parent steps up one level, so for an output of C:\out\dpr\ the files
                        // checked are C:\out\name.dpr and C:\out\name.dpr.sil.
                        string lmoil = System.IO.Directory.GetParent(dprOutputPath).Parent.FullName;
                        lmoil = Path.Combine(lmoil, iniFileName + ".dpr");
                        if (File.Exists(lmoil))
                        {
                            File.Delete(lmoil);
                        }

                        // The .sil name is the full .dpr name with .sil appended.
                        lmoil = lmoil + ".sil";
                        if (File.Exists(lmoil))
                        {
                            File.Delete(lmoil);
                        }
                    }
                    catch (Exception e)
                    {
                        // Failures deleting these files are logged and the file still counts as
                        // converted.
                        Log.WriteLog(e, "Verify presence of DPR and SIL");
                    }

                    //Notifie la bonne generation
                    RaiseIniFileConvertedEvent(iniPath);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Convert Ini to Dpr", "");
            }
        }

        /// <summary>
        /// Reopens a saved DPR in a fresh document, rotates all its contours by the given angle and
        /// saves it over the same name; the document stays open afterwards.
        /// </summary>
        public override void RotatePart(string path, string partGuid, double angle)
        {
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                path += Path.DirectorySeparatorChar;

            // Only the base name of the part is kept; the extension is always taken as .dpr.
            string name = Path.GetFileNameWithoutExtension(partGuid);

            // The previous document is released, and a fresh one replaces it in the field.
            DisposeDrafter();
            document = new global::Drafter.Document();
            document.FileOpen(path, name, ".dpr", false, 1);
            global::Drafter.Contours xcnt = document.GetContours(null);

            // Every contour is passed to CopyProfile with the origin point and the angle.
            document.CopyProfile(document.Application.NewPoint(0, 0), xcnt, 0, 0, 1, angle, 0); //Permet de faire une rotation

            document.Refresh();
            document.FileSave(path, name, ".dpr", 1);
        }

        /// <summary>
        /// Carries the chamfer settings from OpenChamferTool to Chamfer between the deletion and
        /// the redraw; Type holds the numeric chamfer code as text.
        /// </summary>
        private class ChamferParams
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
    }
}
