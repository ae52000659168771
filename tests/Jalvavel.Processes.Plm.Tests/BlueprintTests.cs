using System.Collections.Generic;
using System.Text;
using Jalvavel.Processes.Plm.Blueprints;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class BlueprintTests
    {
        // The text BlueprintManager logs for an imported blueprint against the stored one.
        [Fact]
        public void Diff_reports_the_changed_fields_and_the_references_by_id()
        {
            var stored = new Blueprint { RevNum = 1, RevMark = "A", Author = "jd", Description = "Beam",
                Parts = new List<BlueprintRef> { new BlueprintRef { Id = 7, Name = "P7" }, new BlueprintRef { Id = 8, Name = "P8" } } };
            var imported = new Blueprint { RevNum = 2, RevMark = "A", Author = "jd", Description = "Beam",
                Parts = new List<BlueprintRef> { new BlueprintRef { Id = 7, Name = "P7 renamed" }, new BlueprintRef { Id = 9, Name = "P9" } } };

            var log = new StringBuilder();
            stored.Diff(imported, log);

            Assert.Equal("1 -> 2\n\t* Relation ADDED: P9\n\t* Relation REMOVED: P8\n", log.ToString().Replace("\r\n", "\n"));
        }
    }
}
