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
    /// The plate nesting technologies runner runs 082's PlateNestingTechnosChecker for the company its arguments name.
    /// </summary>
    public class TechnosRunnerTests
    {
        [Fact]
        public void The_technologies_check_reads_the_named_companys_cut_machines_and_refuses_a_file_without_machines()
        {
            System.Environment.SetEnvironmentVariable("SPID", "0");
            // The company's nesting resource folder, under the chosen folder names of this tree's settings (relative to the run).
            var dir = Path.Combine(Directory.GetCurrentDirectory(), "MetFolderName", "7", "MetRscFolderName", "MetCommonFolderName");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "CutMachine.xml"), "<table_machine_XML name=\"TablMachine\" />");
            var logs = new List<LogEventArgs>();
            try
            {
                using (var list = new ProcessList())
                {
                    list.Log += (s, e) => logs.Add(e);
                    Assert.Throws<Jalvavel.Solrozo.Base.Model.InvalidFileException>(
                        () => list.Run(new ProcessListArgs(new ProcessArgs[] { new PlateNestingTechnosCheckerArgs { CompanyId = 7 } })));
                }
            }
            finally
            {
                Directory.Delete(Path.Combine(Directory.GetCurrentDirectory(), "MetFolderName"), true);
            }

            Assert.NotNull(ProcessList.GetProcess(RunProgramProcess.PlateNestingTechnosChecker));
            Assert.Contains(logs, l => l.Message.EndsWith(Path.Combine("MetFolderName", "7", "MetRscFolderName", "MetCommonFolderName", "CutMachine.xml")));
        }
    }
}
