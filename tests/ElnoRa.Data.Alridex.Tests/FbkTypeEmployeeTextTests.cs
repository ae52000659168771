using System.Collections.Generic;
using ElnoRa.Data.Alridex.FbkEmployee;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class FbkTypeEmployeeTextTests
    {
        [Fact]
        public void A_default_type_in_last_place_leaves_no_separator_behind()
        {
            var value = new FbkTypeEmployeeValue
            {
                IdFbtDefault = 1,
                Values = new List<FTEValue>
                {
                    new FTEValue { IdFbt = 2, NameFbt = "Cut", Time = 5400 },
                    new FTEValue { IdFbt = 3, NameFbt = "Weld", Time = 2700 },
                    new FTEValue { IdFbt = 1, NameFbt = "Presence", Time = 600 },
                },
            };

            Assert.Equal("Cut 01:30h / Weld 00:45h", value.ToString());
            Assert.Equal("Cut 01:30h | Weld 00:45h", value.GetStringValue());
        }
    }
}
