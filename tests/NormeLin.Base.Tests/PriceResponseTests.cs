using System.Collections.Generic;
using System.Linq;
using NormeLin.Base.PriceResponse;
using NormeLin.MySQL;
using Xunit;

namespace NormeLin.Base.Tests
{
    /// <summary>
    /// The price responses that the price enquiry provider reads for an enquiry's lines, through 137's factory. The
    /// provider's own connection is SQL Server's (whose id list the factory takes for several lines), so the factory
    /// runs here on this machine's MariaDB, through 119's MySQL flavour, on the test database priro_test (the README's
    /// .ci lines make it and its login), in a table of its session.
    /// </summary>
    public class PriceResponseTests
    {
        private static ConnectionMySQL Responses()
        {
            var connection = new ConnectionMySQL("127.0.0.1", "priro_test", "priro", "priro", "3306");
            connection.GetCommand("CREATE TEMPORARY TABLE PRICE_RESPONSE (PRR_ID INT PRIMARY KEY, PEND_ID INT, SUP_ID INT, PRR_QTY INT, PRR_PRICE_UNIT DOUBLE)").ExecuteNonQuery();
            // Enquiry line 41 answered by suppliers 5 and 6, line 42 by supplier 5.
            foreach (int[] response in new[] { new[] { 1, 41, 5 }, new[] { 2, 41, 6 }, new[] { 3, 42, 5 } })
            {
                var insert = connection.GetCommand("INSERT INTO PRICE_RESPONSE (PRR_ID, PEND_ID, SUP_ID, PRR_QTY, PRR_PRICE_UNIT) VALUES (@id, @pendId, @supId, 10, 2.5)");
                connection.AddParameter(insert, "@id", response[0]);
                connection.AddParameter(insert, "@pendId", response[1]);
                connection.AddParameter(insert, "@supId", response[2]);
                insert.ExecuteNonQuery();
            }
            return connection;
        }

        [Fact]
        public void An_enquiry_line_is_read_with_its_two_responses_and_is_found_among_the_lines_answered()
        {
            ConnectionMySQL connection = Responses();

            PriceResponse_Table responses = PriceResponse_Factory.GetByPriceEnquiryDetailIds(new HashSet<int> { 41 }, connection);
            Assert.Equal(new[] { 5, 6 }, responses.Select(r => System.Convert.ToInt32(r.SUP_ID)).OrderBy(s => s));
            Assert.All(responses, r => Assert.Equal(41, System.Convert.ToInt32(r.PEND_ID)));

            Assert.Equal(new HashSet<int> { 41 }, PriceResponse_Factory.GetHasResponsesByPriceEnquiryDetailIds(new HashSet<int> { 41 }, connection));
            Assert.Empty(PriceResponse_Factory.GetHasResponsesByPriceEnquiryDetailIds(new HashSet<int> { 43 }, connection));
            Assert.Null(PriceResponse_Factory.GetByPriceEnquiryDetailIds(new HashSet<int>(), connection));
        }
    }
}
