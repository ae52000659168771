using System;
using System.Linq;
using Jalvavel.Processes.Plm.DataChecker.Parts;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class PartGraphicsCheckerTests
    {
        [Fact]
        public void The_data_checker_list_holds_the_graphics_check_whose_analysis_reads_the_plm_database()
        {
            // The data checker screen scans the library for the classes that are data checks, then offers each whose description
            // is enabled and valid, under its category.
            var checks = typeof(PartGraphicsChecker).Assembly.GetTypes()
                .Where(t => t.IsClass && t.GetInterface(typeof(IDataCheckerProcess).FullName) != null);
            Type graphics = Assert.Single(checks, t => t == typeof(PartGraphicsChecker));
            ApplicationProcessDescriptionAttribute description = ApplicationProcessTools.GetDescription(graphics);
            Assert.True(description.Enabled && ApplicationProcessTools.IsValid(graphics));
            Assert.Equal("Pieces", description.Category);

            var checker = (PartGraphicsChecker)Activator.CreateInstance(graphics);
            string started = null;
            Exception aborted = null;
            checker.Started += (s, e) => started = e.StatusText;
            checker.Aborted += (s, e) => aborted = e.Exception;

            checker.Analyze();

            // The analysis lists the parts whose graphics are invalid from the PLM database, which is not here.
            Assert.Equal("PIECES - DONNEES GRAPHIQUES", started);
            Assert.NotNull(aborted);
            Assert.Contains("GetInvalidPartGraphics", aborted.StackTrace);
        }
    }
}
