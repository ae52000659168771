using System.Collections.Generic;
using System.IO;
using Jalvavel.Processes;
using Jalvavel.Processes.ProgramManager;
using Jalvavel.Processes.ProgramManager.Params;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Run.Tests
{
    /// <summary>
    /// The broker activation, database backup and PowerShell script runners, each run from a process file's arguments
    /// through ProcessList as the program does.
    /// </summary>
    public class ServiceRunnerTests
    {
        static ServiceRunnerTests()
        {
            // The process arguments ask the licence manager for the customer name; SPID=0 keeps it off the Sentinel library.
            System.Environment.SetEnvironmentVariable("SPID", "0");
        }

        private static System.Exception Run(ProcessArgs args, List<LogEventArgs> logs, List<string> progress)
        {
            using (var list = new ProcessList())
            {
                list.Log += (s, e) => logs.Add(e);
                list.ProgressChanged += (s, e) => progress.Add(e.StatusText);
                try
                {
                    list.Run(new ProcessListArgs(new[] { args }));
                }
                catch (System.Exception ex)
                {
                    return ex;
                }
            }
            return null;
        }

        [Fact]
        public void Activation_runs_through_its_runner_and_finds_the_broker_of_the_process_file()
        {
            // The broker the CI starts on this machine (default guest account), named by the process file.
            var args = new ActivateRabbitMQServiceArgs { ServerName = "127.0.0.1", UserName = "guest", Password = "guest" };
            args.AppVHosts.Add("/");
            var logs = new List<LogEventArgs>();
            var progress = new List<string>();

            var error = Run(args, logs, progress);

            Assert.Null(error);
            Assert.Contains("Serveur Rabbit démarré", progress);
            Assert.Contains(logs, l => l.Type == LogEventType.Info && l.Message == "Le serveur Rabbit est démarré");
        }

        [Fact]
        public void Backup_runs_through_its_runner_removes_the_old_archive_and_stops_at_the_database_backup()
        {
            var folder = Path.Combine(Path.GetTempPath(), "backup-" + System.Guid.NewGuid());
            Directory.CreateDirectory(folder);
            var archive = Path.Combine(folder, "old.spbak");
            File.WriteAllText(archive, "stale");
            var args = new BackupToSteelProcessArgs { BackupFolder = folder, BackupFileName = "old.spbak" };
            var logs = new List<LogEventArgs>();

            var error = Run(args, logs, new List<string>());
            bool archiveLeft = File.Exists(archive);
            Directory.Delete(folder, true);

            // The archive of the same name goes first; the database backup file is named by a hidden string (Files.RootParameters),
            // whose refusal the process logs and throws on, before any SQL Server call.
            Assert.False(archiveLeft);
            Assert.Contains(logs, l => l.Message == "GENERATION DE LA BASE...");
            Assert.IsType<System.NotSupportedException>(error);
            Assert.Contains(logs, l => l.Message == error.Message);
        }

        [Fact]
        public void The_script_runner_hands_the_script_and_its_arguments_to_the_interpreter()
        {
            var script = Path.Combine(Path.GetTempPath(), "script-" + System.Guid.NewGuid() + ".ps1");
            var args = new PowerShellScriptRunnerProcessArgs { ScriptPath = script, ScriptArguments = "-Name x" };
            var logs = new List<LogEventArgs>();

            var error = Run(args, logs, new List<string>());

            // No powershell.exe on this machine: its start is refused, naming the command line built from the script argument.
            Assert.Contains(logs, l => l.Message == "Run script" && l.Value == script);
            Assert.IsType<System.ComponentModel.Win32Exception>(error);
            Assert.Contains("-File \"" + script + "\" -Name x", error.Message);
        }
    }
}
