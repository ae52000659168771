using System;
using System.Diagnostics;
using System.IO;
using Jalvavel.Processes.ProgramManager.Params;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.ProgramManager
{
    /// <summary>
    /// Starts Jalvavel.Run (the program beside this one) on a process file written from the parameters, waits for
    /// it to end and reports the start and the end through MessageEvent. The arguments are named by the
    /// descriptions of RunProgramParam (-params=file -displayMode=n -SoftStylePlm=n -namedPipeFeedback=0|1
    /// -AdminMode=0|1). The named-pipe library that Jalvavel.Run pushes its messages through is in no part, so
    /// those messages are not relayed here.
    /// </summary>
    public sealed class RunProcessManager : IDisposable
    {
        /// <summary>File name of the program that runs the process file.</summary>
        public const string RunProgramName = "Jalvavel.Run.exe";

        private string processFile;

        /// <summary>Messages about the run.</summary>
        public event MessageEventHandler MessageEvent;

        /// <summary>
        /// Writes the processes to a process file, runs Jalvavel.Run on it and waits until it ends. The names of the
        /// two flags are chosen: they are handed on as the namedPipeFeedback and AdminMode arguments.
        /// </summary>
        public void Start(ProgramManagerParam param, int softStyle, DisplayMode displayMode = DisplayMode.Hide, bool namedPipeFeedback = false, bool adminMode = false)
        {
            this.DeleteProcessFile();
            this.processFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            if (!ProgramManagerParam.WriteInFile(param, this.processFile))
            {
                throw new IOException("The process file could not be written: " + this.processFile);
            }

            var arguments = string.Join(" ",
                Argument(RunProgramParam.Params, this.processFile),
                Argument(RunProgramParam.DisplayMode, ((int)displayMode).ToString()),
                Argument(RunProgramParam.SoftStylePlm, softStyle.ToString()),
                Argument(RunProgramParam.NamedPipeFeedback, namedPipeFeedback ? "1" : "0"),
                Argument(RunProgramParam.AdminMode, adminMode ? "1" : "0"));
            var startInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RunProgramName), arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = displayMode == DisplayMode.Hide,
                WindowStyle = displayMode == DisplayMode.Hide ? ProcessWindowStyle.Hidden
                    : displayMode == DisplayMode.WindowMinimized ? ProcessWindowStyle.Minimized : ProcessWindowStyle.Normal
            };

            this.OnMessage(new MessageEventArgs(LogEventType.Information, "Start " + RunProgramName, arguments));
            using (var process = Process.Start(startInfo))
            {
                process.WaitForExit();
                this.OnMessage(new MessageEventArgs(LogEventType.Information, RunProgramName + " ended", process.ExitCode.ToString()));
            }
        }

        /// <summary>Deletes the process file of the last run.</summary>
        public void Dispose()
        {
            this.DeleteProcessFile();
        }

        private static string Argument(RunProgramParam name, string value)
        {
            return "\"-" + name.GetDescription() + "=" + value + "\"";
        }

        private void DeleteProcessFile()
        {
            if (this.processFile != null && File.Exists(this.processFile))
            {
                File.Delete(this.processFile);
            }
            this.processFile = null;
        }

        private void OnMessage(MessageEventArgs e)
        {
            this.MessageEvent?.Invoke(this, e);
        }
    }
}
