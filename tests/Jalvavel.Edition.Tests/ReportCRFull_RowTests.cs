using System;
using System.Data;
using Xunit;

namespace Jalvavel.Edition.Tests
{
    // The report row's export options (rename, date, Excel type) hold only while the row has an export folder.
    public class ReportCRFull_RowTests
    {
        [Fact]
        public void Clearing_the_export_folder_resets_the_options_so_a_new_folder_starts_without_them()
        {
            var table = new DataTable("REPORT");
            table.Columns.Add("REP_EXP_DIR", typeof(string));
            foreach (string column in new[] { "REP_EXP_RENAME", "REP_EXP_DATE", "REP_EXP_EXL_TYPE" })
                table.Columns.Add(column, typeof(int));
            var row = new ReportCRFull_Row(table) { NotifyChangedWhenDetached = true };
            row.REP_EXP_DIR = "/srv/reports";
            row.REP_EXP_RENAME = 1;
            row.REP_EXP_DATE = 1;
            row.REP_EXP_EXL_TYPE = 2;

            row.REP_EXP_DIR = string.Empty;
            row.REP_EXP_DIR = "/srv/other";

            Assert.Equal(0, Convert.ToInt32(row.REP_EXP_RENAME));
            Assert.Equal(0, Convert.ToInt32(row.REP_EXP_DATE));
            Assert.Equal(0, Convert.ToInt32(row.REP_EXP_EXL_TYPE));
        }
    }
}
