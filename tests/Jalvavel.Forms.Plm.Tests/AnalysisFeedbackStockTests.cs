using System.Data;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Jalvavel.Forms.Plm.Analysis;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AnalysisFeedbackStockTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The stock feedback screen (a FormStandard, which Mono cannot create: its manager built uninitialized, with the
        // link's products-sold table as it read it) matches each stock bar the link returns with the planned bars by a
        // row filter. A 6 m bar of a product that has no products-sold entry, under a French culture, finds the planned
        // 6 m bar of its profile and not the 4 m one.
        [Fact]
        public void A_stock_bar_whose_product_has_no_sold_entry_finds_its_planned_bar()
        {
            var manager = (FormFeedbackStockManager)FormatterServices.GetUninitializedObject(typeof(FormFeedbackStockManager));
            var sold = new DataTable("OA_Q_FFC_PRODUIT_VENDU");
            sold.Columns.Add("CLEPRODUITS", typeof(string));
            sold.Columns.Add("FILTRE_LK", typeof(string));
            typeof(FormFeedbackStockManager).GetField("mVentcoProd", Private).SetValue(manager, sold);
            var stock = new DataTable("OA_Q_FFC_GET_FEEDBACK_BAR");
            foreach (string column in new[] { "CLEPRODUITS", "PRF_ID", "LONGUEUR", "LARGEUR", "NUM_NEST" })
                stock.Columns.Add(column, typeof(object));
            stock.Rows.Add("HEA-200-S235", 12, 6000d, 0, 0);
            var planned = new DataTable("BAR");
            planned.Columns.Add("PRF_ID", typeof(int));
            planned.Columns.Add("LEN_BAR_PLM", typeof(double));
            planned.Columns.Add("WDT_BAR_PLM", typeof(double));
            planned.Columns.Add("NEST_NAM", typeof(string));
            planned.Rows.Add(12, 6000d, 0d, "N1");
            planned.Rows.Add(12, 4000d, 0d, "N2");

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                string filter = (string)typeof(FormFeedbackStockManager).GetMethod("BuildFFCRowFilter", Private).Invoke(manager, new object[] { stock.Rows[0] });

                DataRow match = Assert.Single(planned.Select(filter));
                Assert.Equal("N1", match["NEST_NAM"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
