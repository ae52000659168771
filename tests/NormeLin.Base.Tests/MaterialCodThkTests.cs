using System.Globalization;
using System.Threading;
using NormeLin.Base.Material_Cod_Thk;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class MaterialCodThkTests
    {
        [Fact]
        public void A_link_is_found_and_removed_by_a_decimal_thickness_under_a_decimal_comma_culture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                var dt = new NormeLin.SP_DataTable("material_cod_thk");
                dt.Columns.Add("MAT_COD_ID", typeof(int));
                dt.Columns.Add("MCTH_THK", typeof(double));
                dt.Rows.Add(7, 2.5);
                dt.Rows.Add(7, 3.0);
                var table = new Material_Cod_Thk_Table(dt);

                Assert.NotNull(table.FindMatCodThk(7, 2.5));
                table.RemoveThickness(2.5);
                Assert.Null(table.FindMatCodThk(7, 2.5));
                Assert.NotNull(table.FindMatCodThk(7, 3.0));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
