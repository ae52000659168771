using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartView;
using Xunit;

namespace NormeLin.Plm.Tests
{
    // A part view row sums up its missing mandatory fields for the grid (PartView_Row.Error).
    public class PartViewRowErrorTests
    {
        [Fact]
        public void A_part_without_profile_and_material_names_both_missing_columns()
        {
            var table = new DataTable("PART");
            table.Columns.Add("PCE_NAM", typeof(string));
            table.Columns.Add("PRF_ID", typeof(int));
            table.Columns.Add("MAT_ID", typeof(int));
            DataRow dataRow = table.Rows.Add("P12", DBNull.Value, DBNull.Value);
            var row = (PartView_Row)FormatterServices.GetUninitializedObject(typeof(PartView_Row));
            typeof(PartView_Row).GetField("_partRow", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(row, new Part_Row(dataRow));

            Assert.Equal("Champs [PRF_ID] manquant" + Environment.NewLine + "Champs [MAT_ID] manquant", row.Error);
        }

        // A part with no profile (PRF_ID 0) has no profile size to show, and no profile is looked up.
        [Fact]
        public void A_part_with_profile_id_zero_has_no_profile_size()
        {
            var table = new DataTable("PART");
            table.Columns.Add("PRF_ID", typeof(int));
            table.Columns.Add("PRF_A", typeof(double));
            DataRow dataRow = table.Rows.Add(0, DBNull.Value);
            var row = (PartView_Row)FormatterServices.GetUninitializedObject(typeof(PartView_Row));
            typeof(PartView_Row).GetField("_partRow", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(row, new Part_Row(dataRow));

            Assert.Equal(DBNull.Value, row.PRF_A);
        }
    }
}
