/*
 * Checks, and in Fix mode repairs, cut-machine technology settings across the CutMachine.xml
 * resource file, the used workstations in the database, current-user Windows registry keys, the
 * .mnu menu files under each workstation's resource folder and the technology style list of each
 * engine. OnRun drives everything. In the admin application without Windows administrator rights,
 * it hands the work to a separate process through RunProcessManager and returns. Otherwise, for
 * non-Autocut versions, RepareCutMachinesDirectory must run first, because it fills _technoImports
 * and _wsUsedNames, which RepareTechnologyRegistries and RepareCutMachines then read; for Autocut,
 * RepareWsPlmInCadSources runs instead. RepareEngines runs in both cases. Each step resets NbTotal
 * and NbProcessed for its own progress text, and the private counters are summed into the closing
 * summary.
 */
using Microsoft.Win32;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.UI;
using NormeLin.Base.Param;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.ProgramManager;
using Jalvavel.Processes.ProgramManager.Params;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Xml;

namespace Jalvavel.Processes.Plm.DataChecker.PlateNesting
{
    /// <summary>
    /// Contrôleur de cohérence des paramètres entre leurs différentes occurrences.
    /// </summary>
    [ApplicationProcessDescription("Mise en tole", "Technologies", true, true, null, null)]
    public class PlateNestingTechnosChecker : DataCheckerProcess
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur.
        /// </summary>
        public PlateNestingTechnosChecker()
        {
            
        }

        #endregion

        #region Membres privés

        /// <summary>
        /// Errors found by the registry technology comparison, the Autocut workstation tests and
        /// the engine style check; added to _updatedCount and _warningsCount for the error total
        /// printed at the end of OnRun.
        /// </summary>
        private int _errorsCount;
        /// <summary>
        /// Registry values found different from the expected paths or engine run type by
        /// RepareCutMachinesRegistry and CheckRegistryActcutCuttingUser; in Fix mode the whole
        /// count is moved into _fixedCount when the post-SetupRegistry recheck passes.
        /// </summary>
        private int _updatedCount;
        /// <summary>
        /// Corrections made or applied in Fix mode; printed only in Fix mode, after the error
        /// total.
        /// </summary>
        private int _fixedCount;
        /// <summary>
        /// Wrong tag paths found in .mnu files by ReadIniFile; they are logged as errors but
        /// counted here, and still enter the error total.
        /// </summary>
        private int _warningsCount;
        /// <summary>
        /// Technologies built from CutMachine.xml by RepareCutMachinesDirectory; stays null until a
        /// node with a non-blank name and a directory attribute is met, and
        /// RepareTechnologyRegistries skips its technology comparison when it is null or empty.
        /// </summary>
        private List<TechnologyRegDump> _technoImports = null;
        /// <summary>
        /// Latched to true by OnLogError and read through HasErrors; only OnRun clears it, at the
        /// end of a Fix run in which every step returned without throwing.
        /// </summary>
        private bool _hasErrors = false;
        /// <summary>
        /// Machine names read from CutMachine.xml; filled only when the used-workstation lookup
        /// returned a dictionary, and RepareCutMachines walks one resource folder per entry.
        /// </summary>
        private List<string> _wsUsedNames = new List<string>();
        private WSPARAM_Table _wsParams = null;
        /// <summary>
        /// Set by manager_MessageEvent when the delegated process reports a Fixed message equal to
        /// KV_AUTOCAD; OnRun then reloads the resource editor after TryExecute.
        /// </summary>
        private bool _runProcess = false;
        /// <summary>
        /// Sent as the text of a Fixed log message when the technology list changed and the editor
        /// is not reloaded in this process.
        /// </summary>
        private const string RELOAD_RSC_EDITOR = "RELOAD_RSC_EDITOR";
        /// <summary>
        /// When Variables.AppName equals this and the user lacks Windows administrator rights,
        /// OnRun delegates to TryExecute, and RepareTechnologyRegistries reloads the editor
        /// directly.
        /// </summary>
        private const string ADMIN_APPLICATION_NAME = "PlmAdmin";

        # endregion

        #region Accesseurs

        /// <summary>
        /// Nom technique du processus.
        /// </summary>
        public override string Name
        {
            get { return "PlateNestingTechnosChecker"; }
        }

        /// <summary>
        /// Renvoie le nom convivial du processus.
        /// </summary>
        public override string Text
        {
            get { return "Technologies"; }
        }

        /// <summary>
        /// Indique si errreurs il y a. 
        /// </summary>
        public bool HasErrors
        {
            get { return _hasErrors; }
        }

        private WSPARAM_Table _alMachineParams
        {
            get
            {
                if (_wsParams == null)
                {
                    _wsParams = WSPARAM_Factory.GetByCpyId(CurrentCompany.ID);
                }
                return _wsParams;
            }
        }

        # endregion

        #region Méthodes privées

        /// <summary>
        /// Builds the progress caption from the shared counters, for example NbProcessed 3 and
        /// NbTotal 10 give "3 / 10"; callers pass -1 as the percentage so only the text changes.
        /// </summary>
        private string GetTechnosProgressText()
        {
            return string.Format("{0} / {1}", NbProcessed, NbTotal);
        }

        /// <summary>
        /// Every error in the checker goes through here, so _hasErrors turns true at the first
        /// error and is not reset by later calls.
        /// </summary>
        private void OnLogError(string error)
        {
            OnLog(LogEventType.Error, error, "");

            if (_hasErrors == false)
            {
                _hasErrors = true;
            }
        }

        /// <summary>
        /// Uses the Fixed log type for corrections and also for plain OK and status lines.
        /// </summary>
        private void OnLogFixed(string fix)
        {
            OnLog(LogEventType.Fixed, fix, "");
        }

        /// <summary>
        /// Reads CutMachine.xml, records one TechnologyRegDump and one used name per machine node
        /// that has both a name and a directory, checks each directory's drive and existence, warns
        /// about used workstations that no node names, and in Fix mode rewrites the directory
        /// attributes and saves the file.
        /// </summary>
        private void RepareCutMachinesDirectory()
        {
            // path to file: h:..\mettar\Rsc\Common\CutMachine.xml
            string filePath = Path.Combine(SolrozoPathHelper.GetMetCommonRscPath(), "CutMachine.xml");

            OnLog(LogEventType.NORMAL, "{0} : {1}", ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Localization.Messages.LOADING__0), filePath);

            // load file : h:..\mettar\Rsc\Common\CutMachine.xml
            XmlDocument doc = new XmlDocument();
            // A missing or malformed file throws here; the exception reaches OnRun, which logs it
            // and aborts the run.
            doc.Load(filePath);

            //      <xml_macfile_version version="15" />
            //      <table_machine_XML name="TablMachine">
            //        <cut_machine name="TOR 075" frenchName="TOR 150" serialNumber="">
            List<string> keys = GetTechnologiesUpperDirectory()?.Keys.ToList();

