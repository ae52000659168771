/*
 * Generates one drafter settings file per nested item of a nesting and saves it as "<name>.ini"
 * under OutputPath. For each nestdet row it loads a cloned Cam3D model and may swap it for its
 * twin (turned) side. It then applies bevels, rotation rules, markings, contours, Excellon holes,
 * scribings, millings and leadcuts to it, and queues DPR updaters keyed by the file name. Per-item
 * state lives in instance fields (_iniFile, _cam, _nestdet_Row, _partChamfers, WsId, wsName) that
 * are set before the helpers run, so the order of steps inside an iteration matters. Start,
 * progress, cancellation, completion and abort are reported through the On* notification methods.
 */
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WSPARAM;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterIniFileCreator : DrafterBasePartCreator, IDisposable
    {

        /// <summary>
        /// Builds one drafter settings file per nested item. Any exception aborts the whole run,
        /// and the finally block clears the per-run state (_iniFile, WsIds, _nestdet_Row, _partChamfers)
        /// whether the run completes, is cancelled or aborts. Because WsIds is reset to null, the
        /// next run falls back to the whole nestdet table unless WsIds is set again.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            OnLog(LogEventType.Information, Text + " Run", "");

            string progressMessage;
            OnStarted(Traduction.TradWord("Started"));

            // One stopwatch is shared by all rows; it is restarted only to time the marking write
            // done before the contours.
            Stopwatch sw = new Stopwatch();

            try
            {
                OnInitializing(Traduction.TradWord("InitializingText"));
                InitCompute();

                // A missing table throws inside the try, so the catch below logs it and raises
                // OnAborted instead of processing anything.
                if (NestdetTable == null)
                {
                    throw new ArgumentNullException("No nestdet table");
                }

                List<Nestdet_Row> nestdetList = null;

                // When WsIds is set, only rows whose WS_ID is in it are kept; rows with a null
                // WS_ID are dropped. For example, WsIds {3, 5} keeps rows with WS_ID 3 or 5.
                // Otherwise the whole table is used.
                if (WsIds != null)
                {
                    OnLog(LogEventType.Verbose, "Recherche des nestés des WSs : " + String.Join(",", WsIds), "");
                    nestdetList = NestdetTable.Where(n => (n.WS_ID != null && WsIds.Contains((int)n.WS_ID))).ToList();
                }
                else if(NestdetTable != null)
                {
                    OnLog(LogEventType.Verbose, "Recherche des nestés du Nestage N° : " + NestingId , "");
                    nestdetList = NestdetTable.ToList();
                }

                #region Work around : distinct
                // ManageSameGuidsAllowed is computed from the list only while it is null; the
                // finally block does not reset it, so a value set by the caller or a previous run
                // is reused.
                if (ManageSameGuidsAllowed == null)
                {
                    ManageSameGuidsAllowed = HasSomeSameGuids(nestdetList);
                }

                bool needOrderByPlanNumber = false;
                // With duplicate GUID handling on, ManageSameGuid processes the full list before
                // Distinct collapses the rows that NedGuidComparer treats as equal.
                // needOrderByPlanNumber is then passed to every ApplyBevels and SetRotationAllowed
                // call.
                if (ManageSameGuidsAllowed != null && (bool)ManageSameGuidsAllowed)
                {
                    ManageSameGuid(nestdetList);
                    nestdetList = nestdetList.Distinct(new NedGuidComparer()).ToList();
                    needOrderByPlanNumber = true;
                }
                #endregion

                // NbTotal is counted after de-duplication and is the denominator shown in every
                // progress message.
                NbTotal = nestdetList.Count();

                // The company's material code table decides, per row, whether the part is treated
                // as 5-axis.
                Material_Cod_Table matCodTable = Material_Cod_Factory.GetByCpyId(CurrentCompany.ID);
                string client = null;
                // These flags live outside the loop: tpb and markTP are re-read for each row that
                // has a WS, file is reset per row, and hasCutToolAffectParam is only re-queried
                // when the workstation name changes, so it carries over between rows.
                bool tpb = false, markTP = false, file = true, hasCutToolAffectParam = false;
                // Holds the GUID of each row whose file was saved; a later row with the same GUID
                // is only counted for progress.
                List<string> processedNestdetGuids = new List<string>();

                // foreach IDs : 
                foreach (var nestDetRow in nestdetList)
                {
                    #region Test si annulé
                    // Cancellation is checked once per row; returning here still runs the finally
                    // block, and OnCompleted is not raised.
                    if (Cancel)
                    {
                        OnLog(LogEventType.Warning, Text + " Cancel", "");
                        OnCancelled("");
                        return;
                    }
                    #endregion

                    #region #1316 - Use WS_ID Property
                    // A row without WS_ID is logged and skipped without being counted in
                    // NbProcessed.
                    if (!nestDetRow.WS_ID.IsNullOrDbNull())
                    {
                        // The client name is recomputed when the workstation differs from the
                        // previous row's or none is known yet. For rows on WS 3, 3, 5 it is read
                        // for the first and third rows only. If WS_NAM is null, the previous
                        // client is kept.
                        if (WsId != nestDetRow.WS_ID.ToInt32(default(int)) || String.IsNullOrEmpty(client))
                        {
                            if (!nestDetRow.WS_NAM.IsNullOrDbNull())
                                client = GetLaserName(nestDetRow.WS_NAM.ToString());
                        }

                        // tpb and markTP describe the current workstation and drive the tread
                        // plate branch below.
                        WsId = nestDetRow.WS_ID.ToInt32(default(int));
                        tpb = _wsParamGetter.IsTreadPlateBelow(WsId);
                        markTP = _wsParamGetter.IsMarkingTreadPlate(WsId);
                    }
                    else
                    {
                        OnLog(LogEventType.Warning, "No WS found for nested item " + nestDetRow.GetId(), "");
                        continue;
                    }
                    #endregion


                    // NED_STA 0 marks an unmodified item; any other value is treated as modified.
                    var nedStatus = nestDetRow.NED_STA.ToInt32(default(int));
                    // Without Overwrite, an existing unmodified item is skipped. A modified item
                    // falls through to the regeneration check even when its file exists.
                    if (!Overwrite)
                    {
                        if (!CreateNewFile(nestDetRow.GetId()))
                        {
                            if (nedStatus == 0)
                            {
                                OnLog(LogEventType.Verbose, "This nested item has already been created " + nestDetRow.GetId(), "");
                                continue;
                            }
                        }
                    }

                    // mName is "PCE_NAM/id", for example "P12/345", and is what
                    // CanRegenerateModifiedParts is asked about.
                    string mName = String.Format("{0}/{1}", nestDetRow.PCE_NAM, nestDetRow.GetId());
                    if (nedStatus != 0)
                    {
                        // A refused modified item is added to needRecursiveStopped and skipped.
                        if (!CanRegenerateModifiedParts(mName))
                        {
                            needRecursiveStopped.Add(nestDetRow.GetId());
                            OnLog(LogEventType.Verbose, "Modified part cannot be regenerated : " + mName, "");
                            continue;
                        }
                    }

                    // nestingId holds the ASCII-converted PCE_NAM; it becomes the PartName value
                    // and appears in the progress message.
                    var nestingId = nestDetRow.PCE_NAM.ToStringValue().ToASCII(_encoder);
                    var ned = nestDetRow.NED_GUID.ToStringValue().ToASCII(_encoder);


                    // A duplicate GUID still advances NbProcessed, so the counter can reach
                    // NbTotal even though no second file is written.
                    if (processedNestdetGuids.Contains(ned))
                    {
                        NbProcessed = NbProcessed + 1;
                        progressMessage = String.Format("{0} '{1}' {2} ({3}/{4})", Traduction.TradWord("ReadText"), ned, Traduction.TradWord("TerminatedMinsec"), this.NbProcessed, NbTotal);
                        OnProgressChanged(-1, progressMessage);
                        continue;
                    }

                    //read IDs Informations
                    file = true;
                    // is5Axis stays true unless a material code row matching MAT_COD is found with
                    // a type other than _3_5; a null table or no match leaves it true.
                    is5Axis = true;

                    if (matCodTable != null)
                    {
                        Material_Cod_Row matCod = matCodTable.FirstOrDefault(x => x.MAT_COD_NAM == nestDetRow.MAT_COD);
                        if (matCod != null)
                            is5Axis = matCod.MAT_COD_TYP.ToEnumType<MaterialCodeType>() == MaterialCodeType._3_5;
                    }

                    // _nestdet_Row is what the trap door check later receives.
                    // addToolOrientedCutCommands is reset here so a value from the previous row
                    // cannot trigger the cut-file check.
                    _nestdet_Row = nestDetRow;
                    addToolOrientedCutCommands = false;
                    if (!nestDetRow.WS_NAM.IsNullOrDbNull())
                    {
                        var localWSName = nestDetRow.WS_NAM.ToStringValue();
                        // The name comparison ignores case. The resource editor query runs only
                        // when the name changes; a null WS_NAM keeps the previous name and flag.
                        if (!localWSName.Equals(wsName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            wsName = localWSName;
                            hasCutToolAffectParam = ActcutManager.GetRscEditorInstance(wsName).HasCutToolAffectParam();
                        }
                    }

                    // A fresh ini file is built for each row. In Working mode the name gets a
                    // suffix, so item 345 becomes "345_WorkMode" and is saved as
                    // "345_WorkMode.ini".
                    _iniFile = new DrafterIniFile();
                    _iniFile.Name = nestDetRow.GetId();
                    if (Mode == FileCreationMode.Working)
                    {
                        _iniFile.Name = _iniFile.Name + "_WorkMode";
                    }

                    // An empty updater list is registered under the file name only when no entry
                    // exists yet, so an earlier entry for the same name is kept.
                    List<IDrafterDprFileUpdater> updaters = new List<IDrafterDprFileUpdater>();
                    if (_dprFileUpdater.ContainsKey(_iniFile.Name) == false)
                        _dprFileUpdater.Add(_iniFile.Name, updaters);

                    // Contour points are added to the Cam3D update level only when marking is
                    // enabled and contour points are required.
                    var preferredUpdateLevel = Cam3DUpdateLevel.Part_PartTooling;
                    if (IsMarkingEnabled(null) && IsContourPointRequired())
                        preferredUpdateLevel = Cam3DUpdateLevel.Part_PartTooling_ContourPoint;

                    // The starting points are taken once per row; later they decide whether
                    // markings are written before the contours or after the Excellon holes.
                    var startingPoints = GetPartStartingPoints();
                    // ActDetect profiles use mock work IDs instead of loading a Cam3D in this
                    // branch; the row is skipped if that fails.
                    if (nestDetRow.PRF_CAT.ToProfileCategory() == Profile_Category.ActDetect)
                    {
                        OnLog(LogEventType.Verbose, "Work ID for ActDetect - doing unselection", "");
                        if (!SetMockWorkIds())
                            continue;
                    }
                    else
                    {
                        //collecting cam data to create "ident"
                        _cam = nestDetRow.GetManager()?.GetCam3D(preferredUpdateLevel).Clone() as Cam3D;
                        if (_cam == null)
                        {
                            OnLog(LogEventType.Warning, "Nested without processInfo : " + nestDetRow.GetId(), "");
                            continue;
                        }
                    }
                    #region Check if limits tooling are compatible with machining on 5 axes

                    // Maps each restricted tooling type to its usinage list: drilling for Excellon
                    // and marking for Marking. The map is rebuilt per row and passed to the
                    // 5-axis, turning, cleanup, marking and top Excellon checks.
                    Dictionary<ToolingType, List<Usinage>> restrictedUsinages = new Dictionary<ToolingType, List<Usinage>>();
                    restrictedUsinages.Add(ToolingType.Excellon, Tooling_Row.GetListForMainTooling(Usinage.Perceuse, true));
                    restrictedUsinages.Add(ToolingType.Marking, Tooling_Row.GetListForMainTooling(Usinage.Marquage, true));

                    CheckDoNotMachine(_cam, restrictedUsinages);
                    #endregion
                    bool hasSomeTurningPart = false;

                    // For Lame or TreadPlate profiles, bevels are applied first. When the
                    // workstation puts tread plates below, a tread plate is swapped to its twin
                    // model and its markings change side. Otherwise, without tread plate marking,
                    // file is cleared; this includes a Lame profile on a workstation whose tpb is
                    // true.
                    if (nestDetRow.PRF_CAT.ToProfileCategory() == Profile_Category.Lame || nestDetRow.PRF_CAT.ToProfileCategory() == Profile_Category.TreadPlate)
                    {
                        ApplyBevels(nestDetRow, false, needOrderByPlanNumber);

                        if (tpb && nestDetRow.PRF_CAT.ToProfileCategory() == Profile_Category.TreadPlate)
                        {
                            // When no twin model exists, the original model is kept.
                            var tpbCam = GetTwinCamFromCam(_cam);
                            if (tpbCam != null)
                            {
                                _cam = tpbCam;
                                if (_cam.Toolings.Parts.Markings != null && _cam.Toolings.Parts.Markings.Count > 0)
                                    _cam.Toolings.Parts.Markings.ForEach(m => m.ChangeSide());
                            }
                        }
                        else if (!markTP)
                        {
                            // file = false skips the tool cleanup and both marking writes, but the
                            // ini file is still built and saved.
                            file = false;
                        }
                    }
                    else if (HasBottomToolings(_cam, startingPoints, restrictedUsinages))
                    {
                        // A part with bottom toolings is turned only when CanTurn accepts its
                        // thickness. Bevels in this branch are applied only when a twin model is
                        // found, so a part that cannot turn gets none here.
                        if (CanTurn(_cam, nestDetRow.GetThickness(), restrictedUsinages))
                        {
                            var twinCam = GetTwinCamFromCam(_cam);
                            if (twinCam != null)
                            {
                                _cam = twinCam;
                                if (_cam.Toolings.Parts.Markings != null && _cam.Toolings.Parts.Markings.Count > 0)
                                {
                                    var tempMarkingsList = new List<PartMarking>();
                                    var new2DMarkingsList = new List<PartMarking>();
                                    var markings = _cam.Toolings.Parts.Markings;
                                    // On the turned part, each upper IAE or IK marking is replaced
                                    // by a copy on the lower plane with its angle negated, for
                                    // example 30 becoming -30. hasSomeTurningPart then tells the
                                    // tool cleanup that such a swap happened.
                                    foreach (var m in markings)
                                    {
                                        if (m.Plane == PartPlane.Upper)
                                        {
                                            if (m.Type == PartMarkingType.IAE || m.Type == PartMarkingType.IK)
                                            {
                                                tempMarkingsList.Add(m);

                                                var mod = new PartMarking(m);
                                                mod.Angle = -m.Angle;
                                                mod.Plane = PartPlane.Lower;
                                                new2DMarkingsList.Add(mod);
                                                hasSomeTurningPart = true;
                                            }
                                        }
                                    }

                                    // The originals are collected first and removed after the
                                    // loop, so no removal happens while the markings are being
                                    // enumerated.
                                    foreach (var im in tempMarkingsList)
                                    {
                                        _cam.ProjectStructure.Parts.GetFirst().RemoveTooling(im);
                                    }

                                    _cam.ProjectStructure.Parts.GetFirst().AddToolings(new2DMarkingsList);

                                }
                                ApplyBevels(nestDetRow, false, needOrderByPlanNumber);

                            }
                        }
                    }
                    else
                    {
                        // Parts that are neither plate profiles nor turned get bevels with the
                        // second argument true.
                        ApplyBevels(nestDetRow, true, needOrderByPlanNumber);
                    }

                    #region Apply Client Specific Data

                    // Project receives two values in order: the order name, then the drawing name.
                    _iniFile.Model.Project.AddValue(nestDetRow.COM_NAM.ToStringValue().ToASCII(_encoder));
                    _iniFile.Model.Project.AddValue(nestDetRow.DWG_NAM.ToStringValue().ToASCII(_encoder));

                    // FinalDate is written only when COM_FIN has a value.
                    if (!nestDetRow.COM_FIN.IsNullOrDbNull())
                        _iniFile.Model.FinalDate.AddValue(nestDetRow.COM_FIN.ToDateTime(true).ToString("yyyymmddhhmmss"));
                    #endregion

                    #region Apply DrafterIni Data

                    // Unit, default and both revision numbers are fixed values rather than read
                    // from the row.
                    _iniFile.Model.Unit.AddValue("MET"); // force l'unité
                    _iniFile.Model.Default.AddValue("0");
                    _iniFile.Part.PartName.AddValue(nestingId);
                    // The weight gets four decimals, so 12.5 becomes "12.5000", with the current
                    // culture's decimal separator.
                    _iniFile.Part.Weight.AddValue(nestDetRow.PCE_PDS.ToDouble(default(double)).ToString("F4"));
                    _iniFile.Part.Thickness.AddValue(nestDetRow.GetThickness().ToString());
                    _iniFile.Model.DrawRevisionNumber.AddValue("0");
                    _iniFile.Part.PartRevisionNumber.AddValue("0");

                    _iniFile.Part.Material.AddValue(nestDetRow.MAT_NAM.ToStringValue());

                    _iniFile.Part.FileName.AddValue(_iniFile.Name);
                    #endregion

                    if (file)
                    {
                        // A cleanup failure does not stop the row: ToolNotFound is OR-ed into
                        // NED_ERR, keeping the existing flags, and the file is still saved.
                        try
                        {
                            // Nettoyage des outils
                            CleanUpMachiningTool(restrictedUsinages, hasSomeTurningPart);
                        }
                        catch
                        {
                            //en erreur sur l'outillage, on ne traite un pas la pièce
                            nestDetRow.NED_ERR = nestDetRow.NED_ERR.ToEnumType<NestdetError>() | NestdetError.ToolNotFound;
                        }
                    }

                    #region Apply machining constraints (rotation / plate marking / reversed pass)
                    // The DPR generation method depends on the workstation and selects the
                    // standard updater and the contour, milling and Excellon output.
                    DprGenerationMethod dprMethod = _wsParamGetter.GetDprGenerationMethod(WsId);

                    // A too large file blocks the trap door rotation logic, forbids rotation in
                    // the fallback below, and switches the part tags to automatic.
                    bool hasTooLargeFile = PartToolingsHasTooLargeFile(nestDetRow, _cam.Toolings.Parts.Contours);
                    bool rotationHandled = false;

                    // Trap door rotation is evaluated only when rotation is enabled, PntolData
                    // accepts PCE_PDS, the file is not too large, and either the fab job is not
                    // PNI-origin or the item is not in NestedItemIdList. Once these pass,
                    // rotationHandled is true even if no trap door is found.
                    if (IsRotationEnabled())
                    {
                        if (PntolDataHasValidPceInteriorDeltaAngle(nestDetRow.PCE_PDS.ToDouble(0)))
                        {
                            if (!(_Fabjob_Row != null && _Fabjob_Row.IsPniOrigin()) || ((_Fabjob_Row != null && _Fabjob_Row.IsPniOrigin()) && !NestedItemIdList.Contains(nestDetRow.NED_ID.ToInt32(default(int)))))
                            {
                                if (!hasTooLargeFile)
                                {
                                    rotationHandled = true;
                                    List<Tuple<double, double, double>> possibleRotations = null;
                                    List<Tuple<double, double, double>> rotationsR90 = null;

                                    var trapdoor = _wsParamGetter.GetEvacuationTrapDoor(WsId, wsName);
                                    if (trapdoor != null)
                                    {
                                        // Without the feature active, a part that cannot evacuate
                                        // gets a rotation code and is allowed to rotate freely. A
                                        // part that can evacuate is rotated by the 0° option if
                                        // present, else the first one. For options {90, 0} it
                                        // picks 0; it is then marked not freely rotatable with the
                                        // fourth flag set.
                                        if (!GetFeatureActiveState())
                                        {
                                            if (!CanEvacuateAfterRotations(trapdoor, _nestdet_Row, _cam, out possibleRotations, out rotationsR90))
                                            {
                                                CalculateRotationCode();
                                                SetRotationAllowed(nestDetRow, true, needOrderByPlanNumber, false, false);
                                                OnLog(LogEventType.Information, nestDetRow.GetDisplayName() + " Plate unable to follow trap door", "");
                                            }
                                            else
                                            {
                                                if (possibleRotations != null)
                                                {
                                                    var optimalRot = possibleRotations.FirstOrDefault(r => r.Item1 == 0) ?? possibleRotations[0];
                                                    _cam.ProjectStructure.Parts.GetFirst().RotatePlate(optimalRot.Item1);
                                                    OnLog(LogEventType.Information, $"{nestDetRow.GetDisplayName()} Plate able to follow trap door with it's fourth movement. Rotation : {possibleRotations[0].Item1.ToString("0.##~~")}rÂ°", "");
                                                }
                                                else
                                                {
                                                    OnLog(LogEventType.Information, nestDetRow.GetDisplayName() + " Plate unable to follow trap door", "");
                                                }

                                                SetRotationAllowed(nestDetRow, false, needOrderByPlanNumber, true, false);
                                            }
                                        }
                                        else
                                        {
                                            // With the feature active, optimisation is forced only
                                            // when the options contain both 0 and ±90. {0, -90}
                                            // forces it; {0, 180} does not.
                                            var simpleTrapDoorResult = CanEvacuateAfterRotations(trapdoor, _nestdet_Row, _cam, out possibleRotations, out rotationsR90);
                                            var forceOptimisation = false;
                                            if (simpleTrapDoorResult)
                                            {
                                                forceOptimisation = possibleRotations.Any(r => r.Item1 == 0) && possibleRotations.Any(r => Math.Abs(r.Item1) == 90);
                                            }

                                            // Three outcomes follow. Rotations exist but none
                                            // needs R90: free rotation is allowed. Optimisation is
                                            // forced and R90 rotations exist: the last flag is
                                            // set. Anything else: both flags are cleared.
                                            if (possibleRotations != null && possibleRotations.Count > 0 && rotationsR90 != null && rotationsR90.Count == 0)
                                            {
                                                SetRotationAllowed(nestDetRow, true, needOrderByPlanNumber, false, false);
                                                OnLog(LogEventType.Information, nestDetRow.GetDisplayName() + "  Plate able to follow trap door (no optimization at all)", "");
                                            }
                                            else if (forceOptimisation && rotationsR90 != null && rotationsR90.Count > 0)
                                            {
                                                SetRotationAllowed(nestDetRow, false, needOrderByPlanNumber, false, true);
                                                OnLog(LogEventType.Information, nestDetRow.GetDisplayName() + "  Plate able to follow trap door (with rotation optimization)", "");
                                            }
                                            else
                                            {
                                                SetRotationAllowed(nestDetRow, false, needOrderByPlanNumber, false, false);
                                                OnLog(LogEventType.Information, nestDetRow.GetDisplayName() + "  Plate unable to follow trap door (no rotation optimization at all)", "");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // This fallback runs only when the trap door logic did not. A too large file
                    // gives (false, …, false, false). An item with only IsAnyRotationDisabled and
                    // R90 allowed gives (true, …, false, true).
                    if (!rotationHandled && (nestDetRow.IsR90RotationDisabled() || nestDetRow.IsAnyRotationDisabled() || hasTooLargeFile))
                    {
                        SetRotationAllowed(nestDetRow, !hasTooLargeFile, needOrderByPlanNumber, false, (!nestDetRow.IsR90RotationDisabled() && !hasTooLargeFile));
                    }
                    #endregion

                    if (dprMethod == DprGenerationMethod.Standard)
                    {
                        // Under the standard method, a material code name adds a
                        // DrafterDprFileUpdater for it to the list found under this file name.
                        if (nestDetRow.MAT_COD_NAM != DBNull.Value)
                        {
                            if (!nestDetRow.MAT_COD_NAM.IsNullOrDbNull())
                            {
                                if (DprFileUpdater != null)
                                {
                                    if (DprFileUpdater.TryGetValue(_iniFile.Name, out updaters))
                                    {
                                        var updater = new DrafterDprFileUpdater(nestDetRow.MAT_COD_NAM.ToString());
                                        updaters.Add(updater);
                                    }
                                }
                            }
                        }
                    }

                    // The Excellon usinage map starts empty for each row, before markings and
                    // holes are produced.
                    excellonUsinageDictionary = new Dictionary<int, int>();

                    if (file)
                    {
                        // With starting points, markings are written before the contours and
                        // timed; without them they are written after the Excellon holes.
                        if (startingPoints != null && startingPoints.Count > 0)
                        {
                            if (IsMarkingEnabled(restrictedUsinages))
                            {
                                sw.Restart();
                                OnWriteMarkings(_cam.Toolings.Parts.Markings, nestDetRow);
                                ValvoNia.Base.Log.WriteLog(LogEventType.Verbose, string.Format("Time spent : {0}ms", sw.Elapsed.TotalMilliseconds), "", "");
                            }
                        }
                    }

                    // After the contours, only the first DrafterDprFileUpdater in the list is
                    // adjusted. A too large file switches it to automatic part tags and needs
                    // "[PartTagsAuto]" in the basic path. When that file is missing,
                    // InvalidCommand is flagged and the row is skipped without saving; otherwise
                    // part tag checking is turned off.
                    if (IsContourEnabled())
                    {
                        CreateContour(_cam.Toolings.Parts.Contours, _cam.Toolings.Parts.Holes, dprMethod, nestDetRow.GetThickness(), hasCutToolAffectParam);
                        if (DprFileUpdater != null)
                        {
                            if (DprFileUpdater.TryGetValue(_iniFile.Name, out updaters))
                            {
                                var updater = updaters.FirstOrDefault(x => x is DrafterDprFileUpdater);
                                if (updater != null)
                                {
                                    if (hasTooLargeFile)
                                    {
                                        updater.PartTagAuto = "[PartTagsAuto]";

                                        if (!File.Exists(Path.Combine(SolrozoHelper.GetSpBasicPath(ActcutManager.DetectedVersion), "[PartTagsAuto]")))
                                        {
                                            nestDetRow.NED_ERR = nestDetRow.NED_ERR.ToEnumType<NestdetError>() | NestdetError.InvalidCommand;
                                            continue;
                                        }
                                    }
                                    else
                                        updater.CheckPartTags = false;
                                }
                            }
                        }
                    }

                    // _partChamfers is cleared per row and filled only when chamfers are enabled;
                    // nbChamfer goes to ApplyExcellon and ManageChamfers.
                    _partChamfers = null;
                    int nbChamfer = 0;
                    if (IsChamferEnabled())
                    {
                        _partChamfers = _cam.Toolings.Parts.Chamfers;
                        nbChamfer = _partChamfers == null ? 0 : _partChamfers.Count;
                    }

                    // Marking definitions are applied with IsMarkingEnabled(null), while the
                    // marking writes pass restrictedUsinages, so the two checks can give different
                    // results.
                    if (IsMarkingEnabled(null))
                    {
                        var part = _cam.ProjectStructure.Parts.GetFirst();
                        if (part != null)
                        {
                            ApplyMarking(part, GetMarkingDefinitions());
                        }
                    }

                    // Only the top Excellon check takes the restricted usinages. Either flag being
                    // set prepares the first part and applies the holes once for both sides.
                    bool hasTopExcellonCommands = IsTopExcellonEnabled(restrictedUsinages);
                    bool hasBottomExcellonCommands = IsBottomExcellonEnabled();

                    if (hasTopExcellonCommands || hasBottomExcellonCommands)
                    {
                        PrepareExcellon(_cam.ProjectStructure.Parts.GetFirst());
                        ApplyExcellon(_cam.Toolings.Parts.Holes, hasTopExcellonCommands, hasBottomExcellonCommands, dprMethod, nestDetRow.GetThickness(), nbChamfer, hasCutToolAffectParam);
                    }

                    if (file)
                    {
                        if (IsMarkingEnabled(restrictedUsinages))
                        {
                            if (startingPoints == null || startingPoints.Count <= 0)
                            {
                                OnWriteMarkings(_cam.Toolings.Parts.Markings, nestDetRow);
                            }
                        }
                    }

                    if (IsScribingEnabled())
                    {
                        OnWriteScribings(_cam.Toolings.Parts.Scribings);
                    }

                    if (IsMillingEnabled())
                    {
                        CreateMilling(_cam.Toolings.Parts.Millings, dprMethod);
                    }

                    // Compensation comments and leadcuts are produced for every row that gets this
                    // far, whatever the enabled features.
                    CreateIniCommentCompensation(startingPoints);

                    WriteLeadcuts(_cam.Toolings.Parts.Leadcuts);

                    // When tool-oriented cut commands were requested, both checkcut.act and
                    // cut.act must exist in the basic path. If either is missing, InvalidCommand
                    // is flagged and the row is skipped without saving. The check runs only when
                    // DprFileUpdater is set.
                    if (addToolOrientedCutCommands)
                    {
                        if (DprFileUpdater != null)
                        {
                            string checkFile = Path.Combine(SolrozoHelper.GetSpBasicPath(ActcutManager.DetectedVersion), "checkcut.act");
                            string actFile = Path.Combine(SolrozoHelper.GetSpBasicPath(ActcutManager.DetectedVersion), "cut.act");

                            if (!File.Exists(checkFile) || !File.Exists(actFile))
                            {
                                nestDetRow.NED_ERR = nestDetRow.NED_ERR.ToEnumType<NestdetError>() | NestdetError.InvalidCommand;
                                continue;
                            }
                        }
                    }

                    // Post-processing runs after all toolings are written and before chamfers and
                    // the client updater.
                    PostTraitementDpr();

                    // Chamfers are handled only when Excellon holes were applied.
                    if ((hasTopExcellonCommands || hasBottomExcellonCommands))
                    {
                        ManageChamfers(_cam.Toolings.Parts.Holes, nbChamfer);
                    }

                    // The client updater is appended after any material updater. The client can
                    // come from an earlier row on the same workstation.
                    if (string.IsNullOrEmpty(client) == false)
                    {
                        if (DprFileUpdater != null)
                        {
                            if (DprFileUpdater.TryGetValue(_iniFile.Name, out updaters))
                            {
                                var updater = new DrafterDprFileUpdater(client, nestDetRow.PCE_DES.ToString());
                                updaters.Add(updater);
                            }
                        }
                    }

                    // _type is reset to None before the file is saved.
                    _type = ToolingType.None;

                    //DRAFTER
                    string filename = Path.Combine(OutputPath, _iniFile.Name + ".ini");

                    // Only rows reaching this point produce a file, count as processed, have their
                    // manager disposed and record their GUID.
                    _iniFile.SaveTo(filename);
                    NbProcessed = NbProcessed + 1;
                    progressMessage = String.Format("{0} '{1}' {2} ({3}/{4})", Traduction.TradWord("ReadText"), nestingId, Traduction.TradWord("TerminatedMinsec"), this.NbProcessed, NbTotal);
                    OnProgressChanged(-1, progressMessage);

                    nestDetRow.DisposeManager();

                    processedNestdetGuids.Add(ned);
                }

                OnLog(LogEventType.Information, Text + " Finish", "");
                OnCompleted(Traduction.TradWord("CompletedText"));
            }
            catch (Exception ex)
            {
                // Any exception ends the whole run: remaining rows are not processed, OnAborted is
                // raised instead of OnCompleted, and the finally block still runs.
                OnLog(ex, "Fatal error in Run of " + Text + ".");
                OnAborted(ex);
            }
            finally
            {
                // _cam, WsId, wsName and ManageSameGuidsAllowed are not cleared here and keep
                // their last values.
                _iniFile = null;
                WsIds = null;
                _nestdet_Row = null;
                _partChamfers = null;
            }
        }

    }
}
