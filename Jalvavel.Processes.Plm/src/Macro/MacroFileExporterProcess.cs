/*
 * Runs a macro-file export as an application process. OnRun builds a MacroFileReference for the
 * requested file type, fills it from the database using WsId and PrfCod, and reports success only
 * through param.Result. Callers read the loaded data afterwards through MacroFile or
 * GetMacroIniFileBuffer. Before any run, these give null and an empty string.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Macro.Ini;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;


namespace Jalvavel.Processes.Plm.Macro
{
    public  class MacroFileExporterProcess : ApplicationProcess<MacroFileExporterArgs, bool>
    {
        private bool _advancedLog;
        private MacroFileReference _macroFileReference;
        public override string Name
        {
            get { return @"MacroFileExporterProcess"; }
        }

        /// <summary>
        /// Get MacroFile after load
        /// </summary>
        public MacroFileReference MacroFile
        {
            get { return _macroFileReference; }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public MacroFileExporterProcess()
        {
            _advancedLog = false;
            _macroFileReference = null;
        }

 
        /// <summary>
        /// Run Prcoess
        /// </summary>
        protected override void OnRun(RunParam<MacroFileExporterArgs, bool> param)
        {
            try
            {
                OnProgressChanged(-1, string.Empty);

                // Copied first so the catch block knows whether to log the exception message; if
                // reading param.Args itself throws, the flag keeps its earlier value.
                _advancedLog = param.Args.AdvancedLogs;

                // A new reference is made on every run, so it replaces the previous one, and it
                // stays in place even if the load below throws.
                _macroFileReference = new MacroFileReference(string.Empty, param.Args.MacroFileType, true);

                _macroFileReference.LoadFromDataBase(param.Args.WsId, param.Args.PrfCod);

                param.Result = true;
            }
                // ReSharper disable once CatchAllClause
            catch (Exception ex)
            {
                // Exceptions are swallowed. The short error entry is always written, the message
                // only with advanced logs, and the caller sees just a false result.
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, Name + " [Run]", "", "");
                if (_advancedLog) ValvoNia.Base.Log.WriteLog(LogEventType.Error, @"[ApplicationProcess - Exception]  : " + ex.Message, "", "");
                param.Result = false;
            }
            
        }


        protected override void OnCancel()
        {
            base.OnCancel();
        }



        public string GetMacroIniFileBuffer()
        {

            // Covers both a process that has not run and a reference without loaded data; the
            // buffer is built for the reference's own file type.
            return _macroFileReference?.MacroFileData != null
                ? _macroFileReference.MacroFileData.GetBuffer(_macroFileReference.MacroFileType)
                : string.Empty;
        }


    }
}
