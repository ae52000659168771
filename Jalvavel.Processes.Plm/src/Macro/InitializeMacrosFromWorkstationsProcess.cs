/*
 * Imports macro files for workstations while holding an exclusive database lock.
 * LoadMacroFileReference finds the workstations linked to the main COR tooling and groups their
 * macro import file references by workstation id. ImportWSFilenameMacroFiles then runs one
 * MacroFileImporterProcess per workstation, updating progress and checking Cancel before each one.
 * OnRun turns the collected exceptions into the result. The exception and message fields are not
 * cleared at the start of OnRun, so they hold everything gathered since the instance was created.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Single;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Macro.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using Directory = System.IO.Directory;
using System.Linq;
using Jalvavel.Pni;
using ValvoNia.Cn;
using ValvoNia.UI;

namespace Jalvavel.Processes.Plm.Macro
{
    public class InitializeMacrosFromWorkstationsProcess : ApplicationProcess<InitializeMacrosFromWorkstationsProcessArgs, InitializeMacrosFromWorkstationsProcessResult>
    {
        public override string Name => "InitializeMacrosFromWorkstationsProcess";

        #region Private members
        /// <summary>
        /// Copied from the arguments at the start of OnRun; it controls extra error detail and
        /// whether importer log events are forwarded.
        /// </summary>
        private bool advancedLogs = false;
        /// <summary>
        /// Stays null until AddLocks returns, so if AddLocks itself throws, the finally block
        /// releases nothing.
        /// </summary>
        private string lockToken;
        private string baseMacroImageFolderPath;
        /// <summary>
        /// Holds importer failures and caught exceptions; any entry makes OnRun build a failure
        /// result.
        /// </summary>
        private List<Exception> exceptions = new List<Exception>();
        /// <summary>
        /// Holds the one-time reference-state warning plus importer messages merged with Union,
        /// which drops duplicate strings.
        /// </summary>
        private List<string> warningAndErrorMessages = new List<string>();
        #endregion

        #region Public methods

        protected override void OnRun(RunParam<InitializeMacrosFromWorkstationsProcessArgs, InitializeMacrosFromWorkstationsProcessResult> param)
        {
            InitializeMacrosFromWorkstationsProcessResult result = null;
            this.advancedLogs = param.Args.AdvancedLogs;
            try
            {
                // Lock the database exclusively
                this.lockToken = MacroProcessHelper.AddLocks();

                this.baseMacroImageFolderPath = MacroProcessHelper.BaseMacroImageFolderPath;
                // CreateDirectory also creates any missing parent folders of the path.
                if (Directory.Exists(baseMacroImageFolderPath) == false)
                {
                    Directory.CreateDirectory(baseMacroImageFolderPath);
                }

                // Import the workstation macro files
                ImportWSFilenameMacroFiles();

                if (this.exceptions.Count() > 0)
                {
                    result = new InitializeMacrosFromWorkstationsProcessResult(this.exceptions.ToArray(), param.Args);
                }
                else
                {
                    result = new InitializeMacrosFromWorkstationsProcessResult(param.Args);
                }
            }
            catch (Exception exc)
            {
                // Failures inside a single workstation import are caught in the loop, so this
                // handler only sees errors such as locking, creating the folder or loading the
                // references.
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, Name + " : " + "Error in the process", "", "");
                if (this.advancedLogs)
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.Error, "Error : " + exc.Message, "", "");
                }
                this.exceptions.Add(exc);
                result = new InitializeMacrosFromWorkstationsProcessResult(this.exceptions.ToArray(), param.Args);
            }
            finally
            {
                // Release the database lock
                if (this.lockToken != null)
                {
                    MacroProcessHelper.ReleaseAllLocks(this.lockToken);
                }
            }
            // The result is published only after the finally block has released the lock; the
            // following -1 is the value also used to set the progress bar to indeterminate.
            param.Result = result;
            this.OnProgressChanged(-1, "");
        }

        #endregion

        /// <summary>
        /// Import les fichers macros spéciaux identifé par une métadonnée FileName Macro_Import. Elles sont associées à une station de travail.
        /// </summary>
        /// <returns></returns>
        private bool ImportWSFilenameMacroFiles()
        {
            // Overwritten on each workstation, so it returns the most recent importer outcome; it
            // stays false for an empty dictionary and is set to false on cancellation.
            bool result = false;

            // Charger la liste des postes de travail
            Dictionary<int, List<MacroFileReference>> macroFileReferences = LoadMacroFileReference();

            // Raz nombre d'éléments à traiter
            base.NbTotal = macroFileReferences.Values.Count;
            // Ensures the reference-state warning is recorded and logged at most once per call,
            // however many workstations have bad references.
            bool errorWarningAdded = false;

            // Parcourir les postes de travail du dictionaire
            foreach (KeyValuePair<int, List<MacroFileReference>> listeMacroFile in macroFileReferences)
            {
                int IdWs = listeMacroFile.Key;
                MacroFileReference[] macroFileReferenceList = listeMacroFile.Value.ToArray<MacroFileReference>();
                // A workstation with a reference in error or not Ok still goes on to the import
                // below; only the warning is raised.
                if (macroFileReferenceList.Any(macroFileReference => macroFileReference.Error != null || macroFileReference.State != MacroFileReferenceState.Ok))
                {
                    if (errorWarningAdded == false)
                    {
                        string message = "Macro_ERROR_DUPLICATION_D'UNE_MACRODUCTION";
                        this.warningAndErrorMessages.Add(message);
                        OnLog(LogEventType.Warning, message);
                        errorWarningAdded = true;
                    }
                }
                MacroFileImporterArgs args = new MacroFileImporterArgs(macroFileReferenceList, IdWs, true);

                try
                {
                    // Cancel is checked before each workstation; the break still runs the finally
                    // block, so the cancelled step is counted in NbProcessed.
                    if (base.Cancel == false)
                    {
                        using (MacroFileImporterProcess importerProcess = new MacroFileImporterProcess())
                        {
                            // The handler is attached before Run, so every message from the run
                            // passes through the ImporterProcess_Log filter.
                            importerProcess.Log += ImporterProcess_Log;
                            result = importerProcess.Run(args);
                            if (result == false)
                            {
                                this.exceptions.Add(importerProcess.Exception);
                                // The importer messages are merged into warningAndErrorMessages.
                                this.warningAndErrorMessages = this.warningAndErrorMessages.Union(importerProcess.WarningAndErrorMessages).ToList();
                            }
                        }
                    }
                    else
                    {
                        result = false;
                        break;
                    }
                }
                catch (Exception exc)
                {

                    // The exception is logged and kept, and the loop moves on to the next
                    // workstation.
                    OnLog(exc);
                    this.exceptions.Add(exc);
                }
                finally
                {
                    base.NbProcessed++;
                    // NbTotal = 0, en cas permet de mettre la barre de progression en indeterminer
                    if (base.NbTotal == 0)
                    {
                        base.OnProgressChanged(-1, "");
                    }
                    // Integer percentage, for example 3 processed out of 4 gives 3 * 100 / 4 = 75.
                    base.OnProgressChanged((int)(base.NbProcessed * 100 / base.NbTotal), "");
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a map from workstation id to its macro file references, or an empty map when no
        /// workstation matches the COR main tooling.
        /// </summary>
        private Dictionary<int, List<MacroFileReference>> LoadMacroFileReference()
        {
            var workstations = Tooling_Row.GetListForMainTooling(ValvoNia.Base.Enums.Usinage.COR, true);
            var dtWs = Ws_Factory.GetWsByTolCor(workstations.Select(v => (int)v).ToList());
            if (dtWs == null || (dtWs.Rows.Count == 0))
            {
                return new Dictionary<int, List<MacroFileReference>>();
            }
            // The workstation ids read here select the rows that carry Macro_Import filename
            // metadata.
            var ids = dtWs.Select().Select(value => (int)value["Id"]).ToList();
            var macrosWS = Ws_Factory.GetWsWithMacroFilenameImport(ids);

            Dictionary<int, List<MacroFileReference>> wsMacroReferences = new Dictionary<int, List<MacroFileReference>>();
            List<MacroFileReference> macrosReferences = new List<MacroFileReference>();

            foreach (System.Data.DataRow row in macrosWS.Rows)
            {
                var idWs = row["Id_Ws"].ToInt32(0);
                var macroFileType = row["MacroImport_Filename_MacroType"].ToEnumType<MacroFileType>();
                // Each macro type gets one shared MacroFileReference, so
                // GetMacroFileReferenceFromBaseFolder runs once per type and workstations with the
                // same type share the same instance.
                MacroFileReference macroFileReference = macrosReferences.Find(item => item.MacroFileType == macroFileType);
                if (macroFileReference == null)
                {
                    macroFileReference = MacroFileReference.GetMacroFileReferenceFromBaseFolder(macroFileType, false);
                    macrosReferences.Add(macroFileReference);
                }
                // Groups the rows by workstation; a repeated row for the same workstation and type
                // adds the same reference a second time.
                if (wsMacroReferences.ContainsKey(idWs) == false)
                {
                    wsMacroReferences[idWs] = new List<MacroFileReference>();
                }
                wsMacroReferences[idWs].Add(macroFileReference);
            }

            return wsMacroReferences;
        }

        /// <summary>
        /// Forwards an importer log event only when advanced logs are on and the event is neither
        /// Information nor Error, so a Warning gets through.
        /// </summary>
        private void ImporterProcess_Log(object sender, LogEventArgs e)
        {
            if (this.advancedLogs == false)
            {
                return;
            }
            if (e.Type == LogEventType.Information)
            {
                return;
            }
            if (e.Type == LogEventType.Error)
            {
                return;
            }
            OnLog(sender, e);
        }
    }
}
