using System;
using System.Collections.Generic;
using Jalvavel.Logic.Configuration;
using Jalvavel.Logic.Services.Base;
using Xunit;
using ZalneBex.Base;

namespace Jalvavel.Logic.Tests
{
    public class SpConfigurationTests
    {
        // The lookup service answers a company's own value for company 1 and the general value otherwise.
        [Fact]
        public void A_system_wide_read_after_a_company_read_gives_the_general_value()
        {
            var baseInfo = InterfaceFake<IBaseInfoService>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetParameters", a => new List<IParameterDto> { new ParameterDto { Name = "UNIT", Value = (int)a[0] == 1 ? "inch" : "metric" } } }
            });
            var configuration = new SpConfiguration(new Lazy<IBaseInfoService>(() => baseInfo));

            Assert.Equal("inch", configuration.GetParameter(1, "UNIT").Value);
            Assert.Equal("metric", configuration.GetParameter(-1, "UNIT").Value);
        }
    }
}
