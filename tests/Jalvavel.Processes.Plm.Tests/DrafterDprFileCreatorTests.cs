using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Jalvavel.Processes.Plm.Met;
using Jalvavel.Solrozo.Base.Model;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class DrafterDprFileCreatorTests
    {
        [Fact]
        public void Commit_RenamesATemporaryDrawingAndItsIniFileAfterTheRowsGuid()
        {
            // A Temporary run writes "<guid>_TMP.dpr" and "<guid>_TMP.ini"; the plate nesting screen's Commit (through
            // DrafterPartCreator) promotes them to the row's final "<guid>.dpr" and "<guid>.ini".
            string folder = Path.Combine(Path.GetTempPath(), "DrafterDprFileCreatorTests");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "GUID-1_TMP.dpr"), "drawing");
            File.WriteAllText(Path.Combine(folder, "GUID-1_TMP.ini"), "[Part] GUID-1_TMP");

            var creator = new DrafterDprFileCreator(-1, -1, folder, folder);
            typeof(DrafterDprFileCreator).GetField("_filesGenerated", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(creator,
                new List<Tuple<string, string, FileCreationMode>> { Tuple.Create("GUID-1", Path.Combine(folder, "GUID-1_TMP.dpr"), FileCreationMode.Temporary) });
            creator.Commit();

            Assert.Equal("drawing", File.ReadAllText(Path.Combine(folder, "GUID-1.dpr")));
            Assert.Equal("[Part] GUID-1", File.ReadAllText(Path.Combine(folder, "GUID-1.ini")));
        }
    }
}
