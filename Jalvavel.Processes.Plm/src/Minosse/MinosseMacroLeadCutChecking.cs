/*
 * Checks the coping macros of a part table with Minosse and writes the chosen cutting process back
 * into each part's CAM. CheckPart builds an FNC document from the table through FillFncfile, which
 * relies on FillPieceDef, CheckRotatedAndTransformPlasmaToOxy and HandleMacros. It then uses
 * ComputeFncType to take out the parts whose macro technology rejects their process, and runs
 * Minosse through BuildLogFile to get an error log. When both plasma and oxycutting are enabled,
 * parts with errors are run again as an oxycutting simulation, and the two logs decide, per macro
 * or per part, which process is stored in the CAM. The MacroDesList kept per part carries each
 * macro's process and validation state from the first run through the simulation to the CAM
 * update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin.Plm.Part;
using NormeLin.Plm.WsMacro;
using Jalvavel.Fnc;

namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// Classe qui permet de vérifier les macros des profiles d'une liste de pièces.
    /// </summary>
    public class MinosseMacroLeadCutChecking : MinosseProgram
    {
        /// <summary>
        /// Checking mode on the program in the given folder (CheckPartProcess news it with the folder and itself as the process).
        /// </summary>
        public MinosseMacroLeadCutChecking(string minosseFolder, IApplicationProcess bgwProcess = null) : base(minosseFolder, MinosseMode.Checking, null, bgwProcess)
        {
        }

        /// <summary>
        /// How a cope's cutting angle is checked: Parameters derives two angles from the cope's A,
        /// B and C values, while Alpha reads the cope's Alpha value directly. None is only the out
        /// value when no macro name matches, and QueryIsNormalProfile throws for it.
        /// </summary>
        private enum ParamatersCheckType
        {
            None,
            Parameters,
            Alpha
        }

        /// <summary>
        /// Filled on the first cope met in ComputeFncType and reused for the rest of this
        /// instance's life, so the web service is asked for the technologies at most once per
        /// instance.
        /// </summary>
        private NormeLin.Base.MacroTechnologies.IMacroTechnologiesList macroTechnologies;

        /// <summary>
        /// Macro names are matched case-insensitively, so "pdb" selects the same check as "PDB". A
        /// cope whose Mac and OriginMacroName both miss this table gets no angle check and keeps
        /// its process.
        /// </summary>
        private static readonly Dictionary<string, ParamatersCheckType> macroCheckTypes = new Dictionary<string, ParamatersCheckType>(StringComparer.OrdinalIgnoreCase) { { "PDB", ParamatersCheckType.Parameters }, { "PDL", ParamatersCheckType.Parameters }, { "MC_DOUBLE_BILLETTE", ParamatersCheckType.Alpha }, { "MC_DOUBLE_BILLETTE2", ParamatersCheckType.Alpha }, { "MC_DOUBLE_5", ParamatersCheckType.Alpha }, { "MC_DOUBLE_3", ParamatersCheckType.Alpha } };

        private const string OxycutProcessCode = "52";

        private const string PlasmaProcessCode = "51";

        private const double MaxNormalAngle = 45.0;

        /// <summary>
        /// Equals 180/π, the factor that turns the radians returned by Math.Atan2 into degrees.
        /// </summary>
        private const double RadiansToDegrees = 57.29577951308232;

        private const string MacroEsti33 = "ESTI33";

        private const string MacroEstf33 = "ESTF33";

        private const string MacroEstib03 = "ESTIB03";

        private const string MacroEstia03 = "ESTIA03";

        private const string MacroEstfa03 = "ESTFA03";

        private const string MacroEstfb03 = "ESTFB03";

        /// <summary>
        /// Name of the debug file used by the MinosseProgram base for this checking program.
        /// </summary>
        protected override string DebugFileName
        {
            get
            {
                return "Minosse-Macro.txt";
            }
        }

        /// <summary>
        /// Retourne la version minimal de minosse par type.
        /// </summary>
        protected override Dictionary<MinosseProgramType, Version> MinVersion
        {
            // Only the Minosse program type has a minimum version, 4.7.3. A new dictionary is
            // built on each read, so callers may change it without affecting later reads.
            get
            {
                return new Dictionary<MinosseProgramType, Version> { { MinosseProgramType.Minosse, new Version(4, 7, 3) } };
            }
        }

        public void ChangeMacroProcess()
        {
        }

        /// <summary>
        /// Lance la vérification des profils de la table de pièces.
        /// </summary>
        /// <param name="partTable">Table complete de part.</param>
        /// <returns>Retourne le fichier de log minosse.</returns>
        public MinosseLogFile CheckPart(Part_Table partTable)
        {
            // Plasma is tested first, so when both MacroPlasma and MacroOxy are set the first
            // Minosse run uses plasma and the oxycutting pass comes later as a simulation.
            Jalvavel.Fnc.BarBlock.ProcessType processType;

            if (Param.MacroPlasma)
            {
                processType = Jalvavel.Fnc.BarBlock.ProcessType.Plasma;
            }
            else if (Param.MacroOxy)
            {
                processType = Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting;
            }
            else
            {
                throw new InvalidOperationException("STile non renseigné");
            }

            Dictionary<PartDef, MacroDesList> macroDefs = new Dictionary<PartDef, MacroDesList>();
            Dictionary<string, PartDef> itemNumberPartDefs = new Dictionary<string, PartDef>();
            // The first pass passes no override list, so every macro keeps the process read from
            // its cope or the default given here.
            Jalvavel.Fnc.CFnc fncFile = FillFncfile(partTable, processType, null, out macroDefs, out itemNumberPartDefs);
            // The returned parts are those whose macro technology rejects their process. They are
            // removed from the FNC so that Minosse only runs on parts it can cut, and each one is
            // logged by hand below.
            Dictionary<Jalvavel.Fnc.Entity.PartEntity, Jalvavel.Fnc.Entity.BarEntity> dictionary = ComputeFncType(fncFile);

            foreach (KeyValuePair<Jalvavel.Fnc.Entity.PartEntity, Jalvavel.Fnc.Entity.BarEntity> kvp in dictionary)
            {
                fncFile.Parts.Remove(kvp.Key);
                fncFile.Bars.Remove(kvp.Value);
            }

            // Can return null when no part is left, when the run is cancelled, or when Minosse
            // writes no log file.
            MinosseLogFile minosseLogFile = BuildLogFile(processType, fncFile, itemNumberPartDefs);

            if (dictionary.Count > 0)
            {
                // An empty log is created only when parts were set aside, so that their messages
                // have somewhere to go.
                if (minosseLogFile == null)
                    minosseLogFile = new MinosseLogFile(processType);

                foreach (KeyValuePair<Jalvavel.Fnc.Entity.PartEntity, Jalvavel.Fnc.Entity.BarEntity> kvp in dictionary)
                {
                    // Mark holds the base-36 item number that FillFncfile recorded for every part
                    // entity it added, so this lookup finds the PartDef of each removed part.
                    PartDef partDef = itemNumberPartDefs[kvp.Key.Head.Mark];
                    string pieceMarque = kvp.Value.Head.Name;
                    string projet = partDef.ProjectName;
                    string projectName = partDef.PartName;
                    string processName = string.Empty;
                    // The message names the other process. A part rejected in an oxycutting run is
                    // reported as needing steel plasma, and one rejected in a plasma run as
                    // needing oxycutting.
                    if (processType == Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting)
                        processName = "Nécessite du plasma acier";
                    else if (processType == Jalvavel.Fnc.BarBlock.ProcessType.Plasma)
                        processName = "Nécessite de l'oxycoupage";

                    // Plasma => Oxycoupe.
                    // Oxycoupe => Plasma.
                    minosseLogFile.AddlogMessage(MinosseLogMessage.Build(processType, pieceMarque, projet, projectName, processName));
                }
            }

            // On ajuste les methodes de coupe nécessaire a minosse.
            if (Param.MacroOxy && Param.MacroPlasma && minosseLogFile != null)
            {
                // Decides whether the oxycutting simulation may run. Without
                // CheckGrugeagePlasmaOxy it stays true, so any part error triggers the simulation.
                bool updateToPlasmaOxy = true;
                if (Param.CheckGrugeagePlasmaOxy)
                {
                    updateToPlasmaOxy = false;

                    // on recupère les methodes
                    foreach (var macroDefsKvp in macroDefs)
                    {
                        foreach (MacroDes pieceDef in macroDefsKvp.Value)
                        {
                            // A macro with no errors, or with a null error array, falls through to
                            // Validated. A macro with errors either has its process flipped and is
                            // left unvalidated for the simulation to settle, or is marked
                            // ValidatedWithError when the user forced it and the automatic
                            // plasma-to-oxycutting switch does not apply.
                            MinosseLogError[] errors = minosseLogFile.GetMacroErrors(macroDefsKvp.Key.ProjectName, macroDefsKvp.Key.PartName, pieceDef.MacroName);
                            if (errors != null)
                            {
                                if (errors.Length != 0)
                                {
                                    // In automatic mode a plasma macro is switched even when the
                                    // user forced it. The flag goes to SetMacroProcess only for
                                    // that plasma-to-oxycutting switch.
                                    bool autoToOxycut = Param.CheckGrugeagePlasmaOxyAuto && pieceDef.MacroProcess == Jalvavel.Fnc.BarBlock.ProcessType.Plasma;
                                    if (!pieceDef.ForcedByUser || autoToOxycut)
                                    {
                                        updateToPlasmaOxy = true;
                                        if (pieceDef.MacroProcess == Jalvavel.Fnc.BarBlock.ProcessType.Plasma)
                                        {
                                            pieceDef.SetMacroProcess(Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting, autoToOxycut);
                                        }
                                        else if (pieceDef.MacroProcess == Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting)
                                        {
                                            pieceDef.SetMacroProcess(Jalvavel.Fnc.BarBlock.ProcessType.Plasma, false);
                                        }
                                        else
                                        {
                                            throw new InvalidOperationException();
                                        }
                                        continue;
                                    }

                                    pieceDef.Validate(MacroDesState.ValidatedWithError);
                                    continue;
                                }
                            }
                            pieceDef.Validate(MacroDesState.Validated);
                        }
                    }
                }
                else
                {
                    // With no per-macro tracking, the simulation gets no override list. The loop
                    // further down that reads macroDefs runs only when CheckGrugeagePlasmaOxy is
                    // set, so it never sees this null.
                    macroDefs = null;
                }

                MinosseLogFile simulationLogFile = null;

                // The simulation is limited to parts that have errors. When it does not run,
                // simulationLogFile stays null and the CAM update below keeps only the first run's
                // results.
                if (minosseLogFile != null && minosseLogFile.HavePartError() && updateToPlasmaOxy)
                {
                    string projectNameErrors = string.Empty;
                    HashSet<string> partNames = new HashSet<string>();
                    // Builds one "/name/" entry per distinct part name with errors, joined by "|".
                    // For example, errors on parts A and B give "/A/|/B/", which becomes the
                    // filter NOM like ('/A/|/B/').
                    for (int i = 0; i < minosseLogFile.Count; ++i)
                    {
                        MinosseLogMessage logMessage = minosseLogFile[i];
                        if (logMessage.Errors != null && logMessage.Errors.Count > 0)
                        {
                            string partName = logMessage.PartName;
                            if (!partNames.Contains(partName))
                            {
                                if (projectNameErrors.Length > 0)
                                    projectNameErrors += "|";
                                projectNameErrors += String.Format("/{0}/", partName);
                                partNames.Add(partName);
                            }
                        }
                    }

                    // An empty name list uses the ID '-1' filter instead of listing names.
                    if (projectNameErrors == string.Empty) // le reste ne nous interesse pas
                        partTable.Filter = "ID='-1'"; // on n'utilise pas partTable["-1"].DeleteRow() pour des raisons de perf
                    else
                        partTable.Filter = String.Format("NOM like ('{0}')", projectNameErrors);

                    Dictionary<string, PartDef> simulationPartDefs = new Dictionary<string, PartDef>();
                    Dictionary<PartDef, MacroDesList> simulationMacroDefs = new Dictionary<PartDef, MacroDesList>();

                    // The simulation always uses oxycutting and passes the macro states chosen
                    // above. FillFncfile applies them only in automatic CheckGrugeagePlasmaOxy
                    // mode.
                    fncFile = FillFncfile(partTable, Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting, macroDefs, out simulationMacroDefs, out simulationPartDefs);
                    // The filter is cleared right after the FNC is built, so the CAM update loops
                    // below go through every row of the table again.
                    partTable.Filter = null;

                    dictionary = ComputeFncType(fncFile);

                    foreach (KeyValuePair<Jalvavel.Fnc.Entity.PartEntity, Jalvavel.Fnc.Entity.BarEntity> kvp in dictionary)
                    {
                        fncFile.Parts.Remove(kvp.Key);
                        fncFile.Bars.Remove(kvp.Value);
                    }

                    simulationLogFile = BuildLogFile(Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting, fncFile, simulationPartDefs);

                    if (dictionary.Count > 0)
                    {
                        if (simulationLogFile == null)
                            simulationLogFile = new MinosseLogFile(Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting);

                        foreach (KeyValuePair<Jalvavel.Fnc.Entity.PartEntity, Jalvavel.Fnc.Entity.BarEntity> kvp in dictionary)
                        {
                            PartDef partDef = simulationPartDefs[kvp.Key.Head.Mark];
                            string pieceMarque = kvp.Value.Head.Name;
                            string projet = partDef.ProjectName;
                            string projectName = partDef.PartName;
                            // The simulation runs only in oxycutting, so every part it rejects is
                            // reported as needing steel plasma.
                            string processName = "Nécessite du plasma acier";
                            simulationLogFile.AddlogMessage(MinosseLogMessage.Build(Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting, pieceMarque, projet, projectName, processName));
                        }
                    }
                }

                // Per-macro mode: each CAM macro takes the process of its MacroDes, depending on
                // whether that MacroDes ended up validated.
                if (Param.CheckGrugeagePlasmaOxy)
                {
                    foreach (Part_Row row in partTable)
                    {
                        // The 3D part is read only for its project and part names. Its manager is
                        // then disposed, and the CAM string is read from the manager returned by
                        // the next GetManager call.
                        ValvoNia.Cad.Cam3D.ProjectStructure.Part part3D = row.GetManager(false).GetCam3D(NormeLin.Cam3DUpdateLevel.AutoInsertPlate).ProjectStructure.Parts.GetFirst();
                        string projectName = part3D.GetProject().Name;
                        string partName = part3D.Name;
                        row.DisposeManager();
                        bool camChanged = false;
                        CCam cam = new CCam();
                        cam.Lire(row.GetManager(false).CamString);
                        PartDef key = new PartDef(projectName, partName);
                        // Rows that FillFncfile skipped, such as beams or parts without a normal
                        // lead cut, have no entry here. For them macroDesList stays null and their
                        // CAM macros are left unchanged.
                        MacroDesList macroDesList = null;
                        if (macroDefs.ContainsKey(key))
                            macroDesList = macroDefs[key];

                        if (simulationLogFile != null)
                        {
                            // A part-level error from the first run is dropped when the simulation
                            // reports no error for the same part. A null macro name selects errors
                            // not tied to a macro.
                            MinosseLogError[] partErrors = minosseLogFile.GetMacroErrors(projectName, partName, null);
                            if (partErrors != null && partErrors.Length != 0)
                            {
                                MinosseLogError[] simulationPartErrors = simulationLogFile.GetMacroErrors(projectName, partName, null);
                                if (simulationPartErrors == null || simulationPartErrors.Length == 0)
                                    minosseLogFile.RemoveMacroError(projectName, partName, null);
                            }
                        }

                        foreach (CamMacro camMacro in cam.Macro)
                        {
                            if (macroDesList != null && macroDesList.Contains(camMacro.nom, true))
                            {
                                MacroDes macroDes = macroDesList[camMacro.nom, true];
                                // A macro still unvalidated after the first pass is settled by the
                                // simulation. If the simulation has no errors for it, its
                                // first-run error is removed and it becomes Validated; otherwise
                                // it is marked ValidatedWithError.
                                if (!macroDes.Validated && simulationLogFile != null)
                                {
                                    MinosseLogError[] simulationErrors = simulationLogFile.GetMacroErrors(projectName, partName, macroDes.MacroName);
                                    if (simulationErrors == null || simulationErrors.Length == 0)
                                    {
                                        minosseLogFile.GetMacroErrors(projectName, partName, macroDes.MacroName);
                                        minosseLogFile.RemoveMacroError(projectName, partName, macroDes.MacroName);
                                        macroDes.Validate(MacroDesState.Validated);
                                    }
                                    else
                                    {
                                        macroDes.Validate(MacroDesState.ValidatedWithError);
                                    }
                                }

                                Jalvavel.Fnc.BarBlock.ProcessType macroProcess;
                                // Only a validated macro gets its possibly flipped process, and
                                // any other macro goes back to the process it was read with. For
                                // example, a plasma macro switched to oxycutting whose simulation
                                // had no errors ends up as MacroType.Oxycutting in the CAM.
                                if (macroDes.Validated)
                                    macroProcess = macroDes.MacroProcess;
                                else
                                    macroProcess = macroDes.OriginalMacroProcess;

                                MacroType macroType;
                                if (macroProcess == Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting)
                                    macroType = MacroType.Oxycutting;
                                else if (macroProcess == Jalvavel.Fnc.BarBlock.ProcessType.Plasma)
                                    macroType = MacroType.Plasma;
                                else
                                    throw new InvalidOperationException();

                                if (camMacro.type != macroType)
                                {
                                    camMacro.type = macroType;
                                    camChanged = true;
                                }
                            }
                        }

                        // The CAM is written back only when a macro type changed. The string, the
                        // PCE_CAM bytes and the manager update are refreshed together from the
                        // edited CAM.
                        if (camChanged)
                        {
                            string camString = null;
                            cam.Ecrire(ref camString);
                            row.GetManager(false).CamString = camString;
                            row.PCE_CAM = CamHelper.GetCamBytes(row.GetManager(false).Cam);
                            row.GetManager(false).Update(false, true, false);
                        }
                    }
                }
                else
                {
                    // Whole-part mode: every macro of a row gets one type. No error in the first
                    // run gives plasma. Errors in the first run but none in the simulation give
                    // oxycutting, and the plasma errors are dropped. Otherwise an error with code
                    // 999 forces oxycutting, and any other error leaves the CAM unchanged.
                    foreach (Part_Row row in partTable)
                    {
                        MacroType macroType = MacroType.None;
                        CCam cam = new CCam();
                        cam.Lire(row.GetManager(false).CamString);
                        string partName = row.PCE_NAM.ToString();
                        string projectName = row.GetManager(false).Cam3D.ProjectStructure.Parts.GetFirst().GetProject().Name;
                        // The indexer's null result is read as "no error for this part".
                        MinosseLogError[] partErrors = minosseLogFile[projectName, partName];
                        MinosseLogError[] simulationPartErrors = null;

                        if (partErrors == null)
                        {
                            macroType = MacroType.Plasma;
                        }
                        else if (simulationLogFile != null && (simulationPartErrors = simulationLogFile[projectName, partName]) == null)
                        {
                            macroType = MacroType.Oxycutting;
                            minosseLogFile.RemovePartError(projectName, partName);
                        }
                        else
                        {
                            if (MinosseLogError.ContainError(partErrors, 999))
                                macroType = MacroType.Oxycutting;
                            else
                                macroType = MacroType.None;

                            // The simulation's errors for a part that still fails are copied into
                            // the returned log, so the caller sees the failures of both processes.
                            if (simulationPartErrors != null)
                                foreach (MinosseLogError error in simulationPartErrors)
                                    minosseLogFile.AddlogMessage(error.LogMessage);
                        }

                        // MacroType.None means the CAM is left as it is. Otherwise only macros
                        // whose type differs cause an update.
                        if (macroType != MacroType.None)
                        {
                            bool camChanged = false;
                            foreach (CamMacro camMacro in cam.Macro)
                            {
                                if (camMacro.type != macroType)
                                {
                                    camMacro.type = macroType;
                                    camChanged = true;
                                }
                            }

                            if (camChanged)
                                row.UpdateCam3DWithCam(cam, false);
                        }
                    }
                }
            }

            return minosseLogFile;
        }

        /// <summary>
        /// Calcul le processus de coupe idéal.
        /// </summary>
        /// <param name="fncFile">Le fichier FNC.</param>
        /// <returns>Retourne la dictionnaire avec la piece et la barre qu'il faut retenir.</returns>
        private Dictionary<Jalvavel.Fnc.Entity.PartEntity, Jalvavel.Fnc.Entity.BarEntity> ComputeFncType(Jalvavel.Fnc.CFnc fncFile)
        {
            // Holds at most one entry per part, always paired with the part's first bar. A part is
            // kept when its first rejected or unknown cope is met, and later copes of the same
            // part are skipped through ContainsKey.
            Dictionary<Jalvavel.Fnc.Entity.PartEntity, Jalvavel.Fnc.Entity.BarEntity> returnDictionary = new Dictionary<Jalvavel.Fnc.Entity.PartEntity, Jalvavel.Fnc.Entity.BarEntity>();
            foreach (Jalvavel.Fnc.Entity.PartEntity part in fncFile.Parts)
            {
                Jalvavel.Fnc.Entity.BarEntity[] bars = fncFile.FindBar(part);

                foreach (Jalvavel.Fnc.PartBlock.CopeBlock macro in part.Liste_Macro)
                {
                    if (macroTechnologies == null)
                        macroTechnologies = WsMacro_Factory.GetMacroTechnologies(CurrentCompany.ID, null);
                    // The technology is looked up by the cope's macro name together with the
                    // part's profile code.
                    NormeLin.Base.MacroTechnologies.IMacroTechnologies macroTechnology = macroTechnologies.Find(macro.Mac, part.Head.ProfilCode);

                    if (macroTechnology != null && bars.Length > 0)
                    {
                        bool macroPlasmaEnabled = macroTechnology.OxycuttingEnabled;
                        // The cope's own process wins when it has one. Otherwise the process of
                        // the part's first bar is tested.
                        Jalvavel.Fnc.BarBlock.ProcessType? processType = macro.GetConvertedProcessType();
                        bool macroOxyEnabled = macroTechnology.PlasmaEnabled;

                        if (processType.HasValue)
                        {
                            // Oxycutting passes when the technology's OxycuttingEnabled is true,
                            // and plasma passes when PlasmaEnabled is true. A cope that passes
                            // leaves the part in the FNC, and one that fails sends the part to the
                            // returned dictionary.
                            if ((processType.Value == Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting && macroPlasmaEnabled)
                                || (processType.Value == Jalvavel.Fnc.BarBlock.ProcessType.Plasma && macroOxyEnabled)
                                || returnDictionary.ContainsKey(part))
                                // si la methode n'est pas possible avec ce type de coupe on retourne la valeur par defaut
                                continue;

                            returnDictionary.Add(part, bars[0]);
                            continue;
                        }

                        // A bar with an Undefined process passes only when the technology has both
                        // flags set.
                        if ((bars[0].Head.Process == Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting && macroPlasmaEnabled)
                            || (bars[0].Head.Process == Jalvavel.Fnc.BarBlock.ProcessType.Plasma && macroOxyEnabled)
                            || (bars[0].Head.Process == Jalvavel.Fnc.BarBlock.ProcessType.Undefined && macroOxyEnabled && macroPlasmaEnabled)
                            || returnDictionary.ContainsKey(part))
                            // si la methode n'est pas possible avec ce type de coupe on retourne la valeur par defaut
                            continue;

                        returnDictionary.Add(part, bars[0]);
                        continue;
                    }

                    // A cope with no matching technology also sends the part to the returned
                    // dictionary, paired with its first bar.
                    if (!returnDictionary.ContainsKey(part))
                        returnDictionary.Add(part, bars[0]);
                }
            }

            return returnDictionary;
        }

        /// <summary>
        /// Construit le fichier de log.
        /// </summary>
        /// <param name="processType">Le processus utilisé par Minosse.</param>
        /// <param name="fncFile">Le fichier FNC.</param>
        /// <param name="itemNumberPartDefs">Dictionnaire associant à un identifiant une pièce.</param>
        /// <returns>Retourne le fichier de log.</returns>
        private MinosseLogFile BuildLogFile(Jalvavel.Fnc.BarBlock.ProcessType processType, Jalvavel.Fnc.CFnc fncFile, Dictionary<string, PartDef> itemNumberPartDefs)
        {
            if (fncFile == null)
                throw new ArgumentNullException();

            // Files left by an earlier run are deleted before anything else, even when there are
            // no parts and Minosse is not started.
            DeleteFiles();

            if (fncFile.Parts.Count > 0)
            {
                MinosseLogFile returnValue = null;

                try
                {
                    StartMinosse(fncFile);
                    // A cancelled background process gives a null log even though Minosse ran.
                    if (BgwProcess == null || !BgwProcess.Cancel)
                    {
                        if (File.Exists(LogFilePath))
                        {
                            // The log is tied to the item-number map and the FNC, so the Minosse
                            // results can be traced back to project and part names.
                            returnValue = new MinosseLogFile(itemNumberPartDefs, processType, fncFile);
                            returnValue.Read(LogFilePath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged and raised again, and the finally block still deletes
                    // the work files.
                    DoLog(ex, "ProgramFailed", string.Empty, false);
                    throw ex;
                }
                finally
                {
                    DeleteFiles();
                }

                return returnValue;
            }
            else
                return null;
        }

        /// <summary>
        /// Retourne le processus encodé3 en fonction de <see cref="Sp.Fnc.BarBlock.ProcessType"/>.
        /// </summary>
        /// <param name="type">Le type de processus.</param>
        /// <returns>Retourne le code du processus.</returns>
        private static string GetMachineProcessCode(Jalvavel.Fnc.BarBlock.ProcessType type)
        {
            // "52" is written for oxycutting and "51" for plasma into a cope's TS. Any other
            // process throws.
            if (type == Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting)
                return "52";
            else if (type == Jalvavel.Fnc.BarBlock.ProcessType.Plasma)
                return "51";

            throw new ArgumentOutOfRangeException("Invalid value for minossePieceProcess");
        }

        /// <summary>
        /// Retourne la vérification que la pièce à bien des paramêtres et déinit si oui ou non.
        /// </summary>
        /// <param name="cope">cope.</param>
        /// <param name="paramatersCheckType">Le type de vérification si nécessaire.</param>
        /// <returns>Retourne true si elle a des paramètres.</returns>
        private static bool QueryHaveParameters(Jalvavel.Fnc.PartBlock.CopeBlock cope, out ParamatersCheckType paramatersCheckType)
        {
            // Mac is tried before OriginMacroName, so the check type comes from the first name
            // found in macroCheckTypes.
            if (!string.IsNullOrEmpty(cope.Mac) && macroCheckTypes.TryGetValue(cope.Mac, out paramatersCheckType)
                || !string.IsNullOrEmpty(cope.OriginMacroName) && macroCheckTypes.TryGetValue(cope.OriginMacroName, out paramatersCheckType))
                return true;

            paramatersCheckType = ParamatersCheckType.None;
            return false;
        }

        /// <summary>
        /// Retourne true si l'angle de la coupe dépasse 45 degrés.
        /// </summary>
        /// <param name="cope">La coupe.</param>
        /// <param name="paramatersCheckType">Le type de vérification.</param>
        /// <param name="lp">La longeur du profile.</param>
        /// <returns>retourne true si l'angle est en dehors de l'intervalle de -45 à 45 degrés.
        /// Les 45 et -45 font partie de l'intervalle.</returns>
        private static bool QueryIsNormalProfile(Jalvavel.Fnc.PartBlock.CopeBlock cope, ParamatersCheckType paramatersCheckType, double lp)
        {
            switch (paramatersCheckType)
            {
                case ParamatersCheckType.Parameters:
                    // Example: C=100 and A=100 give Atan2 of 45°, so alpha is 45 and does not
                    // exceed the limit. With C=0 and A>0, Atan2 gives 0 and alpha is 90, which
                    // does.
                    double alpha = 90.0 - Math.Atan2(cope.C, cope.A) * 57.29577951308232;
                    // Beta measures from the other end, using the remaining length lp - C against
                    // B. Example: lp=300, C=100 and B=200 give Atan2(200, 200) = 45°, so beta is
                    // 45. Together with the alpha example the method returns false.
                    double beta = 90.0 - Math.Atan2(lp - cope.C, cope.B) * 57.29577951308232;
                    return Math.Abs(alpha) > 45.0 || Math.Abs(beta) > 45.0;

                case ParamatersCheckType.Alpha:
                    return Math.Abs(cope.Alpha) > 45.0;

                default:
                    throw new ArgumentOutOfRangeException("paramatersCheckType");
            }
        }

        /// <summary>
        /// Passe exeptionnelement les coupes en oxycoupage si <see cref="Param.MacroOxy"/> et <see cref="Param.MacroPlasma"/> sont true.
        /// </summary>
        /// <param name="part">La pièce à tester.</param>
        /// <param name="lp">La longeur de profil.</param>
        private static void CheckRotatedAndTransformPlasmaToOxy(Jalvavel.Fnc.Entity.PartEntity part, double lp)
        {
            // Runs only when both processes are enabled. Otherwise the copes keep the process they
            // were read with.
            if (!Param.MacroPlasma || !Param.MacroOxy)
                return;

            foreach (Jalvavel.Fnc.PartBlock.CopeBlock cope in part.Liste_Macro)
            {
                ParamatersCheckType paramatersCheckType;

                if (!QueryHaveParameters(cope, out paramatersCheckType))
                    continue;

                if (!QueryIsNormalProfile(cope, paramatersCheckType, lp))
                    continue;

                // Copes whose angle exceeds 45° in absolute value get the oxycutting code.
                // FillFncfile calls this before FillPieceDef, so the new code is in place when
                // FillPieceDef reads the process.
                cope.TS = GetMachineProcessCode(Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting);
            }
        }

        /// <summary>
        /// Remplie <see cref="MacroDesList"/> en fonction de <see cref="Entity.PartEntity"/>.
        /// </summary>
        /// <param name="part">La piece à tester.</param>
        /// <param name="cMithuTimeMacroProccessList">Le dictonnaire des methodes de coupe.</param>
        /// <param name="processType">Le type de coupe.</param>
        /// <returns>Retourne <see cref="MacroDesList"/>.</returns>
        private static MacroDesList FillPieceDef(Jalvavel.Fnc.Entity.PartEntity part, Dictionary<string, Jalvavel.Fnc.BarBlock.ProcessType> cMithuTimeMacroProccessList, Jalvavel.Fnc.BarBlock.ProcessType processType)
        {
            MacroDesList returnValue = new MacroDesList();
            if (part.Liste_Macro.Count > 0)
            {
                foreach (Jalvavel.Fnc.PartBlock.CopeBlock cope in part.Liste_Macro)
                {
                    MacroDes pieceDef = null;
                    // Only the first cope of a given macro name creates a MacroDes. Later copes
                    // with the same name just take the default process code when they have none.
                    if (returnValue.Contains(cope.Mac))
                    {
                        Jalvavel.Fnc.BarBlock.ProcessType? macroProcessType = cope.GetConvertedProcessType();
                        if (!macroProcessType.HasValue)
                        {
                            cope.TS = GetMachineProcessCode(processType);
                        }
                        continue;
                    }

                    // A cope without its own process gets the default process and its TS code, and
                    // its MacroDes is built with updateableMacro set to false.
                    bool updateableMacro = true;
                    Jalvavel.Fnc.BarBlock.ProcessType? readProcessType = cope.GetConvertedProcessType();
                    if (!readProcessType.HasValue)
                    {
                        updateableMacro = false;
                        readProcessType = processType;
                        cope.TS = GetMachineProcessCode(processType);
                    }

                    pieceDef = new MacroDes(cope.Mac, readProcessType.Value, updateableMacro, cope.OriginMacroName);
                    returnValue.Add(pieceDef);

                    // il faut mettre a jour la methode de coupe si il ne l'a pas encore fait
                    try
                    {
                        // The override list is non-empty only in automatic oxycutting mode. A
                        // matching entry replaces both the MacroDes process and the cope's TS.
                        if (cMithuTimeMacroProccessList != null)
                        {
                            if (cMithuTimeMacroProccessList.ContainsKey(cope.Mac))
                            {
                                Jalvavel.Fnc.BarBlock.ProcessType currentProcessType = cMithuTimeMacroProccessList[cope.Mac];
                                if (currentProcessType == Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting
                                    || currentProcessType == Jalvavel.Fnc.BarBlock.ProcessType.Plasma)
                                {
                                    pieceDef.SetMacroProcess(currentProcessType, Param.CheckGrugeagePlasmaOxyAuto && Param.CheckGrugeagePlasmaOxy);
                                    cope.TS = GetMachineProcessCode(currentProcessType);
                                }
                                else
                                {
                                    // This throw is caught by the catch below, so the MacroDes
                                    // keeps the process it was read with.
                                    throw new ArgumentOutOfRangeException("Invalid value for currentProcess");
                                }
                            }
                        }
                    }
                    catch
                    {
                        // c'est pas obligatoire qu'il soit la donc pas grave.
                    }
                }
            }

            // In manual CheckGrugeagePlasmaOxy mode, a part whose MacroDes entries disagree on the
            // process is pulled back to the default for every unvalidated macro that differs from
            // it.
            if (Param.CheckGrugeagePlasmaOxy && Param.MacroPlasma && Param.MacroOxy)
            {
                // on prend aussi le processus, si il manque il faut le prendre dans les autres macros.
                if (Param.CheckGrugeagePlasmaOxy && !Param.CheckGrugeagePlasmaOxyAuto)
                {
                    Jalvavel.Fnc.BarBlock.ProcessType? partProcessType = null;
                    // An Undefined result means at least two macros have different processes.
                    // Example: one plasma and one oxycutting macro with a plasma default give
                    // Undefined, and the oxycutting cope's TS becomes "51".
                    foreach (MacroDes macroDef in returnValue)
                    {
                        // on prend la premiere dispo;
                        if (partProcessType == null)
                            partProcessType = macroDef.MacroProcess;
                        else
                        {
                            if (partProcessType != macroDef.MacroProcess)
                            {
                                partProcessType = Jalvavel.Fnc.BarBlock.ProcessType.Undefined;
                                break;
                            }
                        }
                    }
                    if (partProcessType != null && partProcessType == Jalvavel.Fnc.BarBlock.ProcessType.Undefined)
                    {
                        foreach (Jalvavel.Fnc.PartBlock.CopeBlock cope in part.Liste_Macro)
                        {
                            MacroDes macroDefs = null;
                            if (returnValue.Contains(cope.Mac))
                                macroDefs = returnValue[cope.Mac];
                            else
                                throw new InvalidOperationException();

                            // le processus est bientot plus disponible donc on met par default.
                            if (!macroDefs.Validated && macroDefs.MacroProcess != processType)
                            {
                                cope.TS = GetMachineProcessCode(processType);
                                // The cope code is reset in every case, but a MacroDes forced by
                                // the user keeps its own process.
                                if (!macroDefs.ForcedByUser)
                                    macroDefs.SetMacroProcess(processType, false);
                            }
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Ajoute la piece avec sa barre au dictionnaire et calcul les differentes methodes de coupe.
        /// </summary>
        /// <param name="fncFile">Le fichier fnc.</param>
        /// <param name="part">La piece.</param>
        /// <param name="itemNumber">La marque.</param>
        /// <param name="processType">Le type de coupe.</param>
        /// <param name="profile">Le profil.</param>
        /// <param name="material">Le materiel.</param>
        private static void HandleMacros(Jalvavel.Fnc.CFnc fncFile, Jalvavel.Fnc.Entity.PartEntity part, string itemNumber, Jalvavel.Fnc.BarBlock.ProcessType processType, Jalvavel.Fnc.Entity.PrfEntity profile, Jalvavel.Fnc.Entity.MatEntity material)
        {
            // The header gets the shared material, a fixed contract and drawing, and the item
            // number as its mark. The PartBlock below repeats these names to tie the bar to this
            // part.
            part.Head.Material = material.M;
            part.Head.Contract = "JOUQ2";
            part.Head.Drawing = "JOUQ2";
            part.Head.Mark = itemNumber;
            part.Head.Quantity = 1;
            part.Head.Unite = Jalvavel.Fnc.FncUnit.Unknowk;
            // Copes of the "NH" profile category also carry the profile's SA and TA on both the
            // part and the bar.
            if (profile.CP == "NH")
            {
                part.Head.Sa = profile.SA;
                part.Head.Ta = profile.TA;
            }

            fncFile.Parts.Add(part);
            Jalvavel.Fnc.BarBlock.ProcessType? correctProcessType = null;
            // The bar takes the common process of the copes: a single shared process is used as
            // is, mixed processes give Undefined, and no cope at all gives the default. A cope
            // without a process throws. FillPieceDef runs first on the same part and gives such
            // copes a code.
            foreach (Jalvavel.Fnc.PartBlock.CopeBlock cope in part.Liste_Macro)
            {
                Jalvavel.Fnc.BarBlock.ProcessType? macroProcessType;

                macroProcessType = cope.GetConvertedProcessType();

                if (macroProcessType != null)
                {
                    if (macroProcessType == Jalvavel.Fnc.BarBlock.ProcessType.Plasma || macroProcessType == Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting)
                    {
                        if (correctProcessType == null)
                        {
                            correctProcessType = macroProcessType.Value;
                        }
                        else if (correctProcessType == macroProcessType.Value)
                        {
                            continue;
                        }
                        else
                        {
                            correctProcessType = Jalvavel.Fnc.BarBlock.ProcessType.Undefined;
                            break;
                        }
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }

            if (correctProcessType == null)
                correctProcessType = processType;

            Jalvavel.Fnc.Entity.BarEntity bar = new Jalvavel.Fnc.Entity.BarEntity();
            bar.Head.NestingType = Jalvavel.Fnc.BarBlock.NestingType.Initial;
            bar.Head.Material = part.Head.Material;
            bar.Head.Profile = profile.P;
            bar.Head.ProfileCategory = profile.CP;
            bar.Head.Length = part.Head.Lp;
            // Bar name, length and quantity come from the part, so ComputeFncType and CheckPart
            // can get from a bar back to its part's mark.
            bar.Head.Name = part.Head.Mark;
            bar.Head.Quantity = 1;
            bar.Head.Unit = part.Head.Unite;
            bar.Head.Process = correctProcessType.Value;
            if (profile.CP == "UPOSITION_CATEGORY")
            {
                bar.Head.Uposition = Jalvavel.Fnc.BarBlock.UpositionType.UDefinedWithLinearProfile;
            }
            if (profile.CP == "NH")
            {
                bar.Head.Sa = profile.SA;
                bar.Head.Ta = profile.TA;
            }

            fncFile.Bars.Add(bar);

            Jalvavel.Fnc.BarBlock.PartBlock partBlock;
            partBlock = new Jalvavel.Fnc.BarBlock.PartBlock();
            partBlock.DrawingName = part.Head.Drawing;
            partBlock.ProjectName = part.Head.Contract;
            partBlock.PartName = part.Head.Mark;
            partBlock.Quantity = 1;
            bar.PartCollection.Add(partBlock);
        }

        /// <summary>
        /// Calcule l'objet <see cref="Sp.Fnc.CFnc"/> en fonction de paramêtres.
        /// </summary>
        /// <param name="partTable">La liste des pièces.</param>
        /// <param name="processType">Le processus de Minosse.</param>
        /// <param name="cMithuMacroProcess">Les méthodes de coupes à controler.</param>
        /// <param name="macroDefs">la définitions des macros.</param>
        /// <param name="itemNumberPartDefs">Dictionnaire associant à un identifiant une pièce.</param>
        /// <returns>Objet <see cref="Sp.Fnc.CFnc"/> calculé.</returns>
        private static Jalvavel.Fnc.CFnc FillFncfile(Part_Table partTable, Jalvavel.Fnc.BarBlock.ProcessType processType, Dictionary<PartDef, MacroDesList> cMithuMacroProcess, out Dictionary<PartDef, MacroDesList> macroDefs, out Dictionary<string, PartDef> itemNumberPartDefs)
        {
            Jalvavel.Fnc.CFnc fncFile = null;
            Jalvavel.Fnc.Entity.MatEntity material = null;
            List<string> profiles = null;

            int id;
            string itemNumber;
            Dictionary<string, Jalvavel.Fnc.BarBlock.ProcessType> cMithuCurentMacroProccessList;
            Jalvavel.Fnc.Entity.PartEntity part;
            string itemNumber2;

            // Each out dictionary is new on every call. Only the override list ties a call to
            // earlier results.
            macroDefs = new Dictionary<PartDef, MacroDesList>();

            if (partTable == null)
                throw new ArgumentNullException("optionTable");

            itemNumberPartDefs = new Dictionary<string, PartDef>();

            // All parts share one material entry, "MAT-001", and each profile is added once by
            // name.
            fncFile = new Jalvavel.Fnc.CFnc();
            material = new Jalvavel.Fnc.Entity.MatEntity();
            material.M = "MAT-001";
            fncFile.Materials.Add(material);
            profiles = new List<string>();
            id = 0;

            foreach (Part_Row row in partTable)
            {
                ValvoNia.Cad.Cam3D.Cam3D cam3d = row.GetManager(false).GetCam3D(NormeLin.Cam3DUpdateLevel.AutoInsertPlate);
                try
                {
                    ValvoNia.Cad.Cam3D.ProjectStructure.Part part3D = cam3d.ProjectStructure.Parts.GetFirst();
                    ValvoNia.Cad.Cam3D.Toolings.PartToolings tooling = part3D.GetToolings();
                    // Only non-beam parts with a forced coping macro or at least one lead cut of
                    // Normal status go into the FNC. Other rows are skipped, and FillPieceDef
                    // builds no MacroDesList for them.
                    bool validateByForcedValue = tooling != null && tooling.HaveCopingMacro(true);
                    bool haveTooling = tooling != null && tooling.Leadcuts != null ? tooling.Leadcuts.Count > 0 : false;
                    if (haveTooling)
                    {
                        haveTooling = false;
                        foreach (ValvoNia.Cad.Cam3D.Toolings.PartLeadcut leadcut in tooling.Leadcuts)
                        {
                            if (leadcut.Status == ValvoNia.Cad.Cam3D.ToolingStatus.Normal)
                            {
                                haveTooling = true;
                                break;
                            }
                        }
                    }
                    bool beam = part3D.GetProfile().Type == ValvoNia.Cad.Cam3D.SectionType.Beam;
                    PartDef key = new PartDef(part3D.GetProject().Name, part3D.Name);

                    if (!beam && (validateByForcedValue || haveTooling))
                    {
                        ValvoNia.Cad.Cam3D.BaseData.Profile profile3d = cam3d.BaseData.Profiles.GetFirst();

                        Jalvavel.Fnc.Entity.PrfEntity profile = Jalvavel.Fnc.FncConverter.ToFnc(profile3d, null);
                        if (!profiles.Contains(profile3d.Name))
                        {
                            fncFile.Profiles.Add(profile);
                            profiles.Add(profile3d.Name);
                        }

                        part = Jalvavel.Fnc.FncConverter.ToFnc(part3D, beam ? Jalvavel.Fnc.ConvertFncBlocks.Beam : Jalvavel.Fnc.ConvertFncBlocks.NthPosition);

                        CheckRotatedAndTransformPlasmaToOxy(part, profile.SA);

                        // Item numbers are the running counter in base 36. For example, id 36
                        // gives "10", and they are unique within one call.
                        itemNumber = ValvoNia.Base.Tools.ConversionFunctions.ConvertToBase(id, 36);
                        id++;

                        itemNumberPartDefs.Add(itemNumber, key);

                        cMithuCurentMacroProccessList = new Dictionary<string, Jalvavel.Fnc.BarBlock.ProcessType>();
                        // Earlier macro processes are used only for the automatic oxycutting
                        // simulation. Otherwise the list stays empty and FillPieceDef keeps the
                        // read processes.
                        if (Param.CheckGrugeagePlasmaOxy && (processType == Jalvavel.Fnc.BarBlock.ProcessType.Oxycutting)
                            && Param.CheckGrugeagePlasmaOxyAuto)
                        {
                            if (cMithuMacroProcess != null)
                            {
                                if (cMithuMacroProcess.ContainsKey(key))
                                {
                                    foreach (MacroDes pieceDef in cMithuMacroProcess[key])
                                    {
                                        cMithuCurentMacroProccessList.Add(pieceDef.MacroName, pieceDef.MacroProcess);
                                    }
                                }
                            }
                        }
                        MacroDesList curentMacroDefValidated = FillPieceDef(part, cMithuCurentMacroProccessList, processType);
                        macroDefs.Add(key, curentMacroDefValidated);

                        // A copy carries all copes. The part itself keeps its list until the split
                        // below clears it.
                        HandleMacros(fncFile, part.Copy(), itemNumber, processType, profile, material);
                        // With both processes and per-macro checking, a part with several macros
                        // also gets one extra FNC part per cope. Each has its own item number
                        // mapped to the same PartDef, so Minosse errors on any copy resolve to the
                        // same part.
                        if (Param.CheckGrugeagePlasmaOxy && Param.MacroOxy
                            && Param.MacroPlasma && part.Liste_Macro.Count > 1) // faire une copie pour chaque
                        {
                            List<Jalvavel.Fnc.PartBlock.CopeBlock> copesList = new List<Jalvavel.Fnc.PartBlock.CopeBlock>();
                            foreach (Jalvavel.Fnc.PartBlock.CopeBlock cope in part.Liste_Macro)
                            {
                                copesList.Add(cope);
                            }
                            part.Liste_Macro.Clear();
                            foreach (Jalvavel.Fnc.PartBlock.CopeBlock cope in copesList)
                            {
                                Jalvavel.Fnc.Entity.PartEntity newPart = part.Copy();
                                newPart.Liste_Macro.Add(cope);
                                itemNumber2 = ValvoNia.Base.Tools.ConversionFunctions.ConvertToBase(id, 36);
                                id++;
                                itemNumberPartDefs.Add(itemNumber2, key);

                                HandleMacros(fncFile, newPart, itemNumber2, processType, profile, material);
                            }
                        }
                    }
                }
                finally
                {
                    // The manager is disposed for every row, including rows that were skipped or
                    // that threw.
                    row.DisposeManager();
                }
            }

            return fncFile;
        }
    }
}
