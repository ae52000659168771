namespace Jalvavel.Processes.Base.ScriptRunner
{
    /// <summary>
    /// In no part; written from its callers: what a PowerShell script run hands back.
    /// </summary>
    public class PowerShellScriptRunnerProcessResult
    {
        public int ExitCode { get; set; }

        public string StandardOutput { get; set; }

        public string StandardError { get; set; }
    }
}
