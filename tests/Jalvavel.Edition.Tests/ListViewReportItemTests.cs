using System.Data;
using Xunit;

namespace Jalvavel.Edition.Tests
{
    // The export file name a report item offers: its own or the report's name, a date when the row asks for one, and the typed prefix.
    public class ListViewReportItemTests
    {
        [Fact]
        public void A_dated_export_name_also_gets_the_typed_prefix()
        {
            var table = new DataTable("REPORT");
            foreach (string column in new[] { "REP_ID", "REP_NAM", "REP_FLG_PERSO", "REP_RPT_FILE", "REP_EXP_DIR" })
                table.Columns.Add(column);
            table.Columns.Add("REP_EXP_RENAME", typeof(int));
            table.Columns.Add("REP_EXP_DATE", typeof(int));
            DataRow row = table.Rows.Add(1, "Delivery note", 0, "Delivery note.rpt", "/srv/reports", 0, 1);
            var item = new ListViewReportItem(new ReportCRFull_Row(row)) { DefaultExportPrefix = "P42" };

            Assert.Matches(@"^P42_Delivery note_\d{4}\.\d{2}\.\d{2}_\d{2}\.\d{2}$", item.SelectedExportFileName);
        }
    }
}
