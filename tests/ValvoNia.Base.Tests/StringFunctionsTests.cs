using ValvoNia.Base.Tools;
using Xunit;

namespace ValvoNia.Base.Tests
{
    public class StringFunctionsTests
    {
        [Fact]
        public void Code128_switches_to_set_C_for_a_digit_run_and_ends_with_the_stop_char()
        {
            // Start B, "AB", checksum 102, stop.
            Assert.Equal("\u00D1AB\u00CF\u00D3", StringFunctions.ToCode128("AB"));
            // Start B, "AB", code C, the pairs 12 34 59, checksum 44, stop.
            Assert.Equal("\u00D1AB\u00CC,B[L\u00D3", StringFunctions.ToCode128("AB123459"));
            // A last character outside the printable range cannot be encoded.
            Assert.Null(StringFunctions.ToCode128("AB\u00E9"));
        }
    }
}
