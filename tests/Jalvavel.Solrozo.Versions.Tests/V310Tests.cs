using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.V310;
using Microsoft.Win32;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Solrozo.Versions.Tests
{
    [Collection("Registry")]
    public class V310Tests
    {
        [Fact]
        public void OptimizeRecordsEachMaterialsFailureWithItsFileAndGoesOnToTheNext()
        {
            // The nester document is made through the CAM program's COM class, which this machine does not have: each
            // material's failure is collected, tagged with its nesting file, and the run goes on.
            string folder = Path.Combine(Path.GetTempPath(), "SolrozoV310Tests");
            // The exporter works in its version's program folder, which the registry names.
            Directory.CreateDirectory(Path.Combine(folder, SolrozoConstants.Common.Bin));
            string keyPath = SolrozoConstants.Registry.Uninstall + SolrozoConstants.Common.Software
                             + SolrozoConstants.Registry.ActcutVersion + ActcutVersion.Actcut310.GetDescription();
            using (var key = Registry.LocalMachine.CreateSubKey(keyPath))
                key.SetValue(SolrozoConstants.Registry.InstallLocation, folder);
            var materials = new List<MaterialData> { new MaterialData(new UnitConverter()) { NestingNumber = 3 }, new MaterialData(new UnitConverter()) { NestingNumber = 4 } };
            var before = new List<string>();
            using (var exporter = new AgiExporter())
            {
                exporter.BeforeOptimize += (agiFile, md) => before.Add(agiFile);

                List<Exception> errors = exporter.Optimize(materials, folder, 10, doPathFinder: false);

                Assert.Equal(2, errors.Count);
                Assert.Equal(Path.Combine(folder, materials[0].GetFileName()), errors[0].Data["AgiFile"]);
                Assert.Equal(Path.Combine(folder, materials[1].GetFileName()), errors[1].Data["AgiFile"]);
                Assert.Equal(new[] { errors[0].Data["AgiFile"], errors[1].Data["AgiFile"] }, before);
            }
            Registry.LocalMachine.DeleteSubKeyTree(keyPath, false);
        }

        [Fact]
        public void PreHoleTypeOfAToolPicksItsDiameterParameterByType()
        {
            var tool = new ARsc34.Tool();
            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.TechnoType_Usure] = new ARsc34.Parameter { Value = 2 };
            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.Usure] = new ARsc34.Parameter { Value = 12.5 };
            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.GraduationMin] = new ARsc34.Parameter { Value = 9.0 };
            var editor = new RscEditor();

            Assert.Equal(2, editor.GetTypePreTrou(tool, out double wearDiameter));
            Assert.Equal(12.5, wearDiameter);

            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.TechnoType_Usure].Value = 1;
            Assert.Equal(1, editor.GetTypePreTrou(tool, out double graduationDiameter));
            Assert.Equal(9.0, graduationDiameter);

            Assert.Equal(0, editor.GetTypePreTrou("not a tool", out double none));
            Assert.Equal(0, none);
        }
    }
}
