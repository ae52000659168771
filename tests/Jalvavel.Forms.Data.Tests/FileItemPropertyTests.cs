using System.Data;
using System.Globalization;
using System.Threading;
using Jalvavel.Forms.Data.FileData;
using Xunit;

namespace Jalvavel.Forms.Data.Tests
{
    public class FileItemPropertyTests
    {
        [Fact]
        public void A_fractional_double_is_written_with_a_point_under_a_comma_culture()
        {
            CultureInfo previous = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                var density = new FileItemProperty("MAT_DENS", 1, DbType.Double) { Value = "7,85" };

                Assert.Equal("7.85", density.GetDataBaseValue());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }
    }
}
