using System.IO;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.V37;
using Microsoft.Win32;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Xunit;

namespace Jalvavel.Solrozo.Versions.Tests
{
    public class V37Tests
    {
        [Fact]
        public void PartsUsedInAgiSkipsTheSummaryFilesOfTheNest()
        {
            // A summary file shares the nest's name pattern but is no nesting file: it is skipped before any is loaded
            // (loading one goes through the CAM program's COM class, which this machine does not have).
            string folder = Path.Combine(Path.GetTempPath(), "SolrozoV37Tests");
            // The generator works in its version's program folder, which the registry names.
            Directory.CreateDirectory(Path.Combine(folder, SolrozoConstants.Common.Bin));
            string keyPath = SolrozoConstants.Registry.Uninstall + SolrozoConstants.Common.Software
                             + SolrozoConstants.Registry.ActcutVersion + ActcutVersion.Actcut37.GetDescription();
            using (var key = Registry.LocalMachine.CreateSubKey(keyPath))
                key.SetValue(SolrozoConstants.Registry.InstallLocation, folder);
            File.WriteAllText(Path.Combine(folder, "12-resumen.amg"), "");
            using (var generator = new AgiFileGenerator())
            {
                PartsUsedInAgi used = generator.GetPartsUsedInAgi(12, folder, "12");

                Assert.Empty(used.PartsUsedInAgiList);
                Assert.Empty(used.PartsUsedInCurrentAgiList);
            }
        }

        [Fact]
        public void PreHoleTypeWithToolsReadsTheDiameterParameter()
        {
            var tool = new ARsc34.Tool();
            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.TypePreTrou] = new ARsc34.Parameter { Value = 2 };
            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou] = new ARsc34.Parameter { Value = 8.0 };
            var editor = new RscEditor();

            Assert.Equal(2, editor.GetTypePreTrou(tool, out double diameter));
            Assert.Equal(8.0, diameter);

            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.TypePreTrou].Value = 0;
            Assert.Equal(0, editor.GetTypePreTrou(tool, out double none));
            Assert.Equal(0, none);
        }

        [Fact]
        public void PreHoleTypeDirectReadsTheDiameterParameterNotTheMode()
        {
            var tool = new ARsc34.Tool();
            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.TypePreTrou] = new ARsc34.Parameter { Value = 1 };
            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou] = new ARsc34.Parameter { Value = 6.5 };

            Assert.Equal(1, new RscEditor().GetTypePreTrou(tool, out double diameter));
            Assert.Equal(6.5, diameter);
        }
    }
}
