/*
 * Binds the PowerShell script runner process to its RunProgramProcess identifier, and the
 * GetNewProcess override returns a new PowerShellScriptRunnerProcess built without any constructor
 * arguments.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Base.ScriptRunner;
using Jalvavel.Processes.ProgramManager;

namespace Jalvavel.Run.Runner
{
    public class PowerShellScriptRunnerProcessRunner : BaseProcess<PowerShellScriptRunnerProcess>
    {
        public PowerShellScriptRunnerProcessRunner()
            : base(RunProgramProcess.PowerShellScriptRunnerProcess)
        {

        }

        protected override PowerShellScriptRunnerProcess GetNewProcess()
        {
            return new PowerShellScriptRunnerProcess();
        }
    }
}