            // Selected from the document node, this name matches the root element only; the keys
            // list, taken from the used NestingUpperRoom and GeneratorCutMachines workstations,
            // shrinks as nodes name them so the leftovers can be reported as missing.
            XmlNode node = doc.SelectSingleNode("table_machine_XML");
            // A missing root or one without children ends the run through the InvalidFileException
            // below.
            if (node != null && node.ChildNodes.Count > 0)
            {
                // Every child node counts toward the total, including ones skipped for lacking
                // attributes, so progress still reaches NbTotal.
                NbTotal = node.ChildNodes.Count;
                NbProcessed = 0;

                foreach (XmlNode cutMachine in node.ChildNodes)
                {
                    XmlAttribute attrInternalName = null;
                    XmlAttribute attrDirectory = null;

                    // Non-element children such as comments have no attribute collection, so
                    // indexing it throws; the empty catches leave the attribute null and the node
                    // is then skipped.
                    try { attrInternalName = cutMachine.Attributes["name"]; } catch { }
                    try { attrDirectory = cutMachine.Attributes["directory"]; } catch { }

                    // Nodes need both a directory and a name attribute to be checked; others only
                    // advance the progress count.
                    if (attrDirectory != null)
                    {
                        if (attrInternalName != null)
                        {
                            if (!string.IsNullOrWhiteSpace(attrInternalName.Value))
                            {
                                // Created lazily, so the list stays null when no node qualifies,
                                // and RepareTechnologyRegistries then stops after its registry
                                // path checks.
                                if (_technoImports == null)
                                {
                                    _technoImports = new List<TechnologyRegDump>();
                                }

                                // remove technos from the groups
                                if (keys != null)
                                {
                                    // The name is recorded for RepareCutMachines only when the
                                    // workstation lookup succeeded; Remove drops the first exact,
                                    // case-sensitive match and ignores names that no used
                                    // workstation has.
                                    _wsUsedNames.Add(attrInternalName.Value);
                                   
                                    keys.Remove(attrInternalName.Value);
                                }

                                // Add a fake technology in order to copy it
                                //      <xml_technologie_version version="1.0" />
                                //      <techno_order name="OR12C">
                                //        <techno_order_version version="5" />
                                //        <techno_access_key value="OR12C" />
                                //        <techno bmp="OR12C.bmp" uniqueIdentifier ="1621339186393" />
                                //      </techno_order>
                                if (_technoImports.Find(match => match.ActcutRscTechnoKey == cutMachine.Name) == null)
                                {
                                    // The dump's key is the node's element name, not its name
                                    // attribute, and its identifier is "REP" plus the
                                    // uniqueIdentifier attribute, for example 42 gives "REP42"; a
                                    // missing bmp or uniqueIdentifier attribute throws here and
                                    // aborts the run.
                                    TechnologyRegDump dump = new TechnologyRegDump
                                    {
                                        ActcutRscTechnoKey = cutMachine.Name,
                                        TechnoBmp = cutMachine.Attributes["bmp"].Value,
                                        TechnoUniqueIdentifier = "REP" + cutMachine.Attributes["uniqueIdentifier"].Value,
                                        TechnoName = attrInternalName.Value,
                                    };
                                    // These dumps are what RepareTechnologyRegistries later
                                    // compares with, and in Fix mode adds to, the registry
                                    // technology list.
                                    _technoImports.Add(dump);
                                }
                                else
                                {
                                    // A node whose element name is already recorded is logged as a
                                    // configuration error, and the throw ends the loop before the
                                    // Fix-mode save, so the file stays untouched.
                                    OnLogError(string.Format("{0} : {1}", ValvoNia.Base.Traduction.TradWord(LocalizationKeys.Generic.KONFIGURATION), cutMachine.Name));
                                    throw new InvalidFileException();
                                }

                                // Logged as Fixed only to report the machine name being checked.
                                OnLogFixed(string.Format("{0} : {1}", ValvoNia.Base.Traduction.TradWord(LocalizationKeys.Generic.KV_USAGE), attrInternalName.Value));

                                // Only the text before the first colon is compared: file
                                // "H:\a\CutMachine.xml" and directory "D:\b" give "H" against "D"
                                // and fail; the comparison is case-sensitive, and paths without a
                                // colon past position zero skip the test.
                                string directory = attrDirectory.Value;
                                int fileDriveIndex = filePath.IndexOf(":");
                                int directoryDriveIndex = directory.IndexOf(":");

                                if (fileDriveIndex > 0 && directoryDriveIndex > 0 && filePath.Substring(0, fileDriveIndex) != directory.Substring(0, directoryDriveIndex))
                                {
                                    OnLogError(string.Format("{0} : {1} ", ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Localization.Messages.KVM__NOT_FOUND_), directory));
                                    if (Mode == DataCheckerMode.Fix)
                                    {
                                        // The replacement is the machine name under GetMetRscPath
                                        // and is not checked for existence here; the existence
                                        // test below still applies to it.
                                        directory = System.IO.Path.Combine(SolrozoPathHelper.GetMetRscPath(), attrInternalName.Value);
                                        // Only the in-memory document changes; the file is written
                                        // at the end of the loop in Fix mode.
                                        attrDirectory.Value = directory;
                                        _fixedCount++;
                                        OnLogFixed(string.Format("{0} ({1})", directory, ValvoNia.Base.Localization.Messages.KV__FIXED_));
                                    }
                                }

                                // Tests the directory as it now stands, so after a drive rewrite
                                // the new path is checked; if it is missing, Fix mode tries the
                                // same fallback path again and logs a second error when that also
                                // fails.
                                if (!System.IO.Directory.Exists(directory))
                                {
                                    OnLogError(string.Format("{0} : {1} ", ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Localization.Messages.KVM__NOT_FOUND_), directory));
                                    if (Mode == DataCheckerMode.Fix)
                                    {
                                        directory = System.IO.Path.Combine(SolrozoPathHelper.GetMetRscPath(), attrInternalName.Value);
                                        // The fallback is applied only when it exists, otherwise
                                        // the attribute keeps its current value and only the error
                                        // is logged.
                                        if (!System.IO.Directory.Exists(directory))
                                        {
                                            OnLogError(string.Format("{0} : {1} ", ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Localization.Messages.KVM__NOT_FOUND_), directory));
                                        }
                                        else
                                        {
                                            attrDirectory.Value = directory;
                                            _fixedCount++;
                                            OnLogFixed(string.Format("{0} ({1})", directory, ValvoNia.Base.Localization.Messages.KV__FIXED_));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A blank name only warns; the node is neither recorded nor
                                // checked.
                                OnLog(LogEventType.Warning, "name : ''", "");
                            }
                        }
                    }
                    NbProcessed++;
                    OnProgressChanged(-1, GetTechnosProgressText());
                }
               
                // Missing technologies
                if (keys != null && keys.Count > 0)
                {
                    // Whatever remains in keys is a used workstation of the two checked types that
                    // no node names, reported as a warning without any fix.
                    foreach (string missing in keys)
                    {
                        OnLog(LogEventType.Warning, string.Format("{0} : {1}", ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Localization.Messages.MISSING_CUT_MACHINE__0), missing), "");
                    }
                }

