using System.Collections.Generic;
using ValvoNia.Base.ProgressMonitor;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class ShippingProgressMonitorTests
    {
        [Fact]
        public void Copying_the_bars_of_a_row_renames_only_the_old_key_and_keeps_the_same_bars()
        {
            var production = new ProgressMonitorData("P1");
            var weight = new ProgressMonitorData("P1");
            var bars = new Dictionary<string, ProgressMonitorData> { { "Production", production }, { "Weight", weight } };

            var copy = ShippingProgressMonitorManager.Copy(bars, "Production", "New");

            Assert.Equal(new[] { "New", "Weight" }, copy.Keys);
            Assert.Same(production, copy["New"]);
            Assert.Same(weight, copy["Weight"]);
            // A single-entry copy with no old key takes the new key (as the packaging screen copies a component's bars).
            Assert.Equal(new[] { "" }, ShippingProgressMonitorManager.Copy(new Dictionary<string, ProgressMonitorData> { { "Production", production } }, null, "").Keys);
        }
    }
}
