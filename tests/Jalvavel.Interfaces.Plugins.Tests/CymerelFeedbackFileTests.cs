using System;
using System.IO;
using Jalvavel.Interfaces.Cymerel.ExportData;
using Jalvavel.Interfaces.Cymerel.Utilities;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    public class CymerelFeedbackFileTests
    {
        [Fact]
        public void Saving_the_feedback_file_into_a_missing_folder_fails()
        {
            string missing = Path.Combine(Path.GetTempPath(), "cymerel-missing-" + Guid.NewGuid().ToString("N"));

            Assert.ThrowsAny<IOException>(() => CymerelHelperClass.SaveFeedbackJson(missing, new FdbExportData()));
        }
    }
}
