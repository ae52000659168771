/*
 * Converts part drawings from .ini to .dpr by driving a drafting application through COM, and
 * applies per-part machining updates (tools, lead-ins, chamfers, pre-holes, contour order) before
 * each save. ConvertIniToDpr creates the COM Document held in the drafter field, opens each .ini,
 * then calls FixDprFile, which sends each update entry to a helper by its Usinage value and then
 * by its tool type. The helpers find existing contours and elements by matching entry points
 * within 0.001, or draw new circles, and assign tools through that Document. The drafter and
 * seqContour fields are shared by all helpers: seqContour is created in FixDprFile when an entry
 * asks for ordering, filled by FixContourTools, and sequenced at the end. DisposeDrafter must run
 * before a new Document is created, which ConvertIniToDpr and RotatePart both do first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using System.IO;
using ActCut;
using Drafter;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ToolType = Drafter.ToolType;
using ToolingType = Drafter.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using ToolKind = ValvoNia.Base.Enums.ToolType;
using MacroHMill = Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill;

namespace Jalvavel.Solrozo.V39
{
    /// <summary>
    /// Drafter application for Actcut 3.9, holding at most one COM Document at a time in the
    /// drafter field; every helper below draws through that field and assumes it has been set.
    /// </summary>
    class Drafter : Jalvavel.Solrozo.Base.Applications.DrafterApplication
    {
        /// <summary>
        /// Chamfer parameters captured by GetChamferTool from the first element of an existing
        /// contour just before that contour is deleted, and replayed by SetChamfer onto a newly
        /// drawn circle. Type holds the chamfer value as text; SetChamfer may rewrite 11 or 12 to
        /// 10 or 11 before using it.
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

        /// <summary>
        /// Compared with IElement.ElementType: FixAmorcage looks for elements of this type to place
        /// a lead-in.
        /// </summary>
        private const int StringElementType = 0;
        /// <summary>
        /// Compared with IElement.ElementType by GetChamferTool and FixContourTools to pick circle
        /// elements.
        /// </summary>
        private const int CircleElementType = 1;
        /// <summary>
        /// Compared with an element's Tool.Class in GetChamferTool; elements of any other class are
        /// ignored there.
        /// </summary>
        private const int ChamferToolClass = 2;

        /// <summary>
        /// StartDrafter kills running processes by the literal name DrafterWin32_V39, which is this
        /// value without its extension.
        /// </summary>
        public override string ExeName { get { return "DrafterWin32_V39.exe"; } }
        public override ActcutVersion Version { get { return ActcutVersion.Actcut39; } }
        /// <summary>
        /// Null before the first ConvertIniToDpr or RotatePart call and after DisposeDrafter; the
        /// helpers do not check it.
        /// </summary>
        Document drafter = null;
        /// <summary>
        /// Collects contours to be sequenced for the current part; it exists only while a part with
        /// ordered entries is processed.
        /// </summary>
        Contours seqContour = null;

        /// <summary>
        /// The sequencer is released before the document, and Application.Close is called while the
        /// document reference is still live. Any exception is only logged; the finally block still
        /// clears both fields.
        /// </summary>
        private void DisposeDrafter()
        {
            try
            {
                if (seqContour != null)
                {
                    Marshal.FinalReleaseComObject(seqContour);
                }
                if (drafter != null)
                {
                    drafter.Application.Close();
                    Marshal.FinalReleaseComObject(drafter);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Drafter39.DisposeDrafter :", "", false);
            }
            finally
            {
                drafter = null;
                seqContour = null;
                // Collect followed by WaitForPendingFinalizers lets COM wrappers still held by
                // locals from the helpers be finalized, so they release their references before a
                // new Document is created.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

        }

        /// <summary>
        /// Looks up the fix list by part name, which is the file name without extension. A part
        /// with no entry is left untouched. Any exception is logged and gives false, so the caller
        /// leaves the part unsaved and goes on to the next one.
        /// </summary>
        private bool FixDprFile(string iniFileName, Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater, GenericToolList toolList = null)
        {
            // Drops the sequencer left from the previous part, so one is present only when this
            // part's own entries ask for ordering.
            seqContour = null;
            //  récupération de la liste des taches à faire pour ce fichier  ini
            List<IDrafterDprFileUpdater> dprFix = null;
            // Returning true here means ConvertIniToDpr still saves the part as opened.
            if (!dprFileUpdater.TryGetValue(iniFileName, out dprFix))
            {
                return true;
            }

            try
            {
                // S'il y a un ordre d'usinage, on crée un séquenceur de contour actcut
                var sequenceOrder = new List<KeyValuePair<string, string>>();

                // The sequencer is created when at least one entry has a nonzero OrderNumber, but
                // FixContourTools only adds contours for entries with OrderNumber above 0.
                // sequenceOrder, declared above, holds pairs of macro file name and workspace, run
                // only after every entry has been handled.
                if (dprFix.Exists(fix => fix.OrderNumber != 0))
                {
                    seqContour = (Contours)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("9EBF8504-03B7-11D4-A227-00103CDCFC1B")));
                }

                // The loop casts each IDrafterDprFileUpdater to DrafterDprFileUpdater; an entry of
                // another implementation throws InvalidCastException, which the catch below turns
                // into false.
                foreach (DrafterDprFileUpdater fix in dprFix)
                {
                    // Every case of this switch ends in continue, so only entries whose Usinage is
                    // none of Coupe, Aucun or Chanfrein reach the tool-type switch further down.
                    switch (fix.Usinage)
                    {
                        case Usinage.Coupe:
                            // With a macro set, the part comment is written first so the global
                            // value is in place when the macro runs, and no lead-in is placed.
                            // Without a macro, a Length of 0 means there is no lead-in to place.
                            if (string.IsNullOrEmpty(fix.RunSpBasic) == false)
                            {
                                if (string.IsNullOrEmpty(fix.PartComment) == false)
                                {
                                    FixPartComment(fix.PartComment);
                                }
                                DrafterRunTechnoSPMacro(fix.RunSpBasic);
                                continue;
                            }
                            if (fix.Length == 0)
                                continue;
                            FixAmorcage(fix);
                            continue;
                        case Usinage.Aucun:
                            // Aucun entries go to FixCutHoleTool whatever their tool type or
                            // inline flag.
                            FixCutHoleTool(fix);
                            continue;
                        // When both chamfer macros are set, the milling one runs before the
                        // cutting one.
                        case Usinage.Chanfrein:
                            // Chanfreiner les contours
                            if (string.IsNullOrEmpty(fix.MillChamfer) == false)
                            {
                                DrafterRunSPMacro(fix.MillChamfer, fix.WsName); // Lancement du SP pour la tole macro chanfreiner fraiser
                            }
                            if (string.IsNullOrEmpty(fix.CutChamfer) == false)
                            {
                                DrafterRunSPMacro(fix.CutChamfer, fix.WsName); // Lancement du SP pour la tole macro chanfreiner découper
                            }

                            // Tag position plaque
                            if (fix.CheckPartTags == false)
                                continue;

                            // A part tag is queued only when CheckPartTags is true and neither
                            // chamfer macro is set. Concatenation treats null as empty, so null
                            // plus "" gives "" and the tag is queued.
                            if (string.IsNullOrEmpty(fix.MillChamfer + fix.CutChamfer) == false)
                                continue;

                            if (string.IsNullOrEmpty(fix.PartTagAuto) == false)
                                sequenceOrder.Add(new KeyValuePair<string, string>(fix.PartTagAuto, fix.WsName));
                            continue;
                    }

                    // An entry carrying a material gets no tool placement here; its material is
                    // applied by ConvertIniToDpr before the file is opened.
                    if (string.IsNullOrEmpty(fix.PartMaterial))
                    {
                        switch (fix.Tool.Type)
                        {
                            case ToolKind.MarkingPunch:
                                FixPunchTools(fix);
                                break;
                            case ToolKind.Milling:
                                FixMillingTools(fix);
                                break;
                            case ToolKind.HoleMilling:
                                // This compares the properties for equality, so a HoleMilling tool
                                // whose properties are HMilling combined with another flag goes to
                                // FixTools instead. FixCombinedTool tests with HasFlag.
                                if (fix.Tool.Properties == ToolProperty.HMilling)
                                {
                                    FixHMillingTools(fix, toolList);
                                }
                                else
                                {
                                    FixTools(fix);
                                }
                                break;
                            case ToolKind.CutHole:
                                // A cut-hole tool is applied from this branch only for inline
                                // contours. A non-inline cut hole is handled only through the
                                // Usinage.Aucun case above.
                                if (fix.IsContourInline == false)
                                    break;
                                FixCutHoleTool(fix);
                                break;
                            case ToolKind.CutWaste:
                            case ToolKind.CutChamfer:
                                // CutWaste and CutChamfer both go through the master tool's slave
                                // tool; FixCombinedTool decides which placement is used.
                                FixCombinedTool(fix, toolList);
                                break;
                            default:
                                break;
                        }
                    }
                }

                foreach (var pair in sequenceOrder)
                {
                    // Part tag macros run in the order their entries appeared, after all tooling
                    // of this part has been placed.
                    DrafterRunSPMacro(pair.Key, pair.Value);
                }

                // On vérifie si on a Crée un séquenceur de contuor, si on en a un, 
                // on lance la séquence des contours.
                if (seqContour != null && seqContour.Count > 0)
                {
                    // Runs only when FixContourTools added at least one contour; sequencing then
                    // covers only the contours added, in the order they were added.
                    drafter.SequenceProfile(seqContour);
                }
            }
            catch (Exception ex)
            {
                // An exception from any helper stops the remaining entries of this part. The false
                // result makes ConvertIniToDpr skip saving, file cleanup and the converted event
                // for it.
                Log.WriteLog(ex, "Drafter39.FixDprFile :", "", false);
                return false;
            }
            return true;
        }

        // Chemin du sp basic cutombeton ou repere plaque
        private void DrafterRunSPMacro(string basicFileName, string wsName)
        {
            string spBasicFilePath = "";
            if (string.IsNullOrEmpty(wsName) == false)
            {
                spBasicFilePath = Path.Combine(SolrozoPathHelper.GetWsResourcesPath(wsName), basicFileName);
                if (File.Exists(spBasicFilePath) == false)
                {
                    // Le sp ne se trouve pas dans le dosier sp du workspace on va chercher dans le dossier Solrozo
                    spBasicFilePath = "";
                }
            }

            if (spBasicFilePath == "")
            {
                spBasicFilePath = Path.Combine(AppPath, "SPUser", basicFileName);
            }

            DrafterRunMacro(spBasicFilePath);
        }

        /// <summary>
        /// The technology macro name is passed on as given with no folder lookup, so RunSpBasic
        /// must already be a path the application can open.
        /// </summary>
        private void DrafterRunTechnoSPMacro(string basicFileName)
        {
            DrafterRunMacro(basicFileName);
        }

        /// <summary>
        /// All macros go through the Application object of the current document, so the drafter
        /// field must be set.
        /// </summary>
        private void DrafterRunMacro(string basicFileName)
        {
            drafter.Application.RunMacro(basicFileName);
        }

        #region usinage tar
        /// <summary>
        /// Places a hole-milling tool at every entry point. When HoleDepth is 0 it first adds
        /// pre-holes or a drill, depending on what the resource editor reports for the tool. It
        /// returns without drawing when there are no points, no resource editor or no tool class.
        /// </summary>
        private void FixHMillingTools(DrafterDprFileUpdater dprFix, GenericToolList toolList = null)
        {
            // Filled by GetTypePreTrou and used below both as the pre-hole diameter and as the
            // diameter passed to toolList.Find for the drill.
            double mail = 0;
            if (dprFix.ListPoints == null || dprFix.ListPoints.Count == 0) return;

            var rscEditor = ActcutManager.GetRscEditorInstance(dprFix.WsName);

            if (rscEditor != null)
            {
                dynamic toolObject = rscEditor.GetToolClass(dprFix.Tool);
                if (toolObject != null)
                {
                    // Each entry point is a matrix whose row 0 gives X and row 1 gives Y; the same
                    // collection feeds every Punch call below.
                    ObjectCollection objCol = (ObjectCollection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("69122982-F636-11D4-A228-00103CDCFC1B")));

                    //ajoute les points à la collection d'objet
                    foreach (var item in dprFix.ListPoints)
                    {
                        point p = (point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("6C691E80-F636-11D4-A228-00103CDCFC1B")));
                        p.X = item[0, 0];
                        p.Y = item[1, 0];
                        objCol.Add(p, Type.Missing);
                    }

                    // The chamfer is read before any punching because GetChamferTool deletes the
                    // contour it reads. SetChamfer redraws it only after the main tool has been
                    // punched.
                    ChamferSpec toolChamfer = null;
                    if (string.IsNullOrEmpty(dprFix.MillChamfer) == false)
                    {
                        toolChamfer = GetChamferTool(dprFix);
                    }

                    // Pre-holes and drill are added only for a depth of 0; any other depth goes
                    // straight to the main punch.
                    if (dprFix.HoleDepth == 0)
                    {
                        //Le type est défini dans tous les tas (dans le cas du trou)
                        MacroHMill.PreTrouType type = (MacroHMill.PreTrouType)rscEditor.GetTypePreTrou(toolObject, out mail);

                        if (type == MacroHMill.PreTrouType.CutBefore)
                        {
                            DrawPreHoles(mail, objCol);
                        }
                        else if (type == MacroHMill.PreTrouType.Drill)
                        {
                            // For Drill, the first tool returned by toolList.Find is punched on
                            // the same points with VarState1 0. If the list is empty or Find
                            // returns nothing, no drill is placed, but the main tool is still
                            // punched.
                            if (toolList != null && toolList.Count > 0)
                            {
                                List<GenericTool> bo = toolList.Find(ToolKind.HoleMilling, mail, 0, false);
                                if (bo != null && bo.Count > 0)
                                {
                                    var prof = (ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("9EBF8500-03B7-11D4-A227-00103CDCFC1B")));
                                    prof.IdentString = bo[0].Description;
                                    prof.VarState1 = dprFix.HoleDepth;
                                    var tool = prof;
                                    drafter.Punch(objCol, tool, false);
                                }
                            }
                        }
                    }

                    // The main tool is punched once the resource editor and tool class exist,
                    // whatever pre-hole type was reported.
                    var prof1 = (ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("9EBF8500-03B7-11D4-A227-00103CDCFC1B")));
                    prof1.IdentString = dprFix.Tool.Description;
                    prof1.VarState1 = dprFix.HoleDepth;
                    var tool1 = prof1;
                    drafter.Punch(objCol, tool1, false);

                    if (string.IsNullOrEmpty(dprFix.MillChamfer) == false)
                    {

                        // effectuer le chanfrein en calculant en fonction des cercles trouvés dans la pièce
                        // ce qui permet de respecter le diamètre de la contre pipe
                        if (toolChamfer != null)
                        {
                            // Runs only when MillChamfer is set and GetChamferTool found a contour
                            // covering all entry points.
                            SetChamfer(toolChamfer);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Punches the slave tool at all master points with the slave entry's depth, then the
        /// master tool on the same collection with its own depth. Both entries must be non-null. It
        /// is called only from FixCombinedTool, which builds the slave entry from the master's
        /// points.
        /// </summary>
        private void FixFlareTools(DrafterDprFileUpdater dprFix, DrafterDprFileUpdater dprFixSlaveTool)
        {
            if (dprFix.ListPoints == null || dprFix.ListPoints.Count == 0) return;

            var rscEditor = ActcutManager.GetRscEditorInstance(dprFix.WsName);

            if (rscEditor != null)
            {
                dynamic toolObject = rscEditor.GetToolClass(dprFix.Tool);
                if (toolObject != null)
                {

                    ObjectCollection objCol = (ObjectCollection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("9EBF8503-03B7-11D4-A227-00103CDCFC1B")));

                    //ajoute les points à la collection d'objet
                    foreach (var item in dprFix.ListPoints)
                    {
                        point p = (point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("78AF7005-037D-11D4-A227-00103CDCFC1B")));
                        p.X = item[0, 0];
                        p.Y = item[1, 0];
                        objCol.Add(p, Type.Missing);
                    }
                    ToolType prof = (ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("93A14A83-FD8E-45B0-89FD-3CE7DA2E2901")));
                    prof.IdentString = dprFixSlaveTool.Tool.Description;
                    prof.VarState1 = dprFixSlaveTool.HoleDepth;
                    var tool = prof;
                    // The slave is punched first so the master tool is applied after it at the
                    // same points.
                    drafter.Punch(objCol, tool, false);

                    ToolType masterProf = (ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("93A14A83-FD8E-45B0-89FD-3CE7DA2E2901")));
                    masterProf.IdentString = dprFix.Tool.Description;
                    masterProf.VarState1 = dprFix.HoleDepth;
                    tool = masterProf;
                    drafter.Punch(objCol, tool, false);
                }
            }
        }

        /// <summary>
        /// Draws one circle per point with radius diameter/2 (mail 10 gives radius 5). Each circle
        /// gets tooling number 22 with kerf -1, the values FixCutHoleTool gives inline contours,
        /// and the PRETROU profile tool. The view is refreshed after each circle.
        /// </summary>
        private void DrawPreHoles(double diameter, ObjectCollection points)
        {
            for (int index = 0; index < points.Count; index++)
            {
                point center = points[index];
                IContour contour = drafter.CircleCenterRadius(center, diameter / 2, false);
                ToolingType tooling = contour.Tooling;
                tooling.Number = 22;
                tooling.Kerf = -1;
                contour.Tooling = tooling;
                drafter.View.Refresh();

                ToolType tool = (ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("9EBF8500-03B7-11D4-A227-00103CDCFC1B")));
                tool.IdentString = "PRETROU";
                drafter.SetProfileTool(contour, tool);
            }
        }

        /// <summary>
        /// Chooses a placement from the slave tool linked to the master tool in the resource
        /// editor. A slave found in toolList with the HMilling flag is hole-milled in place of the
        /// master. A CutChamfer master whose description holds a number in parentheses is flared. A
        /// non-numeric value in parentheses, or a CutWaste master, is punched with FixTools.
        /// Nothing is placed when toolList is null or the slave name is empty.
        /// </summary>
        private void FixCombinedTool(DrafterDprFileUpdater dprFix, GenericToolList toolList = null)
        {
            if (dprFix.ListPoints == null || dprFix.ListPoints.Count == 0) return;

            var rscEditor = ActcutManager.GetRscEditorInstance(dprFix.WsName);

            if (rscEditor != null)
            {
                dynamic toolObject = rscEditor.GetToolClass(dprFix.Tool);
                if (toolObject != null && toolObject.Tool != null)
                {
                    ARsc34.Tool masterTool = toolObject.Tool;
                    if (masterTool.SlaveTool != null)
                    {
                        dynamic slaveTool = masterTool.SlaveTool;
                        string slaveIdent = slaveTool.IdentString;

                        if (string.IsNullOrEmpty(slaveIdent) == false && toolList != null)
                        {
                            GenericTool slave = toolList.Find(tool => tool.Description == slaveIdent);

                            if (slave != null && slave.Properties.HasFlag(ToolProperty.HMilling))
                            {
                                // Builds an entry for the slave from the slave's own diameter and
                                // the master entry's points, depth and workspace. Only this slave
                                // entry is hole-milled; the master tool is not placed in this
                                // branch.
                                var slaveFix = new DrafterDprFileUpdater(slave.Diameter, 0, dprFix.ListPoints, slave, dprFix.HoleDepth, dprFix.WsName, null, false);
                                FixHMillingTools(slaveFix, toolList);
                            }
                            else if (slave != null && dprFix.Tool.Type == ToolKind.CutChamfer && dprFix.Tool.Description.Contains("("))
                            {
                                // The number is the text between the first "(" and the following
                                // ")": "Fraise (45)" becomes "45)" and then "45".
                                string description = dprFix.Tool.Description;
                                description = description.Substring(description.IndexOf("(") + 1);
                                description = description.Left(description.IndexOf(")"));

                                // "45" parses and is positive, so slave and master are flared. "0"
                                // or "-3" parse but fail the positive test, so nothing is placed.
                                // "abc" fails to parse and falls back to FixTools. double.TryParse
                                // uses the current culture.
                                if (double.TryParse(description, out double parsed))
                                {
                                    if (description.ToDouble(0) > 0)
                                    {
                                        var slaveFix = new DrafterDprFileUpdater(slave.Diameter, 0, dprFix.ListPoints, slave, dprFix.HoleDepth, dprFix.WsName, null, false);
                                        FixFlareTools(dprFix, slaveFix);
                                    }
                                }
                                else
                                {
                                    FixTools(dprFix);
                                }
                            }
                            else if (dprFix.Tool.Type == ToolKind.CutWaste)
                            {
                                // Also reached for a CutWaste master whose slave name is not in
                                // toolList, since this test does not need a slave.
                                FixTools(dprFix);
                            }
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Scans every contour whose tooling number ends in 2 or 7. In each one it counts circle
        /// elements of tool class 2 with chamfer value 1, 3 or 11 whose centres lie within 0.001 of
        /// an entry point. The first contour whose count reaches the number of entry points
        /// supplies a ChamferSpec and is deleted. Null is returned when no contour qualifies.
        /// </summary>
        private ChamferSpec GetChamferTool(DrafterDprFileUpdater dprFix)
        {
            ChamferSpec resultat = null;
            Contours contours = drafter.GetContours(null);

            for (int i = 0; i < contours.Count; i++)
            {
                IContour contour = contours[i];
                ToolingType tooling = contour.Tooling;

                // The last digit decides: 2, 22 and 12 qualify through 2, and 7 and 17 through 7.
                if (tooling.Number % 10 == 2 || tooling.Number % 10 == 7)
                {
                    Elements element = drafter.GetElements(contour);

                    double count = 0;
                    for (int ei = 0; ei < element.Count; ei++)
                    {
                        IElement current = element[ei];
                        if (current.Tool.Class != ChamferToolClass)
                            continue;

                        ChamferType chamfer = current.Chamfer;
                        // A missing chamfer or chamfer value becomes -1, so the element fails the
                        // type test below instead of reaching Convert with null.
                        object chamferValue = chamfer != null ? chamfer.Value : null;
                        if (chamferValue == null)
                            chamferValue = -1;
                        int chamferType = Convert.ToInt32(chamferValue);

                        if (chamferType == 1 || chamferType == 3 || chamferType == 11)
                        {
                            if (current.ElementType == CircleElementType && current.Radius != 0)
                            {
                                if (dprFix.ListPoints.Exists(point => Math.Abs(point[0, 0] - current.Center.X) < 0.001
                                                        && Math.Abs(point[1, 0] - current.Center.Y) < 0.001))
                                {
                                    count++;
                                }
                            }
                        }
                    }
                    // Each matching element adds one, so two chamfered circles on the same point
                    // count as two. With an empty point list, the first qualifying contour passes
                    // at once.
                    if (count >= dprFix.ListPoints.Count)
                    {
                        // The spec takes its centre and chamfer values from the contour's first
                        // element, whichever element matched. Its radius comes from the entry's
                        // tool diameter, not from the circle.
                        IElement trououCarotte = element[0];

                        resultat = new ChamferSpec
                        {
                            X = trououCarotte.Center.X,
                            Y = trououCarotte.Center.Y,
                            Radius = dprFix.Tool.Diameter / 2,
                            IdentString = trououCarotte.Tool.IdentString,
                            Type = trououCarotte.Chamfer.Value,
                            Angle = trououCarotte.Chamfer.UpperAngle,
                            HeelHeight = trououCarotte.Chamfer.HeelHeigth,
                            HeelPosition = trououCarotte.Chamfer.HeelPosition
                        };

                        // The contour is deleted so that the circle SetChamfer later draws at the
                        // same centre replaces it. The scan stops here, so only the first
                        // qualifying contour is removed.
                        Contours workRC = (Contours)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("9EBF8504-03B7-11D4-A227-00103CDCFC1B")));
                        workRC.RemoveAll();
                        workRC.Add(contour, Type.Missing);
                        drafter.DeleteProfile(workRC);
                        break;
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// Turns on interior/exterior handling, draws a circle at the spec centre with the spec
        /// radius, tooling number 22 and kerf 2. It writes the chamfer settings into global
        /// parameters, then chamfers and tools every element of that circle, and finally inverts
        /// the new contour.
        /// </summary>
        private void SetChamfer(ChamferSpec dc)
        {
            //activer les sens extérieur / intérieur
            drafter.SetInteriorExterior();

            //effectuer le chanfrein en calculant en fonction des cercles trouvés dans la pièce
            //ce qui permet de respecter le diamètre du trou brut de tole
            point center = (point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("6C691E80-F636-11D4-A228-00103CDCFC1B")));
            center.X = dc.X;
            center.Y = dc.Y;
            IContour contour = drafter.CircleCenterRadius(center, dc.Radius, false);

            ToolingType tooling = contour.Tooling;
            tooling.Number = 22;
            tooling.Kerf = 2;
            contour.Tooling = tooling;
            drafter.View.Refresh();

            Elements elements = drafter.GetElements(contour);
            // The type text must be an integer, or Convert.ToInt32 throws and the exception ends
            // the current part in FixDprFile.
            int check = Convert.ToInt32(dc.Type);

            // Types 11 and 12 are written as one less: "11" becomes "10" and "12" becomes "11";
            // any other value is written as it is.
            if (check == 11 || check == 12)
                dc.Type = (check - 1).ToString();

            // Type, angle, heel height and heel position go into 10676, 10677, 10679 and 10680, in
            // that order. They are set before the loop, so each Chamfer call below runs with these
            // values.
            drafter.Resource.GetGlobalParam(10676).Value = dc.Type;
            drafter.Resource.GetGlobalParam(10677).Value = dc.Angle;
            drafter.Resource.GetGlobalParam(10679).Value = dc.HeelHeight;
            drafter.Resource.GetGlobalParam(10680).Value = dc.HeelPosition;

            ToolType tool = (ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("02E19AB7-03B8-11D4-A227-00103CDCFC1B")));
            tool.IdentString = dc.IdentString;

            for (int num = 0; num < elements.Count; ++num)
            {
                IElement element = elements[num];
                Vertexs vertexs = drafter.GetVertexs(element);

                // An element with fewer than two vertices gets neither chamfer nor tool.
                if (vertexs.Count < 2)
                    continue;

                drafter.Chamfer(vertexs[0], vertexs[1], false);
                drafter.SetElementTool(element, tool);
            }

            Contours workRC = (Contours)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("A5446681-0360-11D2-ABAF-00A024F90F3C")));

            workRC.Add(contour, Type.Missing);
            // Only the newly drawn circle is inverted; no other contour is touched.
            drafter.Invers(workRC);
        }

        #region usinage par cas
        /// <summary>
        /// The value is reset to 0 after the punch so later punches start from 0. If FixTools
        /// throws, the reset is skipped and the value stays set.
        /// </summary>
        private void FixPunchTools(DrafterDprFileUpdater dprFix)
        {
            drafter.Resource.GetGlobalParam(10607).Value = dprFix.HoleAngle; // Sens du poinçon   
            FixTools(dprFix);
            drafter.Resource.GetGlobalParam(10607).Value = 0;
        }

        /// <summary>
        /// Punches one tool, named by the entry's description with its hole depth, at all entry
        /// points in a single call. The chamfer is read before punching, because GetChamferTool
        /// deletes the contour it reads, and redrawn afterwards. A null point list throws in the
        /// loop below.
        /// </summary>
        private void FixTools(DrafterDprFileUpdater dprFix)
        {
            ObjectCollection objCol = (ObjectCollection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("C021EF27-0360-11D2-ABAF-00A024F90F3C")));

            //ajoute les points à la collection d'objet
            foreach (var item in dprFix.ListPoints)
            {
                point p = (point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("1CE8EBE5-0360-11D2-ABAF-00A024F90F3C")));
                p.X = item[0, 0];
                p.Y = item[1, 0];
                objCol.Add(p, Type.Missing);
            }
            ToolType timber = (ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("9EBF8500-03B7-11D4-A227-00103CDCFC1B")));
            timber.IdentString = dprFix.Tool.Description;
            timber.VarState1 = dprFix.HoleDepth;
            var tool = timber;
            ChamferSpec dc = null;
            if (string.IsNullOrEmpty(dprFix.MillChamfer) == false)
            {
                dc = GetChamferTool(dprFix);
            }

            drafter.Punch(objCol, tool, false);

            if (string.IsNullOrEmpty(dprFix.MillChamfer) == false)
            {
                if (dc != null)
                {
                    SetChamfer(dc);
                }
            }
        }

        /// <summary>
        /// With a nonzero diameter it draws a new circle at each point and sets its tooling. With a
        /// diameter of 0 it tools the existing contours numbered 2 or 22 that hold circles of
        /// HoleDiameter at the points.
        /// </summary>
        private void FixCutHoleTool(DrafterDprFileUpdater dprFix)
        {
            if (dprFix.Tool.Diameter != 0)
            {
                point p = null;
                IContour contour = null;
                ToolingType toolType = null;

                string solrozoToolName = dprFix.Tool.Description;
                // A tool named Chanfrein is replaced by ATTAQUECARREE only when the resource
                // editor exists and reports the name as absent; without an editor the name is
                // kept.
                if (solrozoToolName == "Chanfrein")
                {
                    //Solrozo drafter chanfrein pour trou, or drafter ne connait pas cet outil
                    //Ce type de chanfrein n'existe pas dans drafter, on atomatise 
                    // donc le changement pour eviter que le dpr soit bloqué.

                    IRscEditorApplication resApp = ActcutManager.GetRscEditorInstance(dprFix.WsName);
                    if (resApp != null)
                    {
                        if (resApp.IsToolPresent(solrozoToolName) == false)
                        {
                            solrozoToolName = "ATTAQUECARREE";
                        }
                    }
                }
                var profiltype = (ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("9EBF8500-03B7-11D4-A227-00103CDCFC1B")));
                profiltype.IdentString = solrozoToolName;

                ToolType tooltype = profiltype;

                foreach (var item in dprFix.ListPoints)
                {
                    p = (point)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("6C691E80-F636-11D4-A228-00103CDCFC1B")));
                    p.X = item[0, 0];
                    p.Y = item[1, 0];

                    // Radius is half the tool diameter: a Diameter of 12 draws circles of radius
                    // 6.
                    contour = drafter.CircleCenterRadius(p, dprFix.Tool.Diameter / 2, false);
                    toolType = contour.Tooling;

                    // An empty Code gives tooling number 0. A non-numeric Code makes
                    // Convert.ToInt32 throw, which stops the part in FixDprFile.
                    if (string.IsNullOrEmpty(dprFix.Tool.Code))
                        toolType.Number = 0;
                    else
                        toolType.Number = Convert.ToInt32(dprFix.Tool.Code);

                    // Only inline contours get kerf -1; others keep the kerf the new circle was
                    // created with.
                    if (dprFix.IsContourInline == true)
                        toolType.Kerf = -1;

                    contour.Tooling = toolType;

                    drafter.SetProfileTool(contour, tooltype);
                }
                // A single refresh after all circles are drawn, unlike DrawPreHoles, which
                // refreshes once per circle.
                drafter.View.Refresh();
            }
            else
            {
                // Inline checking is forced on here, so contours numbered 22 are searched whatever
                // the entry's inline flag.
                FixContourTools(dprFix, 2, true);
            }
        }

        private void FixMillingTools(DrafterDprFileUpdater dprFix)
        {
            // Contours numbered 22 are searched only when the entry itself is inline.
            FixContourTools(dprFix, 2, dprFix.IsContourInline);
        }

        /// <summary>
        /// Tools the first contour numbered solrozoToolCode, or numbered 22 when checkInline is
        /// set, that holds circles matching the entry points. A circle matches when its absolute
        /// radius is within 0.001 of HoleDiameter/2 and its centre is within 0.001 of an entry
        /// point. Later contours are never tooled, even if they hold the same holes.
        /// </summary>
        private void FixContourTools(DrafterDprFileUpdater dprFix, int solrozoToolCode, bool checkInline)
        {
            IContour contour = null;
            ToolingType tooltype;
            Contours contours = drafter.GetContours(null);

            for (int i = 0; i < contours.Count; i++)
            {
                contour = contours[i];
                tooltype = contour.Tooling;

                if (tooltype.Number == solrozoToolCode || (checkInline == true && tooltype.Number == 22))
                {
                    Elements elements = drafter.GetElements(contour);

                    int num3 = 0;
                    bool overLappingCircles = false;
                    for (int ei = 0; ei < elements.Count; ei++)
                    {
                        IElement element = elements[ei];

                        ToolType tool = element.Tool;

                        // For example, a HoleDiameter of 8 gives radius 4; an element with radius
                        // -4.0005 still matches and marks the circles as overlapping.
                        if (
                            (element.ElementType == CircleElementType) &&

                            Math.Abs(Math.Abs(element.Radius) - dprFix.HoleDiameter / 2) < 0.001 &&
                            (dprFix.ListPoints.Exists(point => Math.Abs(point[0, 0] - element.Center.X) < 0.001
                            && Math.Abs(point[1, 0] - element.Center.Y) < 0.001))
                            )
                        {
                            overLappingCircles |= element.Radius < 0; //The drawing is inverted
                            num3++;
                        }
                    }
                    // As in GetChamferTool, several matching circles on one point each add one to
                    // num3.
                    if (num3 >= dprFix.ListPoints.Count)
                    {
                        // La righe 22 s'applique à la decoupe, puisqu'on utilisé l'outil de la ligne 2 autrement dit une
                        // trajectoire sur l'axe, pour les parties concernant la découpe des tétes. On doit préciser à drafter
                        // que la découpe d'un contour inline se fait en dehors du contour.
                        ToolType profiltype = (ToolType)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("9EBF8500-03B7-11D4-A227-00103CDCFC1B")));
                        profiltype.IdentString = dprFix.Tool.Description;
                        profiltype.VarState1 = dprFix.HoleDepth;

                        var tool = profiltype;
                        // The inline case takes priority: an inline contour numbered 2 becomes 22
                        // and its kerf is left as it was, even when overlapping circles were
                        // found.
                        if (dprFix.IsContourInline == true && tooltype.Number == 2)
                        {
                            tooltype.Number = 22;
                            contour.Tooling = tooltype;
                        }
                        else if (overLappingCircles == true)
                        {
                            tooltype.Kerf = 2; //Force contour inline behavior
                            contour.Tooling = tooltype;
                        }
                        // Applied to every matched contour, whether or not its tooling was changed
                        // above.
                        drafter.SetProfileTool(contour, tool);

                        // The attack is placed at the contour's first element, not necessarily at
                        // a matched circle, after 10709 is set from the entry's Amorcage value.
                        if (dprFix.Amorcage != null)
                        {
                            var element = elements[0];
                            drafter.Resource.GetGlobalParam(10709).Value = (int)dprFix.Amorcage;
                            drafter.PutAttack(element);
                        }

                        // Contours are added in the order entries are processed, which is the
                        // order SequenceProfile in FixDprFile then uses.
                        if (seqContour != null && dprFix.OrderNumber > 0)
                        {
                            seqContour.Add(contour, Type.Missing);
                        }
                        // Returning after the first match keeps one entry from tooling several
                        // contours.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first contour holding a text element whose origin lies within 0.001 of an
        /// entry point, and places the lead-in there with the entry's values. The method returns
        /// after that contour even when Amorcage is null, in which case nothing is placed.
        /// </summary>
        private void FixAmorcage(DrafterDprFileUpdater dprFix)
        {
            IContour contour = null;
            Elements elements = null;

            bool amorcageVerified = false;
            int num = 0;

            Contours contours = drafter.GetContours(null);
            for (int i = 0; i < contours.Count; i++)
            {
                //on cherche le bon contour par rapport au point X, Y
                contour = contours[i];
                elements = drafter.GetElements(contour);

                IElement element = null;
                // Reset for each contour so a match in an earlier contour does not carry over.
                amorcageVerified = false;

                for (num = 0; num < elements.Count; ++num)
                {
                    //l'élément dont on a besoin est un Text
                    element = elements[num];
                    var tool = element.Tool;

                    // The text element is matched by its Origin, whereas circles elsewhere are
                    // matched by Center.
                    if (element.ElementType == StringElementType &&
                        dprFix.ListPoints.Exists(point => Math.Abs(point[0, 0] - element.Origin.X) < 0.001
                        && Math.Abs(point[1, 0] - element.Origin.Y) < 0.001)
                        )
                    {
                        amorcageVerified = true;
                        break;
                    }
                }

                // si Amoracage verifié
                // Valeur globale 11204 pour forcer amorcage
                // Valeur globale 10709 pour l'épaisseur de l'amorcage
                // modification paramètre pour diametre d'amorçage 10702
                // modification paramètre pour longeur d'amorçage 10703
                if (amorcageVerified != true || element == null)
                {
                    // The null check also covers a contour with no elements, where the inner loop
                    // never sets element.
                    continue;
                }

                if (dprFix.Amorcage != null)
                {
                    drafter.Resource.GetGlobalParam(10709).Value = (int)dprFix.Amorcage;
                    // on force amorcage
                    drafter.Resource.GetGlobalParam(11204).Value = 1;
                    // The casts truncate toward zero: a HoleDiameter of 4.7 is written as 4, and a
                    // Length of 2.9 as 2.
                    drafter.Resource.GetGlobalParam(10702).Value = (int)dprFix.HoleDiameter;
                    drafter.Resource.GetGlobalParam(10703).Value = (int)dprFix.Length;
                    drafter.PutAttack(element);
                }

                // Only the first matching contour gets a lead-in.
                return;
            }
        }
        #endregion

        /// <summary>
        /// Errors are logged and not rethrown, so FixDprFile still runs the macro that follows even
        /// if the comment could not be written.
        /// </summary>
        private void FixPartComment(string comment)
        {
            try
            {
                drafter.Resource.GetGlobalParam(10597).Value = comment;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Drafter39.FixPartComment :", "", false);
            }
        }

        /// <summary>
        /// Writes the material into global 10354 and applies it with SetPartInfo. ConvertIniToDpr
        /// calls it before FileOpen, only when the material differs from the last one written.
        /// Errors are logged only.
        /// </summary>
        private void FixPartMaterial(string material)
        {
            try
            {
                drafter.Resource.GetGlobalParam(10354).Value = material;
                drafter.SetPartInfo();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Drafter39.FixPartMaterial :", "", false);
            }
        }
        /// <summary>
        /// Kills every running process named DrafterWin32_V39 and waits for each to exit, then
        /// creates the Document from a different class identifier than ConvertIniToDpr tries first.
        /// </summary>
        private bool StartDrafter()
        {
            Log.WriteLog(LogEventType.Info, "Try to creates an instance of the application, Drafter", "", "");

            var drafterProcess = Process.GetProcessesByName("DrafterWin32_V39");
            //Magical sleep for HMIL we need to kill drafter befor closing
            for (int i = 0; i < drafterProcess.Length; i++)
            {
                drafterProcess[i].Kill();
                drafterProcess[i].WaitForExit();
            }

            drafter = (Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("031AAE20-03C1-11D4-A227-00103CDCFC1B")));

            // ConvertIniToDpr ignores this result, so after a failed start the field may still be
            // null when FileOpen is called.
            return drafter != null;
        }
        /// <summary>
        /// The COM document is released before the base class is disposed.
        /// </summary>
        public override void Dispose()
        {
            DisposeDrafter();
            base.Dispose();
        }

        /// <summary>
        /// Works with one fresh Document for all files. For each .ini it sets the part material if
        /// needed, opens the file, cleans it, runs Stick and PartInfo, applies the part's update
        /// entries, then saves it as .dpr. It then deletes stray .dpr and .dpr.act files two
        /// folders up and raises the converted event. An exception outside the per-part cleanup
        /// ends the whole batch and is only logged.
        /// </summary>
        public override void ConvertIniToDpr(string[] iniFilePaths, string dprOutputPath, Dictionary<string, List<IDrafterDprFileUpdater>> dprFileUpdater = null, GenericToolList toolList = null)
        {
            Stopwatch stopWatch = new Stopwatch();
            try
            {
                // Any Document left from an earlier call is closed before a new one is created.
                DisposeDrafter();
                stopWatch.Start();

                try
                {
                    // If this creation throws, StartDrafter kills existing processes and tries a
                    // different class.
                    drafter = (Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("162B9F91-03C0-11D4-A227-00103CDCFC1B")));
                }
                catch
                {
                    StartDrafter();
                }

                // Measures only the time taken to get a Document.
                Log.WriteLog(LogEventType.Performance, $"Drafter.ConvertIniToDpr : startup = {stopWatch.Elapsed.TotalMilliseconds} ms", "", "");

                // The trailing separator is what GetParent below expects: for C:\a\b\out\ it
                // returns C:\a\b\out, whose Parent is C:\a\b, where the stray files are deleted.
                if (dprOutputPath.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
                {
                    dprOutputPath = dprOutputPath + Path.DirectorySeparatorChar;
                }
                
                // Holds the last material written. It persists across parts, so a part without a
                // material keeps the previous part's material.
                string lastCompany = "";
                
                foreach (string iniFile in iniFilePaths)
                {
                    // FileOpen and FileSave take folder, name and extension separately, so the
                    // folder keeps its trailing separator.
                    string filePath = Path.GetDirectoryName(iniFile) + Path.DirectorySeparatorChar;
                    string partName = Path.GetFileNameWithoutExtension(iniFile);
                    stopWatch.Restart();

                    // The lookup key is the file name without extension, the same key FixDprFile
                    // uses.
                    if (dprFileUpdater != null && dprFileUpdater.TryGetValue(partName, out List<IDrafterDprFileUpdater> dprFix))
                    {
                        if (dprFix != null)
                        {
                            IDrafterDprFileUpdater fix = dprFix.Find(f => string.IsNullOrEmpty(f.PartMaterial) == false);
                            if (fix != null)
                            {
                                if (string.IsNullOrEmpty(fix.PartMaterial) == false)
                                {
                                    // The comparison ignores case, so "Acier" after "ACIER" is not
                                    // written again.
                                    if (lastCompany.Equals(fix.PartMaterial, StringComparison.OrdinalIgnoreCase) == false)
                                    {
                                        lastCompany = fix.PartMaterial;
                                        FixPartMaterial(fix.PartMaterial);
                                    }
                                }
                            }
                        }
                    }

                    // The stopwatch was restarted just before, so the Stick timing logged next
                    // covers this FileOpen.
                    drafter.FileOpen(filePath, partName, ".ini", false, 7);

                    Log.WriteLog(LogEventType.Performance, $"Drafter.ConvertIniToDpr : Stick = {stopWatch.Elapsed.TotalMilliseconds} ms", "", "");

                    // These run before FixDprFile, so the helpers search the contours as these
                    // calls leave them.
                    drafter.Clean();
                    drafter.Stick();
                    drafter.PartInfo();

                    if (dprFileUpdater != null)
                    {
                        stopWatch.Restart();
                        // A part whose updates failed is not saved, is not cleaned up and raises
                        // no converted event.
                        if (!FixDprFile(partName, dprFileUpdater, toolList))
                            continue;

                        Log.WriteLog(LogEventType.Performance, $"Drafter.ConvertIniToDpr : FixDprFile = {stopWatch.Elapsed.TotalMilliseconds} ms", "", "");
                    }
                    
                    drafter.Refresh();
                    // The file is saved under the part name in dprOutputPath, replacing any file
                    // with that name; once this save succeeds, the converted event is raised for
                    // the part after the cleanup below.
                    drafter.FileSave(dprOutputPath, partName, ".dpr", 1);

                    //suppression des fichiers non voulu
                    try
                    {
                        //On remonte au chemin DprAndDxfFiles
                        string path = System.IO.Directory.GetParent(dprOutputPath).Parent.FullName;
                        //Suppression du dpr
                        path = Path.Combine(path, partName + ".dpr");
                        // Deletes the copy named <part>.dpr two folders above dprOutputPath. A
                        // failure here is logged and does not stop the converted event.
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                        //suppression du fichier Act contour
                        path = path + ".act";
                        // The second name is built from the first, so it is <part>.dpr.act.
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, "Drafter39.ConvertIniToDpr - delete dpr :", "", false);
                    }
                    //raising custom event 
                    RaiseIniFileConvertedEvent(iniFile);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Drafter39.ConvertIniToDpr", "", false);
            }
        }

        /// <summary>
        /// Reopens a saved .dpr from path, copies all its contours with the given angle, and saves
        /// over the same file. Exceptions are not caught here and reach the caller.
        /// </summary>
        public override void RotatePart(string path, string partGuid, double angle)
        {
            if (path.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
            {
                path = path + Path.DirectorySeparatorChar;
            }

            // Only the file name without extension is used; any folder or extension in partGuid is
            // dropped.
            string partName = Path.GetFileNameWithoutExtension(partGuid);

            // Any earlier Document is released first; this method has no fallback to StartDrafter
            // if creation fails.
            DisposeDrafter();
            drafter = (Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("162B9F91-03C0-11D4-A227-00103CDCFC1B")));

            //Rotation SP
            drafter.FileOpen(path, partName, ".dpr", false, 1); //E109-1391 Changing to FileOpen instead of FileLocalOpen fixes the posinumbox issue.
            var objects = drafter.GetContours(null);
            // A new point at 0,0 is passed as the first argument along with angle; the collection
            // copied is every contour read from the opened file.
            drafter.CopyProfile(drafter.Application.NewPoint(0, 0), objects, 0, 0, 1, angle, 0);
            drafter.Refresh();
            // The rotated drawing is saved over the .dpr it was opened from.
            drafter.FileSave(path, partName, ".dpr", 1);
        }
    }
}
