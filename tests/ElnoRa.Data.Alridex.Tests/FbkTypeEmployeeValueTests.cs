using System.Collections.Generic;
using ElnoRa.Data.Alridex.FbkEmployee;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class FbkTypeEmployeeValueTests
    {
        private static FbkTypeEmployeeValue Value()
        {
            return new FbkTypeEmployeeValue
            {
                IdFbtDefault = 1,
                DefaultToString = "Default",
                Values = new List<FTEValue>
                {
                    new FTEValue { IdFbt = 1, NameFbt = "Presence", Time = 600 },
                    new FTEValue { IdFbt = 2, NameFbt = "Cut", Time = 5400 },
                    new FTEValue { IdFbt = 3, NameFbt = "Weld", Time = 2700 },
                },
            };
        }

        [Fact]
        public void The_times_per_feedback_type_show_without_the_default_type()
        {
            Assert.Equal("Cut 01:30h / Weld 00:45h", Value().ToString());
            Assert.Equal("Cut 01:30h | Weld 00:45h", Value().GetStringValue());
        }

        [Fact]
        public void A_value_that_is_not_the_default_one_shows_its_default_text()
        {
            FbkTypeEmployeeValue value = Value();
            value.IsDefaultValue = false;
            Assert.Equal("Default", value.ToString());
        }

        [Fact]
        public void A_copy_is_equal_until_a_time_changes()
        {
            FbkTypeEmployeeValue value = Value();
            FbkTypeEmployeeValue copy = value.Copy();
            Assert.True(copy == value);

            copy.Values[2] = new FTEValue { IdFbt = 3, NameFbt = "Weld", Time = 3600 };
            Assert.True(copy != value);
        }
    }
}
