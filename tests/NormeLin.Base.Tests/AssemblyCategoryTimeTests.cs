using System.Globalization;
using System.Threading;
using NormeLin.Base.Assembly_Category_Time;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class AssemblyCategoryTimeTests
    {
        [Fact]
        public void A_fractional_weight_is_found_under_a_culture_with_a_decimal_comma()
        {
            var dt = new NormeLin.SP_DataTable("ASSEMBLY_CATEGORY_TIME");
            dt.Columns.Add(Assembly_Category_Time_Table.Description.Fields.ASS_CAT_TIM_NB, typeof(int));
            dt.Columns.Add(Assembly_Category_Time_Table.Description.Fields.ASS_CAT_TIM_WEIGHT, typeof(double));
            dt.Columns.Add(Assembly_Category_Time_Table.Description.Fields.ASS_CAT_TIM_TIME, typeof(double));
            dt.Rows.Add(2, 12.5, 30.0);
            dt.Rows.Add(2, 20.0, 45.0);
            var table = new Assembly_Category_Time_Table(dt);

            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                Assert.Single(table.FindByWeight(12.5));
                Assert.NotNull(table.FindByNbAndWeight(2, 12.5));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}
