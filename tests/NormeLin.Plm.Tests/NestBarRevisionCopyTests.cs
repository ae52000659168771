using System;
using System.Data;
using System.Linq;
using System.Reflection;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestBar_Rev;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class NestBarRevisionCopyTests
    {
        // A bar table with every column the bar row names.
        private static DataTable BarTable(string name)
        {
            var table = new DataTable(name);
            foreach (FieldInfo field in typeof(NestBar_Base_Row)
                .GetFields(BindingFlags.NonPublic | BindingFlags.Static)
                .Where(f => f.IsLiteral && f.Name.StartsWith("Txt_")))
                table.Columns.Add((string)field.GetValue(null), typeof(object));
            return table;
        }

        [Fact]
        public void A_revision_copy_keeps_the_stored_notch_and_sawing_macro_codes()
        {
            DataTable bars = BarTable("NESTBAR");
            DataRow bar = bars.Rows.Add();
            bar["BAR_NOTCH"] = 21;
            bar["BAR_SAWING_MACRO"] = 12;
            bars.AcceptChanges();

            var copy = new NestBar_Rev_Row(BarTable("NESTBAR_REV"), bar);

            Assert.Equal(21, Convert.ToInt32(copy["BAR_NOTCH"]));
            Assert.Equal(12, Convert.ToInt32(copy["BAR_SAWING_MACRO"]));
        }
    }
}
