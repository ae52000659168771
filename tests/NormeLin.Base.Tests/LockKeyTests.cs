using System.Collections.Generic;
using NormeLin.Base.Lock;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class LockKeyTests
    {
        [Fact]
        public void Equal_keys_are_found_in_a_set()
        {
            var keys = new HashSet<LockKey> { LockKey.Key("12", "3") };

            Assert.Contains(LockKey.Key(" 12 ", "3", ""), keys);
        }
    }
}
