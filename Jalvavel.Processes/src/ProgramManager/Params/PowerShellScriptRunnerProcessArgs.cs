/*
 * Holds the path and argument string of a script to run, and tags itself as the PowerShell script
 * runner process kind.
 */
namespace Jalvavel.Processes.ProgramManager.Params
{
    using ValvoNia.Base.Enums;
    using System;

    [Serializable]
    public class PowerShellScriptRunnerProcessArgs : ProcessArgs
    {
        private string _scriptPath;
        private string _scriptArguments;

        public string ScriptPath
        {
            get { return _scriptPath; }
            set { _scriptPath = value; }
        }

        public string ScriptArguments
        {
            get { return _scriptArguments; }
            set { _scriptArguments = value; }
        }

        /// <summary>
        /// Tagging the kind here means every new instance is already identified before any property
        /// is filled.
        /// </summary>
        public PowerShellScriptRunnerProcessArgs()
        {
            ProcessType = RunProgramProcess.PowerShellScriptRunnerProcess;
        }
    }
}
