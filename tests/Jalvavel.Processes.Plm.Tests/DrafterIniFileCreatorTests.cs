using System.IO;
using System.Reflection;
using Jalvavel.Processes.Plm.Met;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class DrafterIniFileCreatorTests
    {
        [Fact]
        public void IniFileOfANestedItem_IsCreatedOnlyWhenTheOutputFolderHasNoneYet()
        {
            // Without Overwrite, the run skips an unmodified nested item whose ini file (named by its GUID) already
            // exists in the output folder; RecalcPlateNesting builds the creator the same way for its offcuts.
            string folder = Path.Combine(Path.GetTempPath(), "DrafterIniFileCreatorTests");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "GUID-1.ini"), "[Part]");
            File.Delete(Path.Combine(folder, "GUID-2.ini"));
            using (var creator = new DrafterIniFileCreator(-1, -1, folder))
            {
                var createNewFile = typeof(DrafterIniFileCreator).GetMethod("CreateNewFile", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.False((bool)createNewFile.Invoke(creator, new object[] { "GUID-1" }));
                Assert.True((bool)createNewFile.Invoke(creator, new object[] { "GUID-2" }));
            }
        }
    }
}
