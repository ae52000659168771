using System;
using System.IO;
using Xunit;

namespace Jalvavel.Processes.Base.Tests
{
    // The labour time table: a header row of assembly category ids, then one row per component id with its times in hours.
    public class AssemblyCategoryTimeImportTests
    {
        private static AssemblyCategoryTimeImportResult Import(params string[] lines)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(file, lines);
            try
            {
                using (var process = new AssemblyCategoryTimeImport())
                    return process.Run(new AssemblyCategoryTimeImportArgs { XlsFilePath = file });
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Whole_hours_in_the_first_row_are_read_as_times_of_the_header_categories()
        {
            var result = Import(";101;102", "1;2;1.5");

            Assert.Equal(2, result.DicTimes.Count);
            Assert.Equal(7200, result.DicTimes[Tuple.Create(1, 101)]);
            Assert.Equal(5400, result.DicTimes[Tuple.Create(1, 102)]);
        }
    }
}
