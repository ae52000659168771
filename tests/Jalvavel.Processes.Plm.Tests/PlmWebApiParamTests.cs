using System;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class PlmWebApiParamTests
    {
        // A date-time parameter is sent as "yyyyMMdd HH:mm:ss" and read back from that text.
        [Fact]
        public void A_date_time_parameter_reads_back_the_date_it_was_given()
        {
            var when = new DateTime(2024, 2, 3, 10, 5, 7);
            var param = new PlmWebApiParam();
            param.SetDate("When", when, PlmWebApiParam.ParamType.DateTime);

            Assert.Equal(when, param.ToDateTime());
        }
    }
}
