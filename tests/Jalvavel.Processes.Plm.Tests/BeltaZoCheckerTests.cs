using System;
using System.IO;
using System.Linq;
using Jalvavel.Processes.Plm.DataChecker.BeltaZo;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    // The support-file data check (DataChecker/BeltaZo) reads the base folder's Jalvavel.Support.xml; the two runs
    // change ValvoNia.Base.Param.sBaseFolder, so they stay in one class (xunit runs a class's tests one after another).
    public class BeltaZoCheckerTests
    {
        private static BeltaZoChecker AnalyzeIn(string baseFolder)
        {
            ValvoNia.Base.Param.sBaseFolder = baseFolder;
            var checker = new BeltaZoChecker();
            checker.Analyze();
            return checker;
        }

        [Fact]
        public void Analyze_ReportsAMissingSupportFileAndCompletes()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "beltazo-" + Guid.NewGuid().ToString("N"))).FullName;
            using (BeltaZoChecker checker = AnalyzeIn(folder))
            {
                Assert.IsType<SupportFileNotFoundException>(Assert.Single(checker.BaseExceptions));
            }
        }

        [Fact]
        public void Analyze_RefusesThePackageRowOfASupportFileItCannotVerify()
        {
            // The licence check on the rows (SupportFile.CheckRows) stays in force: a row of the package, even one whose
            // support runs for a year, is reported as an invalid support file, never as valid.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "beltazo-" + Guid.NewGuid().ToString("N"))).FullName;
            ValvoNia.Base.Variables.PackageName = "PLM";
            File.WriteAllText(Path.Combine(folder, ValvoNia.Base.Support.SupportFile.SupportFileName),
                "<SupportDataset><Customer><Name>Test</Name></Customer>" +
                "<Product><Name>Other</Name><EndDate>2001-01-01T00:00:00</EndDate></Product>" +
                "<Product><Name>PLM</Name><EndDate>" + DateTime.Now.Date.AddYears(1).ToString("yyyy-MM-ddTHH:mm:ss") + "</EndDate></Product>" +
                "</SupportDataset>");

            using (BeltaZoChecker checker = AnalyzeIn(folder))
            {
                Assert.IsType<InvalidSupportFileException>(Assert.Single(checker.BaseExceptions));
                Assert.Equal(1, checker.NbProcessed);
            }
        }
    }
}
