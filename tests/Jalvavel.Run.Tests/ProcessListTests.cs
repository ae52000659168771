using System.Collections.Generic;
using Jalvavel.Processes;
using Jalvavel.Processes.ProgramManager;
using Jalvavel.Processes.ProgramManager.Params;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Run.Tests
{
    /// <summary>
    /// ProcessList runs each process of a process file through the runner of its type.
    /// </summary>
    public class ProcessListTests
    {
        static ProcessListTests()
        {
            // The process arguments ask the licence manager for the customer name; SPID=0 keeps it off the Sentinel
            // library, which is not on this machine (no licence is granted).
            System.Environment.SetEnvironmentVariable("SPID", "0");
        }

        [Fact]
        public void A_process_type_without_a_runner_is_refused_and_the_next_one_runs_through_its_runner()
        {
            var unknown = new ProcessArgs { ProcessType = RunProgramProcess.RestoreProgram };
            var reset = new ResetRabbitMQServiceArgs { ServerName = "127.0.0.1", UserName = "guest", Password = "guest" };
            reset.AppVHosts.Add("/");
            var progress = new List<string>();
            var logs = new List<LogEventArgs>();

            using (var list = new ProcessList())
            {
                list.ProgressChanged += (s, e) => progress.Add(e.StatusText);
                list.Log += (s, e) => logs.Add(e);
                list.Run(new ProcessListArgs(new ProcessArgs[] { unknown, reset }));
            }

            Assert.Null(ProcessList.GetProcess(RunProgramProcess.RestoreProgram));
            Assert.Equal(LogEventType.Error, logs[0].Type);
            Assert.Equal("Unknown process", logs[0].Message);
            // The reset process's own steps, handed on by its runner: no Windows service here, so it cannot restart it.
            Assert.Contains("Start process", progress);
            Assert.Contains("Erreur lors du démarrage du service", progress);
            Assert.Contains(logs, l => l.Type == LogEventType.Error && l.Message == "Erreur sur le démarrage du service");
        }

        [Fact]
        public void The_memory_dump_runs_through_its_runner_and_writes_no_file_when_no_controller_answers()
        {
            // No controller library (MT_CLIENT) and no controller on this machine: the connection fails and is logged.
            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "wsdump-" + System.Guid.NewGuid() + ".txt");
            var dump = new WsMemoryDumpArgs { IpAdresse = "127.0.0.1", FileName = file };
            var logs = new List<LogEventArgs>();

            using (var list = new ProcessList())
            {
                list.Log += (s, e) => logs.Add(e);
                list.Run(new ProcessListArgs(new ProcessArgs[] { dump }));
            }

            Assert.NotNull(ProcessList.GetProcess(RunProgramProcess.WsMemoryDump));
            Assert.DoesNotContain(logs, l => l.Message == "Unknown process");
            Assert.False(System.IO.File.Exists(file));
        }
    }
}
