/*
 * Checks the coping macros and lead cuts of parts against the torches configured for plasma and
 * oxycutting. Where both processes are enabled, it also rewrites each part's CAM so that every
 * macro carries the process that passed. CheckPart builds an FNC set from the part table through
 * GetRensarenFncBase, which relies on ConvertType and AddFncEntity. It drops the entries that
 * FindProblematicMacro rejects, runs CheckFile, and logs the dropped entries. In hybrid mode it
 * flips failing designations, reruns the failing parts as 2D through a temporary partTable.Filter,
 * then reconciles both logs before writing macro types back. Entities are linked to their project
 * and part only through the base-36 marks that GetRensarenFncBase assigns.
 */
namespace Jalvavel.Processes.Plm.Rensaren
{
    using NestingType = Jalvavel.Fnc.BarBlock.NestingType;
    using ValvoNia.Base;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Ini;
    using ValvoNia.Base.Tools;
    using ValvoNia.Cad;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam.Blocs;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Macro.Ini;
    using NormeLin;
    using NormeLin.Plm.Part;
    using Jalvavel.Fnc;
    using Jalvavel.Fnc.BarBlock;
    using Jalvavel.Fnc.Entity;
    using Jalvavel.Fnc.Parameters;
    using Jalvavel.Fnc.PartBlock;
    using Jalvavel.Processes.Plm.Minosse;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Runs the macro and lead cut check on top of RensarenProgram; every decision reads the static
    /// Param flags (MacroPlasma, MacroOxy, CheckGrugeagePlasmaOxy, CheckGrugeagePlasmaOxyAuto), so
    /// results change with configuration rather than with arguments.
    /// </summary>
    public class RensarenMacroLeadCutChecking : RensarenProgram
    {
        #region Constructors