                // Errors have been fixed : save the file
                if (Mode == DataCheckerMode.Fix)
                {
                    // In Fix mode the whole document is written back even when no attribute
                    // changed.
                    doc.Save(filePath);
                }
            }
            else
            {
                // Reached when the root element is missing or has no children.
                throw new InvalidFileException();
            }
        }

        /// <summary>
        /// Renvoie les noms des postes de découpe utilisés avec leur identifiant.
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, int> GetTechnologiesUpperDirectory()
        {
            // Maps names of the company's used workstations of type NestingUpperRoom or
            // GeneratorCutMachines to their IDs; it returns null when the table lookup does, and a
            // repeated name makes Dictionary.Add throw, which aborts RepareCutMachinesDirectory.
            Dictionary<string, int> result = null;
            Ws_Table all = Ws_Factory.GetOnlyUsed(CurrentCompany.ID);
            if (all != null)
            {
                result = new Dictionary<string, int>();
                foreach (Ws_Row ws in all)
                {
                    if (ws.WS_TYP.ToEnumType<WsType>() == WsType.NestingUpperRoom || ws.WS_TYP.ToEnumType<WsType>() == WsType.GeneratorCutMachines)
                    {
                        result.Add(ws.WS_NAM.ToString(), ws.WS_ID.ToInt32(0));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Asks Windows whether the current process identity is in the built-in Administrators
        /// role; any exception yields false, and the identity is disposed in every case.
        /// </summary>
        private bool CurrentUserIsAdministrator()
        {
            bool isAdministrator;
            WindowsIdentity identity = null;
            try
            {
                identity = WindowsIdentity.GetCurrent();
                isAdministrator = new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException)
            {
                isAdministrator = false;
            }
            catch (Exception)
            {
                isAdministrator = false;
            }
            finally
            {
                if (identity != null)
                {
                    identity.Dispose();
                }
            }
            return isAdministrator;
        }

        /// <summary>
        /// First compares the registry paths with the expected folders, rewriting and rechecking in
        /// Fix mode, then compares the registry technology list with the dumps taken from
        /// CutMachine.xml, removing, adding and rekeying entries in Fix mode, and finally reloads
        /// the resource editor or asks for a reload.
        /// </summary>
        private void RepareTechnologyRegistries()
        {
            string metCommonDir = SolrozoPathHelper.GetPlmBaseMetCpyPath(-1);
            // Both registry checks expect paths derived from these two folders: the base folder
            // and its Mettar subfolder, with Mettar\Rsc as the expected cut-machine resource path.
            string upperDirectory = System.IO.Path.Combine(metCommonDir, "Mettar");

            OnLog(LogEventType.NORMAL, string.Empty, "");
            OnLog(LogEventType.NORMAL, ValvoNia.Base.Traduction.TradWord("KV_TECHNOLOGY_REGISTRY"), "");

            // The &= does not short-circuit, so the second check runs and logs its mismatches even
            // when the first one fails.
            bool success = RepareCutMachinesRegistry(metCommonDir, upperDirectory);
            success &= CheckRegistryActcutCuttingUser(metCommonDir, upperDirectory, 0, true);

            if (Mode == DataCheckerMode.Fix)
            {
                SolrozoHelper.SetupRegistry("");
                // The same check is run again after SolrozoHelper.SetupRegistry has rewritten the
                // values. The verdict depends only on this second pass, because the first result
                // is overwritten. CheckRegistryActcutCuttingUser is not repeated here.
                success = RepareCutMachinesRegistry(metCommonDir, upperDirectory);

                // After the recheck passes, every mismatch counted by the first pass of both
                // checks becomes a fix, for example two path mismatches and one EngineRunType
                // mismatch add 3 to _fixedCount.
                if (success)
                {
                    _fixedCount += _updatedCount;
                    OnLogFixed(string.Format("{0} : {1}", ValvoNia.Base.Traduction.TradWord("KV_REGISTRY"), ValvoNia.Base.Localization.Messages.KV__FIXED_));
                }
                else
                {
                    OnLogError(ValvoNia.Base.Traduction.TradWord("KVM_REGISTRY_FIX_FAILED"));
                    // When the rewrite did not take, an extra error is logged if the process lacks
                    // administrator rights.
                    if (!CurrentUserIsAdministrator())
                    {
                        OnLogError(ValvoNia.Base.Traduction.TradWord("KVM_ADMINISTRATOR_RIGHTS_REQUIRED"));
                    }
                }
            }
            else if (success)
            {
                // Check mode with every registry value matching only logs a confirmation.
                OnLogFixed(string.Format("{0} : {1}", ValvoNia.Base.Traduction.TradWord("KV_REGISTRY_OK"), ValvoNia.Base.Localization.Messages.KV__FIXED_));
            }

            // Registry paths are still checked when CutMachine.xml yielded no technology; only the
            // technology list comparison is skipped.
            if (_technoImports == null || _technoImports.Count == 0)
            {
                return;
            }

            TechnologiesRegDump regDumps = SolrozoHelper.GetTechnologiesRegDump();
            if (regDumps != null)
            {
                NbTotal = regDumps.Count;
                NbProcessed = 0;
                bool modified = false;
                // Entries to delete are collected and removed after the loop, because removing
                // from regDumps while it is being enumerated would break the foreach.
                List<TechnologyRegDump> toRemove = null;

                OnLog(LogEventType.NORMAL, string.Empty, "");
                OnLog(LogEventType.NORMAL, "{0} : {1}", ValvoNia.Base.Traduction.TradWord("KV_REGISTRY_KEY"), regDumps.TechnoRegKey);

                foreach (TechnologyRegDump technoRegDump in regDumps)
                {
                    // Pairs the registry entry with an import through ==, whatever
                    // TechnologyRegDump defines that to compare; the keys of a matched pair are
                    // then compared ignoring case, so "ab1" and "AB1" count as equal.
                    TechnologyRegDump import = _technoImports.Find(match => match == technoRegDump);
                    if (import != null)
                    {
                        if (string.Compare(import.ActcutRscTechnoKey, technoRegDump.ActcutRscTechnoKey, true) != 0)
                        {
                            OnLogError(string.Format("{0} {1} : {2} {3}", ValvoNia.Base.Traduction.TradWord("KV_TECHNOLOGY"), technoRegDump.TechnoName, ValvoNia.Base.Traduction.TradWord("KV_KEY"), technoRegDump.ActcutRscTechnoKey));
                            if (Mode == DataCheckerMode.Fix)
                            {
                                // Only the in-memory entry changes; it is persisted by
                                // WriteTechnologiesRegDump because modified is set.
                                technoRegDump.ActcutRscTechnoKey = import.ActcutRscTechnoKey;
                                OnLogFixed(string.Format("{0} {1} : {2}", ValvoNia.Base.Traduction.TradWord("KV_TECHNOLOGY"), technoRegDump.TechnoName, ValvoNia.Base.Traduction.TradWord("KV_KEY_FIXED"), ValvoNia.Base.Localization.Messages.KV__FIXED_));
                                modified = true;
                                _fixedCount++;
                            }
                        }
                        else
                        {
                            // A matching entry with the same key is only logged as a confirmation.
                            OnLogFixed(string.Format("{0} {1} : {2}", ValvoNia.Base.Traduction.TradWord("KV_TECHNOLOGY"), technoRegDump.TechnoName, ValvoNia.Base.Localization.Messages.KV__FIXED_));
                        }
                    }
                    else
                    {
                        // A registry technology with no counterpart in CutMachine.xml is reported;
                        // it is removed only in Fix mode.
                        OnLogError(string.Format("{0} : {1}", ValvoNia.Base.Traduction.TradWord("KVM_MISSING_TECHNOLOGY"), technoRegDump.TechnoName));
                        if (Mode == DataCheckerMode.Fix)
                        {
                            if (toRemove == null)
                            {
                                toRemove = new List<TechnologyRegDump>();
                            }
                            toRemove.Add(technoRegDump);
                            OnLogFixed(string.Format("{0} : {1} ({2})", technoRegDump.TechnoName, ValvoNia.Base.Traduction.TradWord("KV_REMOVED"), ValvoNia.Base.Localization.Messages.KV__FIXED_));
                        }
                    }
                    _errorsCount++;
                    NbProcessed++;
                    OnProgressChanged(-1, GetTechnosProgressText());
                }

                // Each removed entry counts as one fix, and the list is flagged for rewriting.
                if (Mode == DataCheckerMode.Fix && toRemove != null)
                {
                    foreach (TechnologyRegDump removed in toRemove)
                    {
                        _fixedCount++;
                        regDumps.Remove(removed);
                    }
                    modified = true;
                }

                // Except reads regDumps in full before yielding anything, so adding to regDumps
                // inside this loop does not disturb the enumeration; it also yields each distinct
                // import only once.
                foreach (TechnologyRegDump missing in _technoImports.Except(regDumps))
                {
                    OnLogError(string.Format(ValvoNia.Base.Traduction.TradWord("KVM_MISSING_TECHNOLOGY") + " : " + missing.TechnoName));
                    _errorsCount++;
                    if (Mode == DataCheckerMode.Fix)
                    {
                        regDumps.Add(missing);
                        OnLogFixed(string.Format("{0} {1} : {2}", ValvoNia.Base.Traduction.TradWord("KV_ADDED"), missing.TechnoName, ValvoNia.Base.Localization.Messages.KV__FIXED_));
                        _fixedCount++;
                        modified = true;
                    }
                }

                // In Check mode an indexing problem is only logged; Fix mode flags the list so it
                // is written back below.
                if (!regDumps.IsProperlyIndexed())
                {
                    OnLogError(ValvoNia.Base.Traduction.TradWord("KVM_TECHNOLOGIES_NOT_INDEXED"));
                    if (Mode == DataCheckerMode.Fix)
                    {
                        modified = true;
                        OnLogFixed(string.Format("{0} : {1}", ValvoNia.Base.Traduction.TradWord("KV_REGISTRY"), ValvoNia.Base.Localization.Messages.KV__FIXED_));
                    }
                }

                // Every branch that sets modified runs only in Fix mode, so in Check mode nothing
                // is written to the registry.
                if (modified)
                {
                    SolrozoHelper.WriteTechnologiesRegDump(regDumps, true);
                }

                if (Mode == DataCheckerMode.Fix)
                {
                    // Runs on every Fix pass that reaches this point, whether or not the list
                    // changed.
                    SolrozoHelper.EnsureDefaultContext();
                }

                // A reload is requested only when the technology list was written, in Fix mode and
                // for non-Autocut versions.
                if (modified && Mode == DataCheckerMode.Fix && ActcutManager.DetectedVersion != ActcutVersion.Autocut)
                {
                    // In the admin application without administrator rights the editor is reloaded
                    // here and the RELOAD_RSC_EDITOR message is not sent.
                    if (ValvoNia.Base.Variables.AppName == ADMIN_APPLICATION_NAME && !CurrentUserIsAdministrator())
                    {
                        ReloadRscEditor();
                        return;
                    }
                    OnLog(LogEventType.Fixed, RELOAD_RSC_EDITOR, "");
                }
            }
        }

        /// <summary>
        /// Reads MetCommonDir, MetPath and CutmachRscPath from the current-user key and compares
        /// each case-insensitively with the expected folders normalised by AddSlashToDirectory;
        /// each mismatch logs an error, increments _updatedCount and makes the result false, and a
        /// missing key returns true without any check.
        /// </summary>
        private bool RepareCutMachinesRegistry(string metCommonDirectory, string upperDirectory)
        {
            bool success = true;
            try
            {
                using (RegistryKey technoRegKey = SolrozoPathHelper.GetRegistryKey(SolrozoPathHelper.SOLROZO_CURRENT_USER, SolrozoPathHelper.SOLROZO_REG +  ActcutManager.DetectedVersion.GetDescription()))
                {
                    if (technoRegKey != null)
                    {
                        string metCommonDir = StringFunctions.AddSlashToDirectory(metCommonDirectory);
                        string metPath = StringFunctions.AddSlashToDirectory(upperDirectory);
                        string cutmachRscPath = StringFunctions.AddSlashToDirectory(System.IO.Path.Combine(upperDirectory, "Rsc"));
                    
                        // A missing value comes back as null and Convert.ToString turns it into an
                        // empty string, which fails the comparison unless the expected path is
                        // empty too.
                        string storedMetCommonDir = Convert.ToString(technoRegKey.GetValue("MetCommonDir"));
                        string storedMetPath = Convert.ToString(technoRegKey.GetValue("MetPath"));
                        string storedCutmachRscPath = Convert.ToString(technoRegKey.GetValue("CutmachRscPath"));
                        technoRegKey.Close();

                        if (string.Compare(metCommonDir, storedMetCommonDir, true) != 0)
                        {
                            OnLogError(string.Format("{0} : {1}", ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Localization.Messages.INCORRECT_VALUE), storedMetCommonDir));
                            _updatedCount++;
                            success = false;
                        }

                        if (string.Compare(metPath, storedMetPath, true) != 0)
                        {
                            OnLogError(string.Format("{0} : {1}", ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Localization.Messages.INCORRECT_VALUE), storedMetPath));
                            _updatedCount++;
                            success = false;
                        }

                        if (string.Compare(cutmachRscPath, storedCutmachRscPath, true) != 0)
                        {
                            OnLogError(string.Format("{0} : {1}", ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Localization.Messages.INCORRECT_VALUE), storedCutmachRscPath));
                            _updatedCount++;
                            success = false;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return success;
        }

        /// <summary>
        /// Opens the current-user key read-only and checks AppPath against the base folder, MetPath
        /// against the Mettar folder, EngineRunType against engine as text ("0" by default) and,
        /// optionally, the unit value; a missing key returns true without any check.
        /// </summary>
        private bool CheckRegistryActcutCuttingUser(string metCommonDir, string upperDirectory, int engine = 0, bool checkUnits = true)
        {
            bool success = true;
            try
            {
                using (RegistryKey technoRegKey = Registry.CurrentUser.OpenSubKey(Constants.Actcut.SOLROZO_REG_ACTCUT_CURRENT_USER + ActcutManager.DetectedVersion.GetDescription()))
                {
                    if (technoRegKey != null)
                    {
                        string appPath = StringFunctions.AddSlashToDirectory(metCommonDir);
                        string metPath = StringFunctions.AddSlashToDirectory(upperDirectory);
                        string engineRunType = engine.ToString();

                        string storedAppPath = Convert.ToString(technoRegKey.GetValue("AppPath"));
                        string storedMetPath = Convert.ToString(technoRegKey.GetValue("MetPath"));
                        string storeddEngineRunType = Convert.ToString(technoRegKey.GetValue("EngineRunType"));

                        if (string.Compare(appPath, storedAppPath, true) != 0)
                        {
                            OnLogError(string.Format("{0}: {1}", ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Localization.Messages.INCORRECT_VALUE), storedAppPath));
                            _updatedCount++;
                            success = false;
                        }

                        // Unlike AppPath, MetPath need not match exactly: it passes when
                        // IsSubDirectoryOfOrSame holds for the two paths, while a blank stored
                        // value always fails.
                        if (string.IsNullOrWhiteSpace(storedMetPath) || !ValvoNia.Base.Directory.IsSubDirectoryOfOrSame(storedMetPath, metPath))
                        {
                            OnLogError(string.Format("{0}: {1}", ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Localization.Messages.INCORRECT_VALUE), storedMetPath));
                            _updatedCount++;
                            success = false;
                        }

                        if (string.Compare(engineRunType, storeddEngineRunType, true) != 0)
                        {
                            OnLogError(string.Format("{0}: {1}", "EngineRunType", storeddEngineRunType));
                            _updatedCount++;
                            success = false;
                        }

                        // The unit check is skipped when checkUnits is false or when the global
                        // unit is Unite.Null.
                        if (checkUnits && ValvoNia.Base.Param.Unite != ValvoNia.Base.Enums.Unite.Null)
                        {
                            string units = SolrozoPathHelper.GetUnitValue(ActcutManager.DetectedVersion);
                            // Registry.GetValue takes the full key name, which starts with the
                            // root hive, plus the unit subkey; a missing key or value gives null,
                            // which Convert turns into an empty string.
                            string actcutUnits = System.Convert.ToString(Registry.GetValue(technoRegKey.Name + SolrozoPathHelper.SOLROZO_REG_CURRENT_USER_UNITY, SolrozoPathHelper.SOLROZO_CURRENT_USER_UNITY, null));
                            if (string.Compare(units, actcutUnits, true) != 0)
                            {
                                OnLogError(string.Format("{0}: {1}", SolrozoPathHelper.SOLROZO_CURRENT_USER_UNITY, actcutUnits));
                                // A unit mismatch fails the check but, unlike the other
                                // mismatches, is not added to _updatedCount, so it neither enters
                                // the error total nor becomes a fix.
                                success = false;
                            }
                        }
                        technoRegKey.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return success;
        }

        /// <summary>
        /// For every machine name gathered from CutMachine.xml, scans all .mnu files in that
        /// workstation's resource folder and its subfolders with ReadIniFile; in Fix mode each file
        /// is rebuilt in a backup file that then replaces the original.
        /// </summary>
        private void RepareCutMachines()
        {
            List<string> wsNames = _wsUsedNames;
            // Nothing to scan when CutMachine.xml gave no usable name.
            if (wsNames != null && wsNames.Count == 0)
            {
                return;
            }

            OnLog(LogEventType.NORMAL, string.Empty, "");

            NbTotal = _wsUsedNames.Count;
            NbProcessed = 0;

            // Section markers "Met\" and "Prg\" on Windows; tag 1 is to be rooted at the
            // application path and tag 2 at the workstation's resource folder, both with a
            // trailing separator.
            string metTag = string.Format("{0}{1}", "Met", System.IO.Path.DirectorySeparatorChar);
            string prgTag = string.Format("{0}{1}", "Prg", System.IO.Path.DirectorySeparatorChar);
            Dictionary<int, string> tagsReplacement = new Dictionary<int, string>()
            {
                {1, metTag},
                {2, prgTag},
            };
            string tagPrefix = "** tag";
            string appPath = SolrozoPathHelper.GetAppPath(ActcutManager.DetectedVersion);

            foreach (string wsName in _wsUsedNames)
            {
                string upperDirectory = SolrozoPathHelper.GetWsResourcesPath(wsName);
                Dictionary<int, string> iniValues = new Dictionary<int, string>
                {
                    {1, appPath + System.IO.Path.DirectorySeparatorChar.ToString()},
                    {2, upperDirectory + System.IO.Path.DirectorySeparatorChar.ToString()},
                };

                // A missing resource folder is skipped silently but still advances the progress
                // count.
                if (System.IO.Directory.Exists(upperDirectory))
                {
                    // Verifie les fichiers présents dans le répertoire de travail [et les corrige]
                    string[] mnufiles = System.IO.Directory.GetFiles(upperDirectory, "*.mnu", System.IO.SearchOption.AllDirectories);
                    if (mnufiles != null && mnufiles.Length > 0)
                    {
                        foreach (string path in mnufiles)
                        {
                            try
                            {
                                // For "a.mnu" the rebuilt text goes to "a.mnu_backup", written
                                // with the reader's detected encoding so the replacement keeps it.
                                string backupfile = path + "_backup";
                                using (StreamReader reader = ValvoNia.Base.Tools.Encoding.OpenStreamReaderWithEncoding(path))
                                {
                                    StreamWriter writer = null;
                                    StringBuilder sb = null;

                                    // In Check mode writer and sb stay null, so ReadIniFile only
                                    // reports problems.
                                    if (Mode == DataCheckerMode.Fix)
                                    {
                                        writer = new System.IO.StreamWriter(backupfile, false, reader.CurrentEncoding);
                                        sb = new StringBuilder();
                                    }
                                    ReadIniFile(tagsReplacement, tagPrefix, iniValues, path, reader, sb);
                                    if (writer != null)
                                    {
                                        writer.Write(sb.ToString());
                                        writer.Flush();
                                        writer.Close();
                                        writer.Dispose();
                                        writer = null;
                                    }
                                    reader.Close();
                                }
                                // Copying happens after the using block has closed the reader, so
                                // the original file is no longer held open when it is overwritten.
                                if (Mode == DataCheckerMode.Fix)
                                {
                                    System.IO.File.Copy(backupfile, path, true);
                                    System.IO.File.Delete(backupfile);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure on one file is logged and the scan moves on to the
                                // next file.
                                OnLog(ex, "");
                            }
                        }
                    }
                }
                NbProcessed++;
                OnProgressChanged(-1, GetTechnosProgressText());
            }
        }

        /// <summary>
        /// Reads the file line by line: a line starting, after leading spaces, with "Met\" or
        /// "Prg\" is remembered, and if the very next line begins with "** tag" its path, spaces
        /// removed, must start with the matching root in iniValues; any other next line discards
        /// the remembered line. Every line, fixed or not, is appended to sb when sb is given.
        /// </summary>
        private void ReadIniFile(Dictionary<int, string> tagsReplacement, string tagPrefix, Dictionary<int, string> iniValues, string path, StreamReader reader, StringBuilder sb)
        {
            bool warnOnce = false;
            string inMetOrPrg = null;
            int replacementNumber = 0;

            while (!reader.EndOfStream)
            {
                string line = reader.ReadLine();

                // A line that starts with a marker always re-arms the check, even when one was
                // already pending.
                if (line.TrimStart().StartsWith(tagsReplacement[1]))
                {
                    replacementNumber = 1;
                    inMetOrPrg = line;
                }
                else if (line.TrimStart().StartsWith(tagsReplacement[2]))
                {
                    replacementNumber = 2;
                    inMetOrPrg = line;
                }
                else if (inMetOrPrg != null)
                {
                    if (line.TrimStart().StartsWith(tagPrefix))
                    {
                        // The trimmed line starts with the prefix, so this keeps everything after
                        // "** tag".
                        string fileLocation = line.TrimStart().Substring(line.TrimStart().IndexOf(tagPrefix) + tagPrefix.Length);

                        // suppression des caractères parasites
                        fileLocation = fileLocation.Replace(" ", string.Empty);

                        // Example: remembered line "Met\cut.ini", tag line "** tag C:\Old\cut.ini"
                        // and root "D:\App\" fail here, and Fix mode writes "**
                        // tagD:\App\cut.ini", the remembered line with its marker swapped for the
                        // root.
                        if (!fileLocation.StartsWith(iniValues[replacementNumber]))
                        {
                            // The file name is logged once per file, before its first wrong path.
                            if (warnOnce == false)
                            {
                                OnLog(LogEventType.NORMAL, "{0} : '{1}'", ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Localization.Messages.ERROR_IN_FILE__0), path);

                                warnOnce = true;
                            }

                            OnLogError(string.Format("{0} : {1}", ValvoNia.Base.Traduction.TradWord(LocalizationKeys.Generic.ERREUR), fileLocation));
                            _warningsCount++;
                            if (Mode == DataCheckerMode.Fix)
                            {
                                // Every occurrence of the marker in the remembered line is
                                // replaced, and carriage returns are stripped so AppendLine does
                                // not double the line break.
                                line = tagPrefix + inMetOrPrg.Replace(tagsReplacement[replacementNumber], iniValues[replacementNumber]).Replace("\r", string.Empty);
                                OnLogFixed(string.Format("{0} : '{1}'", line, ValvoNia.Base.Localization.Messages.FIXED_));
                                _fixedCount++;
                            }
                        }
                        // Only the single line right after a marker is checked.
                        inMetOrPrg = null;
                    }
                    else
                    {
                        inMetOrPrg = null;
                    }
                }
                if (sb != null)
                {
                    sb.AppendLine(line);
                }
            }
        }

        /// <summary>
        /// Runs this checker in a separate process through RunProcessManager, passing the company
        /// and the mode and relaying its messages through manager_MessageEvent; the result only
        /// tells whether starting it threw, not what that process found.
        /// </summary>
        private bool TryExecute()
        {
            bool result;
            try
            {
                using (RunProcessManager manager = new RunProcessManager())
                {
                    manager.MessageEvent += manager_MessageEvent;
                    PlateNestingTechnosCheckerArgs cutMachineArgs = new PlateNestingTechnosCheckerArgs();
                    cutMachineArgs.ProcessType = RunProgramProcess.PlateNestingTechnosChecker;
                    cutMachineArgs.CompanyId = CurrentCompany.ID;

                    // When the configured plate-nesting application name equals the
                    // Autocut-formatted resource application name, the delegated run is told to
                    // ignore Autocut.
                    if (ValvoNia.Base.Param.PlateNestingAppName == string.Format(Constants.Processes.ACTCUT_RSC_APPLICATION_NAME, ActcutVersion.Autocut))
                    {
                        cutMachineArgs.IgnoredActcutVersionList.Add(ActcutVersion.Autocut);
                    }

                    cutMachineArgs.CheckerMode = Mode;

                    ProgramManagerParam managerParams = new ProgramManagerParam();
                    managerParams.Processes.Add(cutMachineArgs);
                    manager.Start(managerParams, (int)ValvoNia.UI.Variables.SoftStyle, DisplayMode.Window, true, true);
                    manager.MessageEvent -= manager_MessageEvent;
                }
                result = true;
            }
            catch (Exception ex)
            {
                OnLog(ex, "");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Relays the delegated process's exceptions and log lines, turns Type None messages with a
        /// percentage of zero or more into progress updates, and turns a Fixed message equal to
        /// KV_AUTOCAD into _runProcess instead of logging it; null texts become empty strings.
        /// </summary>
        void manager_MessageEvent(object sender, MessageEventArgs e)
        {
            if (e.Exception != null)
            {
                OnLog(e.Exception, e.Exception.Message);
                return;
            }

            if (e.Type == LogEventType.None && e.Percent >= 0)
            {
                OnProgressChanged(e.Percent, e.Message);
                return;
            }

            if (e.Type == LogEventType.Fixed)
            {
                if (e.Message == ValvoNia.Base.Localization.Messages.KV_AUTOCAD)
                {
                    _runProcess = true;
                    return;
                }
            }
            OnLog(e.Type, e.Message ?? string.Empty, e.Value ?? string.Empty);
        }

        /// <summary>
        /// Only in Fix mode and for non-Autocut versions; it asks the editor for its cut-machine
        /// list and discards the result, and does nothing when no editor instance is available.
        /// </summary>
        private void ReloadRscEditor()
        {
            if (Mode == DataCheckerMode.Fix)
            {
                if (ActcutManager.DetectedVersion != ActcutVersion.Autocut)
                {
                    using (IRscEditorApplication rscEditor = ActcutManager.GetRscEditorInstance())
                    {
                        if (rscEditor == null)
                        {
                            return;
                        }
                        rscEditor.GetCutMachineList(true);
                    }
                }
            }
        }

        /// <summary>
        /// Autocut counterpart of the folder and registry checks, reported as four progress steps:
        /// the WPM configuration in the database against the workstation configuration, the general
        /// configuration, the custom fields, then a comparison of ERP and CAD workstation names.
        /// </summary>
        private void RepareWsPlmInCadSources()
        {
            OnLog(LogEventType.NORMAL, string.Empty, "");
            NbTotal = 4;
            NbProcessed = 0;
                                
            bool wouldFix = this.Mode == DataCheckerMode.Fix;

            using (DatabaseManagerApplicationProxy actcutWorkstations = new DatabaseManagerApplicationProxy(ActcutManager.GetDatabaseManagerApplicationInstance()))
            {
                if (actcutWorkstations != null)
                {
                    // TEST 1
                    OnLog(LogEventType.NORMAL, ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.HMI_TEST) + Keys.Colon + ValvoNia.Base.Traduction.TradWord(LocalizationKeys.Generic.KV_PARAMETERS) + Keys.EllipsisPoint, "");

                    // The serialized WPM configuration is read from the first row of the WPMConfig
                    // parameter; a missing row or a DBNull value is reported as a missing
                    // configuration.
                    Param_Table paramTable = Param_Factory.GetByParameterName(PARAM_CODE.WPMConfig);
                    Param_Row serializedWS = paramTable == null ? null : paramTable.FirstOrDefault();
                    if (serializedWS != null && serializedWS.PRM_X != DBNull.Value)
                    {
                        // Both directory keys are preset to empty strings before Deserialize fills
                        // them, and the resulting dictionary is handed to
                        // CheckWpmIniConfiguration.
                        Dictionary<string, string> values = new Dictionary<string, string>();
                        values.Add(WpmConfig.CUTTABLE_MACHINE_UPPER_DIRECTORY, string.Empty);
                        values.Add(WpmConfig.CUTTABLE_MACHINE_LOWER_DIRECTORY, string.Empty);

                        if (SolrozoHelper.Deserialize(serializedWS.PRM_X.ToStringValue(), values, true))
                        {
                            // KO
                            if (actcutWorkstations.Obj.CheckWpmIniConfiguration(wouldFix, false, values))
                            {
                                // A true result from CheckWpmIniConfiguration is treated as a
                                // failure, and both modes return here, skipping tests two to four
                                // and the final progress update.
                                OnLogError(ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KV_CUTTABLE_WORKSTATION_RESOURCE_KO));
                                if (wouldFix)
                                {
                                    OnLogFixed(ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Localization.Messages.KVM_FIX_READY_CROSS_CHECK_WITH_ENGINE));
                                    OnLogError(ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Localization.Messages.KVM_READY_TO_FIX));
                                    return;
                                }
                                OnLogError("Configuration WPM : KO");
                                return;
                            }
                            // OK
                            OnLogFixed(ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KV_CUTTABLE_WORKSTATION_RESOURCE_OK));
                        }
                        // cfg corrompue
                        else
                        {
                            OnLogError(ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KV_CUTTABLE_WORKSTATION_RESOURCE_KO)
                               + " - " + ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KV_WPM_CFG_LOADING_FAILED));
                        }
                    }
                    // pas de cfg en base
                    else
                    {
                        OnLogError(ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KV_CUTTABLE_WORKSTATION_RESOURCE_KO)
                           + " - " + ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KV_WPM_CFG_LOADING_MISSING));
                    }
                    OnProgressChanged(-1, GetTechnosProgressText());

                    // TEST 2
                    NbProcessed = 1;
                    OnLog(LogEventType.NORMAL, string.Empty, "");
                    OnLogFixed(ValvoNia.Base.Traduction.TradWord("KV_CONFIGURATION_TEST"));
                    OnLogFixed(" - " + ValvoNia.Base.Traduction.TradWord("KV_ENGINE_CONFIGURATION"));
                    OnLogFixed(" - " + ValvoNia.Base.Traduction.TradWord("KV_WORKSTATIONS_CONFIGURATION"));
                    // As with the WPM check, true means the configuration failed; in Fix mode the
                    // failure is also counted as a fix.
                    if (actcutWorkstations.Obj.CheckConfiguration(wouldFix))
                    {
                        _errorsCount++;
                        OnLogError(ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KV_CUTTABLE_WORKSTATION_RESOURCE_KO));
                        if (wouldFix)
                        {
                            _fixedCount++;
                        }
                    }
                    else
                    {
                        OnLogFixed(ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KV_CUTTABLE_WORKSTATION_RESOURCE_OK));
                    }
                    OnProgressChanged(-1, GetTechnosProgressText());

                    // TEST 3
                    NbProcessed = 2;
                    OnLog(LogEventType.NORMAL, ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.HMI_TEST) + Keys.Colon + ValvoNia.Base.Traduction.TradWord(LocalizationKeys.Generic.KV_USER_FIELDS), "");
                    // The proxy's message and error events are relayed only while
                    // CheckCustomFields runs, each with its own prefix.
                    actcutWorkstations.SolrozoMessage += actcutWorkstations_SolrozoMessage;
                    actcutWorkstations.Error += actcutWorkstations_Error;
                    // Here true means success, unlike the two previous checks.
                    if (actcutWorkstations.Obj.CheckCustomFields(wouldFix))
                    {
                        OnLogFixed(ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KV_CUTTABLE_WORKSTATION_RESOURCE_OK));
                    }
                    else
                    {
                        _errorsCount++;
                        OnLogError(ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.HMI_TEST) + " - " + ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KVM_CUSTOM_FIELDS_NOT_SET));
                        if (wouldFix)
                        {
                            _fixedCount++;
                        }
                    }
                    actcutWorkstations.SolrozoMessage -= actcutWorkstations_SolrozoMessage;
                    actcutWorkstations.Error -= actcutWorkstations_Error;

                    OnProgressChanged(-1, GetTechnosProgressText());
                    NbProcessed = 3;
                    OnLog(LogEventType.NORMAL, string.Empty, "");
                }
            }

            OnLog(LogEventType.NORMAL, string.Empty, "");

            // Only reached when the WPM test did not return early; the name comparison runs only
            // when an editor instance returns a list.
            using (IRscEditorApplication cutmachines = ActcutManager.GetRscEditorInstance())
            {
                List<string> cutMachinesNamesInCad = null;

                if (cutmachines != null)
                {
                    cutMachinesNamesInCad = cutmachines.GetCutMachineList(true);
                }

                if (cutMachinesNamesInCad != null)
                {
                    Ws_Table all = Ws_Factory.GetOnlyUsed(CurrentCompany.ID);
                    if (all != null)
                    {
                        // Uses the same workstation types as GetTechnologiesUpperDirectory; for
                        // example ERP {A, B, C} and CAD {B, C, D} give A for the first check, D
                        // for the second and B and C as common names.
                        List<string> cutMachinesNamesInErp = all.Where(ws => ws.WS_TYP.ToEnumType<WsType>() == WsType.NestingUpperRoom || ws.WS_TYP.ToEnumType<WsType>() == WsType.GeneratorCutMachines).Select(ws => ws.WS_NAM.ToString()).ToList();

                        OnLog(LogEventType.NORMAL, "{0} / {1}"
                            , ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.HMI_TEST)
                            , ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.HMI_CAD));

                        // CHECK 1
                        List<string> wsMismatches = cutMachinesNamesInErp.Except(cutMachinesNamesInCad).ToList();
                        // Except and Intersect compare names case-sensitively and drop duplicates;
                        // each check restarts the progress count, and an empty list leaves
                        // progress as it was.
                        NbTotal = wsMismatches.Count;
                        NbProcessed = 0;
                        foreach (string ws in wsMismatches)
                        {
                            OnLogError(ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KV_CUT_MACHINES__2) + Keys.Colon + ws);
                            _errorsCount++;
                            NbProcessed++;
                            OnProgressChanged(-1, GetTechnosProgressText());
                        }
                        OnLog(LogEventType.NORMAL, "{0} / {1}"
                            , ValvoNia.Base.Traduction.TradWord(LocalizationKeys.Generic.ERP)
                            , ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.HMI_CAD));

                        // CHECK 2
                        wsMismatches = cutMachinesNamesInCad.Except(cutMachinesNamesInErp).ToList();
                        NbTotal = wsMismatches.Count;
                        NbProcessed = 0;
                        foreach (string ws in wsMismatches)
                        {
                            this.OnLogError(ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KV_CUT_MACHINES__2) + Keys.Colon + ws);
                            _errorsCount++;
                            NbProcessed++;
                            OnProgressChanged(-1, GetTechnosProgressText());
                        }
                        OnLog(LogEventType.NORMAL, "{0} - {1}"
                            , ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KVM_OC_WORKSTATION_COMMON)
                            , ValvoNia.Base.Traduction.TradWord("KV_ERP_CAD"));

                        // CHECK 3
                        wsMismatches = cutMachinesNamesInErp.Intersect(cutMachinesNamesInCad).ToList();
                        NbTotal = wsMismatches.Count;
                        NbProcessed = 0;
                        foreach (string ws in wsMismatches)
                        {
                            this.OnLogFixed(ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KV_CUT_MACHINES__2) + Keys.Colon + ws);
                            NbProcessed++;
                            OnProgressChanged(-1, GetTechnosProgressText());
                        }
                    }
                }
                OnProgressChanged(-1, GetTechnosProgressText());
            }

            // Progress is forced to the four-step total at the end, whatever path was taken.
            NbTotal = 4;
            NbProcessed = 4;
            OnProgressChanged(-1, GetTechnosProgressText());
            OnLog(LogEventType.NORMAL, string.Empty, "");
        }

        private void actcutWorkstations_SolrozoMessage(string message)
        {
            OnLogFixed("[CheckCustomFields] " + message);
        }

        private void actcutWorkstations_Error(string message)
        {
            OnLogError("[Atcut_Workstations] " + message);
        }

        /// <summary>
        /// For each engine reported present, opens that engine's resource editor and compares its
        /// technology styles, position by position, with a fixed list of seven expected style
        /// names.
        /// </summary>
        private void RepareEngines()
        {
            string[] engines;

            OnLog(LogEventType.NORMAL, string.Empty, "");

            // With no engine the total stays 1, so the closing update shows "1 / 1".
            NbTotal = 1;
            NbProcessed = 0;

            engines = SolrozoHelper.GetPresentTechnologies(ActcutManager.DetectedVersion);
            if (engines != null && engines.Length != 0)
            {
                NbTotal = engines.Length;
                List<string> expectedWsForEngines = new List<string>()
                {
                    Constants.NestingAppStyle.AUTOCUT,
                    Constants.NestingAppStyle.OC_CUT,
                    Constants.NestingAppStyle.OC_CUT2,
                    Constants.NestingAppStyle.OC_CUT5,
                    Constants.NestingAppStyle.TRP_CUT,
                    Constants.NestingAppStyle.macfile, 
                    Constants.NestingAppStyle.macfile2000
                };

                foreach (string engine in engines)
                {
                    int i = 0;

                    using (IRscEditorApplication rscEditor = ActcutManager.GetRscEditorInstance(engine))
                    {
                        this.OnLog(LogEventType.NORMAL, "- " + ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KV_CUTTING_STYLE) + Keys.Colon + engine, "");
                        TechnoStyleList techns = rscEditor.GetTechnoStyleList();
                        if (techns != null && techns.Count > 0)
                        {
                            for (i = 0; i < techns.Count; i++)
                            {
                                string technoStyle = techns[i].Name;
                                string technoRef = "";

                                // Styles past the seventh position are compared with an empty
                                // reference, which a non-empty style always fails.
                                if (i < expectedWsForEngines.Count)
                                {
                                    technoRef = expectedWsForEngines[i];
                                }

                                // Functional error
                                if (!technoRef.Replace(" ", "").ToLower().Contains(technoStyle.Replace(" ", "").ToLower()))
                                {
                                    OnLogError("[OK] " + ValvoNia.Base.Traduction.TradWord(LocalizationKeys.Generic.KO) + Keys.Colon + technoStyle
                                         + Keys.Points + ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KVM_EXPECTED) + Keys.Colon + technoRef.Replace(" ", Keys.Points));
                                    _errorsCount++;
                                }
                                else
                                {
                                    OnLogFixed("[OK] " + ValvoNia.Base.Traduction.TradWord(LocalizationKeys.Generic.OK) + Keys.Colon + technoStyle);
                                }
                            }
                        }
                        else
                        {
                            OnLogError(ValvoNia.Base.Traduction.TradWord(LocalizationKeys.PlateNesting.KVM_EMPTY_USED_TECHNOLOGIES_LIST));
                            _errorsCount++;
                        }
                        // Progress advances once per engine, not once per style.
                        int stepCount = NbProcessed;
                        NbProcessed = stepCount + 1;
                        OnProgressChanged(-1, GetTechnosProgressText());
                    }
                }
            }
            NbProcessed = NbTotal;
            OnProgressChanged(-1, GetTechnosProgressText());
            OnLog(LogEventType.NORMAL, string.Empty, "");
        }

        #endregion

        /// <summary>
        /// Runs the whole check: in the admin application without Windows administrator rights it
        /// first tries to delegate through TryExecute; on success it reloads remoting in a 64-bit
        /// process, reloads the editor if the delegated run asked for it, and returns without a
        /// summary. If delegation fails, or is not needed, the checks run here in order, and any
        /// exception is logged and aborts the run.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute ad = ApplicationProcessTools.GetDescription(GetType());
            OnStarted(string.Format(ApplicationProcessTools.APPLICATION_PROCESS_STEP_NAME_ADAPTER, ValvoNia.Base.Traduction.TradWord(ad.Category), ValvoNia.Base.Traduction.TradWord(ad.DisplayName)));

            bool continues = false;

            try
            {
                OnInitializing(ValvoNia.Base.Traduction.TradWord(LocalizationKeys.KV.KV_PREPARATION));

                // This process require admin right to modify registry
                if (ValvoNia.Base.Variables.AppName == ADMIN_APPLICATION_NAME && CurrentUserIsAdministrator() == false)
                {
                    // The assignment inside the condition records whether delegation succeeded,
                    // which the finally block uses to decide whether to print the summary.
                    if (continues = TryExecute())
                    {
                        if (Environment.Is64BitProcess)
                        {
                            ValvoNia.Base.Remoting.RemotingManager.Load(false);
                            if (ValvoNia.Base.Remoting.RemotingManager.IsLoaded)
                            {
                                if (ValvoNia.Base.Remoting.RemotingManager.RemotingControl != null)
                                {
                                    ValvoNia.Base.Remoting.RemotingManager.RemotingControl.SetUnite(ValvoNia.Base.Param.Unite);
                                }
                            }
                        }                       
                        if (ActcutManager.DetectedVersion != ActcutVersion.Autocut)
                        {
                            if (_runProcess)
                            {
                                ReloadRscEditor();
                            }
                        }
                        // Returning here still runs the finally block, where continues being true
                        // skips the error and fix totals.
                        return;
                    }
                }
                // RepareCutMachinesDirectory must come first, since the two following steps read
                // the lists it fills.
                if (ActcutManager.DetectedVersion != ActcutVersion.Autocut)
                {
                    RepareCutMachinesDirectory();
                    RepareTechnologyRegistries();
                    RepareCutMachines();
                }
                else
                {
                    RepareWsPlmInCadSources();
                }
                RepareEngines();

                // After a Fix run in which every step returned normally, HasErrors reports false
                // even though errors were logged.
                if (Mode == DataCheckerMode.Fix && _hasErrors)
                {
                    _hasErrors = false;
                }
            }
            catch (Exception ex)
            {
                // The summary in the finally block is still printed after an abort.
                OnLog(ex, "");
                OnAborted(ex);
            }
            finally
            {
                if (!continues)
                {
                    OnProgressChanged(100, "");

                    if (_warningsCount > 0)
                    {
                        OnLog(LogEventType.NORMAL, string.Empty, "");
                    }
                    // Example: 2 errors, 3 registry mismatches and 1 wrong tag path print a total
                    // of 6; the fix count follows only in Fix mode.
                    int total = _errorsCount + _updatedCount + _warningsCount;
                    OnLogFixed("\t" + total.ToString() + " " + ValvoNia.Base.Traduction.TradWord(LocalizationKeys.Generic.ERRORS));
                    if (Mode == DataCheckerMode.Fix)
                    {
                        OnLogFixed("\t" + _fixedCount.ToString() + " " + ValvoNia.Base.Traduction.TradWord(LocalizationKeys.Generic.CORRECTIONS));
                    }
                }
                if (IsBusy)
                    OnCompleted(ValvoNia.Base.Traduction.TradWord(LocalizationKeys.Generic.PROCESS_COMPLETE));
            }
        }
    }
}
