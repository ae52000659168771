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
    public class V38Tests
    {
        [Fact]
        public void UpdateFormatsIdsRewritesTheFirstSheetOfEachOldIdInTheSavedNestingFile()
        {
            // The 3.8 exporter opens the material's nesting file through the CAM program's job-file session and saves it
            // back; the session's stand-in keeps the saved file's sheet formats, which are read back here.
            string folder = Path.Combine(Path.GetTempPath(), "SolrozoV38Tests");
            // The exporter works in its version's program folder, which the registry names.
            Directory.CreateDirectory(Path.Combine(folder, SolrozoConstants.Common.Bin));
            string keyPath = SolrozoConstants.Registry.Uninstall + SolrozoConstants.Common.Software
                             + SolrozoConstants.Registry.ActcutVersion + ActcutVersion.Actcut38.GetDescription();
            using (var key = Registry.LocalMachine.CreateSubKey(keyPath))
                key.SetValue(SolrozoConstants.Registry.InstallLocation, folder);
            var md = new MaterialData(null) { WsName = "LASER1", Thickness = 10, MaterialCode = "S355" };
            string path = Path.Combine(folder, md.GetFileName());
            var file = new RinRecord();
            file.Formats.Add(new AgiFormat { Key = "F1", Identifier = "12" });
            file.Formats.Add(new AgiFormat { Key = "F2", Identifier = "12" });
            file.Formats.Add(new AgiFormat { Key = "F3", Identifier = "7" });
            file.Save(true, path);

            using (var exporter = new AgiPlateExporter())
                exporter.UpdateFormatsIds(new List<MaterialData> { md }, folder, new Dictionary<int, int> { { 12, 40 } });

            var saved = new RinRecord();
            Assert.Equal(0, saved.Load(path, true, "Authentication-None"));
            Assert.Equal(new[] { "40", "12", "7" }, saved.Formats.ConvertAll(f => f.Identifier));
        }
    }
}
