using System.Linq;
using NormeLin.Base.Tracking;
using NormeLin.MySQL;
using Xunit;

namespace NormeLin.Base.Tests
{
    /// <summary>
    /// The stock search by filters (137's Tracking_Factory.GetByFilters), run on this machine's MariaDB through 119's
    /// MySQL flavour, on the test database priro_test, in a table of its session.
    /// </summary>
    public class TrackingFiltersTests
    {
        [Fact]
        public void A_search_by_profile_without_a_width_finds_the_profile_rows()
        {
            var connection = new ConnectionMySQL("127.0.0.1", "priro_test", "priro", "priro", "3306");
            connection.GetCommand("CREATE TEMPORARY TABLE TRACKING (TRK_ID INT PRIMARY KEY, PRF_ID INT, MAT_ID INT, TRT_ID INT, PRD_ID INT, CPY_ID INT, TRK_LENGTH DOUBLE, TRK_WIDTH DOUBLE)").ExecuteNonQuery();
            connection.GetCommand("INSERT INTO TRACKING VALUES (1, 7, 3, 0, 0, 1, 6000, 0), (2, 8, 3, 0, 0, 1, 6000, 0)").ExecuteNonQuery();

            Tracking_Table trackings = Tracking_Factory.GetByFilters(0, 7, 0, 0, 0, 0, 0, connection);

            Assert.Equal(new[] { 1 }, trackings.Select(t => System.Convert.ToInt32(t.TRK_ID)));
        }
    }
}
