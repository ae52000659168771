using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Jalvavel.Processes.Plm.DataChecker.PlateNesting;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class PrepBasicFileCheckerTests
    {
        [Fact]
        public void A_launch_line_written_with_a_space_before_its_quoted_path_in_the_installed_folder_is_compatible()
        {
            // A Basic file holds a "Basic\" line followed by its CutExecute line, whose path must lie in the cutting software's folder.
            string installed = Path.Combine(Path.GetTempPath(), "Actcut") + @"\";
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "Basic" + Path.DirectorySeparatorChar + "prep.bas", "CutExecute \"" + installed + "run.exe\"" });
            var logs = new List<LogEventArgs>();
            var checker = new PrepBasicFileChecker();
            checker.Log += (s, e) => logs.Add(e);
            try
            {
                typeof(PrepBasicFileChecker).GetMethod("ReplaceContent", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(checker, new object[] { "Basic" + Path.DirectorySeparatorChar, "CutExecute", installed, file });
            }
            finally
            {
                File.Delete(file);
            }

            Assert.DoesNotContain(logs, l => l.Type == LogEventType.Warning || l.Exception != null);
        }
    }
}
