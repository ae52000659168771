using System;
using System.Data;
using NormeLin.Plm.Plan.DrawingProvisionalWeight;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class DrawingProvisionalWeightRowTests
    {
        [Fact]
        public void Setting_a_date_already_used_by_the_same_drawing_raises_a_constraint_error()
        {
            var table = new DataTable("DRAWING_PROVISIONAL_WEIGHT");
            table.Columns.Add("DWG_ID", typeof(int));
            table.Columns.Add("DPR_DAT", typeof(DateTime));
            table.PrimaryKey = new[] { table.Columns["DWG_ID"], table.Columns["DPR_DAT"] };
            table.Rows.Add(7, new DateTime(2024, 3, 1));
            var row = new DrawingProvisionalWeight_Row(table.Rows.Add(7, new DateTime(2024, 3, 2)));

            Assert.Throws<ConstraintException>(() => row.DPR_DAT = new DateTime(2024, 3, 1));
        }
    }
}