        public RensarenMacroLeadCutChecking(string baseFolder, IApplicationProcess bgwProcess = null) : base(baseFolder, bgwProcess) { }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Overrides the base class's debug FNC file name for this check.
        /// </summary>
        protected override string DebugFileName => "MacroLeadCutChecking.fnc";

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns the control log produced by CheckFile, extended with entries for removed parts;
        /// it is created here only when removed entries must be logged, so it stays null when
        /// CheckFile returned null and nothing was removed. Rows of partTable may have their CAM
        /// rewritten, and partTable.Filter is set and then reset to null along the way.
        /// </summary>
        public MinosseLogFile CheckPart(Part_Table partTable)
        {
            // At least one of MacroPlasma or MacroOxy must be on; otherwise there is no process to
            // check against.
            if (!Param.MacroPlasma && !Param.MacroOxy) throw new InvalidOperationException("Impossible d’utiliser un contrôle de macros et lead cut sur plasma et/ou oxycoupage, ceux-ci ne sont pas activés");
            // When both processes are enabled, the first pass is run as plasma; only oxycutting
            // alone runs as Process2D.
            ProcessType vProcess = Param.MacroPlasma ? ProcessType.Process3DPlasma : ProcessType.Process2D;

            Dictionary<PartDef, MacroDesList> vDesignationsList;
            Dictionary<string, PartDef> vPartList;
            // vPartList maps each generated mark to its project and part, and vDesignationsList
            // holds one macro designation list per part; both are filled by this call through out
            // parameters.
            var vAllFnc = this.GetRensarenFncBase(partTable, vProcess, null, out vDesignationsList, out vPartList);
            // Entries whose macros no configured torch can cut are taken out before CheckFile, so
            // they are not checked, and are logged by hand just below instead.
            Dictionary<PartEntity, BarEntity> vToRemoveList = this.FindProblematicMacro(vAllFnc);

            foreach (KeyValuePair<PartEntity, BarEntity> vKvp in vToRemoveList)
            {
                vAllFnc.Parts.Remove(vKvp.Key);
                vAllFnc.Bars.Remove(vKvp.Value);
            }

            // Only the entities left after removal are checked, with vPartList letting CheckFile
            // resolve marks back to parts.
            MinosseLogFile vControlLogFile = this.CheckFile(vAllFnc, vPartList, vProcess);

            if (vToRemoveList.Count > 0)
            {
                if (vControlLogFile == null) vControlLogFile = new MinosseLogFile(vProcess);

                foreach (KeyValuePair<PartEntity, BarEntity> vKvp in vToRemoveList)
                {
                    // Head.Mark is the base-36 mark given in AddFncEntity, so this lookup always
                    // succeeds for entities built by GetRensarenFncBase; hybrid duplicates share
                    // one PartDef.
                    PartDef vPartDef = vPartList[vKvp.Key.Head.Mark];
                    String vNom = vKvp.Value.Head.Name;
                    String vProject = vPartDef.ProjectName;
                    String vPartName = vPartDef.PartName;
                    String vProccessName = String.Empty;
                    // The label follows the pass process: Process2D is reported as cutting,
                    // Process3DPlasma as plasma.
                    if (vProcess == ProcessType.Process2D) vProccessName = "Découpe";
                    else if (vProcess == ProcessType.Process3DPlasma) vProccessName = "Plasma";

                    vControlLogFile.AddlogMessage(MinosseLogMessage.Build(vProcess, vNom, vProject, vPartName, vProccessName));
                }
            }

            // The hybrid reconciliation below runs only when both processes are enabled and the
            // first pass produced a log.
            if (Param.MacroOxy && Param.MacroPlasma && vControlLogFile != null)
            {
                // vNewSetter decides whether the 2D retry runs; it stays true when per-macro
                // checking is off, and otherwise turns true only when a designation not forced by
                // the user is flipped.
                bool vNewSetter = true;

                if (Param.CheckGrugeagePlasmaOxy)
                {
                    vNewSetter = false;
                    // For each designation with errors, a designation not forced by the user, or a
                    // plasma one in auto mode, has its process flipped and is left unvalidated for
                    // the retry; forced ones become ValidatedWithError. Designations without
                    // errors become Validated. Example: macros A (plasma, errors, not forced) and
                    // B (plasma, no errors) give A switched to 2D, B Validated and vNewSetter
                    // true.
                    foreach (KeyValuePair<PartDef, MacroDesList> vKvp in vDesignationsList)
                    {
                        foreach (MacroDes vMacroDes in vKvp.Value)
                        {
                            MinosseLogError[] vMaroErrors = vControlLogFile.GetMacroErrors(vKvp.Key.ProjectName, vKvp.Key.PartName, vMacroDes.MacroName);

                            if (vMaroErrors != null && vMaroErrors.Length > 0)
                            {
                                if (!vMacroDes.ForcedByUser || (Param.CheckGrugeagePlasmaOxyAuto && vMacroDes.MacroProcess == ProcessType.Process3DPlasma))
                                {
                                    if (!vMacroDes.ForcedByUser) vNewSetter = true;

                                    if (vMacroDes.MacroProcess == ProcessType.Process3DPlasma)
                                    {
                                        // The second argument passes the auto flag combination on
                                        // to the designation when it moves from plasma to 2D.
                                        vMacroDes.SetMacroProcess(ProcessType.Process2D, Param.CheckGrugeagePlasmaOxyAuto && Param.CheckGrugeagePlasmaOxy);
                                        continue;
                                    }
                                    else if (vMacroDes.MacroProcess == ProcessType.Process2D)
                                    {
                                        vMacroDes.SetMacroProcess(ProcessType.Process3DPlasma);
                                        continue;
                                    }
                                    else throw new InvalidOperationException();
                                }
                                else
                                {
                                    vMacroDes.Validate(MacroDesState.ValidatedWithError);
                                    continue;
                                }
                            }

                            vMacroDes.Validate(MacroDesState.Validated);
                        }
                    }
                }
                else vDesignationsList = null;

                MinosseLogFile vTmpFromLogFile = null;
                if (vControlLogFile != null && vControlLogFile.HavePartError() && vNewSetter)
                {
                    //On détermine l'ensemble des pièces ayant un problème que l'on exclu du calcul
                    String vConstraint = String.Empty;
                    HashSet<String> vTempList = new HashSet<String>();
                    for (int i = 0; i < vControlLogFile.Count; i++)
                    {
                        MinosseLogMessage vMlm = vControlLogFile[i];
                        if (vMlm.Errors != null && vMlm.Errors.Count > 0)
                        {
                            String vPartName = vMlm.PartName;
                            if (!vTempList.Contains(vPartName))
                            {
                                if (vConstraint.Length > 0) vConstraint += " OR ";
                                vConstraint += String.Format("_marque = '{0}'", (vPartName ?? String.Empty).Replace("'", "''"));
                                vTempList.Add(vPartName);
                            }
                        }
                    }
                    // The filter must be in place before GetRensarenFncBase enumerates the table,
                    // so the retry sees only the failing rows.
                    if (vConstraint != String.Empty) partTable.Filter = "(" + vConstraint + ")";
                    else partTable.Filter = "_id = 0";

                    Dictionary<String, PartDef> vPartDict = new Dictionary<string, PartDef>();
                    Dictionary<PartDef, MacroDesList> vDesignationsDict = new Dictionary<PartDef, MacroDesList>();
                    // The retry always runs as Process2D and passes the first-pass designations,
                    // so ConvertType can start each macro from its flipped process when both auto
                    // flags are set; the two dictionaries created above are replaced through the
                    // out parameters.
                    var vPartLeadCut = this.GetRensarenFncBase(partTable, ProcessType.Process2D, vDesignationsList, out vDesignationsDict, out vPartDict);

                    // Clearing the filter is required: both reconciliation loops below enumerate
                    // partTable and must see every row, not only the retried ones.
                    partTable.Filter = null;

                    // The retry gets the same torch screening as the first pass, with its own
                    // removal log entries.
                    Dictionary<PartEntity, BarEntity> vToRemoveParts = this.FindProblematicMacro(vPartLeadCut);

                    foreach (KeyValuePair<PartEntity, BarEntity> vKvp in vToRemoveParts)
                    {
                        vPartLeadCut.Parts.Remove(vKvp.Key);
                        vPartLeadCut.Bars.Remove(vKvp.Value);
                    }

                    vTmpFromLogFile = this.CheckFile(vPartLeadCut, vPartDict, ProcessType.Process2D);

                    if (vToRemoveParts.Count > 0)
                    {
                        if (vTmpFromLogFile == null) vTmpFromLogFile = new MinosseLogFile(ProcessType.Process2D);

                        foreach (KeyValuePair<PartEntity, BarEntity> vKvp in vToRemoveParts)
                        {
                            PartDef vPartDef = vPartDict[vKvp.Key.Head.Mark];
                            String vNom = vKvp.Value.Head.Name;
                            String vProject = vPartDef.ProjectName;
                            String vPartName = vPartDef.PartName;
                            String vProccessName = "Découpe";

                            vTmpFromLogFile.AddlogMessage(MinosseLogMessage.Build(ProcessType.Process2D, vNom, vProject, vPartName, vProccessName));
                        }
                    }
                }

                // With per-macro checking, each macro is retyped from its designation; otherwise a
                // whole part is switched to oxycutting or left as plasma.
                if (Param.MacroOxy && Param.MacroPlasma)
                {
                    if (Param.CheckGrugeagePlasmaOxy)
                    {
                        IEnumerator vIter = partTable.GetEnumerator();
                        using (vIter as IDisposable)
                        {
                            while (vIter.MoveNext())
                            {
                                var vRow = (Part_Row)vIter.Current;

                                // The key is rebuilt from the row's first project part, the same
                                // way GetRensarenFncBase builds it, so it finds the part's
                                // designations when the part was included in the first pass.
                                PartDef vPartDef = new PartDef(vRow.Cam3D.ProjectStructure.Parts.GetFirst().GetProject().Name, vRow.Cam3D.ProjectStructure.Parts.GetFirst().Name);
                                bool vValidated = vDesignationsList.ContainsKey(vPartDef);

                                CCam vFullMacroFile = new CCam();
                                // The CAM text is parsed before the manager is disposed; the
                                // write-back further down asks for the manager again.
                                vFullMacroFile.Lire(vRow.GetManager(false).CamString);

                                MacroDesList vDesignations = null;
                                if (vValidated) vDesignations = vDesignationsList[vPartDef];

                                String vProject = vRow.Cam3D.ProjectStructure.Parts.GetFirst().GetProject().Name;
                                String vPart = vRow.Cam3D.ProjectStructure.Parts.GetFirst().Name;

                                bool vChanged = false;
                                vRow.DisposeManager();

                                // A part whose first pass had part-level errors (null macro name)
                                // but whose 2D retry had none has those part-level errors removed
                                // from the control log.
                                if (vTmpFromLogFile != null)
                                {
                                    MinosseLogError[] vTmpError = vControlLogFile.GetMacroErrors(vProject, vPart, null);

                                    if (vTmpError != null && vTmpError.Length > 0)
                                    {
                                        MinosseLogError[] vTmpLeadCutError = vTmpFromLogFile.GetMacroErrors(vProject, vPart, null);
                                        if (vTmpLeadCutError == null || vTmpLeadCutError.Length == 0) vControlLogFile.RemoveMacroError(vProject, vPart, null);
                                    }
                                }

                                foreach (CamMacro vCurMacro in vFullMacroFile.Macro)
                                {
                                    // Macros are matched to designations by name; the true flag is
                                    // passed to the list's Contains.
                                    if (vDesignations != null && vDesignations.Contains(vCurMacro.nom, true))
                                    {
                                        MacroDes vCurMacroDes = vDesignations[vCurMacro.nom];

                                        // Designations still unvalidated are those flipped before
                                        // the retry: no retry errors for the macro clears its
                                        // control errors and validates it, otherwise it is
                                        // validated with error.
                                        if (!vCurMacroDes.Validated && vTmpFromLogFile != null)
                                        {
                                            MinosseLogError[] vErrors = vTmpFromLogFile.GetMacroErrors(vProject, vPart, vCurMacroDes.MacroName);
                                            if (vErrors == null || vErrors.Length == 0)
                                            {
                                                vControlLogFile.GetMacroErrors(vProject, vPart, vCurMacroDes.MacroName);
                                                vControlLogFile.RemoveMacroError(vProject, vPart, vCurMacroDes.MacroName);
                                                vCurMacroDes.Validate(MacroDesState.Validated);
                                            }
                                            else vCurMacroDes.Validate(MacroDesState.ValidatedWithError);
                                        }

                                        ProcessType vProcessToConsider = ProcessType.Process2D;


                                        // A validated designation keeps its current process,
                                        // possibly flipped; an unvalidated one falls back to its
                                        // original process. Process2D maps to Oxycutting and
                                        // Process3DPlasma to Plasma, and any other process throws.
                                        if (vCurMacroDes.Validated) vProcessToConsider = vCurMacroDes.MacroProcess;
                                        else vProcessToConsider = vCurMacroDes.OriginalMacroProcess;

                                        MacroType vType = MacroType.Oxycutting;
                                        switch (vProcessToConsider)
                                        {
                                            case ProcessType.Process2D:
                                                vType = MacroType.Oxycutting;
                                                break;

                                            case ProcessType.Process3DPlasma:
                                                vType = MacroType.Plasma;
                                                break;

                                            default:
                                                throw new InvalidOperationException();
                                        }


                                        if (vCurMacro.type != vType)
                                        {
                                            vCurMacro.type = vType;
                                            vChanged = true;
                                        }
                                    }
                                }

                                // The CAM is written back only when a macro type changed: the
                                // serialized text goes into CamString, PCE_CAM is refreshed from
                                // the manager's Cam, and the manager is updated.
                                if (vChanged)
                                {
                                    String vValue = null;
                                    vFullMacroFile.Ecrire(ref vValue);
                                    vRow.GetManager(false).CamString = vValue;
                                    vRow.PCE_CAM = ValvoNia.Cad.Cam.CamHelper.GetCamBytes(vRow.GetManager(false).Cam);
                                    vRow.GetManager(false).Update();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Part-level mode: a part with logged errors goes to oxycutting when the
                        // 2D retry exists and has no errors for it, and then its part error is
                        // dropped. Without that, it goes to oxycutting only when its errors
                        // contain code 999, and in either case its error messages are added to the
                        // log again.
                        IEnumerator vIter = partTable.GetEnumerator();
                        using (vIter as IDisposable)
                        {
                            while (vIter.MoveNext())
                            {
                                var vRow = (Part_Row)vIter.Current;

                                String vName = vRow.PCE_NAM.ToString();

                                MinosseLogError[] vMlm = null;

                                // The project comes from the row's first CAM part, and the part
                                // name from PCE_NAM; together they index the control log.
                                String vApt = vRow.GetManager(false).Cam3D.ProjectStructure.Parts.GetFirst().GetProject().Name;
                                if ((vMlm = vControlLogFile[vApt, vName]) != null)
                                {
                                    MacroType vType = MacroType.Plasma;
                                    MinosseLogError[] vTMlm = null;
                                    if (vTmpFromLogFile != null && ((vTMlm = vTmpFromLogFile[vApt, vName]) == null))
                                    {
                                        vType = MacroType.Oxycutting;
                                        vControlLogFile.RemovePartError(vApt, vName);
                                    }
                                    else
                                    {
                                        if (MinosseLogError.ContainError(vMlm, 999))
                                        {
                                            vType = MacroType.Oxycutting;
                                            foreach (MinosseLogError vErr in vMlm)
                                            {
                                                vControlLogFile.AddlogMessage(vErr.LogMessage);
                                            }
                                        }
                                        else
                                        {
                                            vType = MacroType.Plasma;
                                            foreach (MinosseLogError vErr in vMlm)
                                            {
                                                vControlLogFile.AddlogMessage(vErr.LogMessage);
                                            }
                                        }
                                    }

                                    // Only a switch to oxycutting rewrites the CAM; every macro of
                                    // the part is set to that type, and the row is updated from
                                    // the CAM only if one actually changed.
                                    if (vType != MacroType.Plasma)
                                    {
                                        bool vChanged = false;
                                        CCam vCam = new CCam();

                                        vCam.Lire(vRow.GetManager(false).CamString);
                                        foreach (CamMacro vCurMacro in vCam.Macro)
                                        {
                                            if (vCurMacro.type != vType)
                                            {
                                                vCurMacro.type = vType;
                                                vChanged = true;
                                            }
                                        }
                                        if (vChanged) vRow.UpdateCam3DWithCam(vCam);
                                    }
                                }

                                // The manager is released for every row, whether or not the part
                                // had errors.
                                vRow.DisposeManager();
                            }
                        }
                    }
                }

            }

            return vControlLogFile;
        }

        /// <summary>
        /// Returns each part that has a macro its profile's configured torches cannot cut, paired
        /// with the first bar found for it. The torch list comes from the MacroCut ini file under
        /// section "MACROFILE &lt;profile code&gt;" and key "MACRO &lt;macro name&gt;".
        /// </summary>
        private Dictionary<PartEntity, BarEntity> FindProblematicMacro(CFnc vAllFnc)
        {
            Dictionary<PartEntity, BarEntity> vToRemove = new Dictionary<PartEntity, BarEntity>();
            foreach (PartEntity vCurPartEntity in vAllFnc.Parts)
            {
                BarEntity[] vBars = vAllFnc.FindBar(vCurPartEntity);
                IniFile vIniFile = new IniFile();
                // The ini file is opened again for each part entity.
                vIniFile.Open(Path.Combine(Param.sBaseFolder, MacroFileType.MacroCut.GetDescription()), TrimValueStyle.NONE);

                foreach (CopeBlock vCope in vCurPartEntity.Liste_Macro)
                {
                    String vSection = string.Format("MACROFILE {0}", vCurPartEntity.Head.ProfilCode);
                    String vKey = string.Format("MACRO {0}", vCope.Mac);
                    String vTorche = vIniFile.GetString(vSection, vKey, "");

                    // A torch entry read from the ini is parsed, and the part is flagged by the
                    // checks below. Example: an entry listing only the plasma torch, for a macro
                    // converted to Process2D, flags the part.
                    if (vTorche != null && vBars.Length > 0)
                    {
                        bool vOxy = false;
                        bool vPlasma = false;

                        MacroIniLine vLine = new MacroIniLine();
                        vLine.ReadLine(vTorche);
                        if (vLine.Torch.Contains(PartMacroProcess.Oxycutting)) vOxy = true;
                        if (vLine.Torch.Contains(PartMacroProcess.Plasma)) vPlasma = true;

                        // A macro's own converted process takes priority; the ContainsKey guard
                        // keeps Dictionary.Add from throwing when a second macro of the same part
                        // also fails.
                        ProcessType? vProc = vCope.GetConvertedProcessType();
                        if (vProc.HasValue)
                        {
                            if ((vProc.Value == ProcessType.Process2D && vOxy)
                                || (vProc.Value == ProcessType.Process3DPlasma && vPlasma)
                                || vToRemove.ContainsKey(vCurPartEntity)) continue;

                            vToRemove.Add(vCurPartEntity, vBars[0]);
                            continue;
                        }

                        // Without a process of its own, the macro is judged against its bar's
                        // process; a mixed bar (Process_Dust) needs both torches available.
                        ProcessType vBarProcess = vBars[0].Head.Process;
                        if ((vBarProcess == ProcessType.Process2D && vOxy)
                            || (vBarProcess == ProcessType.Process3DPlasma && vPlasma)
                            || (vBarProcess == ProcessType.Process_Dust && vPlasma && vOxy)
                            || vToRemove.ContainsKey(vCurPartEntity)) continue;

                        vToRemove.Add(vCurPartEntity, vBars[0]);
                        continue;
                    }

                    vToRemove.Add(vCurPartEntity, vBars[0]);
                }
            }

            return vToRemove;
        }

        /// <summary>
        /// Maps a process to the TS tag written on a macro block: "DECOUPE" for Process2D, "PLASMA"
        /// for Process3DPlasma; any other process throws.
        /// </summary>
        private static string GetTS(ProcessType vType)
        {
            if (vType == ProcessType.Process2D)
            {
                return "DECOUPE";
            }
            else if (vType == ProcessType.Process3DPlasma)
            {
                return "PLASMA";
            }
            else throw new ArgumentOutOfRangeException("type");
        }

        /// <summary>
        /// Convertie le type de macro en liste de désignation de macro
        /// </summary>
        /// <param name="vMacroPrev">Les macros où correspondra le vProcessType</param>
        private static MacroDesList ConvertType(PartEntity vFncEntity, Dictionary<string, ProcessType> vMacroPrev, ProcessType vProcessType)
        {
            // The list holds one designation per distinct macro name; later blocks with the same
            // name reuse it.
            MacroDesList vMacroList = new MacroDesList();

            if (vFncEntity.Liste_Macro.Count > 0)
            {
                foreach (CopeBlock vMacro in vFncEntity.Liste_Macro)
                {
                    MacroDes vMacroDes = null;
                    if (vMacroList.Contains(vMacro.Mac))
                    {
                        vMacroDes = vMacroList[vMacro.Mac];
                        if (vMacroDes.Validated)
                        {
                            // A macro name already seen on this part reuses its first designation;
                            // only its TS is retagged: to the requested process when that
                            // designation is validated, otherwise to the designation's process
                            // when the macro has no convertible process of its own.
                            vMacro.TS = GetTS(vProcessType);
                        }
                        else if (!vMacro.GetConvertedProcessType().HasValue) vMacro.TS = GetTS(vMacroDes.MacroProcess);
                    }
                    else
                    {
                        // On the first occurrence of a name, the process comes from the block
                        // itself; when it has none, the requested process is used, the designation
                        // is flagged as auto-associated and the block is tagged to match.
                        ProcessType? vProcType;

                        bool vAutoAssociation = false;

                        vProcType = vMacro.GetConvertedProcessType();
                        if (!vProcType.HasValue)
                        {
                            vAutoAssociation = true;
                            vProcType = vProcessType;
                            vMacro.TS = GetTS(vProcessType);
                        }

                        vMacroDes = new MacroDes(vMacro.Mac, vProcType.Value, vAutoAssociation, vMacro.OriginMacroName);

                        vMacroList.Add(vMacroDes);

                        try
                        {
                            // A previous-pass process for this macro name overrides the
                            // designation and the block's TS. Any exception here, including the
                            // out-of-range throw for other processes, is swallowed, so the
                            // designation keeps the process set just above.
                            if (vMacroPrev != null)
                            {
                                if (vMacroPrev.ContainsKey(vMacro.Mac))
                                {
                                    ProcessType vProc = vMacroPrev[vMacro.Mac];
                                    if (vProc == ProcessType.Process2D || vProc == ProcessType.Process3DPlasma)
                                    {
                                        vMacroDes.SetMacroProcess(vProc, Param.CheckGrugeagePlasmaOxyAuto && Param.CheckGrugeagePlasmaOxy);
                                        vMacro.TS = GetTS(vProc);
                                    }
                                    else throw new ArgumentOutOfRangeException("vProcessType");
                                }
                            }
                        }
                        catch { }
                    }
                }
            }

            // In full hybrid auto mode, a part whose designations disagree on process (vType
            // becomes Process_Dust) has each unvalidated designation off the requested process
            // moved to it. Example: A plasma and B 2D with Process2D requested: A's blocks get
            // "DECOUPE", and A is switched to 2D unless it was forced by the user.
            if (Param.CheckGrugeagePlasmaOxy && Param.MacroPlasma && Param.MacroOxy && Param.CheckGrugeagePlasmaOxy && Param.CheckGrugeagePlasmaOxyAuto)
            {
                ProcessType? vType = null;
                foreach (MacroDes vMacroDes in vMacroList)
                {
                    if (!vType.HasValue) vType = vMacroDes.MacroProcess;
                    else
                    {
                        if (vType != vMacroDes.MacroProcess)
                        {
                            vType = ProcessType.Process_Dust;
                            break;
                        }
                    }
                }

                if (vType.HasValue && vType == ProcessType.Process_Dust)
                {
                    foreach (CopeBlock vMacro in vFncEntity.Liste_Macro)
                    {
                        MacroDes vMacroDes = null;
                        if (vMacroList.Contains(vMacro.Mac))
                        {
                            vMacroDes = vMacroList[vMacro.Mac];
                        }
                        else
                        {
                            // Every block's name was added to the list in the first loop, so a
                            // missing name throws.
                            throw new InvalidOperationException();
                        }

                        if (!vMacroDes.Validated && vMacroDes.MacroProcess != vProcessType)
                        {
                            vMacro.TS = GetTS(vProcessType);
                            if (!vMacroDes.ForcedByUser) vMacroDes.SetMacroProcess(vProcessType);
                        }
                    }
                }
            }


            return vMacroList;
        }

        /// <summary>
        /// Adds a part entity under the generated mark together with a single bar carrying it.
        /// Section angles (SA/TA) are copied only for profile category "0", and contract and
        /// drawing are given fixed values.
        /// </summary>
        private static void AddFncEntity(CFnc vCFnc, PartEntity vPartEntity, string vDesignation, ProcessType vFinalProcess, PrfEntity vTmpFnc, MatEntity vMatEntity)
        {
            vPartEntity.Head.Material = vMatEntity.M;

            vPartEntity.Head.Mark = vDesignation;
            vPartEntity.Head.Unite = FncUnit.Millimeter;
            vPartEntity.Head.Quantity = 1;
            vPartEntity.Head.Contract = "Contract";
            vPartEntity.Head.Drawing = "Contract";

            if (vTmpFnc.CP == "0")
            {
                vPartEntity.Head.Sa = vTmpFnc.SA;
                vPartEntity.Head.Ta = vTmpFnc.TA;
            }


            vCFnc.Parts.Add(vPartEntity);

            // The bar process is the shared converted process of all macros, or Process_Dust when
            // they mix 2D and plasma, or vFinalProcess when the part has no macros; a macro whose
            // converted process is neither 2D nor plasma throws.
            ProcessType? vBarProc = null;
            foreach (var vCurMacro in vPartEntity.Liste_Macro)
            {
                var vProc = vCurMacro.GetConvertedProcessType();
                if (vProc.HasValue && (vProc.Value == ProcessType.Process2D || vProc.Value == ProcessType.Process3DPlasma))
                {
                    if (!vBarProc.HasValue) vBarProc = vProc.Value;
                    if (vBarProc == vProc.Value)
                    {
                        continue;
                    }
                    else
                    {
                        vBarProc = ProcessType.Process_Dust;
                        break;
                    }
                }
                else throw new InvalidOperationException();
            }

            if (!vBarProc.HasValue) vBarProc = vFinalProcess;

            // The bar takes its name, material, unit and length from the part, so each bar
            // describes exactly one piece of quantity 1.
            BarEntity vBar = new BarEntity();
            vBar.Head.NestingType = NestingType.Standard;
            vBar.Head.Name = vPartEntity.Head.Mark;
            vBar.Head.ProfileCategory = vTmpFnc.CP;
            vBar.Head.Quantity = 1;
            vBar.Head.Process = vBarProc.Value;

            vBar.Head.Material = vPartEntity.Head.Material;

            vBar.Head.Unit = vPartEntity.Head.Unite;
            vBar.Head.Length = vPartEntity.Head.Lp;
            if (vTmpFnc.CP == "0") vBar.Head.Uposition = UpositionType.Normal;
            vBar.Head.Profile = vTmpFnc.P;
            if (vTmpFnc.CP == "0")
            {
                vBar.Head.Sa = vTmpFnc.SA;
                vBar.Head.Ta = vTmpFnc.TA;
            }

            vCFnc.Bars.Add(vBar);


            // The part block ties the bar back to the part through the same mark, project and
            // drawing set on the part head.
            PartBlock vBlock = new PartBlock();
            vBlock.PartName = vPartEntity.Head.Mark;
            vBlock.ProjectName = vPartEntity.Head.Contract;
            vBlock.DrawingName = vPartEntity.Head.Drawing;
            vBlock.Quantity = 1;
            vBar.PartCollection.Add(vBlock);
        }

        /// <summary>
        /// Builds the FNC set for the rows of partTable, under its current filter, and for the
        /// given process. Only parts with a coping macro or a valid lead cut are included;
        /// vDefaultMacroSetter, when given, seeds macro processes from an earlier pass.
        /// </summary>
        private CFnc GetRensarenFncBase(Part_Table partTable, ProcessType vProcessType, Dictionary<PartDef, MacroDesList> vDefaultMacroSetter, out Dictionary<PartDef, MacroDesList> vDesignationsList, out Dictionary<String, PartDef> vPartList)
        {
            vDesignationsList = new Dictionary<PartDef, MacroDesList>();

            if (partTable == null) throw new ArgumentNullException("partTable");

            CFnc vAllPart = new CFnc();

            vPartList = new Dictionary<string, PartDef>();

            MatEntity vMat = new MatEntity();
            // A single default material is shared by every part and bar.
            vMat.M = DefaultCadCreator.DefaultMaterial;
            vAllPart.Materials.Add(vMat);

            int vIncr = 0;

            List<String> vInsertedProfile = new List<string>();

            foreach (Part_Row vPartRow in partTable)
            {
                var vCam = vPartRow.GetManager(false).GetCam3D(Cam3DUpdateLevel.OnlyDatas);

                try
                {
                    var vProj = vCam.ProjectStructure.Parts.GetFirst();
                    var vToolings = vProj.GetToolings();

                    bool vCopeMacro = (vToolings == null) ? false : vToolings.HaveCopingMacro(true);
                    // A lead cut counts only if at least one of them has Valid status.
                    bool vLeadCutMacro = (vToolings == null || vToolings.Leadcuts == null) ? false : vToolings.Leadcuts.Count > 0;

                    if (vLeadCutMacro)
                    {
                        vLeadCutMacro = false;
                        //Tant qu'un leadcut n'est pas valide on ne continue pas le check
                        foreach (PartLeadcut vLeadCut in vToolings.Leadcuts)
                        {
                            if (vLeadCut.Status == ToolingStatus.Valid)
                            {
                                vLeadCutMacro = true;
                                break;
                            }
                        }
                    }

                    bool vTube = vProj.GetProfile().Type == SectionType.Tube;

                    PartDef vPartDef = new PartDef(vProj.GetProject().Name, vProj.Name);

                    // Tubes are kept only with a valid lead cut, even if they have coping macros;
                    // other profiles are kept with either a coping macro or a valid lead cut.
                    if (vTube || !(vCopeMacro || vLeadCutMacro))
                    {
                        if (!(vTube && vLeadCutMacro)) continue;
                    }

                    Profile vToProfile = vCam.BaseData.Profiles.GetFirst();

                    PrfEntity vTmpPrf = FncConverter.ToFnc(vToProfile);

                    // Profiles are added once per profile name, even when many parts share them.
                    if (!vInsertedProfile.Contains(vToProfile.Name))
                    {
                        vAllPart.Profiles.Add(vTmpPrf);
                        vInsertedProfile.Add(vToProfile.Name);
                    }

                    ConvertFncBlocks vConv = ConvertFncBlocks.ProfilSA | ConvertFncBlocks.ProfilTA;

                    // Tubes are converted with profile SA/TA, and other sections with thickness
                    // and SA.
                    if (!vTube) vConv = ConvertFncBlocks.Thickness | ConvertFncBlocks.Sa;

                    // Marks are the running counter written in base 36 (0 gives "0", 35 gives "Z",
                    // 36 gives "10"), so each entity, duplicates included, gets its own key in
                    // vPartList.
                    String vString = ConversionFunctions.ConvertToBase(vIncr, 36);
                    vIncr++;
                    vPartList.Add(vString, vPartDef);

                    PartEntity vTmpEnt = FncConverter.ToFnc(vProj, vConv);
                    Dictionary<string, ProcessType> vMacroPrev = new Dictionary<string, ProcessType>();

                    // Previous processes are taken only on a 2D pass in hybrid auto mode for a
                    // part present in the defaults, which is how the retry inherits the flipped
                    // designations.
                    if (vProcessType == ProcessType.Process2D
                        && Param.CheckGrugeagePlasmaOxy
                        && Param.CheckGrugeagePlasmaOxyAuto
                        && vDefaultMacroSetter != null
                        && vDefaultMacroSetter.ContainsKey(vPartDef))
                    {
                        foreach (MacroDes vMacroDes in vDefaultMacroSetter[vPartDef])
                        {
                            vMacroPrev.Add(vMacroDes.MacroName, vMacroDes.MacroProcess);
                        }
                    }

                    MacroDesList vDesignaions = ConvertType(vTmpEnt, vMacroPrev, vProcessType);

                    vDesignationsList.Add(vPartDef, vDesignaions);

                    // The full part is always added first, under the mark just generated.
                    AddFncEntity(vAllPart, vTmpEnt.Copy(), vString, vProcessType, vTmpPrf, vMat);

                    //Si le process est hybride, on duplique chaque pièce en deux même si les decoupes sont les mêmes au cas où
                    //l'algorithme n'a pas géré le cas à sa juste valeur. Sinon, pas besoin, le duplicata n'est pas nécessaire
                    if (Param.CheckGrugeagePlasmaOxy && Param.MacroPlasma && Param.MacroOxy && vTmpEnt.Liste_Macro.Count > 1)
                    {
                        List<CopeBlock> vHybridMacroHolder = new List<CopeBlock>();
                        foreach (CopeBlock vMacro in vTmpEnt.Liste_Macro)
                        {
                            vHybridMacroHolder.Add(vMacro);
                        }
                        vTmpEnt.Liste_Macro.Clear();

                        foreach (CopeBlock vMacroBlock in vHybridMacroHolder)
                        {
                            vString = ConversionFunctions.ConvertToBase(vIncr, 36);
                            vIncr++;
                            vPartList.Add(vString, vPartDef);

                            PartEntity vTmpSndEntity = vTmpEnt.Copy();
                            vTmpSndEntity.Liste_Macro.Add(vMacroBlock);
                            AddFncEntity(vAllPart, vTmpSndEntity, vString, vProcessType, vTmpPrf, vMat);
                        }
                    }
                }
                finally
                {
                    // Runs on every row, including rows skipped by continue or failing with an
                    // exception, so no manager is left open.
                    vPartRow.DisposeManager();
                }
            }

            return vAllPart;
        }

        #endregion Methods
    }
}
