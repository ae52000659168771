using System.Linq;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Plm.WorkshopDisplay;
using Xunit;

namespace Jalvavel.WorkshopDisplay.Tests
{
    public class SelectionTests
    {
        [Fact]
        public void Each_display_configuration_is_offered_as_company_and_name_under_its_id()
        {
            // The rows as the display reads them; the flavour of the connection they came through is all the table asks of it.
            var dt = new SP_DataTable("WorkshopDisplay") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("WKD_ID", typeof(int));
            dt.Columns.Add("CPY_ID", typeof(int));
            dt.Columns.Add("WKD_NAM", typeof(string));
            dt.Columns.Add("WKD_OPT", typeof(string));
            dt.Columns.Add("CPY_NAM", typeof(string));
            dt.Columns.Add("CPY_DES", typeof(string));
            dt.Rows.Add(7, 1, "Hall 2", "", "ACME", "");
            dt.Rows.Add(9, 2, "Paint shop", "", "Steelco", "");

            var entries = new WorkshopDisplay_Table(dt).Cast<WorkshopDisplay_Row>().Select(row => new Config(row)).ToList();

            Assert.Equal(new[] { "ACME - Hall 2", "Steelco - Paint shop" }, entries.Select(e => e.Name));
            Assert.Equal(new[] { 7, 9 }, entries.Select(e => e.Value));
        }
    }
}
