using System.Collections.Generic;
using System.Data;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Production;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class BarPartWeightTests
    {
        [Fact]
        public void A_nested_bar_counts_its_parts_times_their_own_quantity()
        {
            var parts = new SP_DataTable("NESTDET");
            parts.Columns.Add("NED_ID", typeof(int));
            parts.Columns.Add("PCE_PDS", typeof(double));
            parts.PrimaryKey = new[] { parts.Columns["NED_ID"] };
            parts.Rows.Add(7, 2.5);
            parts.Schema = true;
            var nestdets = new Nestdet_Table(parts);

            var items = new DataTable("NESTITEM");
            items.Columns.Add("BAR_ID", typeof(int));
            items.Columns.Add("BAR_IDS", typeof(int));
            items.Columns.Add("NED_ID", typeof(int));
            items.Columns.Add("ITM_QTY", typeof(int));
            // Bar 1 holds bar 2 twice; bar 2 holds part 7 three times.
            var outer = new NestItem_Row(items.Rows.Add(1, 2, null, 2));
            var inner = new NestItem_Row(items.Rows.Add(2, null, 7, 3));
            var itemsByBar = new Dictionary<int, List<NestItem_Row>>
            {
                { 1, new List<NestItem_Row> { outer } },
                { 2, new List<NestItem_Row> { inner } },
            };

            Assert.Equal(15.0, ProductionEntity_Bar.GetPartWeight(itemsByBar, nestdets, 1), 6);
        }
    }
}
