using System.Collections.Generic;
using Jalvavel.Processes;
using Jalvavel.Processes.ProgramManager;
using Jalvavel.Processes.ProgramManager.Params;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Run.Tests
{
    /// <summary>
    /// The post-import runner runs 082's PostImportProcess (refresh, automatic processing, tooling assignment) for an import.
    /// </summary>
    public class PostImportRunnerTests
    {
        [Fact]
        public void The_post_import_runs_through_its_runner_and_goes_on_to_the_tooling_assignment_of_the_import()
        {
            System.Environment.SetEnvironmentVariable("SPID", "0");
            var logs = new List<LogEventArgs>();
            System.Exception error = null;
            using (var list = new ProcessList())
            {
                list.Log += (s, e) => logs.Add(e);
                try
                {
                    list.Run(new ProcessListArgs(new ProcessArgs[] { new PostImportProcessArgs { NoImport = 12, CpyId = 1 } }));
                }
                catch (System.Exception ex)
                {
                    error = ex;
                }
            }
            Assert.NotNull(ProcessList.GetProcess(RunProgramProcess.PostImportProcess));
            // No refresh asked and no link: the run goes straight to the tooling assignment of import 12, whose first read
            // (the company's treatment toolings) needs the PLM database: its connection settings are hidden strings here.
            Assert.Contains(logs, l => l.Message.StartsWith("POST IMPORT - ") && l.Message.ToUpperInvariant().Contains("AFFECTATION DES OUTILLAGES"));
            Assert.DoesNotContain(logs, l => l.Message == "Unknown process");
            Assert.NotNull(error);
            Assert.Contains("The type initializer for 'Table' threw", error.Message);
        }
    }
}
