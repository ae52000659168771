using System.Collections.Generic;
using NormeLin.Plm.StockView;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class MultiValueTests
    {
        private class Holder
        {
            public int Value;
        }

        [Fact]
        public void Clearing_a_value_that_differs_between_objects_writes_the_blank_value_to_all_of_them()
        {
            var first = new Holder { Value = 1 };
            var second = new Holder { Value = 2 };
            var multiValue = new MultiValue<int, Holder>((h, v) => h.Value = v, h => h.Value);
            multiValue.Inject(first);
            multiValue.Inject(second);
            Assert.True(multiValue.IsMulti);

            multiValue.ObjectValue = null;

            Assert.False(multiValue.IsMulti);
            Assert.Equal(0, first.Value);
            Assert.Equal(0, second.Value);
        }
    }
}
