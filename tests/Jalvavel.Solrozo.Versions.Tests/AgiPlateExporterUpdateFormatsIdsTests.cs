using System.Collections.Generic;
using System.IO;
using AgiFormats;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.V38;
using Microsoft.Win32;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Xunit;

namespace Jalvavel.Solrozo.Versions.Tests
{
    public class AgiPlateExporterUpdateFormatsIdsTests
    {
        [Fact]
        public void AMaterialWithoutAFileLeavesThePreviousMaterialsFileAsItWasSaved()
        {
            string folder = Path.Combine(Path.GetTempPath(), "SolrozoV38MissingFileTests");
            Directory.CreateDirectory(Path.Combine(folder, SolrozoConstants.Common.Bin));
            string keyPath = SolrozoConstants.Registry.Uninstall + SolrozoConstants.Common.Software
                             + SolrozoConstants.Registry.ActcutVersion + ActcutVersion.Actcut38.GetDescription();
            using (var key = Registry.LocalMachine.CreateSubKey(keyPath))
                key.SetValue(SolrozoConstants.Registry.InstallLocation, folder);
            var withFile = new MaterialData(null) { WsName = "LASER1", Thickness = 10, MaterialCode = "S355", Index = 1 };
            var withoutFile = new MaterialData(null) { WsName = "LASER2", Thickness = 12, MaterialCode = "S235", Index = 2 };
            string path = Path.Combine(folder, withFile.GetFileName());
            File.Delete(Path.Combine(folder, withoutFile.GetFileName()));
            var file = new RinRecord();
            file.Formats.Add(new AgiFormat { Key = "F1", Identifier = "12" });
            file.Formats.Add(new AgiFormat { Key = "F2", Identifier = "12" });
            file.Save(true, path);

            using (var exporter = new AgiPlateExporter())
                exporter.UpdateFormatsIds(new List<MaterialData> { withFile, withoutFile }, folder, new Dictionary<int, int> { { 12, 40 } });

            var saved = new RinRecord();
            Assert.Equal(0, saved.Load(path, true, "Authentication-None"));
            Assert.Equal(new[] { "40", "12" }, saved.Formats.ConvertAll(f => f.Identifier));
        }

        [Fact]
        public void ChainedIdsRenameEachFormatOnce()
        {
            string folder = Path.Combine(Path.GetTempPath(), "SolrozoV38ChainedIdsTests");
            Directory.CreateDirectory(Path.Combine(folder, SolrozoConstants.Common.Bin));
            string keyPath = SolrozoConstants.Registry.Uninstall + SolrozoConstants.Common.Software
                             + SolrozoConstants.Registry.ActcutVersion + ActcutVersion.Actcut38.GetDescription();
            using (var key = Registry.LocalMachine.CreateSubKey(keyPath))
                key.SetValue(SolrozoConstants.Registry.InstallLocation, folder);
            var md = new MaterialData(null) { WsName = "LASER1", Thickness = 10, MaterialCode = "S355" };
            string path = Path.Combine(folder, md.GetFileName());
            var file = new RinRecord();
            file.Formats.Add(new AgiFormat { Key = "F1", Identifier = "5" });
            file.Formats.Add(new AgiFormat { Key = "F2", Identifier = "7" });
            file.Save(true, path);

            using (var exporter = new AgiPlateExporter())
                exporter.UpdateFormatsIds(new List<MaterialData> { md }, folder, new Dictionary<int, int> { { 5, 7 }, { 7, 9 } });

            var saved = new RinRecord();
            Assert.Equal(0, saved.Load(path, true, "Authentication-None"));
            Assert.Equal(new[] { "7", "9" }, saved.Formats.ConvertAll(f => f.Identifier));
        }
    }
}
