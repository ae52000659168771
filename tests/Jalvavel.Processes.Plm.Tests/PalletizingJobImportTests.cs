using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Processes.Plm.Palletizing;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class PalletizingJobImportTests
    {
        [Fact]
        public void AMissingFileAbortsTheImportWithoutReportingItCompleted()
        {
            var missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            var import = new PalletizingJobImport(null, null, 1, 1, new List<string> { missing, missing }, null);
            int aborted = 0, completed = 0;
            import.Aborted += (s, e) => aborted++;
            import.Completed += (s, e) => completed++;

            import.Run();

            Assert.Equal(1, aborted);
            Assert.Equal(0, completed);
        }
    }
}
