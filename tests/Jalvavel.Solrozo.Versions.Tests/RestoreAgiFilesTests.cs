using System.IO;
using Directory = System.IO.Directory;
using System.Reflection;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.V38;
using Microsoft.Win32;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Xunit;

namespace Jalvavel.Solrozo.Versions.Tests
{
    public class RestoreAgiFilesTests
    {
        [Fact]
        public void ResultFilesInASubfolderAreRestoredToTheResultsFolder()
        {
            // The exporter works in its version's program folder, which the registry names (as in V38Tests).
            string folder = Path.Combine(Path.GetTempPath(), "SolrozoV38Tests");
            Directory.CreateDirectory(Path.Combine(folder, SolrozoConstants.Common.Bin));
            string keyPath = SolrozoConstants.Registry.Uninstall + SolrozoConstants.Common.Software
                             + SolrozoConstants.Registry.ActcutVersion + ActcutVersion.Actcut38.GetDescription();
            using (var key = Registry.LocalMachine.CreateSubKey(keyPath))
                key.SetValue(SolrozoConstants.Registry.InstallLocation, folder);
            // The results folder (SolrozoPathHelper.GetMetResulPath()) lies under the base folder (as in SolrozoPathHelperTests).
            string baseFolder = Param.sBaseFolder;
            Param.sBaseFolder = Path.Combine(Path.GetTempPath(), "SolrozoRestoreAgiFilesTests") + Path.DirectorySeparatorChar;
            string agiOutputPath = SolrozoPathHelper.GetMetResulPath();
            string subFolder = Path.Combine(agiOutputPath, "Sub");
            Directory.CreateDirectory(subFolder);
            File.WriteAllText(Path.Combine(subFolder, "N1_1.agi"), "agi");
            File.WriteAllText(Path.Combine(subFolder, "N1_1.DEFUSE"), "preview");
            MethodInfo restoreAgiFiles = typeof(Jalvavel.Solrozo.Base.Applications.AgiApplication)
                .GetMethod("RestoreAgiFiles", BindingFlags.Instance | BindingFlags.NonPublic);

            try
            {
                using (var exporter = new AgiPlateExporter())
                {
                    var restored = (string[])restoreAgiFiles.Invoke(exporter, new object[] { agiOutputPath, "N1_*.agi", true });

                    Assert.Equal(new[] { Path.Combine(agiOutputPath, "N1_1.agi") }, restored);
                    Assert.True(File.Exists(Path.Combine(agiOutputPath, "N1_1.agi")));
                }
            }
            finally
            {
                Directory.Delete(Param.sBaseFolder, true);
                Param.sBaseFolder = baseFolder;
            }
        }
    }
}
