using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AgiFormats;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.V38;
using Microsoft.Win32;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Xunit;

namespace Jalvavel.Solrozo.Versions.Tests
{
    public class FindNestingsTests
    {
        [Fact]
        public void TheNestingsOfAFormatAreFoundByTheFormatsKey()
        {
            // The exporter works in its version's program folder, which the registry names (as in V38Tests).
            string folder = Path.Combine(Path.GetTempPath(), "SolrozoV38Tests");
            Directory.CreateDirectory(Path.Combine(folder, SolrozoConstants.Common.Bin));
            string keyPath = SolrozoConstants.Registry.Uninstall + SolrozoConstants.Common.Software
                             + SolrozoConstants.Registry.ActcutVersion + ActcutVersion.Actcut38.GetDescription();
            using (var key = Registry.LocalMachine.CreateSubKey(keyPath))
                key.SetValue(SolrozoConstants.Registry.InstallLocation, folder);
            var nestings = new List<AgiNesting>
            {
                new AgiNesting { Key = "N1", FormatKey = "F1", Format = new AgiFormat { Key = "F1" } },
                new AgiNesting { Key = "N2", FormatKey = "F2", Format = new AgiFormat { Key = "F2" } }
            };
            MethodInfo findNestings = typeof(Jalvavel.Solrozo.Base.Applications.AgiApplication)
                .GetMethod("FindNestings", BindingFlags.Instance | BindingFlags.NonPublic);

            using (var exporter = new AgiPlateExporter())
            {
                var found = (IEnumerable)findNestings.Invoke(exporter, new object[] { "F2", nestings, null });

                Assert.NotNull(found);
                Assert.Equal(new[] { "N2" }, found.Cast<AgiNesting>().Select(n => n.Key));
            }
        }
    }
}
