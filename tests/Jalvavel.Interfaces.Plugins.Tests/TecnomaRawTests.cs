using System.IO;
using Jalvavel.Interfaces.Sysaro.Feedback.File;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 087: a row of the Tecnoma feedback export ends at its date and time columns 2 and 3; a row without them takes the
    // previous row's end + 1 s, so a first row that has no end yet has no time to take.
    public class TecnomaRawTests
    {
        [Fact]
        public void A_first_row_without_an_end_is_left_out_and_the_rest_of_the_file_is_read()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(file, new[]
                {
                    "start;time;end;time;project;order;part;todo;done;heat",
                    "14/12/2026 10;00:00;;;P1;O7;A12;4;0;H1",
                    "14/12/2026 10;06:00;14/12/2026;10:10:00;P2;O8;B1;1;1;H3",
                });
                TecnomaRaw row = Assert.Single(TecnomaRaw.GetRawFromFile("WS1", file));
                Assert.Equal(2, row.RowFileIndex);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
