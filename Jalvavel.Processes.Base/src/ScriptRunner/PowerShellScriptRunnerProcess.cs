using System.Diagnostics;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.ProgramManager.Params;

namespace Jalvavel.Processes.Base.ScriptRunner
{
    /// <summary>
    /// In no part; written from its callers (082's CertificateClientChecker, 053's WebviewHelper, 150's runner): runs the
    /// PowerShell script of the arguments with its arguments, waits for it and hands back its exit code and outputs.
    /// </summary>
    public class PowerShellScriptRunnerProcess : ApplicationProcess<PowerShellScriptRunnerProcessArgs, PowerShellScriptRunnerProcessResult>
    {
        public PowerShellScriptRunnerProcess()
        {
            TradStatus = false;
        }

        public override string Name
        {
            get { return "PowerShell script"; }
        }

        protected override void OnRun(RunParam<PowerShellScriptRunnerProcessArgs, PowerShellScriptRunnerProcessResult> param)
        {
            OnLog(LogEventType.Information, "Run script", param.Args.ScriptPath);
            var startInfo = new ProcessStartInfo("powershell.exe", string.Format("-NoProfile -ExecutionPolicy Bypass -File \"{0}\" {1}", param.Args.ScriptPath, param.Args.ScriptArguments))
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(startInfo))
            {
                var standardError = process.StandardError.ReadToEndAsync();
                var result = new PowerShellScriptRunnerProcessResult();
                result.StandardOutput = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                result.StandardError = standardError.Result;
                result.ExitCode = process.ExitCode;
                param.Result = result;
            }
        }
    }
}
