using System;
using System.IO;
using Jalvavel.Interfaces.Feedback.Trumpf.Oseon;
using Xunit;

namespace Jalvavel.Interfaces.Feedback.Tests
{
    public class OseonLogTests
    {
        [Fact]
        public void A_new_log_counts_among_the_ten_kept()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                for (int day = 1; day <= 10; day++)
                    File.WriteAllText(Path.Combine(folder, string.Format("Feedback_2024-01-{0:00}.log", day)), "earlier run");

                OseonLog log = new OseonLog(folder);
                log.WriteLog("this run");
                log.KeepLatestLogFiles(10);

                Assert.Equal(10, Directory.GetFiles(folder).Length);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
