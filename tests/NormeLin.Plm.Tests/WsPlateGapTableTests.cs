using System.Globalization;
using System.Threading;
using NormeLin.Plm.WsPlateGap;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class WsPlateGapTableTests
    {
        [Fact]
        public void A_gap_is_found_by_a_decimal_thickness_under_a_decimal_comma_culture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                var dt = new SP_DataTable("WS_PLATE_GAP");
                dt.Columns.Add("MAT_COD_NAM", typeof(string));
                dt.Columns.Add("TKN_MIN", typeof(double));
                dt.Columns.Add("MHI_MCH_TYP", typeof(int));
                dt.Rows.Add("S235", 2.5, 0);
                var gaps = new WsPlateGap_Table(dt);

                Assert.NotNull(gaps.FindMatCodThk("S235", 2.5));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
