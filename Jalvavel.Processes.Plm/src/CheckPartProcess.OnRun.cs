/*
 * Checks the parts under each selected project, drawing, assembly or part row and stores the
 * problems found for each part. For each row it takes a lock, loads the parts, optionally runs the
 * external coping, milling-macro, notch and hole checkers, then walks the parts to gather errors
 * from CheckPartError, MacroAndCutChecker, hole rules and saw or cut workstation checks. Geometry
 * errors and process messages are collected in an SP_Database with the part table and saved every
 * ten parts and once at the end. Each finished row adds one UpdateData to the result, and
 * param.Result is refreshed so that early exits still return the rows done so far.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using NormeLin;
using NormeLin.Base.EventClass;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Base.ToolMill;
using NormeLin.Plm;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartPbGeometry;
using NormeLin.Plm.PartPbProcess;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsTool;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Processes.Plm.Minosse;
using NestingType = ValvoNia.Base.Enums.NestingType;
using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;

namespace Jalvavel.Processes.Plm
{
    public partial class CheckPartProcess : ApplicationProcess<CheckPartArgs, UpdateData[]>
    {
        #region Methods

        /// <summary>
        /// Runs on the process's worker and processes param.Args.Rows in order. A Null level or an
        /// empty row list does nothing and leaves param.Result unset. A lookup id of -1, a row with
        /// no parts, or a cancel during the external checks leaves the row loop with the results so
        /// far. A cancel inside the per-part loop returns from the method at once.
        /// </summary>
        protected override void OnRun(RunParam<CheckPartArgs, UpdateData[]> param)
        {
            // Sets the worker thread's culture so that the progress text and the numbers formatted
            // into the DataTable filter strings below all follow the application's configured
            // culture.
            Thread.CurrentThread.CurrentCulture = Variables.Culture;

            if (param.Args.Level != CheckPartLevel.Null)
            {
                if (param.Args.Rows != null && param.Args.Rows.Length > 0)
                {
                    // The level name is computed once and shared by every row's progress text and
                    // history entry; msg is rebuilt per row and reused as the base text that each
                    // checker's progress message is appended to.
                    string pceName = GetLevelName(param.Args.Level), msg;
                    // The milling tool table is loaded once for the whole run and shared by every
                    // row's milling-macro check; it stays null when milling macros are disabled,
                    // and the checkers then receive null.
                    ToolMill_Table cutChecker = null;

                    if (Param.MacroMilling && (param.Args.Rows != null && param.Args.Rows.Length > 0))
                    {
                        cutChecker = ToolMill_Factory.GetForCpy(CurrentCompany.ID, null, null);
                    }

                    // Collects one UpdateData per finished row; it is copied into param.Result
                    // after each row and before each early exit, so a caller always sees the rows
                    // completed so far.
                    List<UpdateData> results = new List<UpdateData>();

                    for (int i = 0; i < param.Args.Rows.Length; i++)
                    {
                        try
                        {
                            // Resolves the database id for this row according to the level; -1
                            // means the row cannot be resolved, and processing stops for this row
                            // and for every row after it.
                            int iID = GetLevelId(param.Args.Level, param.Args.Rows[i]);

                            if (iID == -1)
                            {
                                param.Result = results.ToArray();
                                break;
                            }

                            // The lock request is keyed by level, id, process name and filter;
                            // when Add fails, this row is skipped with no result entry and the
                            // loop moves to the next row.
                            LockRequete process = GetLockRequest(param.Args.Level, iID, this.Name, param.Args.Filter);

                            if (process.Add(true))
                            {
                                WorkElement element = new WorkElement();
                                // Loads the parts under the level id, leaving out the categories
                                // that Project_Row excludes from part checking, and narrowed by
                                // the same filter that the lock uses.
                                element.partTable = GetParts(param.Args.Level, iID, Project_Row.ExcludedCategoryForPartChecking, param.Args.Filter);
                                // These machine tables stay null unless the matching check is
                                // enabled; machineWork and machineCut are always loaded together,
                                // so later code that reaches machineWork through a non-null
                                // machineCut can rely on it being set.
                                WSPARAM_Table machineWork = null;
                                Ws_Table machineWs = null;
                                DataTable machineMacro = null, machineCut = null;

                                // Bar-nesting workstations and workstation macros are only needed
                                // for the cut-angle authorisation checks done later under
                                // CheckCut.
                                if (Param.CheckCut)
                                {
                                    machineWs = Ws_Factory.GetWsByCpyIDForType(CurrentCompany.ID, NestingType.Bar);
                                    machineMacro = WsTool_Factory.GetWsMacro();
                                }

                                if (Param.CheckCut || Param.CheckScribing)
                                {
                                    machineWork = WSPARAM_Factory.GetByCompanyAndNestingType(CurrentCompany.ID, NestingType.Bar);
                                    machineCut = GrpFab_Factory.GetCuttingWorkstation();
                                }

                                // The geometry-problem and process-problem tables start empty and
                                // are filled per part with that part's stored rows, so saving
                                // touches only the parts checked in this run.
                                PartPbGeometry_Table partPBGeometry = PartPbGeometry_Factory.GetEmptyTable();
                                PartPbProcess_Table pPbProcess = PartPbProcess_Factory.GetEmptyTable();

                                // Registering the part table and both problem tables in one
                                // database object lets each Save call write all three together.
                                SP_Database database = new SP_Database();

                                database.Add(element.partTable);
                                database.Add(partPBGeometry);
                                database.Add(pPbProcess);

                                int nbPieces = element.partTable.Count;

                                // A row with no parts stops the whole row loop, not only this row,
                                // and releases neither the lock nor adds a result for it.
                                if (nbPieces == 0)
                                {
                                    param.Result = results.ToArray();
                                    break;
                                }

                                // Progress counts parts within the current row: NbTotal is reset
                                // to this row's part count and NbProcessed goes up once per part
                                // in the loop below.
                                base.NbTotal = nbPieces;
                                base.NbProcessed = 0;

                                // Example: with three selected rows, the second one produces the
                                // level name followed by 2/3.
                                msg = string.Format("Vérification {0} {1}/{2}", pceName, i + 1, param.Args.Rows.Length);
                                base.OnProgressChanged(-1, msg);

                                // Each log stays null when its check is off, has no folder
                                // configured, or its macro type is disabled; CheckPartError
                                // receives whichever logs were produced.
                                MinosseLogFile copingLog = null, millingMacroLog = null, notchLog = null, holesLog = null;

                                // The external checkers only run when at least one part is outside
                                // the EEP, PLANE and S profile categories; a row made only of
                                // those categories skips all four checks.
                                if (element.partTable.Any(p => p.PRF_CAT.ToProfileCategory() != Profile_Category.EEP && p.PRF_CAT.ToProfileCategory() != Profile_Category.PLANE && p.PRF_CAT.ToProfileCategory() != Profile_Category.S))
                                {
                                    #region COPING

                                    if (Param.CheckCoping)
                                    {
                                        if (!string.IsNullOrWhiteSpace(Param.MinosseFolder))
                                        {
                                            // Coping is checked only when a plasma or oxy macro is
                                            // enabled. The Minosse engine is used when its data
                                            // file is in the folder; otherwise the Rensaren engine
                                            // is used with the same folder.
                                            if (Param.MacroPlasma || Param.MacroOxy)
                                            {
                                                // Shows the coping checker's own message and a wait
                                                // message while the external engine runs; the plain
                                                // row message is restored after the check.
                                                base.OnProgressChanged(-1, msg + this.GetMessage(typeof(MinosseMacroLeadCutChecking)) + this.GetWaitMessage());

                                                if (File.Exists(System.IO.Path.Combine(Param.MinosseFolder, MinosseProgram.MinosseProgramName)))
                                                {
                                                    using (MinosseMacroLeadCutChecking minosseChecking = new MinosseMacroLeadCutChecking(Param.MinosseFolder, this))
                                                    {
                                                        copingLog = minosseChecking.CheckPart(element.partTable);
                                                    }
                                                }
                                                else
                                                {
                                                    using (Rensaren.RensarenMacroLeadCutChecking rensarenChecking = new Rensaren.RensarenMacroLeadCutChecking(Param.MinosseFolder, this))
                                                    {
                                                        copingLog = rensarenChecking.CheckPart(element.partTable);
                                                    }
                                                }

                                                // When a single part was checked at part level, the
                                                // caller's row can be refreshed from the checked
                                                // data, but only if it is the same part and has no
                                                // unsaved edits, so pending user changes are never
                                                // overwritten.
                                                if (param.Args.Level == CheckPartLevel.Part && element.partTable.Count == 1)
                                                {
                                                    element.updatedRow = (Part_Row)param.Args.Rows[i];

                                                    if (element.updatedRow.PCE_ID.ToInt32() == element.partTable[0].PCE_ID.ToInt32() && element.updatedRow.DataRow.RowState == DataRowState.Unchanged)
                                                        this.OnInvokeMethod(element.UpdateCurrentPart);
                                                }

                                                // This break leaves the row loop, not just the
                                                // coping block, so no later rows are processed after
                                                // a cancel here.
                                                if (base.Cancel)
                                                {
                                                    param.Result = results.ToArray();
                                                    break;
                                                }

                                                base.OnProgressChanged(-1, msg);
                                            }
                                        }
                                    }
                                    #endregion

                                    #region MILLINGMACRO

                                    // Milling macros are checked with the same engine choice as
                                    // coping, based on whether the Minosse program file exists in
                                    // the milling-macro folder; the shared tool table is passed so
                                    // the checker can compare against available mills.
                                    if (Param.CheckMillingMacro)
                                    {
                                        if (!string.IsNullOrWhiteSpace(Param.MinosseFolderMillingMacro))
                                        {
                                            // The progress message is shown whenever a milling
                                            // folder is set, even when milling macros are disabled
                                            // and no check runs.
                                            base.OnProgressChanged(-1, msg + this.GetMessage(typeof(MinosseMillingMacroChecking)) + this.GetWaitMessage());

                                            if (Param.MacroMilling)
                                            {
                                                if (File.Exists(System.IO.Path.Combine(Param.MinosseFolderMillingMacro, MinosseProgram.MinosseProgramName)))
                                                {
                                                    using (MinosseMillingMacroChecking minosseChecking = new MinosseMillingMacroChecking(Param.MinosseFolderMillingMacro, this))
                                                    {
                                                        millingMacroLog = minosseChecking.CheckPart(element.partTable, cutChecker);
                                                    }
                                                }
                                                else
                                                {
                                                    using (Rensaren.RensarenMillingMacroChecking rensarenChecking = new Rensaren.RensarenMillingMacroChecking(Param.MinosseFolderMillingMacro, this))
                                                    {
                                                        millingMacroLog = rensarenChecking.CheckPart(element.partTable, cutChecker);
                                                    }
                                                }

                                                if (base.Cancel)
                                                {
                                                    param.Result = results.ToArray();
                                                    break;
                                                }

                                                base.OnProgressChanged(-1, msg);
                                            }
                                        }
                                    }
                                    #endregion

                                    #region NOTCH

                                    // Notches use the same engine selection against the notch
                                    // folder; there is no macro-type condition here, unlike coping
                                    // and milling.
                                    if (Param.CheckNotch)
                                    {
                                        if (!string.IsNullOrWhiteSpace(Param.MinosseFolderNotch))
                                        {
                                            base.OnProgressChanged(-1, msg + this.GetMessage(typeof(MinosseNotchChecking)) + this.GetWaitMessage());


                                            if (File.Exists(System.IO.Path.Combine(Param.MinosseFolderNotch, MinosseProgram.MinosseProgramName)))
                                            {
                                                using (MinosseNotchChecking minosseChecking = new MinosseNotchChecking(Param.MinosseFolderNotch, this))
                                                {
                                                    notchLog = minosseChecking.CheckPart(element.partTable);
                                                }
                                            }
                                            else
                                            {
                                                using (Rensaren.RensarenNotchChecking rensarenChecking = new Rensaren.RensarenNotchChecking(Param.MinosseFolderNotch, this))
                                                {
                                                    notchLog = rensarenChecking.CheckPart(element.partTable);
                                                }
                                            }
                                            if (base.Cancel)
                                            {
                                                param.Result = results.ToArray();
                                                break;
                                            }

                                            base.OnProgressChanged(-1, msg);
                                        }
                                    }
                                    #endregion

                                    #region HOLES MINOSSE

                                    // The external hole check is separate from the CheckHoles
                                    // rules applied per part further down; both can run for the
                                    // same part.
                                    if (Param.CheckHolesMinosse)
                                    {
                                        if (!string.IsNullOrWhiteSpace(Param.MinosseFolderHoles))
                                        {
                                            base.OnProgressChanged(-1, msg + this.GetMessage(typeof(MinosseHolesChecking)) + this.GetWaitMessage());

                                            if (File.Exists(System.IO.Path.Combine(Param.MinosseFolderHoles, MinosseProgram.MinosseProgramName)))
                                            {
                                                using (MinosseHolesChecking minosseChecking = new MinosseHolesChecking(Param.MinosseFolderHoles, this))
                                                {
                                                    holesLog = minosseChecking.CheckPart(element.partTable);
                                                }
                                            }
                                            else
                                            {
                                                using (Rensaren.RensarenHolesChecking minosseChecking = new Rensaren.RensarenHolesChecking(Param.MinosseFolderHoles, this))
                                                {
                                                    holesLog = minosseChecking.CheckPart(element.partTable);
                                                }
                                            }

                                            if (base.Cancel)
                                            {
                                                param.Result = results.ToArray();
                                                break;
                                            }

                                            base.OnProgressChanged(-1, msg);
                                        }
                                    }
                                    #endregion
                                }

                                // Accumulates every part checked so far in this row; the whole
                                // growing list is passed to UpdateProcessPart at each intermediate
                                // save and again at the end.
                                List<Part_Row> autoCutChecking = new List<Part_Row>();

                                // Counts parts checked since the last save; reaching ten triggers
                                // a save so long rows are written in batches of ten parts.
                                int commitBuffer = 0;

                                // One Eyeshot design environment is built per row and shared by
                                // every CheckPartError call for its parts; the finally block
                                // disposes it on every exit path, including cancel returns.
                                devDept.Eyeshot.Control.Design run3D = EyeshotHelper.Build3DEnvironment();
                                try
                                {
                                    // Created on the first part that has a 3D model and then
                                    // reused for the rest of the row's parts.
                                    MacroAndCutChecker checker = null;
                                    foreach (var part in element.partTable)
                                    {
                                        // Parts in excluded categories are skipped for checking
                                        // but still counted in NbProcessed below.
                                        if (!Project_Row.ExcludedCategoryForPartChecking.Contains(part.PRF_CAT.ToProfileCategory()))
                                        {
                                            DataRow[] machineWsCut = null;

                                            // Picks the cutting workstations of the part's
                                            // fabrication group; a missing group id is formatted
                                            // as 0 and matches only rows whose group is 0.
                                            if (machineCut != null)
                                                machineWsCut = machineCut.Select(string.Format("{0} = {1}", GrpFab_Table.Description.Fields.GRP_ID, part.GRP_ID.ToInt32(0)));

                                            if (base.Cancel)
                                            {
                                                param.Result = results.ToArray();
                                                return;
                                            }

                                            // The part's stored geometry problems are copied into
                                            // the working table so that they can be removed below,
                                            // ahead of the new error rows.
                                            PartPbGeometry_Table storedGeometry = PartPbGeometry_Factory.GetById(part.PCE_ID.ToInt32(-1));
                                            partPBGeometry.AddRowFromTable(storedGeometry, false, null);

                                            PartPbProcess_Table storedProcess = PartPbProcess_Factory.GetById(part.PCE_ID.ToInt32(-1), 1);
                                            pPbProcess.AddRowFromTable(storedProcess, false, null);

                                            autoCutChecking.Add(part);

                                            #region AUTO CUTTING DETECTION                                               

                                            Boolean autoWorkMacroAppEndFixed = false;
                                            Boolean autoWorkMacroAppStartFixed = false;

                                            if (machineWsCut != null)
                                            {
                                                // The flags combine across every cutting workstation
                                                // of the group: one workstation with automatic
                                                // application end and the matching sub-parameter set
                                                // to 1 is enough to set each flag. Example:
                                                // workstation A sets only the symmetric parameter
                                                // and B only the forward one, so both flags end up
                                                // true.
                                                foreach (DataRow wsMacro in machineWsCut)
                                                {
                                                    int workstationId = wsMacro[Ws_Table.WS_ID].ToInt32(0);

                                                    //WPM_N = 1 -> AUTOMATIC

                                                    WSPARAM_Row rowApplicationEnd = machineWork.FindPrimaryKey(Convert.ToInt32(workstationId), WorkParamTypeEnum.WPM_APP_END.ToString());

                                                    if (rowApplicationEnd != null && Convert.ToInt32(rowApplicationEnd.WPM_N) == 1)
                                                    {
                                                        WSPARAM_Row rowAppSyTaper = machineWork.FindPrimaryKey(Convert.ToInt32(workstationId), WorkParamTypeEnum.WPM_APP_SYM.ToString());

                                                        if (rowAppSyTaper != null && Convert.ToInt32(rowAppSyTaper.WPM_N) == 1)
                                                            autoWorkMacroAppEndFixed = true;

                                                        WSPARAM_Row rowAppSyForward = machineWork.FindPrimaryKey(Convert.ToInt32(workstationId), WorkParamTypeEnum.WPM_APP_SYMF.ToString());

                                                        if (rowAppSyForward != null && Convert.ToInt32(rowAppSyForward.WPM_N) == 1)
                                                            autoWorkMacroAppStartFixed = true;
                                                    }
                                                }
                                            }

                                            // Produces the base error list from the external logs,
                                            // the 3D environment and the two flags; the macro, cut
                                            // and hole checks below append to it.
                                            PartError[] res = this.CheckPartError(part, copingLog, millingMacroLog, notchLog, holesLog, run3D, autoWorkMacroAppEndFixed, autoWorkMacroAppStartFixed);

                                            #endregion

                                            // Drops the stored problem rows that were loaded for
                                            // this part, so the table then holds only this run's
                                            // errors for it.
                                            PartPbGeometry_Row[] deletedRows = partPBGeometry.Select($"{PartPbGeometry_Table.KEY_PCE_ID} = {part.PCE_ID}");

                                            foreach (PartPbGeometry_Row deletedRow in deletedRows)
                                            {
                                                partPBGeometry.Remove(deletedRow);
                                            }

                                            // The part's 3D model is read at full update level;
                                            // when it is null the macro and cut checker is skipped
                                            // and only the CheckPartError results remain.
                                            ValvoNia.Cad.Cam3D.Cam3D cam3D = ((Cam3DRowManager)part.GetManager(false)).GetCam3D(Cam3DUpdateLevel.Full);
                                            if (cam3D != null)
                                            {
                                                Part partWithCheckCut = cam3D.ProjectStructure.Parts.GetFirst();
                                                if (checker == null)
                                                    checker = new MacroAndCutChecker(CurrentCompany.ID);

                                                // Uses the first part in the model's project
                                                // structure; the flags pass whether milling macros
                                                // and coping are being checked so the checker
                                                // applies only the enabled kinds.
                                                PartError[] machinetError = checker.Check(partWithCheckCut, Param.CheckMillingMacro, Param.CheckCoping);

                                                if (res != null)
                                                    res = res.Concat(machinetError).ToArray();
                                                else
                                                    res = machinetError;
                                            }

                                            #region HOLES

                                            if (Param.CheckHoles)
                                            {
                                                cam3D = ((Cam3DRowManager)part.GetManager(false)).GetCam3D(Cam3DUpdateLevel.Full);
                                                if (cam3D != null && cam3D.Toolings.Parts.Holes != null)
                                                {
                                                    if (cam3D.Toolings.Parts.Holes.Count > 0)
                                                    {
                                                        foreach (PartHole hole in cam3D.Toolings.Parts.Holes)
                                                        {
                                                            // Only circular holes are checked by these rules;
                                                            // other hole geometries produce no hole errors here.
                                                            if (hole.Geometry == PartHoleGeometry.Circle)
                                                            {
                                                                Profile_Category profileCategory = hole.Part.GetProfile().GetProfileCategory();

                                                                // A hole is flagged when the absolute slope exceeds
                                                                // 45 by more than 0.001. Example: 50 gives 5 and is
                                                                // flagged, with the positive-angle message; -50 also
                                                                // gives 5 and gets the negative-angle message;
                                                                // 45.0005 is not flagged.
                                                                if (Math.Abs(hole.SlopedAngle) - 45 > 0.001)
                                                                {
                                                                    PartError[] pError = new PartError[1];
                                                                    pError[0] = new PartError();
                                                                    pError[0].DetailedError = PartDetailedErrorType.OutOfContour;
                                                                    pError[0].Error = PartErrorType.HoleError;
                                                                    pError[0].Source = PartErrorSourceType.Tooling;

                                                                    if (hole.SlopedAngle < 0)
                                                                        pError[0].Message = "Angle > 360 - 45";
                                                                    else
                                                                        pError[0].Message = "Angle < 45";

                                                                    pError[0].ToolingId = hole.Id;

                                                                    if (res != null)
                                                                        res = res.Concat(pError).ToArray();
                                                                    else
                                                                        res = pError;
                                                                }

                                                                // The diameter-to-thickness rule applies only when a
                                                                // ratio is configured and the hole's depth is 0.
                                                                // Thickness is measured at the hole's first
                                                                // reference point on its plane. Example: thickness
                                                                // 10 and ratio 1.0 flag any diameter under 10.
                                                                if (Param.CheckDiameterThickness > 0 && hole.Depth == 0)
                                                                {
                                                                    double partThickness = hole.Part.GetProfile().GetThickness(hole.RefPoints.PointList[0, 0], hole.RefPoints.Plane, false);

                                                                    if (hole.Diameter < (partThickness * Param.CheckDiameterThickness))
                                                                    {
                                                                        PartError[] pError = new PartError[1];
                                                                        pError[0] = new PartError();
                                                                        pError[0].DetailedError = PartDetailedErrorType.OutOfContour;
                                                                        pError[0].Error = PartErrorType.HoleError;
                                                                        pError[0].Source = PartErrorSourceType.Tooling;
                                                                        pError[0].Message = "Hole diameter incorrect";
                                                                        pError[0].ToolingId = hole.Id;

                                                                        if (res != null)
                                                                            res = res.Concat(pError).ToArray();
                                                                        else
                                                                            res = pError;
                                                                        // After a diameter error, the remaining rules for
                                                                        // this hole are skipped and the loop goes to the
                                                                        // next hole.
                                                                        continue;
                                                                    }
                                                                }

                                                                // The option-side rule applies only to HEA and HEB
                                                                // profiles and only to holes on the web or a flange.
                                                                if (profileCategory == Profile_Category.HEA || profileCategory == Profile_Category.HEB)
                                                                {
                                                                    if (hole.RefPoints.Plane == PartPlane.Web || hole.RefPoints.Plane == PartPlane.Flange)
                                                                    {
                                                                        foreach (PartHoleOption option in hole.Options)
                                                                        {
                                                                            if (option.Type == PartHoleOptionType.Countersink || option.Type == PartHoleOptionType.Counterbore)
                                                                            {
                                                                                if (option.Diameter > 0)
                                                                                {
                                                                                    // A countersink or counterbore with a positive
                                                                                    // diameter on the back side is rejected on both the
                                                                                    // web and the flange; the break below reports at
                                                                                    // most one such error per hole.
                                                                                    if (hole.RefPoints.Plane == PartPlane.Web && option.Side == PartHoleOptionSide.Back ||
                                                                                        hole.RefPoints.Plane == PartPlane.Flange && option.Side == PartHoleOptionSide.Back)
                                                                                    {
                                                                                        PartError[] pError = new PartError[1];
                                                                                        pError[0] = new PartError();
                                                                                        pError[0].DetailedError = PartDetailedErrorType.InvalidGeometry;
                                                                                        pError[0].Error = PartErrorType.HoleError;
                                                                                        pError[0].Source = PartErrorSourceType.Tooling;
                                                                                        pError[0].Message = "Option cant exist on this side";
                                                                                        pError[0].ToolingId = hole.Id;

                                                                                        if (res != null)
                                                                                            res = res.Concat(pError).ToArray();
                                                                                        else
                                                                                            res = pError;
                                                                                        break;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            #endregion

                                            // Writes each error as a geometry-problem row; PBG_ORD
                                            // is the error's position in the combined list, so
                                            // order runs from 0 upward for each part.
                                            for (int errorIndex = 0; errorIndex < res.Length; errorIndex++)
                                            {
                                                var error = res[errorIndex];
                                                PartPbGeometry_Row pBGRow = new PartPbGeometry_Row(partPBGeometry.GetTable());

                                                pBGRow.PCE_ID = part.PCE_ID;
                                                pBGRow.PBG_ORD = errorIndex;
                                                pBGRow.PBG_TYP = (int)error.Error;
                                                pBGRow.PBG_DET = (int)error.DetailedError;
                                                pBGRow.PBG_SRC = (int)error.Source;
                                                pBGRow.PBG_MSG = error.Message;

                                                // A negative tooling id means the error is not tied
                                                // to a tooling, and it is stored as a database null
                                                // instead of a number.
                                                if (error.ToolingId < 0)
                                                    pBGRow.PBT_ORD = DBNull.Value;
                                                else
                                                    pBGRow.PBT_ORD = error.ToolingId;

                                                partPBGeometry.NewRow(pBGRow);
                                            }

                                            // Clears the part's stored process messages in the
                                            // same way as its geometry problems before the cut
                                            // checks add new ones.
                                            PartPbProcess_Row[] deletedPPbProcessRows = pPbProcess.Select($"{PartPbProcess_Table.PCE_ID} = {part.PCE_ID}");

                                            foreach (PartPbProcess_Row deletedRow in deletedPPbProcessRows)
                                            {
                                                pPbProcess.Remove(deletedRow);
                                            }

                                            #region TOOLING BREAK

                                            if (Param.CheckCut)
                                            {
                                                cam3D = ((Cam3DRowManager)part.GetManager(false)).GetCam3D(Cam3DUpdateLevel.Full);
                                                if (cam3D != null)
                                                {
                                                    // Maps each break created from a sawing macro back
                                                    // to that macro, so cut errors on such a break are
                                                    // reported against the macro rather than the
                                                    // synthetic break.
                                                    Dictionary<PartBreak, PartMacro> sawingMacroInLine = new Dictionary<PartBreak, PartMacro>();

                                                    if (cam3D.Toolings.Parts.Macros != null)
                                                    {
                                                        foreach (PartMacro pm in cam3D.Toolings.Parts.Macros.Where(m => m.IsSawingMacro()))
                                                        {
                                                            // Each sawing macro yields the set of cut angles it
                                                            // implies, from the profile height and whether the
                                                            // profile category is C; each angle becomes one
                                                            // horizontal-cut break.
                                                            SortedSet<double> cutAngles = pm.CutAnglesForSawingMacro(pm.Part.GetProfile().GetHeight(), pm.Part.GetProfile().GetProfileCategory().IsC());

                                                            // A web sawing macro is skipped when the part
                                                            // already has a break on the flanges, and a
                                                            // first-flange macro when it has a break on the web;
                                                            // macros at other positions are always converted.
                                                            if (pm.GetPosition() == PartMacroPosition.Web)
                                                            {
                                                                if (cam3D.Toolings.Parts.Breaks != null)
                                                                    if (cam3D.Toolings.Parts.Breaks.Any(b => b.Side == PartBreakSide.Flanges)) continue;
                                                            }

                                                            if (pm.GetPosition() == PartMacroPosition.Flange1)
                                                            {
                                                                if (cam3D.Toolings.Parts.Breaks != null)
                                                                    if (cam3D.Toolings.Parts.Breaks.Any(b => b.Side == PartBreakSide.Web)) continue;
                                                            }

                                                            foreach (double cutAngle in cutAngles)
                                                            {
                                                                // The break is created on the web side and moved to
                                                                // the flanges for a web macro, so the synthetic cut
                                                                // lies on the side opposite the macro position.
                                                                PartBreak pb = new PartBreak(new PartBreak(PartBreakType.Horizontal_Cut, PartBreakSide.Web, cutAngle, 0));
                                                                if (pm.GetPosition() == PartMacroPosition.Web)
                                                                {
                                                                    pb.Side = PartBreakSide.Flanges;
                                                                }

                                                                // Adding the synthetic break to the first part
                                                                // tooling makes it part of the break list checked
                                                                // below, alongside the part's real breaks.
                                                                cam3D.Toolings.Parts.PartToolings[0].Add(pb);

                                                                sawingMacroInLine.Add(pb, pm);
                                                            }
                                                        }
                                                    }

                                                    if (cam3D.Toolings.Parts.Breaks != null && cam3D.Toolings.Parts.Breaks.Count > 0)
                                                    {
                                                        // Splits the group's cutting workstations by type:
                                                        // saws go into manualCut and every other type into
                                                        // automaticCut; duplicate ids collapse in the sets.
                                                        HashSet<int> manualCut = new HashSet<int>();
                                                        HashSet<int> automaticCut = new HashSet<int>();
                                                        if (machineWsCut != null)
                                                        {
                                                            foreach (DataRow wsMacro in machineWsCut)
                                                            {
                                                                var id = wsMacro[Ws_Table.WS_ID].ToInt32(0);
                                                                ValvoNia.Base.WorkstationType.WsType tye = wsMacro[Ws_Table.Description.Fields.WS_TYP].ToEnumType(ValvoNia.Base.WorkstationType.WsType.None);
                                                                if (tye == ValvoNia.Base.WorkstationType.WsType.Saw)
                                                                    manualCut.Add(id);
                                                                else
                                                                    automaticCut.Add(id);
                                                            }
                                                        }

                                                        // With no cutting workstation for the group, every
                                                        // break gets the equipment message, and no angle
                                                        // check is made.
                                                        if (automaticCut.Count == 0 && manualCut.Count == 0)
                                                        {
                                                            foreach (var pBreak in cam3D.Toolings.Parts.Breaks)
                                                            {
                                                                PartPbProcess_Row pBPRow = new PartPbProcess_Row(pPbProcess.GetTable());

                                                                pBPRow.PCE_ID = part.PCE_ID;
                                                                pBPRow.PBT_ORD = pBreak.Id;
                                                                pBPRow.PBP_MSG = "CutAngEquip";
                                                                pBPRow.PBP_DAT = DateTime.Now;
                                                                pBPRow.USR_ID = CurrentUser.ID;

                                                                pPbProcess.NewRow(pBPRow);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            foreach (var pBreak in cam3D.Toolings.Parts.Breaks)
                                                            {
                                                                // Each break whose own cut angles fail
                                                                // CheckCutAngles gets the manual-angle message,
                                                                // whatever the workstation results below.
                                                                if (!pBreak.CheckCutAngles())
                                                                {
                                                                    AddPartPbProcess(pPbProcess, part, pBreak, "ManCutAng");
                                                                }
                                                            }

                                                            bool hasProbleme = false;
                                                            List<Tuple<PartBreak, int>> partError = null;

                                                            // Manual saws are tried in set order and the first
                                                            // one with no errors ends the search. hasProbleme
                                                            // records that at least one saw was tried. Example:
                                                            // saws 5 and 7, where 5 returns two errors and 7
                                                            // none, leave an empty list, and the automatic stage
                                                            // is skipped.
                                                            foreach (int id in manualCut)
                                                            {
                                                                ItemAutorisationPart authorisation = new ItemAutorisationPart(part, machineWork, machineWs, machineMacro, id);
                                                                partError = GetPartBreakChecks(cam3D.Toolings.Parts.Breaks, authorisation, id, true);

                                                                hasProbleme = true;

                                                                if (partError.Count == 0)
                                                                {
                                                                    break;
                                                                }
                                                            }

                                                            // The automatic workstations are tried when every
                                                            // manual saw left errors or when there is no manual
                                                            // saw at all.
                                                            if (partError != null && partError.Count > 0 || !hasProbleme)
                                                            {
                                                                List<PartBreak> lineBreaks = new List<PartBreak>();
                                                                List<PartBreak> hBreaks = new List<PartBreak>();
                                                                List<PartBreak> sBreaks = new List<PartBreak>();

                                                                //***+ THERE ARE BREAKS THAT SHOULD NOT BE TESTED BY THE MACHINE. +***

                                                                foreach (var pBreak in cam3D.Toolings.Parts.Breaks)
                                                                {
                                                                    switch (pBreak.Type)
                                                                    {
                                                                        case PartBreakType.Horizontal_Cut:
                                                                            hBreaks.Add(pBreak);
                                                                            break;
                                                                        case PartBreakType.Line:
                                                                            lineBreaks.Add(pBreak);
                                                                            break;

                                                                        case PartBreakType.S_Shape_Cut:
                                                                            sBreaks.Add(pBreak);
                                                                            break;
                                                                    }
                                                                }

                                                                // S-shaped cuts are never sent to the automatic
                                                                // workstations; each one is reported with the
                                                                // start-end message.
                                                                foreach (var pBreak in sBreaks)
                                                                {
                                                                    AddPartPbProcess(pPbProcess, part, pBreak, "CutAngStartEnd");
                                                                }

                                                                List<PartBreak> partBreakForLine = new List<PartBreak>();

                                                                // When both line and horizontal breaks exist, the
                                                                // horizontal cuts are tested and each line is
                                                                // reported as a line error. Lines are tested only
                                                                // when there are no horizontal cuts, and horizontal
                                                                // cuts alone are tested when there are no lines.
                                                                if (lineBreaks.Count > 0)
                                                                {
                                                                    if (hBreaks.Count > 0)
                                                                    {
                                                                        partBreakForLine.AddRange(hBreaks);

                                                                        foreach (var pBreak in lineBreaks)
                                                                        {
                                                                            AddPartPbProcess(pPbProcess, part, pBreak, "CutAngLine");
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        partBreakForLine.AddRange(lineBreaks);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    partBreakForLine.AddRange(hBreaks);
                                                                }

                                                                // Automatic workstations are tried in set order
                                                                // until one accepts every tested break; if none
                                                                // exists, the list left by the last manual saw stays
                                                                // in place.
                                                                foreach (int id in automaticCut)
                                                                {
                                                                    ItemAutorisationPart authorisation = new ItemAutorisationPart(part, machineWork, machineWs, machineMacro, id);

                                                                    partError = GetPartBreakChecks(partBreakForLine, authorisation, id, false);

                                                                    if (partError.Count == 0)
                                                                    {
                                                                        break;
                                                                    }
                                                                }
                                                            }

                                                            // Reports the remaining errors from the last
                                                            // workstation tried, choosing the message key by the
                                                            // check kind in Item2: 0 gives the line key, 1 the
                                                            // manual key, and any other value the generic
                                                            // cut-angle key.
                                                            if (partError != null)
                                                            {
                                                                foreach (var pError in partError)
                                                                {
                                                                    var key = string.Empty;
                                                                    if (pError.Item2 == 0)
                                                                        key = "CutAngLine";
                                                                    else if (pError.Item2 == 1)
                                                                        key = "ManCutAng";
                                                                    else
                                                                        key = "CutAng";

                                                                    if (sawingMacroInLine.ContainsKey(pError.Item1))
                                                                    {
                                                                        AddPartPbProcess(pPbProcess, part, sawingMacroInLine[pError.Item1], key);
                                                                    }
                                                                    else
                                                                    {
                                                                        AddPartPbProcess(pPbProcess, part, pError.Item1, key);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            #endregion

                                            // The batch save writes the part and both problem
                                            // tables, then updates the process state of every part
                                            // checked so far in this row; a cancel seen right
                                            // after the save returns at once.
                                            commitBuffer++;

                                            if (commitBuffer == 10)
                                            {
                                                commitBuffer = 0;
                                                database.Save();
                                                this.UpdateProcessPart(autoCutChecking);

                                                if (base.Cancel)
                                                {
                                                    param.Result = results.ToArray();
                                                    return;
                                                }
                                            }

                                            if (base.Cancel)
                                            {
                                                param.Result = results.ToArray();
                                                return;
                                            }
                                        }

                                        // Progress advances for every part, checked or excluded,
                                        // so NbProcessed reaches NbTotal when the row completes.
                                        base.NbProcessed++;
                                        base.OnProgressChanged(-1, msg);
                                    }
                                }
                                finally
                                {
                                    run3D?.Dispose();
                                }

                                // Final save for parts left after the last batch of ten, followed
                                // by a process-state update over the whole row's checked parts.
                                database.Save();
                                UpdateProcessPart(autoCutChecking);

                                // Records a part-checking entry in the user history for this row,
                                // passed to OnInvokeMethod to be run.
                                MethodInvoker mi = delegate
                                {
                                    this.CurrentUser_History_Set(Enums.UserAction.PartChecking, param.Args.Rows[i], pceName);
                                };
                                this.OnInvokeMethod(mi);

                                UpdateData eRow = new UpdateData();
                                // Level -1 marks a level with no matching update level; such rows
                                // get no UpdateData in the results.
                                eRow.Level = (Level)(-1);

                                switch (param.Args.Level)
                                {
                                    case CheckPartLevel.Project:
                                        eRow.Level = Level.Project;
                                        break;

                                    case CheckPartLevel.Drawing:
                                        eRow.Level = Level.Drawing;
                                        break;

                                    case CheckPartLevel.Assembly:
                                        eRow.Level = Level.Assembly;
                                        break;

                                    case CheckPartLevel.Part:
                                        eRow.Level = Level.Part;
                                        break;
                                }

                                if (eRow.Level != (Level)(-1))
                                {
                                    eRow.ID = iID;

                                    if (param.Args.Level == CheckPartLevel.Project)
                                    {
                                        // For a project, the name is recorded as a property update
                                        // with the same old and new value, so the update carries
                                        // the project's current name.
                                        eRow.AddPropertyUpdate("COM_NAM", ((Project_Row)param.Args.Rows[i]).COM_NAM, ((Project_Row)param.Args.Rows[i]).COM_NAM);
                                    }

                                    // Every result is marked as needing export, so each checked
                                    // row is flagged for export by whoever consumes the results.
                                    eRow.NeedExport = true;
                                    results.Add(eRow);
                                }

                                // Releases the row's lock once its result has been recorded, and
                                // only when the lock is still set.
                                if (process != null && process.IsSet)
                                {
                                    process.Delete();
                                    process = null;
                                }

                                // Refreshed after every completed row, so the last assignment
                                // holds every row finished.
                                param.Result = results.ToArray();
                            }
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                        finally
                        {
                            // Runs after every row, including rows left by break: a first
                            // collection, a wait for pending finalizers, and a second collection
                            // to free objects released by those finalizers before the next row
                            // loads its parts and 3D models.
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }
                    }
                }
            }


        }
        #endregion
    }
}
