using System;
using Jalvavel.Logic.Services.Base;
using Newtonsoft.Json;
using Xunit;

namespace Jalvavel.Logic.Tests
{
    public class ConverterContractResolverTests
    {
        // The import/export data services write their JSON with this resolver: a record's StatusId and CreatedDate
        // stay out, whatever the type, and every other property is written.
        [Fact]
        public void StatusId_and_CreatedDate_are_left_out_of_the_json()
        {
            var settings = new JsonSerializerSettings { ContractResolver = new ConverterContractResolver() };

            string json = JsonConvert.SerializeObject(new { StatusId = 3, CreatedDate = new DateTime(2026, 1, 2), Number = "C-1" }, settings);

            Assert.Equal("{\"Number\":\"C-1\"}", json);
        }
    }
}
