using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Production;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class BundleWeightTests
    {
        // A bar entity holding only its attached bar row (its constructor reads stored texts).
        private static ProductionEntity_Bar Bar(DataTable bars, double length, int quantity)
        {
            var bar = (ProductionEntity_Bar)FormatterServices.GetUninitializedObject(typeof(ProductionEntity_Bar));
            typeof(ProductionEntity)
                .GetField("rowAttached", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(bar, new NestBar_Row(bars.Rows.Add(length, quantity)));
            return bar;
        }

        [Fact]
        public void A_bundle_weighs_the_sum_of_its_bars()
        {
            var entities = new DataTable("PRODUCTION_ENTITY");
            entities.Columns.Add("PDE_ID", typeof(int));
            var bars = new DataTable("NESTBAR");
            bars.Columns.Add("BAR_LEN", typeof(double));
            bars.Columns.Add("BAR_QTY", typeof(int));

            var bundle = new ProductionEntity_Bundle(new Production_Entity_Row(entities.Rows.Add()), null);
            typeof(ProductionEntity_Bundle)
                .GetField("bradavanProductionEntityBar", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(bundle, new List<ProductionEntity_Bar> { Bar(bars, 6000, 2), Bar(bars, 3000, 1) });

            Assert.Equal(15000.0, bundle.GetWeight(), 6);
        }
    }
}
