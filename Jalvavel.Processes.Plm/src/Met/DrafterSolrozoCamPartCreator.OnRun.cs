/*
 * Exports the rows of a nesting table as parts for a drafter application, with one drafter session
 * for each workshop. The run selects the rows, either by requested GUIDs or the whole table, and
 * may merge rows that share a GUID. It groups the rows by WS_ID and opens a
 * DrafterApplicationProxy for the machine named on the first row of each group. Each part is
 * checked for tooling, material, existing DPR and status. Its CAM3D is then adjusted (markings,
 * rotations, chamfers, tooling grants) and exported, with per-part outcomes kept in exportResults
 * keyed by the part's GUID string. A final pass turns those outcomes into NED_STA and NED_ERR
 * updates on the rows. Cancellation is checked only between workshop groups.
 */
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.File;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Nestdet;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;


using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WSPARAM;

using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Met;

using ValvoNia.Cad.Cam3D.Toolings;

using NormeLin.Plm.PartTool;
using NormeLin.Base.Tooling;
using NormeLin.Base.Material_Cod;
using Newtonsoft.Json;
using NormeLin.Plm;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator
    {
        /// <summary>
        /// Main run body. The outer try/finally means OnCompleted is raised on every exit,
        /// including cancellation returns and aborts. The timing log at the end is only reached
        /// when the method does not return early.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            OnLog(LogEventType.Trace, this.Text, "");
            OnStarted(Traduction.TradWord(""));

            // Measures the whole run. The elapsed time is logged after the finally block, so an
            // early return on cancellation skips the timing log.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            try
            {
                OnInitializing(Traduction.TradWord("Initialisation"));

                // Runs before the nesting table is validated, so it happens even when the run then
                // fails for a missing table.
                CheckUnreferencedTechnologies();

                // A missing table aborts the run: the exception goes to the outer catch, which
                // reports it, logs it and calls OnAborted.
                if (NestdetTable == null)
                {
                    throw new ArgumentNullException("Aucune table de Nesting n'est référencée.");
                }

                List<Nestdet_Row> nestedParts = null;

                // Two selection modes. When explicit GUIDs are given, only rows whose NED_GUID is
                // in that list are exported, and CheckGuids is not called. Otherwise CheckGuids is
                // run and every row of the table is exported.
                if (NestdetUids != null)
                {
                    OnLog(LogEventType.Debug, "Génération ciblée sur des pièces : " + string.Join(";", NestdetUids), "");

                    nestedParts = NestdetTable.Where(n => NestdetUids.Contains(n.NED_GUID)).ToList();
                }
                else if (NestdetTable != null)
                {
                    NestdetTable.CheckGuids();
                    OnLog(LogEventType.Debug, "Génération ciblée sur le Nesting : " + NestingId, "");

                    nestedParts = NestdetTable.Select().ToList();
                }

                bool manageGuidDuplicated = false;

                // ManageSameGuidsAllowed is nullable and only computed when it has no value yet. A
                // value set before the run, or computed by an earlier run on this instance, is
                // reused as is.
                if (!ManageSameGuidsAllowed.HasValue)
                {
                    ManageSameGuidsAllowed = CheckIfSameGuidsAllowed(nestedParts);
                }

                if (ManageSameGuidsAllowed.HasValue)
                {
                    if (ManageSameGuidsAllowed.Value)
                    {
                        // When rows sharing a GUID are allowed, ManageSameGuid runs on the full
                        // list first, and only then is the list reduced with NedGuidComparer. The
                        // manageGuidDuplicated flag carries this choice into every CheckParameters
                        // and SetRotationAllowed call below.
                        ManageSameGuid(nestedParts);

                        nestedParts = nestedParts.Distinct(new NedGuidComparer()).ToList();

                        manageGuidDuplicated = true;
                    }
                }

                // The total used for progress is taken after deduplication. Rows merged away by
                // Distinct are not counted.
                NbTotal = nestedParts.Count;

                Material_Cod_Table materialCodeTable = Material_Cod_Factory.GetByCpyId(CurrentCompany.ID);

                // Collects the IDs of the company's tools whose Usinage is one of the four Traçage
                // variants. A part is only exported if at least one of its PartTool rows uses one
                // of these tool IDs.
                List<int> stickTooling = new List<int>();

                foreach (Tooling_Row tool in Tooling_Factory.GetToolingForCompany(CurrentCompany.ID))
                {
                    if (tool.Usinage == Usinage.Traçage ||
                        tool.Usinage == Usinage.Traçage_Poinçonnage ||
                        tool.Usinage == Usinage.Traçage_Poinçonnage_Perçage ||
                        tool.Usinage == Usinage.Traçage_Perçage)
                    {
                        stickTooling.Add(tool.TOL_ID.ToInt32());
                    }
                }

                // Loads the PartTool rows for all distinct PCE_IDs in one call. Each part later
                // filters this table by its own PCE_ID instead of querying again.
                PartTool_Table pieceTools = PartTool_Factory.GetByPceIdList(nestedParts.Select(n => ((Nestdet_Base_Row)n).PCE_ID.ToInt32()).Distinct());

                // One iteration per workshop. The machine name and workshop ID come from the first
                // row of the group, so every row in the group is exported through that one
                // machine's drafter session.
                foreach (IGrouping<object, Nestdet_Row> ndGroups in nestedParts.GroupBy(grp => ((Nestdet_Base_Row)grp).WS_ID))
                {
                    // Cancellation is checked before and after each workshop group, never inside
                    // the part loop. A group that has started is processed to the end. Returning
                    // here still runs the outer finally and OnCompleted.
                    if (Cancel)
                    {
                        OnLog(LogEventType.Warning, this.Text + " annulé par l'utilisateur.", "");

                        OnCancelled("");

                        return;
                    }

                    string machineId = ndGroups.First().WS_NAM.ToString();

                    int workshopId = ((Nestdet_Base_Row)ndGroups.First()).WS_ID.ToInt32();

                    // The workshop-level true-hole setting is kept separately because
                    // TrueHoleEnabled is recomputed for each part from this value and the part's
                    // material.
                    bool pointingMillingTrueHoleEnabled = IsTrueHoleEnabled(workshopId, machineId);

                    // toolingGrants is a value type, since fields are assigned straight onto
                    // default(...), and one instance is shared by all parts of the group. Fields
                    // reassigned per part (HoleSpecificTooling, TrueHoleEnabled, IsComplexPart)
                    // are refreshed for every part. Fields only set in the non-complex branch keep
                    // the value left by the previous part.
                    SolrozoCamDrafterToolingGrants toolingGrants = default(SolrozoCamDrafterToolingGrants);
                    toolingGrants.PointingEnabled = IsPointingEnabled(workshopId);
                    toolingGrants.TrueHoleEnabled = pointingMillingTrueHoleEnabled;

                    // The DPR generation method also decides, further down, whether the
                    // HoleMachinedWithSteelMillingTool parameter is read: it is only read for the
                    // Standard method.
                    DprGenerationMethod dprGenerationMethod = WsParamGetter.GetDprGenerationMethod(workshopId);

                    bool treadPlateBelow = WsParamGetter.IsTreadPlateBelow(workshopId);
                    bool markingOnTreadPlate = WsParamGetter.IsMarkingTreadPlate(workshopId);

                    bool markingAllowed = true;

                    // The proxy wraps the drafter instance for this machine and is disposed when
                    // the group ends, after the event handler has been detached in the finally
                    // block.
                    using (DrafterApplicationProxy drafter = new DrafterApplicationProxy(
                        ActcutManager.GetDrafterApplicationInstance(machineId)))
                    {
                        if (drafter != null)
                        {
                            // Macro generation is signalled to the drafter by setting
                            // CustomizedMethod to true. Any other method sets it to false.
                            drafter.Obj.CustomizedMethod = dprGenerationMethod == DprGenerationMethod.Macro;

                            try
                            {
                                // Part conversion results raised by the drafter during this group
                                // are routed to RegisterPartResult. The finally block below
                                // detaches the handler so it is not still attached to the proxy
                                // after it is disposed.
                                drafter.PartConverted += RegisterPartResult;

                                // If the machine cannot be selected, no part of the group is
                                // processed. The else branch reports the cause and records every
                                // row of the group as Aborted.
                                if (drafter.Obj.SetCurrentMachine(machineId))
                                {
                                    // The lock on fileCreationModes is held for the whole part
                                    // loop of the group, not just around the dictionary writes.
                                    lock (fileCreationModes)
                                    {
                                        // Scoped to one workshop group, so the same GUID in
                                        // another group is processed again. A GUID is only added
                                        // after its part reaches the end of the loop body without
                                        // a break.
                                        List<string> alreadyUsedGuids = new List<string>();

                                        foreach (Nestdet_Row part in ndGroups)
                                        {
                                            // The ASCII form of the GUID is the key sent to the
                                            // drafter and used in exportResults. A GUID that
                                            // already produced a part in this group is only
                                            // counted for progress.
                                            string pieceId = part.NED_GUID.ToStringValue(null).ToASCII(this.encoder);

                                            if (alreadyUsedGuids.Contains(pieceId))
                                            {
                                                NbProcessed++;

                                                OnProgressChanged(-1, GetProgress(), null);

                                                continue;
                                            }

                                            // markingAllowed is reset for each part because the
                                            // Profile/Plate branch can turn it off for a single
                                            // part.
                                            markingAllowed = true;

                                            bool missingTooling = true;

                                            // missingTooling stays true unless one of this part's
                                            // PartTool rows references a Traçage tool. For
                                            // example, a part whose only tool has a drilling
                                            // Usinage is rejected with PartExportedFailed. Such a
                                            // part gets no exportResults entry, so the final pass
                                            // leaves that error in place.
                                            foreach (PartTool_Row pieceTool in pieceTools.Where(x => ((PartTool_Row)x).PCE_ID == part.PCE_ID))
                                            {
                                                if (stickTooling.Contains(((PartTool_Base_Row)pieceTool).TOL_ID.ToInt32()))
                                                {
                                                    missingTooling = false;
                                                }
                                            }

                                            if (missingTooling)
                                            {
                                                part.NED_ERR = NestdetError.PartExportedFailed;

                                                OnLog(LogEventType.Error, this.Text + string.Format("La pièce {0} n'a pas pu être générée car elle ne possède pas d'outillage poinçon.", ((Nestdet_Base_Row)part).PCE_ID), "");
                                                continue;
                                            }

                                            // Keyed by NED_GUID.ToString(), not by the ASCII
                                            // pieceId. The first Mode recorded for a GUID is kept
                                            // and later parts with the same GUID do not replace
                                            // it.
                                            if (!fileCreationModes.ContainsKey(part.NED_GUID.ToString()))
                                            {
                                                fileCreationModes.Add(part.NED_GUID.ToString(), Mode);
                                            }

                                            // Without Overwrite, a part whose DPR already exists
                                            // on the drafter side is skipped before any CAM3D
                                            // work. It gets no exportResults entry and is not
                                            // added to alreadyUsedGuids.
                                            if (!Overwrite)
                                            {
                                                if (CheckDprAlreadyExists(drafter.Obj, part))
                                                {
                                                    OnLog(LogEventType.Debug, "DPR déjà crée pour cette pièce => " + part.GetId(), "");
                                                    continue;
                                                }
                                            }

                                            // A missing NED_STA reads as 0. A non-zero status
                                            // sends the part through CanRegenerateModifiedParts,
                                            // and later forces the overwrite flag passed to
                                            // ExportPartToSolrozoCam.
                                            int status = ((Nestdet_Base_Row)part).NED_STA.ToInt32(0);

                                            string errMsg = string.Format("Piece {0} {1} : arrêt machine", part.PCE_NAM, part.GetId());

                                            if (status != 0)
                                            {
                                                // pièce possèdant un dpr à modifier
                                                if (!CanRegenerateModifiedParts(errMsg))
                                                {
                                                    OnLog(LogEventType.Debug, " " + errMsg, "");

                                                    continue;
                                                }
                                            }

                                            toolingGrants.HoleSpecificTooling = new Dictionary<int, List<int>>();
                                            // Material defaults to steel. Only a matching
                                            // material-code row whose type is not Steel turns it
                                            // off, so a missing table or unknown MAT_COD_NAM is
                                            // treated as steel.
                                            IsSteelMaterial = true;

                                            if (materialCodeTable != null)
                                            {
                                                Material_Cod_Row ieRow = materialCodeTable.FirstOrDefault(matCod => matCod.MAT_COD_NAM == part.MAT_COD_NAM);

                                                if (ieRow != null)
                                                {
                                                    IsSteelMaterial = ieRow.MAT_COD_TYP.ToEnumType<MaterialCodeType>() == MaterialCodeType.Steel;
                                                }
                                            }

                                            // True holes need both the workshop setting and a
                                            // steel material. With the workshop enabled, a steel
                                            // part gets true, a non-steel part gets false, and
                                            // with the workshop disabled every part gets false.
                                            toolingGrants.TrueHoleEnabled = IsSteelMaterial & pointingMillingTrueHoleEnabled;

                                            // A part without a manager is skipped silently, with
                                            // no log and no export result.
                                            Cam3DNestdetRowManager manager = ((Nestdet_Base_Row)part).GetManager();

                                            if (manager == null)
                                            {
                                                continue;
                                            }

                                            // The CAM3D is requested with both motion and tooling
                                            // data, and the export below works on the cloned
                                            // object cast to Cam3D.
                                            Cam3DUpdateLevel updateLevel = Cam3DUpdateLevel.Motion | Cam3DUpdateLevel.Toolings;

                                            Cam3D cameraItm = (Cam3D)manager.GetCam3D(updateLevel).Clone();

                                            if (cameraItm == null)
                                            {
                                                OnLog(LogEventType.Warning, "Erreur lors de la désérialisation du CAM3D de la pièce " + part.GetId(), "");
                                                continue;
                                            }

                                            // For complex parts the thickness comes from the
                                            // profile's PRF_A, falling back to 0. Non-complex
                                            // parts overwrite it later from the first part's
                                            // profile item.
                                            bool isComplexPart = manager?.PartManager?.IsComplex == true;

                                            double thickness = 0;

                                            if (isComplexPart)
                                            {
                                                thickness = manager?.PartManager?.ProfileRow.PRF_A?.ToDouble() ?? 0;
                                            }

                                            toolingGrants.IsComplexPart = isComplexPart;

                                            // cas pièce goutelette 
                                            if (part.PRF_CAT.ToProfileCategory() == Profile_Category.Goutelette)
                                            {
                                                OnLog(LogEventType.Debug, "Tripatouillage goutelette", "");

                                                // Goutelette parts get a CAM3D rebuilt from the
                                                // current project structure. A null result skips the
                                                // part without an export result.
                                                cameraItm = GoutelettePartHelper(part, cameraItm.ProjectStructure);

                                                if (cameraItm == null)
                                                {
                                                    continue;
                                                }
                                            }

                                            // Maps the chamfer and drill tooling types to the
                                            // Usinage lists built from Ebavurage_Perçage and
                                            // Percage. The same map is passed to every check below
                                            // that needs to know which toolings count as chamfers
                                            // or drills.
                                            Dictionary<ToolingType, List<Usinage>> dicToolingType = new Dictionary<ToolingType, List<Usinage>>();

                                            dicToolingType.Add(ToolingType.Chamfer, Tooling_Row.GetListForMainTooling(Usinage.Ebavurage_Perçage, true));
                                            dicToolingType.Add(ToolingType.Drill, Tooling_Row.GetListForMainTooling(Usinage.Percage, true));

                                            CheckDoNotMachine(cameraItm, dicToolingType);

                                            // The list is read from the shared PartStartingPoints
                                            // and the PNI export context, and is passed to contour
                                            // preparation and copied for the final export.
                                            List<StartingPoint> strtPoints = GetStartingPoints(part, PartStartingPoints, tempNestdetExportDrafterFromPni);

                                            bool newMarkingAdded = false;

                                            // Chamfers only keep non-default tooling types when
                                            // the part is treated as a variable-chamfer part.
                                            // Otherwise their tooling types are reset to the
                                            // defaults.
                                            if (!IsVariableChamferPart(workshopId, part, cameraItm))
                                            {
                                                SetDefaultToolingTypes(cameraItm, cameraItm.Toolings.Parts.Chamfers?.ToList<PartTooling>());
                                            }

                                            // Profiles and plates skip contour preparation. For
                                            // plates in a workshop with tread plate below,
                                            // markings come from the retrieved CAM3D and are all
                                            // moved to the Below plane. Otherwise, when marking on
                                            // tread plate is off, weld and side marking export is
                                            // disabled for this part. For a Profile with
                                            // treadPlateBelow on, the else-if is what applies.
                                            if (part.PRF_CAT.ToProfileCategory() == Profile_Category.Profile ||
                                                part.PRF_CAT.ToProfileCategory() == Profile_Category.Plate)
                                            {
                                                CheckParameters(part, false, manageGuidDuplicated);

                                                if (treadPlateBelow && part.PRF_CAT.ToProfileCategory() == Profile_Category.Plate)
                                                {
                                                    Cam3D camsaz = CheckMarkingOnBackgroundRetreiveFromDpr(cameraItm);

                                                    if (camsaz != null)
                                                    {
                                                        cameraItm = camsaz;

                                                        if (cameraItm.Toolings.Parts.Markings?.Count > 0)
                                                        {
                                                            cameraItm.Toolings.Parts.Markings.ForEach(mrk => mrk.Plane = PartPlane.Below);
                                                        }
                                                    }
                                                }
                                                else if (!markingOnTreadPlate)
                                                {
                                                    markingAllowed = false;
                                                }
                                            }
                                            else if (PrepareContours(workshopId, part, cameraItm, strtPoints, dicToolingType))
                                            {
                                                if (TryToRemoveContoursOutsideZone(workshopId, part, cameraItm, part.GetThickness(), dicToolingType))
                                                {
                                                    Cam3D retrievedCam = CheckMarkingOnBackgroundRetreiveFromDpr(cameraItm);

                                                    if (retrievedCam != null)
                                                    {
                                                        cameraItm = retrievedCam;

                                                        if (cameraItm.Toolings.Parts.Markings?.Count > 0)
                                                        {
                                                            // Text and Stamp markings on the Above plane are
                                                            // replaced by copies on the Below plane with the
                                                            // angle negated, so a text at 30° above becomes a
                                                            // text at -30° below. Removals are collected first
                                                            // and applied after the foreach has finished, then
                                                            // the copies are added to the first part.
                                                            List<PartMarking> replacedMarkings = new List<PartMarking>();
                                                            List<PartMarking> flippedMarkings = new List<PartMarking>();

                                                            foreach (PartMarking marking in cameraItm.Toolings.Parts.Markings)
                                                            {
                                                                if (marking.Plane == PartPlane.Above)
                                                                {
                                                                    if (marking.Type == PartMarkingType.Text || marking.Type == PartMarkingType.Stamp)
                                                                    {
                                                                        replacedMarkings.Add(marking);

                                                                        PartMarking flippedMarking = new PartMarking(marking);
                                                                        flippedMarking.Angle = -marking.Angle;
                                                                        flippedMarking.Plane = PartPlane.Below;
                                                                        flippedMarkings.Add(flippedMarking);

                                                                        // Passed to ConvertWeldInSolrozoCamPart so it knows
                                                                        // that flipped markings were added to this part.
                                                                        newMarkingAdded = true;
                                                                    }
                                                                }
                                                            }

                                                            foreach (PartMarking marking in replacedMarkings)
                                                            {
                                                                cameraItm.ProjectStructure.Parts.GetFirst().RemoveTooling(marking);
                                                            }

                                                            cameraItm.ProjectStructure.Parts.GetFirst().AddToolings(flippedMarkings);
                                                        }

                                                        CheckParameters(part, false, manageGuidDuplicated);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                CheckParameters(part, true, manageGuidDuplicated);
                                            }

                                            // Complex parts skip everything in this block,
                                            // including weld conversion, rotation rules, chamfer
                                            // splitting, marking and scribing export, and the
                                            // tooling-grant checks. They are exported straight
                                            // from their available DPR paths.
                                            if (!isComplexPart)
                                            {
                                                if (markingAllowed)
                                                {
                                                    try
                                                    {
                                                        // A weld conversion failure does not stop the part.
                                                        // The exception is discarded and UnknowError is
                                                        // OR-ed into the existing NED_ERR flags, so earlier
                                                        // flags are kept, and the export still happens.
                                                        ConvertWeldInSolrozoCamPart(workshopId, part, cameraItm, dicToolingType, newMarkingAdded);
                                                    }
                                                    catch
                                                    {
                                                        part.NED_ERR = part.NED_ERR.ToEnumType<NestdetError>() | NestdetError.UnknowError;
                                                    }
                                                }

                                                bool hasRotation = CheckRotationAllowedLastTechnologiesUsed(workshopId, machineId, part, cameraItm);

                                                bool rotationHandled = false;

                                                // Trap-door rules apply only when all of these hold:
                                                // the workshop manages trap-door evacuation, the
                                                // part weight (0 when missing) is evacuated by the
                                                // trap door, the part is not a PNI-origin item
                                                // listed in NestedItemIdList, and no rotation comes
                                                // from the last technologies. rotationHandled
                                                // becomes true even if no trap door is configured,
                                                // so the fallback below is then skipped.
                                                if (IsTrapDoorEvacuationManaged(workshopId)
                                                    && IsWeightEvacuatedByTrapDoor(workshopId, part.PCE_PDS.ToDouble(0))
                                                    && !(tempNestdetExportDrafterFromPni != null && tempNestdetExportDrafterFromPni.IsPniOrigin && NestedItemIdList.Contains(((Nestdet_Base_Row)part).NED_ID.ToInt32(0)))
                                                    && !hasRotation)
                                                {
                                                    rotationHandled = true;

                                                    TrapDoor ddl = WsParamGetter.GetEvacuationTrapDoor(workshopId, machineId);

                                                    if (ddl != null)
                                                    {
                                                        List<Tuple<double, double, double>> possibleRotations = null;
                                                        List<Tuple<double, double, double>> impossibleRotations = null;

                                                        // Without custom rotations, a part that cannot be
                                                        // evacuated after rotation gets its initial code
                                                        // reset and rotation allowed. Otherwise the plate is
                                                        // turned to a forced angle and rotation is
                                                        // disallowed, with the fourth flag set.
                                                        if (!AllowCustomRotations(workshopId, machineId, part))
                                                        {
                                                            if (!CanEvacuateAfterRotations(ddl, part, cameraItm, out possibleRotations, out impossibleRotations))
                                                            {
                                                                SetInitialCodeToDefaultOne(part);

                                                                SetRotationAllowed(part, true, manageGuidDuplicated, false, false);

                                                                OnLog(LogEventType.Information, part.GetDisplayName() + " pas de rotations imposées", "");
                                                            }
                                                            else
                                                            {
                                                                if (possibleRotations != null)
                                                                {
                                                                    // Prefers a 90° rotation and falls back to the first
                                                                    // possible one. For [180, 90] the plate is turned
                                                                    // 90°, and for [180, 270] it is turned 180°.
                                                                    Tuple<double, double, double> angle = possibleRotations.FirstOrDefault(r => r.Item1 == 90);

                                                                    if (angle == null)
                                                                    {
                                                                        angle = possibleRotations[0];
                                                                    }

                                                                    cameraItm.ProjectStructure.Parts.GetFirst().RotatePlate(angle.Item1);

                                                                    OnLog(LogEventType.Information, part.GetDisplayName() + " rotations imposées : " + possibleRotations[0].Item1.ToString("0.###") + "°", "");
                                                                }
                                                                else
                                                                {
                                                                    OnLog(LogEventType.Information, part.GetDisplayName() + " pas de rotations imposées", "");
                                                                }

                                                                SetRotationAllowed(part, false, manageGuidDuplicated, true, false);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // With custom rotations, the evacuation check
                                                            // decides between three outcomes. All tested
                                                            // rotations possible means rotation is allowed. A
                                                            // possible 90° rotation alongside impossible ones
                                                            // means only the fifth (R90) flag is set. Anything
                                                            // else disallows rotation.
                                                            bool hasR90 = CanEvacuateAfterRotations(ddl, part, cameraItm, out possibleRotations, out impossibleRotations);

                                                            bool onlyR90 = false;

                                                            if (hasR90)
                                                            {
                                                                onlyR90 = possibleRotations.Any(r => r.Item1 == 90) && possibleRotations.Any(r => Math.Abs(r.Item1) == 90);
                                                            }

                                                            if (possibleRotations != null
                                                               && possibleRotations.Count > 0
                                                               && impossibleRotations != null
                                                               && impossibleRotations.Count == 0)
                                                            {
                                                                SetRotationAllowed(part, true, manageGuidDuplicated, false, false);

                                                                OnLog(LogEventType.Information, part.GetDisplayName() + " rotations personnalisées possibles", "");
                                                            }
                                                            else if (onlyR90
                                                                && impossibleRotations != null
                                                                && impossibleRotations.Count > 0)
                                                            {
                                                                SetRotationAllowed(part, false, manageGuidDuplicated, false, true);

                                                                OnLog(LogEventType.Information, part.GetDisplayName() + " rotation R90 possible", "");
                                                            }
                                                            else
                                                            {
                                                                SetRotationAllowed(part, false, manageGuidDuplicated, false, false);

                                                                OnLog(LogEventType.Information, part.GetDisplayName() + " pas de rotations", "");
                                                            }
                                                        }
                                                    }
                                                }

                                                if (!rotationHandled)
                                                {
                                                    // Used when the trap-door rules did not run. A
                                                    // rotation forced by the last technologies disallows
                                                    // rotation. A part with rotations disabled and no
                                                    // forced rotation is set to allowed. A part with
                                                    // none of these conditions is left untouched.
                                                    if (part.IsAnyRotationDisabled() || part.IsR90RotationDisabled() || hasRotation)
                                                    {
                                                        SetRotationAllowed(part, !hasRotation, manageGuidDuplicated, false, false);
                                                    }
                                                }

                                                // Auto-tagging follows the rotation forced by the
                                                // last technologies used, independent of the
                                                // trap-door outcome.
                                                toolingGrants.AutoTagEnabled = hasRotation;

                                                // Variable chamfers are split on every contour of
                                                // the part before the chamfer export, and only when
                                                // the part has at least one chamfer.
                                                if (cameraItm.Toolings.Parts.Chamfers?.Count > 0)
                                                {
                                                    foreach (PartContour cont in cameraItm.Toolings.Parts.Contours)
                                                    {
                                                        cont.SplitVariableChamfers();
                                                    }

                                                    ExportPartVariableChamfer(workshopId, cameraItm);
                                                }

                                                // Markings are exported on the not-processed side
                                                // only if marking is allowed for this part and the
                                                // check passes. Otherwise the marking tooling types
                                                // are reset to the defaults. Scribings follow the
                                                // same pattern below with their own check.
                                                if (markingAllowed && CanExportWithTagOnNotProcessedSide(workshopId, part, cameraItm, dicToolingType))
                                                {
                                                    ExportMarkingOnNotProcessedSide(workshopId, machineId, part, cameraItm);
                                                }
                                                else
                                                {
                                                    SetDefaultToolingTypes(cameraItm, cameraItm.Toolings.Parts.Markings?.ToList<PartTooling>());
                                                }

                                                if (CanExportScribingOnNotProcessedSide(workshopId, part, cameraItm))
                                                {
                                                    ExportScribingOnNotProcessedSide(workshopId, machineId, part, cameraItm);
                                                }
                                                else
                                                {
                                                    SetDefaultToolingTypes(cameraItm, cameraItm.Toolings.Parts.Scribings?.ToList<PartTooling>());
                                                }

                                                Part firstPart = null;
                                                firstPart = cameraItm.ProjectStructure.Parts.GetFirst();

                                                // Without a first part in the project structure, the
                                                // part is skipped before any export result is
                                                // recorded.
                                                if (firstPart == null)
                                                {
                                                    continue;
                                                }

                                                if (CanExportWithPartHoleBuildingSide(workshopId, part, cameraItm))
                                                {
                                                    CalculePartHoleBuildingSide(firstPart, GetPartHoleBuildingSideStrategy(workshopId));
                                                }

                                                // For non-complex parts the thickness used for the
                                                // text grants, the extra DPR elements and the export
                                                // comes from the first part's profile item.
                                                thickness = firstPart.GetProfileItem().Thickness;

                                                InitializeTextToolingGrants(workshopId, machineId, firstPart, ref toolingGrants, thickness);

                                                toolingGrants.DrillingEnabled = IsDrillingToolingGrant(workshopId, part, cameraItm, dicToolingType);

                                                toolingGrants.MillingEnabled = ShouldExportWithMillingAfterRotations(workshopId, part, cameraItm);

                                                // Drilling and pointing both lead to the hole
                                                // checks. The hole is treated as machined with the
                                                // steel milling tool only when milling is enabled,
                                                // the method is Standard and the workshop parameter
                                                // equals 1.
                                                if (toolingGrants.DrillingEnabled || toolingGrants.PointingEnabled)
                                                {
                                                    bool IsHoleMachined = false;

                                                    if (toolingGrants.MillingEnabled)
                                                    {
                                                        if (dprGenerationMethod == DprGenerationMethod.Standard)
                                                        {
                                                            IsHoleMachined = Convert.ToDouble(WsParamGetter.GetParameter(workshopId, machineId, "HoleMachinedWithSteelMillingTool", true)) == 1;
                                                        }
                                                    }

                                                    CheckOnlyInternalMillingToolAllowed(workshopId, machineId, firstPart, IsHoleMachined, toolingGrants);

                                                    CreateParasitesInDpr(workshopId, machineId, cameraItm, ref toolingGrants, thickness, dprGenerationMethod);
                                                }

                                                CheckAutoMarking(workshopId, machineId, cameraItm, ref toolingGrants);
                                            }

                                            try
                                            {
                                                // Each exported GUID is seeded as Aborted with no
                                                // remote tools. The seeded Aborted stays in place
                                                // unless it is replaced elsewhere, for example when
                                                // the drafter reports a conversion result.
                                                if (exportResults.ContainsKey(pieceId) == false)
                                                {
                                                    exportResults.Add(pieceId, ExportPartResult.Aborted);
                                                }

                                                if (remoteToolsByPart.ContainsKey(pieceId) == false)
                                                {
                                                    remoteToolsByPart.Add(pieceId, null);
                                                }

                                                // A part without a material code is not sent to the
                                                // drafter. Its manager is not disposed and its
                                                // result stays at the seeded Aborted.
                                                if (part.MAT_COD_NAM.IsNullOrDbNull() == false)
                                                {
                                                    if (isComplexPart)
                                                    {
                                                        // A complex part is exported from every available
                                                        // DPR file for its PCE_ID, each time with the
                                                        // material code and the profile thickness.
                                                        foreach (NestPart nest in GetAvailableDprPaths(workshopId, ((Nestdet_Base_Row)part).PCE_ID.ToInt32(0)))
                                                        {
                                                            drafter.Obj.Export3DFileToSolrozoCam(pieceId, nest.DprFilePath, part.MAT_COD_NAM.ToString(), thickness);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        List<StartingPoint> startingPoints = null;

                                                        if (strtPoints != null)
                                                        {
                                                            // The drafter receives its own copy of the starting
                                                            // points list, or null when the part has none.
                                                            startingPoints = new List<StartingPoint>(strtPoints);
                                                        }

                                                        var drafterpart = new Cam3DFile(cameraItm);
                                                        // The CAM3D is saved as a project and exported. The
                                                        // overwrite flag is true when Overwrite is set or
                                                        // when the part has a non-zero NED_STA, meaning an
                                                        // existing DPR is being regenerated.
                                                        drafter.Obj.ExportPartToSolrozoCam(pieceId, drafterpart.SaveTo(Cam3DObjectType.Project, true), (Overwrite) || ((Nestdet_Base_Row)part).NED_STA.ToInt32(0) != 0, toolingGrants, part.MAT_COD_NAM.ToString(), startingPoints);
                                                    }

                                                    ((Nestdet_Base_Row)part).DisposeManager();
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // An export exception ends the part loop for the
                                                // whole workshop group, so the remaining parts of
                                                // that group are not exported. Processing resumes
                                                // with the next group.
                                                OnLog(ex, "");
                                                break;
                                            }

                                            // Reached only when the part got through export
                                            // without a break, so later rows with the same GUID in
                                            // this group only count for progress.
                                            alreadyUsedGuids.Add(pieceId);
                                        }
                                    }
                                }
                                else
                                {
                                    // Tells apart a missing machine technology from a missing
                                    // drafter application when SetCurrentMachine fails.
                                    if (!SolrozoHelper.IsTechnologyPresent(machineId))
                                    {
                                        ReportException(new ActcutTechnologyNotFoundException(machineId));
                                    }
                                    else
                                    {
                                        ReportException(new SolrozoApplicationNotFoundException());
                                    }

                                    // Every row of the group is recorded as Aborted with no remote
                                    // tools, keyed by NED_GUID.ToString(). Dictionary.Add throws
                                    // on an existing key, and such an exception lands in the catch
                                    // below.
                                    foreach (var ndGroup in ndGroups)
                                    {
                                        exportResults.Add(ndGroup.NED_GUID.ToString(), ExportPartResult.Aborted);
                                        remoteToolsByPart.Add(ndGroup.NED_GUID.ToString(), null);
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // Errors of one workshop group are logged and the loop moves on to
                                // the next group, after the handler is detached in finally.
                                OnLog(ex, "");
                            }
                            finally
                            {
                                drafter.PartConverted -= RegisterPartResult;
                            }
                        }
                    }

                    if (Cancel)
                    {
                        OnLog(LogEventType.Warning, this.Text + " annulé par l'utilisateur.", "");

                        OnCancelled("");

                        return;
                    }
                }

                // Turns export outcomes into row state, looked up by NED_GUID.ToString(). Rows
                // with no entry are left unchanged.
                foreach (Nestdet_Row nest in nestedParts)
                {
                    string matchId = nest.NED_GUID.ToString();

                    if (exportResults.TryGetValue(matchId, out ExportPartResult result))
                    {
                        if (result == ExportPartResult.Success)
                        {
                            // A successful export of a row with a non-zero status resets NED_STA
                            // to 0 and keeps NED_ERR as is. A successful row already at status 0
                            // falls through to the else branch and has NED_ERR cleared.
                            if (((Nestdet_Base_Row)nest).NED_STA.ToInt32(0) != 0)
                            {
                                ((Nestdet_Base_Row)nest).NED_STA = 0;
                                continue;
                            }
                        }

                        if (result == ExportPartResult.Aborted)
                        {
                            // An Aborted result inverts the PartExportedFailed flag and keeps the
                            // other flags. A row with only PartExportedFailed ends with no flags,
                            // and a row with no flags ends with PartExportedFailed.
                            if (nest.NED_ERR.ToEnumType<NestdetError>().HasFlag(NestdetError.PartExportedFailed))
                            {
                                nest.NED_ERR = nest.NED_ERR.ToEnumType<NestdetError>() & ~NestdetError.PartExportedFailed;
                            }
                            else
                            {
                                nest.NED_ERR = nest.NED_ERR.ToEnumType<NestdetError>() | NestdetError.PartExportedFailed;
                            }
                        }
                        else
                        {
                            // Any result other than Aborted that reaches this point clears every
                            // error flag on the row.
                            nest.NED_ERR = NestdetError.None;
                        }
                    }
                }

                OnLog(LogEventType.Trace, this.Text + "Execution terminée", "");
            }
            catch (Exception ex)
            {
                // Any exception that escapes the group loop, such as a missing nesting table, is
                // reported, logged and raised as an abort. Execution then continues to the finally
                // block and the timing log.
                ReportException(ex);
                OnLog(ex, this.Text);
                OnAborted(ex);
            }
            finally
            {
                // Raised on every exit path, including normal completion, abort and the
                // cancellation returns inside the loop.
                OnCompleted(Traduction.TradWord("Terminée"));
            }

            // Written only when the method did not return early, so cancelled runs log no total
            // time.
            ValvoNia.Base.Log.WriteLog(LogEventType.Information, string.Format("Temps total de génération {0}ms", sw.Elapsed.TotalMilliseconds), "", "");
            sw.Stop();
        }
    }
}
