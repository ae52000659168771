/*
 * The class opens a machinable part for drafting, then feeds its markings and contours into the
 * drafter module held in pDrafterModule. PrepareDraftWithoutLock must succeed before the other
 * methods run, because they call pDrafterModule without checking it. AddPartMarkingsWithoutLock
 * filters the markings, splits multi-line text and passes each one to AddPartMarking, which picks
 * a style index and sends the text to AddFontText or AddMacroText. AddPartContoursWithoutLock
 * chooses the chamfers, sub-tooling, lead-in, machining side and technology name for each contour
 * and hands them to DrawCurve.
 */
using System;
using static Jalvavel.Solrozo.Base.SolrozoConstants.IniFile;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Actcut.ResourceManager;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry;
using Wpm.Implement.Manager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Actcut.ActcutModelManager;
using ValvoNia.Cad;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter
{
    public partial class SolrozoCamDrafter:ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
         bool PrepareDraftWithoutLock(IContext context, int partConceptId, Action<int> editingHardwareTypeEditHandler, out List<RemoteTool> remoteTool)
        {
            remoteTool = null;
            // Opening is refused while pDrafterModule is already set, so a second prepare cannot replace a
            // part still being drafted. False means nothing was saved, edited or measured and
            // remoteTool stays null.
            if ((pDrafterModule != null) || !TryOpenMachinablePart(partConceptId, false))
            {
                return false;
            }

            // The call is logged before the part is changed, so a failure in any later step can be
            // traced to this part id.
            Log.WriteLog(LogEventType.Debug, $@"PrepareDraft({partConceptId.ToString()}) call", "", "");

            // The steps run in a fixed order: save the geometry, run the caller's handler with the
            // part id, then prepare the bevel.
            pDrafterModule.SaveGeometry();

            // The handler is invoked without a null check, so the caller must supply a delegate. A
            // null delegate throws here, after the geometry has already been saved.
            editingHardwareTypeEditHandler(partConceptId);
            Log.WriteLog(LogEventType.Debug, $@"PrepareDraftWithoutLock({partConceptId.ToString()}) - call HardwareTypeEditHandler", "", "");

            pDrafterModule.PrepBevel();

            // If GetPartInfo fails, the error is logged and swallowed. Length and Width then keep
            // their previous values, and the method still returns true.
            try
            {
                DrafterPartInfo partInfo = pDrafterModule.GetPartInfo();
                Length = partInfo.Length;
                Width = partInfo.Width;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, @"PrepareDraftWithoutLock  GetPartInfo Error", "", false);
            }

            // The remote tool list is built after the bevel step and is returned even when the
            // part info could not be read.
            remoteTool = CreateRemoteToolFromCuttingElementUsedSummaryArray(context);

            return true;
        }

         /// <summary>
         /// Runs the auto-tooling formula on the part. It resolves the cut machine for the part id
         /// and the machinable part entity, then passes both to the formula together with
         /// pDrafterModule.
         /// </summary>
         void InitPart3DWithoutLock(IContext context, int partConceptId)
        {
            IEntity partEntity;
            ICutMachine machine = MachineManager.Create().GetCutMachine(context, partConceptId);
            partEntity = context.EntityManager.GetEntity(partConceptId, MachinablePartEntityType);

            ActcutManagerFormula.ExecuteAutoToolingFormula(context, pDrafterModule, partEntity, machine.MachineEntity);
        }

         void AddPartMarkingsWithoutLock(IContext context, List<PartMarking> markings)
        {

            // A null or empty list is a no-op, so no technology style lookup is made.
            if (markings == null || markings.Count <= 0)
            {
                return;
            }

            // Both flags are computed at most once per call. The first upper-plane MAOA marking
            // triggers the style lookup, and every later marking reuses the result. The signature
            // flag becomes true only if a style named TMRK_SAN exists, compared
            // case-insensitively.
            bool isMarquageConVersParTemplate = false;
            bool isTechMarquageSignatureTemp = false;
            foreach (PartMarking partMarking in markings)
            {
                // Only upper-plane markings are drafted. Others are skipped and cannot trigger the
                // style lookup.
                if (partMarking.Plane != PartPlane.Upper)
                    continue;

                if (isMarquageConVersParTemplate == false && partMarking.Process == PartMarkingProcess.MAOA)
                {
                    SolrozoCamDrafterRscEditor editor = new SolrozoCamDrafterRscEditor(context, CutMachineId);
                    var techStyleList = editor.GetTechnoStyleList();
                    if (techStyleList != null && techStyleList.Count > 0)
                    {
                        if (techStyleList.Find(item => item.Name.Equals("TMRK_SAN", StringComparison.InvariantCultureIgnoreCase)) != null)
                        {
                            isTechMarquageSignatureTemp = true;
                        }
                    }
                    isMarquageConVersParTemplate = true;
                }

                // A "|" marks a line break. The text is rewritten in place, which changes the
                // caller's PartMarking object, and is then split by GetSplitedMultiLineMarking(5).
                // For example, "A|B" becomes "A" and "B" joined by Environment.NewLine before the
                // split.
                if (partMarking.Text.Length > 0 && partMarking.Text.Contains("|"))
                {
                    partMarking.Text = partMarking.Text.Replace("|", Environment.NewLine);
                    foreach (var partMarkingChild in partMarking.GetSplitedMultiLineMarking(5).ToList())
                    {
                        // Each child line is drafted with the parent's style and process, not its
                        // own.
                        AddPartMarking(partMarkingChild, MarkingStyleOf(partMarking), partMarking.Process, isTechMarquageSignatureTemp);
                    }
                }
                else
                {
                    AddPartMarking(partMarking, MarkingStyleOf(partMarking), partMarking.Process, isTechMarquageSignatureTemp);
                }
            }
        }

         /// <summary>
         /// The last parameter receives the signature flag from AddPartMarkingsWithoutLock,
         /// whatever its name says. The index i chosen here is used only by AddFontText.
         /// </summary>
         void AddPartMarking(PartMarking partMarking, MarkingStyleProcess markingType,
            PartMarkingProcess process, bool isMarquageConVersParTemplate)
        {
            var i = 0;
            // For MAOA with the flag set, the quality decides the index: Default takes the
            // process's numeric value, Low gives 5 and High gives 6. Any other quality leaves i at
            // 0. MM always gives 7, and every other case uses the process's numeric value.
            if (process == PartMarkingProcess.MAOA && isMarquageConVersParTemplate)
            {
                switch (partMarking.ProcessQuality)
                {
                    case Mark3DProcessQuality.Default:
                        i = (int)process;
                        break;
                    case Mark3DProcessQuality.Low:
                        i = 5;
                        break;
                    case Mark3DProcessQuality.High:
                        i = 6;
                        break;
                }
            }
            else if (process == PartMarkingProcess.MM)
            {
                i = 7;
            }
            else
            {
                i = (int)process;
            }

            // The macro style sends text, height, position and angle but no style index.
            if (markingType == MarkingStyleProcess.Macro)
            {
                pDrafterModule.AddMacroText(partMarking.Text, partMarking.Height, partMarking.Point.X, partMarking.Point.Y, partMarking.Angle);
            }
            else
            {
                pDrafterModule.AddFontText(partMarking.Text, i, partMarking.Height, partMarking.Point.X, partMarking.Point.Y, partMarking.Angle);
            }
        }

         /// <summary>
         /// Returns false only when there are no contours. Otherwise it returns true after drawing
         /// each contour, without checking what DrawCurve did.
         /// </summary>
         bool AddPartContoursWithoutLock(IContext context, List<PartContour> partContours, List<PartChamfer> partChamfers, List<StartingPoint> startingPoints)
        {
            if (partContours == null || partContours.Count == 0)
            {
                return false;
            }

            // When chamfers exist, this is reassigned for every contour, and FindAll yields an
            // empty list for a contour with no chamfers. When there are no chamfers at all, it
            // stays null for every contour.
            List<PartChamfer> matchedChamfers = null;
            foreach (PartContour partContour in partContours)
            {
                if (partChamfers != null && partChamfers.Count > 0)
                {
                    matchedChamfers = partChamfers.FindAll(o => o.ContourId == partContour.Id);
                }

                // Contours use Cut sub-tooling, except milling by tumbler tool, which switches to
                // Pocketing.
                var subTooling = SolrozoCamDrafterConstants.SubTooling.Cut;

                if (partContour.Process == PartContourProcess.MillingByTumblerTool)
                {
                    subTooling = SolrozoCamDrafterConstants.SubTooling.Pocketing;
                }
                // Définit la coupe à solution unique (côté monté ou descendant) par le départ
                StartingPointSolrozo startingPoint = null;
                SolrozoCamDrafterConstants.MachiningSide? machiningSideSelected=null;
                // A lead-in found for the contour fixes the side: Outline gives MARK_SIDE, and any
                // other type gives AGAINST_MARK_SIDE. Without a lead-in, both the start point and
                // the side stay null.
                if (startingPoints != null && startingPoints.Count > 0)
                {
                    startingPoint = GetLeadIn(partContour, startingPoints, partContour.Type);
                    if (startingPoint != null)
                    {
                        if (partContour.Type != PartContourType.Outline)
                        {
                            machiningSideSelected = SolrozoCamDrafterConstants.MachiningSide.AGAINST_MARK_SIDE;
                        }
                        else
                        {
                            machiningSideSelected = SolrozoCamDrafterConstants.MachiningSide.MARK_SIDE;
                        }
                    }
                }
                // TypeCoupe create
                if (partContour.Type == PartContourType.Outline)
                {
                    // For outlines, Notch and Shear use fixed technology names and ignore
                    // ToolCode. Other processes use ToolCode, falling back to TecnoCoupeExterne
                    // when it is null.
                    switch (partContour.Process)
                    {
                        case PartContourProcess.Notch:
                            DrawCurve(context, partContour.Contour.Curves,
                            SolrozoCamDrafterConstants.Tooling.Cut, subTooling, 0, matchedChamfers,
                            "TecnoCoupeRaccourci", 0.0, startingPoint, CompensationSide.Auto,machiningSideSelected);
                            break;
                        case PartContourProcess.Shear:
                            DrawCurve(context, partContour.Contour.Curves,
                            SolrozoCamDrafterConstants.Tooling.Cut, subTooling, 0, matchedChamfers,
                            "TecnoCoupeAjust", 0.0, startingPoint, CompensationSide.Auto,machiningSideSelected);
                            break;
                        default:
                            DrawCurve(context, partContour.Contour.Curves,
                            SolrozoCamDrafterConstants.Tooling.Cut, subTooling, 0, matchedChamfers,
                            partContour.ToolCode ?? "TecnoCoupeExterne", 0.0, startingPoint, CompensationSide.Auto,machiningSideSelected);
                            break;
                    }
                }
                else
                {
                    // Non-outline contours take ToolCode or TecnoCoupeExterne whatever their
                    // process. Every DrawCurve call here passes Cut tooling, 0, 0.0 and automatic
                    // compensation.
                    DrawCurve(context, partContour.Contour.Curves,
                        SolrozoCamDrafterConstants.Tooling.Cut, subTooling, 0, matchedChamfers,
                        partContour.ToolCode ?? "TecnoCoupeExterne", 0.0, startingPoint, CompensationSide.Auto,machiningSideSelected);
                }

            }

            return true;
        }
    }
}
