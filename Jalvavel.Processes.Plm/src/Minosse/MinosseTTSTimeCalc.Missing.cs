// The run of the DDDMachineNC simulator that MinosseTTSTimeCalc calls and that no piece declares; written from the class's
// own fields, constants and handlers.
namespace Jalvavel.Processes.Plm.Minosse
{
    using System.Diagnostics;
    using System.Threading;

    public partial class MinosseTTSTimeCalc
    {
        /// <summary>Writes the parameter list file for the prefix, runs the simulator's console program on it (its output and
        /// errors are logged by OutputDataReceived, which counts the two streams down) and keeps its exit code.
        /// The command line is the execute switch with the parameter file and the console switch (chosen: no caller shows
        /// the order).</summary>
        private void StartDDDMachineNC(string prefix)
        {
            this.CreateParamListFile(prefix);
            var startInfo = this.dddMachineNCProcess.StartInfo;
            startInfo.Arguments = string.Format("{0} \"{1}\" {2} {3}", dddMachineNCExecuteSwitch, this.paramListFilePath, dddMachineNCConsoleSwitch, dddMachineNCConsoleSwitchValue);
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            this.dddMachineNCProcess.OutputDataReceived -= this.OutputDataReceived;
            this.dddMachineNCProcess.ErrorDataReceived -= this.OutputDataReceived;
            this.dddMachineNCProcess.OutputDataReceived += this.OutputDataReceived;
            this.dddMachineNCProcess.ErrorDataReceived += this.OutputDataReceived;
            using (this.cde = new CountdownEvent(2))
            {
                this.dddMachineNCProcess.Start();
                this.dddMachineNCProcess.BeginOutputReadLine();
                this.dddMachineNCProcess.BeginErrorReadLine();
                this.dddMachineNCProcess.WaitForExit();
                this.cde.Wait();
                this.dddMachineNCProcess.CancelOutputRead();
                this.dddMachineNCProcess.CancelErrorRead();
            }
            this.exitCode = this.dddMachineNCProcess.ExitCode;
        }
    }
}
